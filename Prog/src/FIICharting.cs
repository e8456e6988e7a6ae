/*
 * Reads compressed FII and DII flow files from the data folder into per-date value strings and
 * draws them as green and red bar charts on the lower panel of the split container, with the tab
 * strip choosing FII equity, FII debt or DII equity. The constructor loads everything once through
 * Readvalues; the readers fill date lists, value dictionaries and one shared list of amounts whose
 * sorted ends, widened by 10%, set the vertical scale. Each paint of Panel2 runs
 * ComputeChartRectangle, then DrawXYAxis and DrawChart against m_rcChart, and DrawChart records
 * each bar's rectangle in allrct. Mouse moves over Panel2 hit-test allrct and show that bar's
 * stored value in a tooltip. Tab changes only switch the selection and request a repaint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;
using X.Pack;

namespace Prog
{
    public partial class FIICharting : UserControl
    {
        /// <summary>
        /// Value strings keyed by the date string in the first column, one dictionary per chart;
        /// amounts written in parentheses are stored already rewritten with a leading minus sign.
        /// </summary>
        readonly Dictionary<string, string> FIIEqdata;
        readonly Dictionary<string, string> FIIDebtdata;
        readonly Dictionary<string, string> DIIdata;

        /// <summary>
        /// Date keys in the order they were first added, which is the reverse of their line order
        /// in the file; the axis labels and the tooltip lookup index into these lists.
        /// </summary>
        readonly List<string> EQdate;
        readonly List<string> Debtdate;
        /// <summary>
        /// Every nonzero amount parsed by both readers, of every category, FII rows first and then
        /// DII rows; once sorted its ends give the scale limits, and its count sizes allrct.
        /// </summary>
        readonly List<float> eqdebtlist;
        readonly List<string> DIIdate;
        readonly SecCmenu cMenuInd = new SecCmenu();
        readonly Color m_colorGrid = Color.LightGray;


        /// <summary>
        /// Bar rectangles from the last paint, in drawing order, read by the Panel2 mouse-move
        /// handler.
        /// </summary>
        Rectangle[] allrct;
        readonly ToolTip m_ctrlToolTip = new ToolTip();
        /// <summary>
        /// Plot area inside Panel2, recomputed at the start of each paint.
        /// </summary>
        Rectangle m_rcChart;
        /// <summary>
        /// Upper and lower scale limits for both FII tabs; they stay 0 unless more than one amount
        /// was read.
        /// </summary>
        float maxeqdebt;
        float maxnegeq;
        /// <summary>
        /// Scale limits for the DII tab, computed from the same shared amount list after DII rows
        /// were appended to the FII ones.
        /// </summary>
        float maxeqdebtDii;
        float maxnegeqDii;
        /// <summary>
        /// Data folder under LoginManager.AllUsersPath where FII.txt and DII.txt are looked up.
        /// </summary>
        readonly string path = LoginManager.AllUsersPath+"\\Data\\";
        string SelectedTab = "FIIEQ";
        /// <summary>
        /// Pointer position of the last bar hit; the mouse-move handler ignores events sharing
        /// either coordinate with it.
        /// </summary>
        int xaxis;
        int yaxis;

        public FIICharting()
        {
            InitializeComponent();
            FIIEqdata = new Dictionary<string, string>();
            FIIDebtdata = new Dictionary<string, string>();
            DIIdata = new Dictionary<string, string>();
            
            eqdebtlist = new List<float>();
            EQdate = new List<string>();
            Debtdate = new List<string>();
            DIIdate = new List<string>();
            // Data is read once here, so the collections must exist before this call; a missing
            // file simply leaves its collections empty.
            Readvalues(); 
        }
        /// <summary>
        /// Maps "FII" to the first tab and "DII" to the third; any other string leaves the
        /// selection unchanged but still repaints. Setting SelectedIndex to a different value also
        /// raises SelectedIndexChanged, which repaints again.
        /// </summary>
        public void TabChageBasedOnParentForm(string selected)
        {
            switch (selected)
            {
              
                case "FII":
                    SelectedTab = "FIIEQ";
                    tabControl1.SelectedIndex = 0;
                    break;
                case "DII":
                    SelectedTab = "DIIEQ";
                    tabControl1.SelectedIndex = 2;
                    break;
            }
            cSplitContainer1.Panel2.Invalidate();
        }

        void invalidate()
        {
            cSplitContainer1.Panel2.Invalidate();
        }

        /// <summary>
        /// Records the tab name and repaints; the drawing and hover code branch on
        /// tabControl1.SelectedIndex itself.
        /// </summary>
        void tabcontrol_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    SelectedTab = "FIIEQ";
                    break;
                    
                case 1:
                    SelectedTab = "FIIDEBT";
                    break;
                case 2:
                    SelectedTab = "DIIEQ";
                    break;
            }
            invalidate();
        }

        void Readvalues()
        {
            // The order matters: FII amounts enter eqdebtlist first, so the DII limits computed
            // afterwards span both sets of amounts.
            ReadFIIValues();
            ReadDIIValues();
        }
        
        void ReadDIIValues()
        {
            string filepath = path + "DII.txt";
            if (!File.Exists(filepath))
                return;

            using (var sr = new StreamReader(filepath))
            {
                // The whole file is read and decompressed into one text; an empty result leaves
                // every collection and limit unchanged.
                string data = Compression.Decompress(File.ReadAllBytes(filepath));
                if (data == "") return;
                // Only the text before the first "||DII TOT" marker is used.
                string data1 = data.Split(new[] {"||DII TOT"}, StringSplitOptions.RemoveEmptyEntries)[0];
                string[] datalist = data1.Split(new[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries);
                // Lines are walked from last to first, so dates enter DIIdate in reverse file
                // order.
                for (int i = datalist.Length - 1; i >= 0; i--)
                {
                    string[] words = datalist[i].Split(new[] {"\t"}, StringSplitOptions.RemoveEmptyEntries);
                    // Rows need at least five tab-separated fields: field 0 is the date key, field
                    // 1 the category and field 4 the amount.
                    if (words.Length >= 5)
                    {
                        string value = words[4];
                        float amount;
                        // A parenthesised amount such as "(12.5)" fails this parse and leaves 0,
                        // so nothing is added here; the block below adds -12.5 and rewrites value
                        // to "-12.5", the form that gets stored. Zero amounts never enter the
                        // list, but rows of every category do.
                        float.TryParse(value, out amount);
                        if (amount != 0)
                            eqdebtlist.Add(amount);
                        if (value.Contains("("))
                        {
                            value = value.Replace("(", "");
                            value = value.Replace(")", "");
                            value = "-" + value;
                            float.TryParse(value, out amount);
                            if (amount != 0)
                                eqdebtlist.Add(amount);
                        }

                        if (!DIIdata.ContainsKey(words[0]))
                        {
                            // DIIdate and DIIdata both keep Equity rows only, added together so
                            // that their orders match.
                            if (!DIIdate.Contains(words[0]) && words[1] == "Equity")
                                DIIdate.Add(words[0]);

                            
                            if (words[1] == "Equity")
                            {
                                DIIdata.Add(words[0],value);
                            }
                        }
                        else
                        {
                            // For a repeated Equity date the value is overwritten, so with the
                            // backward walk the row nearest the top of the file wins.
                            if (words[1] == "Equity")
                                DIIdata[words[0]] = value;
                        }
                    }
                }
                // With fewer than two amounts in the shared list the DII limits keep their
                // previous values.
                if (eqdebtlist.Count > 1)
                {
                    eqdebtlist.Sort();

                    // Each limit is pushed 10% further from zero: sorted amounts running from -200
                    // to 300 give 330 and -220. If the smallest amount is positive, the lower
                    // limit is positive as well.
                    maxeqdebtDii = eqdebtlist[eqdebtlist.Count - 1] + eqdebtlist[eqdebtlist.Count - 1]*10/100;
                    maxnegeqDii = eqdebtlist[0] + eqdebtlist[0]*10/100;
                }
            }
        }

        void ReadFIIValues()
        {
            string filepath = path+"FII.txt";
            if (!File.Exists(filepath))
                return;
            

            using (var sr = new StreamReader(filepath))
            {
                string data = Compression.Decompress(File.ReadAllBytes(filepath));
                if (data == "") return;
                
                // Unlike the DII file, the whole decompressed text is split into lines.
                string[] datalist = data.Split(new[]{"\r\n"},StringSplitOptions.RemoveEmptyEntries);
                for(int i=datalist.Length-1;i>=0;i--)
                {
                    string[] words = datalist[i].Split(new[]{"\t"}, StringSplitOptions.RemoveEmptyEntries);
                    // Rows need seven fields, though only fields 0, 1 and 4 are read.
                    if (words.Length >= 7)
                    {
                        string value = words[4];
                        float amount;
                        float.TryParse(value,out amount);
                        if(amount!=0)
                            eqdebtlist.Add(amount);
                        if(value.Contains("("))
                        {
                            value = value.Replace("(","");
                            value = value.Replace(")","");
                            value = "-"+value;
                            float.TryParse(value,out amount);
                            if(amount!=0)
                            eqdebtlist.Add(amount);
                        }
                        // Only the first row seen for a date is kept; since lines are walked
                        // backwards, that is the row nearest the end of the file. Equity and Debt
                        // rows with the same date go to separate dictionaries.
                        if(!FIIEqdata.ContainsKey(words[0]) && words[1] =="Equity")
                        {
                            FIIEqdata.Add(words[0],value);
                            EQdate.Add(words[0]);
                        }
                        if(!FIIDebtdata.ContainsKey(words[0]) && words[1] == "Debt")
                        {
                            FIIDebtdata.Add(words[0],value);
                            Debtdate.Add(words[0]);
                        }
                    }
                }
                if (eqdebtlist.Count > 1)
                {
                    eqdebtlist.Sort();
                    // Limits shared by FII equity and debt, with the same 10% widening as the DII
                    // reader, over all amounts read so far.
                    maxeqdebt =  eqdebtlist[eqdebtlist.Count - 1] +
                                                                        (eqdebtlist[eqdebtlist.Count - 1]*10/100);
                    maxnegeq = eqdebtlist[0] + (eqdebtlist[0]*10/100);
                }
            }
        }

        /// <summary>
        /// Draws one bar per dictionary entry of the selected tab and stores its rectangle at the
        /// next allrct index. The tooltip maps rectangle s to the s-th date in the matching list,
        /// which holds while the dictionary enumerates keys in the order they were added.
        /// </summary>
        void DrawChart(Graphics graphics)
        {
            try
            {
                Brush green = new SolidBrush(Color.FromArgb(0, 225, 0));
                Brush red = new SolidBrush(Color.Tomato);
                // Sized by the number of stored amounts, not bars; unused slots stay empty
                // rectangles, which contain no point. If zero amounts make bars outnumber stored
                // amounts, the write past the end throws, is logged below, and later bars are not
                // drawn.
                allrct = new Rectangle[eqdebtlist.Count];

                // The zero line is at half of Bottom, the same height as the horizontal axis drawn
                // in DrawXYAxis.
                int center = m_rcChart.Bottom/2;
                int count = 0;
                int rctcnt = 0;
                switch (tabControl1.SelectedIndex)
                {
                    case 0:
                        foreach (var FIIInfo in FIIEqdata)
                        {
                            if (EQdate.Contains(FIIInfo.Key))
                            {
                                // Bars are a fifth of the width apart and 25 px right of each grid
                                // line, so five fit across; with Width 500 the bar at count 3
                                // starts at Left + 325.
                                int rct_x = m_rcChart.Left;
                                if (count == 0)
                                {
                                    rct_x = m_rcChart.Left + 25;
                                }
                                else
                                {
                                    rct_x = rct_x + (count*m_rcChart.Width/5)+25;
                                }
                                double height;
                                // A value that does not parse gives height 0, which ends up as a
                                // zero-height red bar.
                                double.TryParse(FIIInfo.Value,out height);
                                int rct_top = 0;
                                // Positive values scale against the upper limit and negative ones
                                // against the lower, each reaching at most half the height: with
                                // Height 200 and limits 330 and -220, 300 gives 90 px up, and -200
                                // gives -90, a red bar 90 px down from the zero line.
                                if(height>0)
                                {
                                    rct_top = (int)((height * m_rcChart.Height/2)/maxeqdebt);
                                }
                                else
                                {
                                    rct_top = (int)((height * m_rcChart.Height/2)/(-maxnegeq));
                                }
                                if (rct_top > 0)
                                {


                                    // Bars are Width/15 wide, and the stored rectangle matches the
                                    // one filled, so hover hits follow the drawn bar.
                                    graphics.FillRectangle(green, rct_x, center - rct_top, m_rcChart.Width/15, (rct_top));
                                    var allrctVar = new Rectangle(rct_x, center - rct_top, m_rcChart.Width/15, (rct_top));
                                    allrct[rctcnt] = allrctVar;
                                    rctcnt++;
                                }
                                else
                                {
                                    graphics.FillRectangle(red, rct_x, center, m_rcChart.Width/15, -rct_top);
                                    var allrctVar = new Rectangle(rct_x, center, m_rcChart.Width/15, -rct_top);
                                    allrct[rctcnt] = allrctVar;
                                    rctcnt++;
                                }
                                count++;
                            }
                        }
                        break;
                    // Debt bars scale with the same limits as equity, both taken from maxeqdebt
                    // and maxnegeq.
                    case 1:
                        foreach (var FIIDebtInfo in FIIDebtdata)
                        {
                            if (Debtdate.Contains(FIIDebtInfo.Key))
                            {
                                int rct_x = m_rcChart.Left;
                                if (count == 0)
                                {
                                    rct_x = m_rcChart.Left + 25;
                                }
                                else
                                {
                                    rct_x = rct_x + (count*m_rcChart.Width/5)+25;
                                }
                                double height;
                                double.TryParse(FIIDebtInfo.Value,out height);
                                int rct_top = 0;
                                if(height>0)
                                {
                                    rct_top = (int)((height * m_rcChart.Height/2)/maxeqdebt);
                                }
                                else
                                {
                                    rct_top = (int)((height * m_rcChart.Height/2)/(-maxnegeq));
                                }
                                if (rct_top > 0)
                                {
                                    graphics.FillRectangle(green, rct_x, center - rct_top, m_rcChart.Width/15,
                                                           (rct_top));
                                    var allrctVar = new Rectangle(rct_x, center - rct_top, m_rcChart.Width/15,
                                                                  (rct_top));
                                    allrct[rctcnt] = allrctVar;
                                    rctcnt++;
                                }
                                else
                                {
                                    graphics.FillRectangle(red, rct_x, center, m_rcChart.Width/15, -rct_top);
                                    var allrctVar = new Rectangle(rct_x, center, m_rcChart.Width/15, -rct_top);
                                    allrct[rctcnt] = allrctVar;
                                    rctcnt++;
                                }
                                count++;
                            }
                        }
                        break;
                    // DII bars use the DII limits; no date-list check is made since every key in
                    // DIIdata was added to DIIdate alongside it.
                    case 2:
                        foreach (var DIIInfo in DIIdata)
                        {
                            int rct_x = m_rcChart.Left;
                            if (count == 0)
                            {
                                rct_x = m_rcChart.Left + 25;
                            }
                            else
                            {
                                rct_x = rct_x + (count*m_rcChart.Width/5)+25;
                            }
                            double height;
                            double.TryParse(DIIInfo.Value, out height);
                            int rct_top = 0;
                            if (height > 0)
                            {
                                rct_top = (int) ((height*m_rcChart.Height/2)/maxeqdebtDii);
                            }
                            else
                            {
                                rct_top = (int) ((height*m_rcChart.Height/2)/(-maxnegeqDii));
                            }
                            if (rct_top > 0)
                            {
                                graphics.FillRectangle(green, rct_x, center - rct_top, m_rcChart.Width/15,
                                                       (rct_top));
                                var allrctVar = new Rectangle(rct_x, center - rct_top, m_rcChart.Width/15,
                                                              (rct_top));
                                allrct[rctcnt] = allrctVar;
                                rctcnt++;
                            }
                            else
                            {
                                graphics.FillRectangle(red, rct_x, center, m_rcChart.Width/15, -rct_top);
                                var allrctVar = new Rectangle(rct_x, center, m_rcChart.Width/15, -rct_top);
                                allrct[rctcnt] = allrctVar;
                                rctcnt++;
                            }
                            count++;
                        }
                        break;
                }
            }
            catch (Exception Is)
            {
                Logs.Write("Exception in FII/DII Charting drawchart event" + Is.ToString());
            }
        }

        /// <summary>
        /// Draws the zero line, the left axis, a dashed vertical line with a "dd-MM" label for each
        /// date of the selected tab, and eleven labelled horizontal grid lines. An exception ends
        /// the axis drawing without being logged.
        /// </summary>
        void DrawXYAxis(Graphics graphics)
        {
            try
            {
                var pen = new Pen(m_colorGrid);
                pen.DashStyle = DashStyle.Dash;
                var pen1 = new Pen(Color.Black);
                Brush brush4 = new SolidBrush(Color.Black);
                graphics.DrawLine(pen1, m_rcChart.Left, m_rcChart.Bottom/2, m_rcChart.Right, m_rcChart.Bottom/2);
                graphics.DrawLine(pen1, m_rcChart.Left, m_rcChart.Top, m_rcChart.Left, m_rcChart.Bottom);
                if(tabControl1.SelectedIndex==0)
                {
                // The loop runs Count+1 times; the extra pass only draws the closing grid line
                // after the last bar slot.
                for (int i = 0; i <= EQdate.Count; i++)
                {
                    float x = m_rcChart.Left + (i * m_rcChart.Width / 5);
                    float y1 = m_rcChart.Bottom;
                    string aa ="";
                    if (i == EQdate.Count)
                    {
                        graphics.DrawLine(pen, x, m_rcChart.Top , x,
                                          m_rcChart.Bottom);
                    }
                    else
                    {
                       // Labels sit 25 px right of their grid line, under the bar, just below the
                       // plot area.
                       aa =LoginManager.GetTime(EQdate[i]).ToString("dd-MM");
                       graphics.DrawLine(pen, x, m_rcChart.Top, x,
                              m_rcChart.Bottom);
                        // This assigns the control's own Font. The value labels below measure with
                        // it, and so does ComputeChartRectangle on the next paint. An equal font is
                        // not assigned again: Mono raises FontChanged, and a new paint, on each one.
                        var labelFont = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point,
                                        (byte) 0);
                        if (!Font.Equals(labelFont)) Font = labelFont;
                        graphics.MeasureString(aa, Font);
                        graphics.DrawString(aa, Font, brush4,x+25, y1 + 2);
                    }
                }
                }
                else if(tabControl1.SelectedIndex==1)
                {
                    for (int i = 0; i <= Debtdate.Count; i++)
                    {
                        float x = m_rcChart.Left + (i * m_rcChart.Width / 5);
                        float y1 = m_rcChart.Bottom;
                        string aa = "";
                        if (i == Debtdate.Count)
                        {
                            graphics.DrawLine(pen, x, m_rcChart.Top, x,
                                              m_rcChart.Bottom);
                        }
                        else
                        {
                            aa = LoginManager.GetTime(Debtdate[i]).ToString("dd-MM");
                            graphics.DrawLine(pen, x, m_rcChart.Top, x,
                                              m_rcChart.Bottom);
                            var labelFont = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point,
                                            (byte)0);
                            if (!Font.Equals(labelFont)) Font = labelFont;
                            graphics.MeasureString(aa, Font);
                            graphics.DrawString(aa, Font, brush4, x + 25, y1 + 2);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i <= DIIdate.Count; i++)
                    {
                        float x = m_rcChart.Left + (i*m_rcChart.Width/5);
                        float y1 = m_rcChart.Bottom;
                        if (i == DIIdate.Count)
                        {
                            graphics.DrawLine(pen, x, m_rcChart.Top, x,
                                              m_rcChart.Bottom);
                        }
                        else
                        {
                            string aa = LoginManager.GetTime(DIIdate[i]).ToString("dd-MM");
                            graphics.DrawLine(pen, x, m_rcChart.Top, x,
                                              m_rcChart.Bottom);
                            var labelFont = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point,
                                            (byte) 0);
                            if (!Font.Equals(labelFont)) Font = labelFont;
                            graphics.MeasureString(aa, Font);
                            graphics.DrawString(aa, Font, brush4, x+25, y1 + 2);
                        }
                    }
                }
                if(tabControl1.SelectedIndex!=2)
                {
                    for (int i = 0; i < 11; i++)
                    {
                        float x = m_rcChart.Left;
                        float y = m_rcChart.Bottom - 2 - (i*(m_rcChart.Height - 2)/10);

                        graphics.DrawLine(pen, m_rcChart.Left, y - 1, m_rcChart.Right, y - 1);

                        string str = "";
                        if (i > 4)
                            str = Math.Round(-maxeqdebt + ((i*maxeqdebt)/5)).ToString();
                        else
                            str = Math.Round(maxnegeq - ((i * maxnegeq) / 5)).ToString();

                        SizeF strsize = graphics.MeasureString(str, Font);
                        graphics.DrawString(str, Font, brush4, x - strsize.Width, y - strsize.Height / 2);
                    }
                }
                else
                {
                    // Same layout labelled with the DII limits.
                    for (int i = 0; i < 11; i++)
                    {
                        float x = m_rcChart.Left;
                        float y = m_rcChart.Bottom - 2 - (i*(m_rcChart.Height - 2)/10);

                        graphics.DrawLine(pen, m_rcChart.Left, y - 1, m_rcChart.Right, y - 1);

                        string str = "";
                        if (i > 4)
                            str = Math.Round(-maxeqdebtDii + ((i*maxeqdebtDii)/5)).ToString();
                        else
                            str = Math.Round(maxnegeqDii - ((i * maxnegeqDii) / 5)).ToString();

                        SizeF strsize = graphics.MeasureString(str, Font);
                        graphics.DrawString(str, Font, brush4, x - strsize.Width, y - strsize.Height / 2);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fills Panel2 white and sets m_rcChart. The result is the client area inset 5 px per
        /// side, moved right and narrowed by the larger of the measured width and 35, and shortened
        /// by the larger of the measured height and 20, where the size is that of the last value
        /// measured in the selected dictionary, or zero if it is empty.
        /// </summary>
        void ComputeChartRectangle(Graphics graphics)
        {
            m_rcChart = cSplitContainer1.Panel2.ClientRectangle;
            m_rcChart.Inflate(5, -5);
           
             graphics.FillRectangle(Brushes.White,cSplitContainer1.Panel2.ClientRectangle);

            int Sx = 0;
            SizeF str = new SizeF(0,0);
            Dictionary<string, string> MaxEqDebt = FIIEqdata;
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    MaxEqDebt = FIIEqdata;
                    break;
                case 1:
                    MaxEqDebt = FIIDebtdata;
                    break;
                case 2:
                    MaxEqDebt = DIIdata;
                    break;
            }
            foreach (var varMaxEqDebt in MaxEqDebt)
            {
                str = graphics.MeasureString(varMaxEqDebt.Value, Font);
                int Sx1 = (int)str.Width;
                if (Sx < Sx1) 
                    Sx = Sx1;
            }
            m_rcChart.X += 35;
            m_rcChart.Width -= Sx;
            m_rcChart.Height -= (int)str.Height;
            // The rectangle is rebuilt from the client area here, so only the steps from this line
            // on shape the result. A 559 x 232 panel whose last value measures 30 x 13 gives X 40,
            // Width 514, Top 5 and Height 202.
            m_rcChart = cSplitContainer1.Panel2.ClientRectangle;
            m_rcChart.Inflate(-5, -5);
            Sx = (int)Math.Max(str.Width, 35);
            m_rcChart.X += Sx;
            m_rcChart.Width -= Sx;
            int Sy1 = (int)Math.Max(str.Height, 20);
            m_rcChart.Height -= Sy1;
            
        }

        void FIICharting_Resize(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// The white fill and plot area are set before the early returns, so a tab with fewer than
        /// five entries shows a blank white panel while allrct keeps the previous paint's
        /// rectangles.
        /// </summary>
        void cSplitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics graphics = e.Graphics;
                graphics.Clear(BackColor);
                ComputeChartRectangle(graphics);
                if (tabControl1.SelectedIndex == 0 && FIIEqdata.Count < 5)
                    return;
                if (tabControl1.SelectedIndex == 1 && FIIDebtdata.Count < 5)
                    return;
                if (tabControl1.SelectedIndex == 2 && DIIdata.Count < 5)
                    return;
                DrawXYAxis(graphics);
                DrawChart(graphics);
              
            }
            catch(Exception ex)
            {
                Logs.Write(ex,"FIICHART");
            }
        }

        void cSplitContainer1_Panel2_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_ctrlToolTip != null)
            {
                string strTip = "";
                
                // Moves sharing the x or the y of the last hit are skipped, so the tooltip is not
                // reset while the pointer slides along that line.
                if (e.X == xaxis || e.Y == yaxis) 
                    return;
                var point = new Point(e.X,e.Y);
                // The tooltip is hidden on each handled move, and again after each rectangle that
                // misses, until a hit is found.
                m_ctrlToolTip.Hide(this);
                if (allrct == null || allrct.Length == 0)
                    return;
                for (int s = 0; s < allrct.Length; s++)
                {
                    if (allrct[s].Contains(point))
                    {
                        xaxis = e.X;
                        yaxis = e.Y;

                        double j;
                        // j and e1 both equal s, the index of the rectangle under the pointer.
                        double.TryParse(s.ToString(), out j);
                        int e1 = (int) Math.Floor(j);
                        string scriptname = "";
                        switch (tabControl1.SelectedIndex)
                        {
                            case 0:
                                // An index past the date list ends the handler without a tooltip.
                                if (e1 >= EQdate.Count)
                                    return;
                                scriptname = EQdate[e1];
                                break;
                            case 1:
                                if (e1 >= Debtdate.Count)
                                    return;
                                scriptname = Debtdate[e1];
                                break;
                            case 2:
                                if (e1 >= DIIdate.Count)
                                    return;
                                scriptname = DIIdate[e1];
                                break;
                        }
                        string tipdata = "";
                        Math.DivRem(s, 2, out e1);
                        switch (tabControl1.SelectedIndex)
                        {
                            case 0:
                                tipdata = "Equity: " + FIIEqdata[scriptname];
                                break;
                            case 1:
                                tipdata = "Debt: " + FIIDebtdata[scriptname];
                                break;
                            case 2:
                                tipdata = "Equity: " + DIIdata[scriptname];
                                break;
                        }

                        strTip = tipdata;
                        // The tooltip belongs to Panel2 and shows the stored string, so an amount
                        // written in parentheses appears with a minus sign.
                        m_ctrlToolTip.SetToolTip(cSplitContainer1.Panel2, strTip);

                        break;
                    }
                    m_ctrlToolTip.Hide(this);
                }
            }
        }
        /// <summary>
        /// Requests a repaint, since m_rcChart and every bar position depend on the panel's size.
        /// </summary>
        void cSplitContainer1_Panel2_Resize(object sender, EventArgs e)
        {
            Invalidate();
        }

        void FIICharting_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Holds an equity string and a debt string exactly as passed to its constructor.
        /// </summary>
        public class FIIInfo
        {
            public string Debt;
            public string Equity;

            public FIIInfo(string Equity, string Debt)
            {
                this.Equity = Equity;
                this.Debt = Debt;
            }
        }
    }
}
