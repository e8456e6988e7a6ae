/*
 * Shows a sector breakdown of a portfolio as a table, a weight pie chart and, in the money
 * momentum mode, a three-bar return chart. LoadData loads entry and exit records. ProcessData
 * folds them per sector into DataList, with TempList keeping the order in which sectors were first
 * seen. TableRefresh then sizes the table and redraws either the bar panel or the pie. The table's
 * PaintCell handler and the pie setters both read DataList through TempList, so row i and slice i
 * describe the same sector. The process field picks the mode: an empty string reads MoneyMomentum
 * data, "GV" reads GrowthValue data, and a 30-second timer repeats the cycle once the control
 * loads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.PieChart;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Core.Table;
using Core;
using NLog;
using System.IO;
using AppLogs;
using Data;
using System.Drawing.Drawing2D;

namespace Controls
{
    public partial class SectorView : UserControl
    {
        #region Local Variables
        /// <summary>
        /// Table manager handed to the Table built in CreateTable.
        /// </summary>
        private Core.Table.TableManager tm;
        private Core.Table.Table tbl;
        /// <summary>
        /// Per-sector totals keyed by sector name; cleared and rebuilt on every ProcessData call.
        /// </summary>
        Dictionary<string, SectorViewData> DataList = new Dictionary<string, SectorViewData>();
        /// <summary>
        /// Sector names in the order they were first added to DataList; table row and pie slice i
        /// both map to DataList[TempList[i]].
        /// </summary>
        List<string> TempList = new List<string>();
        /// <summary>
        /// Exited entries, valued at ExitRate; both ProcessData overloads fold them in after the
        /// open entries.
        /// </summary>
        List<MoneyMomentumData> mmdE = new List<MoneyMomentumData>();
        /// <summary>
        /// Open money momentum entries, filled by LoadData("") and valued at the live price.
        /// </summary>
        List<MoneyMomentumData> mmdA;
        /// <summary>
        /// Open entries for the GV mode, filled by LoadData("GV").
        /// </summary>
        List<Growthval> gvdata;
        List<Growthval> gvval = new List<Growthval>();
        /// <summary>
        /// Brokerage as a percentage of entry price: 0.5 adds 0.5 to a price of 100.
        /// </summary>
        float brokerage;
        /// <summary>
        /// Mode flag read by the timer: "" for money momentum, "GV" for the GrowthValue path.
        /// </summary>
        String process;

        /// <summary>
        /// Column definitions; their IDs are the keys matched in tbl_PaintCell and the lookup keys
        /// for localized header text in OnImageClick.
        /// </summary>
        private readonly Core.Table.TableColumn[] col = new Core.Table.TableColumn[] 
        {
            new Core.Table.TableColumn("Sector",227,0,true),
            new Core.Table.TableColumn("Wt.(%)",80,1,true,true),
            new Core.Table.TableColumn("Wt. Adj. Ret.(%)",80,3,true,true),
            new Core.Table.TableColumn("Relative Wt.Ret.(%)",60,2,false,true),
        };

        /// <summary>
        /// Drawing surface for the return bar chart, docked into pnlBar by ViewChanges.
        /// </summary>
        private readonly System.Windows.Forms.Panel pnlAlphaChart = new System.Windows.Forms.Panel();
        /// <summary>
        /// Portfolio return, benchmark return and alpha; assigned only in the money momentum branch
        /// of LoadData, so the GV mode keeps whatever they last held, which is zero on a new
        /// instance.
        /// </summary>
        float pfret, bmret, alpha;
        /// <summary>
        /// Plot area recomputed on each paint by ComputeChartRectangle and shared with the axis and
        /// bar drawing.
        /// </summary>
        Rectangle m_rcChart;
        /// <summary>
        /// Hit rectangles of the drawn bars in the order MM, Benchmark, Alpha, which is the index
        /// order pnlAlphaChart_MouseMove uses to pick tooltip text.
        /// </summary>
        Rectangle[] allrct;
        /// <summary>
        /// Mouse position at which the bar tooltip was last set.
        /// </summary>
        int xaxis, yaxis;
        /// <summary>
        /// The three returns copied in by CompareLimits; the paint handler draws nothing beyond the
        /// background until it holds at least three values.
        /// </summary>
        List<float> eqdebtlist = new List<float>();
        /// <summary>
        /// Largest and smallest of the three returns, each pushed 20% further from zero by
        /// CompareLimits.
        /// </summary>
        float maxeqdebt, maxnegeq;
        ToolTip m_ctrlToolTip = new System.Windows.Forms.ToolTip();
        /// <summary>
        /// Symmetric bar scale: maxtop is the largest magnitude and maxbot its negative.
        /// </summary>
        float maxtop, maxbot;
        Color m_colorGrid = Color.Gray;

        /// <summary>
        /// Twenty colours used both for the Sector cells and, through SetColors, for the pie
        /// slices.
        /// </summary>
        private Color[] clr = new Color[]{Color.LightSteelBlue,Color.LightCyan,Color.LightGoldenrodYellow,Color.LightSeaGreen,
                                          Color.Aqua,Color.LightCoral,Color.Thistle,Color.Pink,
                                          Color.DarkSeaGreen,Color.PaleTurquoise,Color.LightGray,Color.LightSalmon,
                                          Color.LightSkyBlue,Color.LightSlateGray,Color.LightYellow,Color.Aquamarine,
                                          Color.Olive,Color.PaleGreen,Color.PapayaWhip,Color.PowderBlue
                                          };
        /// <summary>
        /// Selected tab index, written by tabCtrlPieChart_SelectedIndexChanged and read by
        /// TableRefresh and the pie setters. In the money momentum mode tabPageWtRet is removed, so
        /// index 1 is then the Alpha page.
        /// </summary>
        int tabsel;
        #endregion

        #region Constructor
        /// <summary>
        /// Money momentum mode. CreateTable must run before ProcessData, because TableRefresh
        /// returns early while tbl is null. ViewChanges wires up pnlAlphaChart before any refresh
        /// invalidates it.
        /// </summary>
        public SectorView()
        {
            InitializeComponent();
            // 30 000 ms, so the data reloads every 30 seconds once OnLoad enables the timer.
            updateTimer.Interval = 30000;
            CreateTable();
            process = "";
            // The single pie control starts on the weight page; tab changes move it between pages.
            tabPageWt.Controls.Add(SectorPieChart);
            ViewChanges();
            // Runs ProcessData on the control's thread when construction happens on another one;
            // otherwise it runs inline.
            if (this.InvokeRequired)
            {
                Invoke(new MethodInvoker(ProcessData));
            }
            else
            {
                ProcessData();
            }
        }

        /// <summary>
        /// GV mode; the argument's value is never read, its presence only selects this constructor.
        /// </summary>
        public SectorView(string p)
        {
            InitializeComponent();
            updateTimer.Interval = 30000;
            CreateTable();
            process = "GV";
            tabPageWt.Controls.Add(SectorPieChart);
            ViewChanges();
            // Loads and folds the GrowthValue data at once instead of waiting for the first timer
            // tick.
            ProcessData("GV");
        }

        /// <summary>
        /// Builds the grid from the col definitions and hooks PaintCell, which supplies every
        /// cell's text and colours on demand from DataList.
        /// </summary>
        private void CreateTable()
        {
            tm = Core.Table.TableManagers.Get();
            tbl = new Table(tm, col);
            tbl.PaintCell += tbl_PaintCell;
            pnltbl.Controls.Add(tbl.Grid);
        }

        /// <summary>
        /// Adds the copy-to-Excel button to the small top-right pnlView panel. It then wires the
        /// paint, resize and mouse handlers of the bar chart panel before placing it on the Alpha
        /// tab.
        /// </summary>
        private void ViewChanges()
        {
            ToolStripButton btnPriceQty = null;
            ToolStrip ts = new ToolStrip();

            // Icon and tooltip text are looked up in the image and string tables under the same
            // key.
            btnPriceQty = new ToolStripButton(Images.Images.Get("COPYTOEXCEL"));
            btnPriceQty.ToolTipText = Strings.Strings.Get("COPYTOEXCEL");
            btnPriceQty.Click += OnImageClick;
            btnPriceQty.Margin = new Padding(0);
            ts.Items.Add(btnPriceQty);

            ts.BackColor = System.Drawing.Color.Transparent;
            ts.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            ts.Cursor = System.Windows.Forms.Cursors.Hand;
            pnlView.Controls.Add(ts);

            this.pnlAlphaChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAlphaChart.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlAlphaChart_Paint);
            this.pnlAlphaChart.Resize += new System.EventHandler(this.pnlAlphaChart_Resize);
            this.pnlAlphaChart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlAlphaChart_MouseMove);

            pnlBar.Controls.Add(pnlAlphaChart);
            tabPageAlpha.Controls.Add(pnlBar);
        }
        #endregion

        #region Methods
        #region MM Alpha

        /// <summary>
        /// Repaints the bar chart. The plot rectangle is recomputed every time, since it depends on
        /// the control size and the label widths. Axes and bars are drawn only after CompareLimits
        /// has filled eqdebtlist, and any exception is logged instead of escaping the paint event.
        /// </summary>
        private void pnlAlphaChart_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics graphics = e.Graphics;
                graphics.Clear(this.BackColor);
                ComputeChartRectangle(graphics);
                // Before the first load eqdebtlist is empty, leaving only the white background
                // painted by ComputeChartRectangle.
                if (eqdebtlist.Count < 3)
                    return;
                DrawXYAxis(graphics);
                DrawChart(graphics);
            }
            catch (Exception er)
            {
                AppLogs.Logs.Write(er, "MM Alpha Bar Chart");
            }
        }

        /// <summary>
        /// Draws the zero line at a quarter of the plot bottom, the vertical axis on the left, the
        /// category captions and eleven scale labels.
        /// </summary>
        private void DrawXYAxis(Graphics graphics)
        {
            try
            {
                Pen gridPen = new Pen(m_colorGrid);
                gridPen.DashStyle = DashStyle.Dash;
                Pen solidPen = new Pen(Color.Black);
                Brush solidBrush = new SolidBrush(Color.Black);
                // The bars' zero line sits at Bottom / 4, the same value DrawChart measures bar
                // heights from.
                graphics.DrawLine(solidPen, m_rcChart.Left, m_rcChart.Bottom / 4, m_rcChart.Right, m_rcChart.Bottom / 4);
                graphics.DrawLine(solidPen, m_rcChart.Left, m_rcChart.Top, m_rcChart.Left, m_rcChart.Bottom);

                float x = m_rcChart.Left + 0 / 5;
                float y = m_rcChart.Bottom / 2;
                string sCategory = "MM";
                // Assigns the control's own Font property, so later MeasureString calls and bar
                // labels in this control use this 9-point bold font.
                Font = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                graphics.DrawString(sCategory, Font, solidBrush, x + 20, y - 4);
                // Captions start at 0, 1/5 and 3/5 of the width, matching the bar offsets in
                // DrawChart; the empty caption at 2/5 draws nothing.
                x = m_rcChart.Left + m_rcChart.Width / 5;
                sCategory = "Benchmark";
                Font = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                graphics.DrawString(sCategory, Font, solidBrush, x + 20, y - 4);
                x = m_rcChart.Left + 2 * m_rcChart.Width / 5;
                sCategory = "";
                Font = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                graphics.DrawString(sCategory, Font, solidBrush, x + 3, y);
                x = m_rcChart.Left + 3 * m_rcChart.Width / 5;
                sCategory = "Alpha";
                Font = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                graphics.DrawString(sCategory, Font, solidBrush, x + 20, y - 4);

                // Eleven labels. With maxtop 10, i = 0 gives 10.00 and i = 4 gives 2.00 through
                // the maxbot branch, i = 5 gives 0, and i = 6 to 10 give 2.00 up to 10.00.
                for (int i = 0; i < 11; i++)
                {
                    float ax = m_rcChart.Left;
                    // The step uses integer division, and the label is drawn at ay / 2, which
                    // halves the vertical spacing between labels.
                    float ay = m_rcChart.Bottom - 2 - 1 * i * (m_rcChart.Height - 2) / 10;
                    String sy = "";
                    if (i == 5)
                        sy = Math.Round((-maxtop) + i * maxtop / 5).ToString();
                    else if (i > 5)
                        sy = ((-maxtop) + i * maxtop / 5).ToString("N2");
                    else
                        sy = ((-maxbot) + i * maxbot / 5).ToString("N2");

                    SizeF szfY = graphics.MeasureString(sy, Font);
                    // Right-aligns each label against the axis by subtracting its measured width.
                    graphics.DrawString(sy, Font, solidBrush, ax - szfY.Width, ay / 2 - szfY.Height / 3);
                }
            }
            catch { }
        }

        /// <summary>
        /// Starts from the control's client area, widens it by 5 on each side and shrinks it by 5
        /// at top and bottom. It then shifts it right by 35, trims the width by the widest of the
        /// three N2 return strings and trims the height by one line of text.
        /// </summary>
        private void ComputeChartRectangle(Graphics graphics)
        {
            m_rcChart = this.ClientRectangle;
            m_rcChart.Inflate(5, -5);

            // Clears the whole client area to white before any axes are drawn.
            graphics.FillRectangle(Brushes.White, this.ClientRectangle);
            int magfmtlen = 0;
            SizeF szfmt = new SizeF(0, 0);

            szfmt = graphics.MeasureString(pfret.ToString("N2"), Font);
            int mag = (int)szfmt.Width;
            if (magfmtlen < mag)
                magfmtlen = mag;

            szfmt = graphics.MeasureString(bmret.ToString("N2"), Font);
            int tra = (int)szfmt.Width;
            if (magfmtlen < tra)
                magfmtlen = tra;

            szfmt = graphics.MeasureString(alpha.ToString("N2"), Font);
            int rev = (int)szfmt.Width;
            if (magfmtlen < rev)
                magfmtlen = rev;


            m_rcChart.X += 35;
            m_rcChart.Width -= magfmtlen;
            // szfmt still holds the alpha string's size here, so that is the height subtracted.
            m_rcChart.Height -= (int)szfmt.Height;
        }

        /// <summary>
        /// Draws the same axes, captions and scale labels as DrawXYAxis, with identical code.
        /// </summary>
        private void sDrawXYAxis(Graphics graphics)
        {
            try
            {
                Pen gridPen = new Pen(m_colorGrid);
                gridPen.DashStyle = DashStyle.Dash;
                Pen solidPen = new Pen(Color.Black);
                Brush solidBrush = new SolidBrush(Color.Black);
                graphics.DrawLine(solidPen, m_rcChart.Left, m_rcChart.Bottom / 4, m_rcChart.Right, m_rcChart.Bottom / 4);
                graphics.DrawLine(solidPen, m_rcChart.Left, m_rcChart.Top, m_rcChart.Left, m_rcChart.Bottom);

                float x = m_rcChart.Left + 0 / 5;
                float y = m_rcChart.Bottom / 2;
                string sCategory = "MM";
                Font = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                graphics.DrawString(sCategory, Font, solidBrush, x + 20, y - 4);
                x = m_rcChart.Left + m_rcChart.Width / 5;
                sCategory = "Benchmark";
                Font = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                graphics.DrawString(sCategory, Font, solidBrush, x + 20, y - 4);
                x = m_rcChart.Left + 2 * m_rcChart.Width / 5;
                sCategory = "";
                Font = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                graphics.DrawString(sCategory, Font, solidBrush, x + 3, y);
                x = m_rcChart.Left + 3 * m_rcChart.Width / 5;
                sCategory = "Alpha";
                Font = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                graphics.DrawString(sCategory, Font, solidBrush, x + 20, y - 4);

                for (int i = 0; i < 11; i++)
                {
                    float ax = m_rcChart.Left;
                    float ay = m_rcChart.Bottom - 2 - 1 * i * (m_rcChart.Height - 2) / 10;
                    String sy = "";
                    if (i == 5)
                        sy = Math.Round((-maxtop) + i * maxtop / 5).ToString();
                    else if (i > 5)
                        sy = ((-maxtop) + i * maxtop / 5).ToString("N2");
                    else
                        sy = ((-maxbot) + i * maxbot / 5).ToString("N2");

                    SizeF szfY = graphics.MeasureString(sy, Font);
                    graphics.DrawString(sy, Font, solidBrush, ax - szfY.Width, ay / 2 - szfY.Height / 3);
                }
            }
            catch { }
        }

        /// <summary>
        /// Draws the MM, Benchmark and Alpha bars, each Width / 8 wide, at 0, 1/5 and 3/5 of the
        /// plot width plus 20. Each bar gets a value label and is recorded in allrct in that order.
        /// </summary>
        private void DrawChart(Graphics graphics)
        {
            try
            {
                Brush greenbrush = new SolidBrush(Color.Green);
                Brush redbrush = new SolidBrush(Color.Red);
                Brush bluebrush = new SolidBrush(Color.Blue);

                Brush blackbrush = new SolidBrush(Color.Black);
                allrct = new Rectangle[eqdebtlist.Count];
                // Local baseline at Bottom / 4, the same line DrawXYAxis draws as zero.
                int yaxis = m_rcChart.Bottom / 4;
                int count = 0;
                int left = m_rcChart.Left;
                //mm
                left = left + 20;
                int y2 = 0;

                // Bar height in pixels: a value equal to maxtop fills Height / 4. With Height 200,
                // maxtop 12 and pfret 6, y2 = 6 * 200 / 4 / 12 = 25. Dividing by -maxbot for
                // negatives gives the same scale, since maxbot is -maxtop.
                if (pfret > 0)
                {
                    y2 = (int)(pfret * m_rcChart.Height / 4f / maxtop);
                }
                else
                {
                    y2 = (int)(pfret * m_rcChart.Height / 4f / (-maxbot));
                }

                // Positive heights grow up from the baseline, with the label 15 pixels above the
                // bar. Zero or negative heights are drawn downward with height -y2, with the label
                // at the bar's lower end. A small positive return that truncates to 0 lands here
                // as an empty bar.
                if (y2 > 0)
                {
                    graphics.FillRectangle(bluebrush, left, yaxis - y2, m_rcChart.Width / 8, y2);
                    graphics.DrawString(pfret.ToString("N2") + "%", Font,
                          blackbrush, new Point(left, yaxis - (y2) - 15));
                    Rectangle rct = new Rectangle(left, yaxis - (y2),
                        m_rcChart.Width / 8, y2);
                    allrct[count] = rct;
                    count++;
                }
                else
                {
                    graphics.FillRectangle(bluebrush, left, yaxis,
                         m_rcChart.Width / 8, -y2);
                    graphics.DrawString(pfret.ToString("N2") + "%", Font,
                          blackbrush, new Point(left, yaxis - (y2)));
                    Rectangle rct = new Rectangle(left, yaxis,
                        m_rcChart.Width / 8, -y2);
                    allrct[count] = rct;
                    count++;
                }


                //bm
                int left1 = m_rcChart.Left;
                left1 = left1 + m_rcChart.Width / 5 + 20;
                int y3 = 0;

                // Same scaling as the MM bar, applied to the benchmark return.
                if (bmret > 0)
                {
                    y3 = (int)(bmret * m_rcChart.Height / 4f / maxtop);
                }
                else
                {
                    y3 = (int)(bmret * m_rcChart.Height / 4f / (-maxbot));
                }

                if (y3 > 0)
                {
                    graphics.FillRectangle(bluebrush, left1, yaxis - y3,
                        m_rcChart.Width / 8, y3);
                    graphics.DrawString(bmret.ToString("N2") + "%", Font,
                        blackbrush, new Point(left1, yaxis - (y3) - 15));
                    Rectangle rct = new Rectangle(left1, yaxis - (y3),
                        m_rcChart.Width / 8, y3);
                    allrct[count] = rct;
                    count++;
                }
                else
                {
                    graphics.FillRectangle(bluebrush, left1, yaxis,
                        m_rcChart.Width / 8, -y3);
                    graphics.DrawString(bmret.ToString("N2") + "%", Font,
                        blackbrush, new Point(left1, yaxis - (y3)));
                    Rectangle rct = new Rectangle(left1, yaxis,
                     m_rcChart.Width / 8, -y3);
                    allrct[count] = rct;
                    count++;
                }

                //alpha
                int left2 = m_rcChart.Left;
                left2 = left2 + 3 * m_rcChart.Width / 5 + 20;
                int y4 = 0;

                if (alpha > 0)
                {
                    y4 = (int)(alpha * m_rcChart.Height / 4f / maxtop);
                }
                else
                {
                    y4 = (int)(alpha * m_rcChart.Height / 4f / (-maxbot));
                }

                // Alpha is green above zero and red otherwise, and unlike the other two its label
                // has no percent sign.
                if (y4 > 0)
                {
                    graphics.FillRectangle(greenbrush, left2, yaxis - y4,
                         m_rcChart.Width / 8, y4);
                    graphics.DrawString(alpha.ToString("N2"), Font,
                         blackbrush, new Point(left2, yaxis - (y4) - 15));
                    Rectangle rct = new Rectangle(left2, yaxis - (y4),
                        m_rcChart.Width / 8, y4);
                    allrct[count] = rct;
                    count++;
                }
                else
                {
                    graphics.FillRectangle(redbrush, left2, yaxis,
                         m_rcChart.Width / 8, -y4);
                    graphics.DrawString(alpha.ToString("N2"), Font,
                         blackbrush, new Point(left2, yaxis - (y4)));
                    Rectangle rct = new Rectangle(left2, yaxis,
                        m_rcChart.Width / 8, -y4);
                    allrct[count] = rct;
                    count++;
                }
            }
            catch { }
        }

        /// <summary>
        /// Forces a repaint so that ComputeChartRectangle picks up the new size.
        /// </summary>
        private void pnlAlphaChart_Resize(object sender, EventArgs e)
        {
            this.pnlAlphaChart.Invalidate();
        }

        /// <summary>
        /// Shows the value of the bar under the cursor, chosen by that bar's index in allrct.
        /// </summary>
        private void pnlAlphaChart_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_ctrlToolTip != null)
            {
                String temp = "";
                // Skips the work while the pointer stays on the row or column where the tooltip
                // was last set.
                if (e.X == xaxis || e.Y == yaxis)
                    return;

                Point point = new Point(e.X, e.Y);
                m_ctrlToolTip.Hide(pnlAlphaChart);
                // allrct stays null until the first DrawChart run.
                if (allrct == null || allrct.Length == 0)
                    return;
                for (int i = 0; i < allrct.Length; i++)
                {
                    if (allrct[i].Contains(point))
                    {
                        xaxis = e.X;
                        yaxis = e.Y;
                        if (i == 0)
                            temp = "MM Return :" + pfret.ToString("N2") + "%";
                        else if (i == 1)
                            temp = "Benchmark Return :" + bmret.ToString("N2") + "%";
                        else if (i == 2)
                            temp = "Alpha :" + alpha.ToString("N2");
                        m_ctrlToolTip.SetToolTip(pnlAlphaChart, temp);
                        return;
                    }
                    // Hides the tooltip after each rectangle that misses; on a hit the method
                    // returns before reaching this.
                    m_ctrlToolTip.Hide(pnlAlphaChart);
                }
            }
        }
        #endregion

        #region button events
        /// <summary>
        /// Exports the table as tab-separated text. The header lists the localized names of every
        /// column whose Visible is true, followed by one line per sector in TempList order with
        /// Sector, Wt and WtRet formatted N2. An existing file is replaced, the text is written as
        /// UTF-16, and write failures are logged.
        /// </summary>
        private void OnImageClick(Object sender, EventArgs e)
        {
            // Does nothing unless the COPYTOEXCEL feature is accepted.
            if (!Core.FeatureMaster.Accepted("COPYTOEXCEL")) return;
            String strFileName = "";

            System.Windows.Forms.SaveFileDialog objSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            objSaveFileDialog.AddExtension = true;
            objSaveFileDialog.Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt";
            if (objSaveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            strFileName = objSaveFileDialog.FileName;
            if (strFileName.Trim() == "") return;

            string data = "";
            string header = "";
            string excelEntry;

            for (int i = 0; i < col.Length; i++)
            {
                if (col[i].Visible == true)
                    header += Strings.Strings.Get(col[i].ID) + "\t";
            }

            for (int k = 0; k < DataList.Count; k++)
            {
                if (DataList != null)
                {
                    // Rows are indexed through TempList, so the export order matches the table
                    // rows.
                    if (k < TempList.Count && TempList != null && TempList.Count > 0)
                    {
                        data = data + DataList[TempList[k]].Sector + "\t" + DataList[TempList[k]].Wt.ToString("N2") + "\t" +
                                      DataList[TempList[k]].WtRet.ToString("N2") + "\r\n";
                    }
                }

            }
            excelEntry = header + "\r\n" + data;

            try
            {
                using (StreamWriter writer = new StreamWriter(new FileStream(strFileName, FileMode.Create, FileAccess.ReadWrite),
                        System.Text.Encoding.Unicode))
                    writer.Write(excelEntry);
            }
            catch (Exception er)
            {
                AppLogs.Logs.Write(er, "Money Momentum XL Process");
            }
        }
        #endregion

        #region Table
        /// <summary>
        /// Reloads and redraws in the current mode. A Windows Forms timer ticks on the UI thread,
        /// so the inline branches are the ones taken here.
        /// </summary>
        private void updateTimer_Tick(object sender, EventArgs e)
        {
            if (process == "")
            {
                if (this.InvokeRequired)
                {
                    Invoke(new MethodInvoker(ProcessData));
                }
                else
                {
                    ProcessData();
                }
            }
            if (process == "GV")
            {
                if (this.InvokeRequired)
                {
                    Invoke(new MethodInvoker(ProcessData));
                }
                else
                {
                    ProcessData("GV");
                }
            }
        }

        /// <summary>
        /// Supplies one cell's text and colours on demand; negative rows, rows past TempList or an
        /// empty DataList leave the cell untouched.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0) return;
            if (DataList == null || DataList.Count <= 0) return;
            if (e.Row >= TempList.Count) return;
            if (TempList == null || TempList.Count <= 0) return;
            String sValue = "";
            if (e.ID == "Sector")
            {
                sValue = DataList[TempList[e.Row]].Sector;
                int count = -1;
                // Colours cycle through the 20-entry palette: row 23 uses 23 % 20 = 3,
                // LightSeaGreen, from the same array the pie receives.
                if (e.Row >= clr.Length)
                {
                    count = e.Row % clr.Length;
                }
                else
                {
                    count = e.Row;
                }
                e.FillColor = clr[count];
            }
            else
                if (e.ID == "Wt.(%)")
                {
                    sValue = DataList[TempList[e.Row]].Wt.ToString("N2") + "%";
                }
                else if (e.ID == "Wt. Adj. Ret.(%)")
                {
                    float val = DataList[TempList[e.Row]].WtRet;

                    sValue = val.ToString("N2") + "%";
                    // Positive and negative returns get the table's up and down colours; exactly
                    // zero keeps the default.
                    if (val > 0)
                        e.TextColor = Core.Table.TableDefaults.ChangeUpColor;
                    else if (val < 0)
                        e.TextColor = Core.Table.TableDefaults.ChangeDownColor;
                }
                else if (e.ID == "Relative Wt.Ret.(%)")
                {
                    float per = DataList[TempList[e.Row]].WtRetPer;
                    sValue = per.ToString("N2") + "%";
                    if (per > 0)
                        e.TextColor = Core.Table.TableDefaults.ChangeUpColor;
                    else if (per < 0)
                        e.TextColor = Core.Table.TableDefaults.ChangeDownColor;
                }
            e.CellValue = sValue;
        }
        #endregion

        #region Get Data
        /// <summary>
        /// The timer starts only once the control loads, after the constructor's first ProcessData.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            updateTimer.Enabled = true;
        }

        /// <summary>
        /// Money momentum aggregation: reloads the source data, rebuilds DataList and TempList from
        /// open entries and then exits, and refreshes the view on the UI thread. pfret is a float
        /// divisor, so a zero portfolio return gives infinite or NaN percentages rather than an
        /// exception.
        /// </summary>
        private void ProcessData()
        {
            // The relative-return page is not shown in this mode.
            tabCtrlPieChart.Controls.Remove(tabPageWtRet);
            LoadData("");
            DataList.Clear();
            TempList.Clear();
            if (mmdA != null)
            {
                foreach (MoneyMomentumData mm in mmdA)
                {
                    int token = mm.Token;
                    // Entries with a negative token or the SkipRow sector are left out of every
                    // total.
                    if(token < 0)
                        continue;
                    if (mm.Sector == "SkipRow")
                        continue;

                    // Only the first Cash row is stored this way, with Price placed in the return
                    // field and 0 as the percentage. Any later Cash row falls through and is
                    // merged like a normal holding.
                    if (mm.Sector == "Cash" && !DataList.ContainsKey(mm.Sector))
                    {
                        DataList.Add(mm.Sector, new SectorViewData(mm.Sector, mm.Weightage, mm.Price, 0));
                        TempList.Add(mm.Sector);
                        continue;
                    }
                    
                   
                    float ltp;
                    // float.TryParse leaves ltp at 0 when the quote cannot be parsed, which values
                    // the holding at a -100% return.
                    float.TryParse(Symbol.Value(token, "SYMBOL_TPRICE"), out ltp);
                    // Return net of brokerage, scaled by weight. With Price 100, brokerage 0.5,
                    // ltp 110.55 and Weightage 20: brkg is 0.5 and cost is 100.5. The return is
                    // 10.05 / 100.5 * 100 = 10%, times 20 / 100 = 2.0.
                    float brkg = (mm.Price / 100) * brokerage;
                    float weightret = ((ltp - (mm.Price + brkg)) / (mm.Price + brkg)) * 100 * mm.Weightage / 100;

                    // The first entry of a sector creates its row and fixes its place in TempList.
                    // Later entries add weight and return, and the percentage is recomputed from
                    // the running total.
                    if (!DataList.ContainsKey(mm.Sector))
                    {
                        float retPercentage = weightret / pfret * 100;
                        DataList.Add(mm.Sector, new SectorViewData(mm.Sector, mm.Weightage, weightret, retPercentage));
                        TempList.Add(mm.Sector);
                    }
                    else
                    {
                        SectorViewData sdata = DataList[mm.Sector];
                        sdata.Wt = sdata.Wt + mm.Weightage;
                        sdata.WtRet = sdata.WtRet + weightret;
                        sdata.WtRetPer = sdata.WtRet / pfret * 100;
                    }
                }
            }

            if (mmdE != null)
            {
                // Exits use ExitRate in place of the live price and add return but no weight; a
                // sector seen only here gets weight 0.
                foreach (MoneyMomentumData mm in mmdE)
                {
                    float brkg = ((mm.Price / 100) * brokerage);
                    float weightret = (((mm.ExitRate - (mm.Price + brkg)) / (mm.Price + brkg)) * 100) * mm.Weightage / 100;

                    if (!DataList.ContainsKey(mm.Sector))
                    {
                        float retPercentage = weightret / pfret * 100;
                        DataList.Add(mm.Sector, new SectorViewData(mm.Sector, 0, weightret, retPercentage));
                        TempList.Add(mm.Sector);
                    }
                    else
                    {
                        SectorViewData sdata = DataList[mm.Sector];
                        sdata.WtRet = sdata.WtRet + weightret;
                        sdata.WtRetPer = sdata.WtRet / pfret * 100;
                    }
                }
            }

            // TableRefresh touches controls, so it is marshalled to the UI thread when needed.
            if (this.InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    TableRefresh();
                }));
            }
            else
            {
                TableRefresh();
            }

        }

        /// <summary>
        /// GV aggregation: the same fold over GrowthValue entries and then exits, with both extra
        /// pages removed. This path has no Cash or SkipRow handling and does not skip negative
        /// tokens.
        /// </summary>
        private void ProcessData(string p)
        {
            tabCtrlPieChart.Controls.Remove(tabPageWtRet);
            tabCtrlPieChart.Controls.Remove(tabPageAlpha);
            LoadData("GV");
            DataList.Clear();
            TempList.Clear();
            if (gvdata != null)
            {
                foreach (Growthval gv in gvdata)
                {
                    float ltp;
                    float.TryParse(Symbol.Value(gv.Token, "SYMBOL_TPRICE"), out ltp);
                    float brkg = (gv.Price / 100) * brokerage;
                    float weightret = ((ltp - (gv.Price + brkg)) / (gv.Price + brkg)) * 100 * gv.Weightage / 100;

                    if (!DataList.ContainsKey(gv.Sector))
                    {
                        float retPercentage = weightret / pfret * 100;
                        DataList.Add(gv.Sector, new SectorViewData(gv.Sector, gv.Weightage, weightret, retPercentage));
                        TempList.Add(gv.Sector);
                    }
                    else
                    {
                        SectorViewData sdata = DataList[gv.Sector];
                        sdata.Wt = sdata.Wt + gv.Weightage;
                        sdata.WtRet = sdata.WtRet + weightret;
                        sdata.WtRetPer = sdata.WtRet / pfret * 100;
                    }
                }
            }
            if (mmdE != null)
            {
                foreach (MoneyMomentumData mm in mmdE)
                {
                    float brkg = (mm.Price / 100) * brokerage;
                    float weightret = ((mm.ExitRate - (mm.Price + brkg)) / (mm.Price + brkg)) * 100 * mm.Weightage / 100;

                    if (!DataList.ContainsKey(mm.Sector))
                    {
                        float retPercentage = weightret / pfret * 100;
                        DataList.Add(mm.Sector, new SectorViewData(mm.Sector, 0, weightret, retPercentage));
                        TempList.Add(mm.Sector);
                    }
                    else
                    {
                        SectorViewData sdata = DataList[mm.Sector];
                        sdata.WtRet = sdata.WtRet + weightret;
                        sdata.WtRetPer = sdata.WtRet / pfret * 100;
                    }
                }
            }
            // When pfret is non-zero, each percentage is rewritten as WtRet / pfret, without the
            // factor of 100 used while folding.
            if (DataList != null)
            {
                if (pfret != 0)
                {
                    foreach (SectorViewData item in DataList.Values)
                    {
                        item.WtRetPer = item.WtRet / pfret ;
                    }
                }
            }
            if (this.InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    TableRefresh();
                }));
            }
            else
            {
                TableRefresh();
            }
        }

        /// <summary>
        /// Reads the inputs for one mode. "" loads money momentum entries, brokerage and the three
        /// returns, and "GV" loads GrowthValue entries and brokerage. Both recompute the bar scale
        /// through CompareLimits.
        /// </summary>
        private void LoadData(string p)
        {
            if (p == "")
            {
                mmdA = MoneyMomentum.GetEntryData();
                brokerage = MoneyMomentum.GetBrokerage();
                pfret = MoneyMomentum.GetPortfolioRet();
                bmret = MoneyMomentum.GetBenchMarkRet();
                alpha = MoneyMomentum.GetAlpha();
                CompareLimits();
            }
            if (p == "GV")
            {
                gvdata = GrowthValue.GetEntryData();
                brokerage = GrowthValue.GetBrokerage();
                CompareLimits();
            }
        }

        /// <summary>
        /// Returns early until CreateTable has built tbl. The row count is set from DataList before
        /// invalidating, so the grid asks PaintCell for one row per sector.
        /// </summary>
        private void TableRefresh()
        {
            if (DataList == null || tbl == null)
                return;
            tbl.RowCount = DataList.Count;
            tbl.InvalidateTable();
            // Only one chart is redrawn: the bar panel when tabsel is 1, otherwise the pie.
            if (tabsel == 1)
            {
                pnlAlphaChart.Invalidate();
            }
            else
            {
                UpdateSectorPieChart();
            }
        }
        #endregion

        #region Pie chart
        /// <summary>
        /// Pushes values, displacements, colours, texts and tooltips to the pie, then fixed
        /// styling, and invalidates it so it redraws with the new arrays. Every array is sized from
        /// DataList.Count and ordered by TempList.
        /// </summary>
        private void UpdateSectorPieChart()
        {
            SetValues();
            SetPieDisplacements();
            SetColors();
            SetTexts();
            SetToolTips();

            SectorPieChart.LeftMargin = 10;
            SectorPieChart.RightMargin = 10;
            SectorPieChart.TopMargin = 10;
            SectorPieChart.BottomMargin = 10;
            SectorPieChart.FitChart = true;
            SectorPieChart.SliceRelativeHeight = 0;
            SectorPieChart.InitialAngle = 0;
            SectorPieChart.EdgeLineWidth = 0.15f;
            SectorPieChart.Font = new Font("Arial", 8, FontStyle.Bold);
            SectorPieChart.EdgeColorType = System.Drawing.PieChart.EdgeColorType.DarkerDarkerThanSurface;
            SectorPieChart.ShadowStyle = System.Drawing.PieChart.ShadowStyle.NoShadow;
            SectorPieChart.Invalidate();
        }

        /// <summary>
        /// Tooltip per slice: the relative weighted return when tabsel is 1, the weight otherwise.
        /// </summary>
        private void SetToolTips()
        {
            String[] tts = new String[DataList.Count];

            for (int i = 0; i < DataList.Count; i++)
            {
                if (tabsel == 1)
                {
                    tts[i] = DataList[TempList[i]].Sector + ": " + DataList[TempList[i]].WtRetPer.ToString("N2") + "%";
                }
                else
                {
                    tts[i] = DataList[TempList[i]].Sector + ": " + DataList[TempList[i]].Wt.ToString("N2") + "%";
                }
            }

            SectorPieChart.ToolTips = tts;
        }

        /// <summary>
        /// Slices carry no labels; the array is sized only to match the slice count.
        /// </summary>
        private void SetTexts()
        {
            String[] txts = new String[DataList.Count];

            for (int i = 0; i < DataList.Count; i++)
            {
                txts[i] = "";
            }

            SectorPieChart.Texts = txts;
        }

        private void SetColors()
        {
            SectorPieChart.Colors = clr;
        }

        /// <summary>
        /// No slice is pulled out of the pie.
        /// </summary>
        private void SetPieDisplacements()
        {
            float[] displacements = new float[DataList.Count];

            for (int i = 0; i < DataList.Count; i++)
            {
                displacements[i] = 0;
            }

            SectorPieChart.SliceRelativeDisplacements = displacements;
        }

        /// <summary>
        /// Slice sizes are absolute values, so a sector at -3% draws the same as one at +3%.
        /// </summary>
        private void SetValues()
        {
            decimal[] values = new decimal[DataList.Count];

            for (int i = 0; i < DataList.Count; i++)
            {
                decimal val = new decimal();

                if (tabsel == 1)
                {
                    val = (decimal)DataList[TempList[i]].WtRetPer;
                }
                else
                {
                    val = (decimal)DataList[TempList[i]].Wt;                   
                }
                if (val < 0)
                    val = val * -1;
                values[i] = val;
            }

            SectorPieChart.Values = values;
        }
        #endregion

        /// <summary>
        /// Moves the one pie control to the selected page, clearing the other page first. Index 0
        /// shows it on the weight page and index 2 on the relative-return page. Other indices only
        /// update tabsel, which the next refresh reads.
        /// </summary>
        private void tabCtrlPieChart_SelectedIndexChanged(object sender, EventArgs e)
        {
            tabsel = tabCtrlPieChart.SelectedIndex;
            if (tabsel == 0)
            {
                tabPageWtRet.Controls.Clear();
                tabPageWt.Controls.Add(SectorPieChart);
                UpdateSectorPieChart();
            }
            else if (tabsel == 2)
            {
                tabPageWt.Controls.Clear();
                tabPageWtRet.Controls.Add(SectorPieChart);
                UpdateSectorPieChart();
            }
        }

        /// <summary>
        /// Derives the symmetric bar scale. pfret 8, bmret 5 and alpha 3 give a max of 8 and a min
        /// of 3, stretched by 20% to 9.6 and 3.6, so maxtop is 9.6 and maxbot -9.6. With pfret -10,
        /// bmret 2 and alpha 4 the max is 4.8 and the min -12, so maxtop is 12.
        /// </summary>
        private void CompareLimits()
        {
            // Ties fall through to the later comparisons, which still give the largest of the
            // three values.
            if (pfret > bmret)
            {
                if (pfret > alpha)
                {
                    maxeqdebt = pfret;
                }
                else
                {
                    maxeqdebt = alpha;
                }
            }
            else if (bmret > alpha)
            {
                maxeqdebt = bmret;
            }
            else
            {
                maxeqdebt = alpha;
            }
            if (pfret < bmret)
            {
                if (pfret < alpha)
                {
                    maxnegeq = pfret;
                }
                else
                {
                    maxnegeq = alpha;
                }
            }
            else if (bmret < alpha)
            {
                maxnegeq = bmret;
            }
            else
            {
                maxnegeq = alpha;
            }
            maxeqdebt = maxeqdebt + (maxeqdebt * 20) / 100;
            maxnegeq = maxnegeq + (maxnegeq * 20) / 100;
            if (maxeqdebt < 0)
                maxtop = Math.Abs(maxeqdebt);
            else
                maxtop = maxeqdebt;

            if (maxnegeq < 0)
            {
                if (Math.Abs(maxnegeq) > maxtop)
                    maxtop = Math.Abs(maxnegeq);
            }
            else
            {
                if (maxnegeq > maxtop)
                    maxtop = maxnegeq;
            }
            maxbot = maxtop * -1;
            // Refilled with exactly three values, which lets the paint handler draw the chart.
            eqdebtlist.Clear();
            eqdebtlist.Add(pfret);
            eqdebtlist.Add(bmret);
            eqdebtlist.Add(alpha);
        }
        #endregion  
    }
}
