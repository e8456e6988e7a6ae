/*
 * Draws a bar chart of price-to-quantity data, showing the fifteen largest quantities as bars
 * ordered by price and naming the hovered bar in a tooltip. Add fills two price-keyed sorted
 * lists, one with quantities and one with time text. Each repaint first sizes the plot area, then
 * DrawYAxis sets the vertical scale, DrawXAxis labels the prices, and DrawChart draws the bars.
 * DrawChart leaves the bar rectangles in allrct and their prices in lstKeys1, and the mouse
 * handlers read both to find the bar under the cursor. While fewer than fifteen prices are stored,
 * a repaint leaves the area white.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Prog
{
    public partial class TnSSummaryChart : UserControl
    {
        /// <summary>
        /// Prices of the bars from the last DrawChart call, in ascending order; ItemFromPoint walks
        /// this list.
        /// </summary>
        private readonly List<double> lstKeys1 = new List<double>();

        private readonly ToolTip m_ctrlToolTip = new ToolTip();

        /// <summary>
        /// Quantity for each price, kept sorted by price; the first value added for a price is
        /// kept.
        /// </summary>
        private readonly SortedList<double, double> m_lstItems = new SortedList<double, double>();
        /// <summary>
        /// Time text for each price, shown in the tooltip; filled by Add alongside m_lstItems.
        /// </summary>
        private readonly SortedList<double, string> m_lstItems1 = new SortedList<double, string>();

        /// <summary>
        /// Bar rectangles from the last DrawChart call, at the same index as their price in
        /// lstKeys1; null until the first full paint.
        /// </summary>
        private Rectangle[] allrct;

        // Default values
        private Color m_colorGrid = Color.Gray;
        /// <summary>
        /// Price of the bar most recently found under the mouse.
        /// </summary>
        private double dKey = 0;
        private bool m_bDrawGrid = false;
        private double m_dMaxXTick = 0;
        private double m_dMaxYTick = 0;
        private double m_dMinXTick = 0;
        private double m_dMinYTick = 0;
        private double m_dXStep = 1;
        private double m_dYStep = 1;
        private int m_nBarThickness = 20;
        private int m_nMaxValuesCount = 10;
        private int m_nXTicks = 5;
        private int m_nYTicks = 5;
        private Rectangle m_rcChart;

        private TnSSummaryType m_summaryType;
        private int token;
        /// <summary>
        /// Mouse coordinates of the last bar hit, used to skip repeated work while the pointer
        /// stays on the same row or column.
        /// </summary>
        private int xaxis = 0;
        private int yaxis = 0;

        public TnSSummaryChart()
        {
            InitializeComponent();
        }

        public TnSSummaryType SummaryType
        {
            get => m_summaryType;
            // Update only flushes a repaint that is already pending; this setter does not itself
            // invalidate the control.
            set
            {
                m_summaryType = value;
                Update();
            }
        }

        public Color GridColor
        {
            get => m_colorGrid;
            set
            {
                m_colorGrid = value;
                Invalidate();
                Update();
            }
        }

        public bool DrawGrid
        {
            get => m_bDrawGrid;
            set
            {
                m_bDrawGrid = value;
                Invalidate();
                Update();
            }
        }

        public int MaxValuesCount
        {
            get => m_nMaxValuesCount;
            // DrawYAxis overwrites this value with the number of top quantities on every full
            // paint.
            set
            {
                m_nMaxValuesCount = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Rounds down to a multiple of 0.25, e.g. 10.37 * 4 = 41.48, floored to 41, gives 10.25;
        /// -0.1 gives -0.25.
        /// </summary>
        private double Round(double dValue)
        {
            return (Math.Floor(dValue * 4) / 4);
        }

        public void Clear()
        {
            m_lstItems.Clear();
            m_lstItems1.Clear();
            Invalidate();
            Update();
        }

        /// <summary>
        /// Prices are stored exactly as given, without the rounding that Remove applies.
        /// </summary>
        public void Add(double dPrice, double dValue, bool bUpdate, string date)
        {
            // A price that is already present keeps its first quantity, and no repaint is
            // requested.
            if (!m_lstItems.ContainsKey(dPrice))
            {
                m_lstItems[dPrice] = dValue;
                if (bUpdate)
                {
                    Invalidate();
                    Update();
                }
            }

            // Checked on its own, so a price whose quantity was removed earlier keeps the time
            // text it was first given.
            if (!m_lstItems1.ContainsKey(dPrice)) m_lstItems1[dPrice] = date;
        }

        public void tok(int tk)
        {
            token = tk;
        }

        public void Remove(double dPrice, bool bUpdate)
        {
            // The lookup uses the rounded price and removes only from m_lstItems, so it matches
            // only prices that were added as multiples of 0.25.
            dPrice = Round(dPrice);
            if (m_lstItems.ContainsKey(dPrice))
            {
                m_lstItems.Remove(dPrice);
                if (bUpdate)
                {
                    Invalidate();
                    Update();
                }
            }
        }

        private void TnSTradesChart_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shrinks the client area by 5 px on each side, then reserves room on the left for the
        /// widest quantity label and at the bottom for one label height.
        /// </summary>
        private void ComputeChartRectangle(Graphics graphics)
        {
            m_rcChart = ClientRectangle;
            m_rcChart.Inflate(-5, -5);
            graphics.FillRectangle(Brushes.White, ClientRectangle);
            var nMaxWidth = 0;
            var szAxisX = new SizeF(0.0f, 0.0f);
            foreach (var dKey in m_lstItems.Values)
            {
                szAxisX = graphics.MeasureString(dKey.ToString(), Font);
                var nLabelWidth = (int) szAxisX.Width;
                if (nMaxWidth < nLabelWidth) nMaxWidth = nLabelWidth;
            }

            m_rcChart.X += nMaxWidth;
            m_rcChart.Width -= nMaxWidth;
            // szAxisX holds the size of the last label measured, so with no items nothing is
            // reserved at the bottom.
            m_rcChart.Height -= (int) szAxisX.Height;
        }

        private void DrawXAxis(Graphics graphics)
        {
            try
            {
                var penGrid = new Pen(m_colorGrid);
                penGrid.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                var penAxis = new Pen(Color.Black);

                Brush brushAxis = new SolidBrush(Color.Black);

                //Draw Bottom Line
                graphics.DrawLine(penAxis, m_rcChart.Left, m_rcChart.Bottom,
                    m_rcChart.Right, m_rcChart.Bottom);

                // Keeps the fifteen largest quantities; the paint handler guarantees at least
                // fifteen items, so RemoveRange never gets a negative count.
                var lstKeys = new List<double>();
                foreach (var dkey3 in m_lstItems.Values) lstKeys.Add(dkey3);

                lstKeys.Sort();
                lstKeys.Reverse();
                lstKeys.RemoveRange(15, lstKeys.Count - 15);
                lstKeys.Sort();
                var x = new List<double>();
                // Prices are visited in ascending order, and each matching quantity is removed
                // from the list once it is used, so a repeated quantity is counted only as often
                // as it is among the top fifteen.
                foreach (var key in m_lstItems.Keys)
                {
                    var q = m_lstItems[key];
                    if (lstKeys.Remove(q)) x.Add(key);
                }

                m_dMinXTick = x[0];
                if (x.Count == 0) return;

                m_nXTicks = Math.Max(m_rcChart.Width / 50, 1);

                m_dMaxXTick = x[x.Count - 1];
                var dPriceDiff = m_dMaxXTick - m_dMinXTick;
                m_dXStep = dPriceDiff;
                m_dXStep /= m_nXTicks;

                for (var i = 0;i <x.Count;i++)
                {
                    // Each selected price gets one of fifteen equal slots, e.g. a 600 px wide plot
                    // gives 40 px slots, so index 3 starts at Left + 120.
                    var xCoord = m_rcChart.Left + i * m_rcChart.Width / 15;
                    var yCoord = (float) m_rcChart.Bottom;

                    if (m_bDrawGrid) graphics.DrawLine(penGrid, xCoord, m_rcChart.Top, xCoord, m_rcChart.Bottom);
                    graphics.DrawLine(penAxis, xCoord, yCoord, xCoord, yCoord + 2);

                    var label = x[i];
                    var label1 = label.ToString("F2");
                    var myFont = new Font("Arial", 7, FontStyle.Regular, GraphicsUnit.Point, 0);
                    var szLabel = graphics.MeasureString(label1, myFont);


                    graphics.DrawString(label1, myFont, brushAxis, xCoord + 3, yCoord + 2);
                }
            }
            catch (Exception m)
            {
                AppLogs.Logs.Write(m);
            }
        }


        private void DrawYAxis(Graphics graphics)
        {
            try
            {
                var penGrid = new Pen(m_colorGrid);
                penGrid.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                var penAxis = new Pen(Color.Black);

                Brush brushAxis = new SolidBrush(Color.Black);

                // Draw left line
                graphics.DrawLine(penAxis, m_rcChart.Left, m_rcChart.Top, m_rcChart.Left, m_rcChart.Bottom);


                var lstKeys = new List<double>();
                foreach (var key1 in m_lstItems.Values) lstKeys.Add(key1);

                lstKeys.Sort();
                lstKeys.Reverse();
                lstKeys.RemoveRange(15, lstKeys.Count - 15);
                var lst = new List<double>();
                foreach (var key2 in lstKeys) lst.Add(key2);

                // After RemoveRange this is fifteen whenever the paint guard has passed.
                m_nMaxValuesCount = lst.Count;

                lst.Sort();
                if (lst.Count == 0) return;

                // The bar thickness used here is the one left from the previous paint (20 on the
                // first), because it is recomputed only further down. E.g. height 200 gives (200 -
                // 20) / 20 = 9 ticks, the smaller of 9 and 15.
                m_nYTicks = Math.Min((m_rcChart.Height - m_nBarThickness) / 20, lst.Count);
                m_dMaxYTick = lst[lst.Count - 1];
                m_dMinYTick = lst[0];

                // Adds 5% headroom above the largest quantity, e.g. a maximum of 1000 becomes
                // 1050, so the tallest bar stops below the top.
                var dOffset = m_dMaxYTick * 5 / 100;
                m_dMaxYTick += dOffset;

                // Each tick's label is an equal share of the padded maximum, e.g. 1050 / 9 gives
                // labels 117, 233, up to 1050.
                var dValueDiff = m_dMaxYTick / m_nYTicks;
                m_dYStep = Math.Max((int) (m_dMaxYTick - m_dMinYTick) / (m_nYTicks <= 1
                    ? 1
                    : m_nYTicks - 2), 1);

                // Clamps the thickness between 3 and 20 px, e.g. height 200 over 15 values gives
                // 13.
                m_nBarThickness = Math.Min(Math.Max(m_rcChart.Height / lst.Count, 3), 20);

                for (var i = 1; i <= m_nYTicks; i++)
                {
                    float xCoord = m_rcChart.Left;
                    // Integer arithmetic spreads the ticks from near the bottom up to the top; if
                    // m_nYTicks is 0 the loop draws no ticks.
                    var yCoord =
                        m_rcChart.Bottom - m_nBarThickness / 2 - i * (m_rcChart.Height - m_nBarThickness / 2) / m_nYTicks;
                    yCoord += 4;

                    if (m_bDrawGrid)
                        graphics.DrawLine(penGrid, m_rcChart.Left, yCoord, m_rcChart.Right,
                            yCoord);
                    graphics.DrawLine(penAxis, xCoord, yCoord, xCoord - 2,
                        yCoord);

                    var label = i * dValueDiff;
                    var label1 = label.ToString("F0");
                    var myFont = new Font("Arial", 7, FontStyle.Regular, GraphicsUnit.Point, 0);
                    var szLabel = graphics.MeasureString(label1, myFont);

                    graphics.DrawString(label1, myFont, brushAxis, xCoord -
                                                                   szLabel.Width,
                        yCoord - szLabel.Height / 2);
                }
            }
            catch (Exception m)
            {
                AppLogs.Logs.Write(m);
            }
        }

        private void DrawChart(Graphics graphics)
        {
            try
            {
                // An empty list leaves the previous allrct and lstKeys1 in place.
                if (m_lstItems.Keys.Count <= 0) return;

                var lstKeys = new List<double>();
                lstKeys1.Clear();
                foreach (var key1 in m_lstItems.Values) lstKeys.Add(key1);

                lstKeys.Sort();
                lstKeys.Reverse();
                lstKeys.RemoveRange(15, lstKeys.Count - 15);
                // A price is kept when its quantity matches one of the top fifteen quantities not
                // yet used. At most fifteen prices are therefore kept, in ascending price
                // order.
                foreach (var key in m_lstItems.Keys)
                {
                    var h = m_lstItems[key];
                    if (lstKeys.Remove(h)) lstKeys1.Add(key);
                }

                lstKeys.Sort();
                double result = 0;
                var count = lstKeys1.Count;
                result = lstKeys1[count - 1];
                for (var i = 1; i < count; i++)
                {
                    var temp = Math.Abs(lstKeys1[i - 1] - lstKeys1[i]);
                    if (result > temp) result = temp;
                }

                // Bars are narrower than their 1/15 slots, e.g. width 600 gives 35 - 20 = 15 px
                // bars starting 10 px into each 40 px slot.
                var nBarWidth1 = m_rcChart.Width / 17;


                Brush brushValue1 = new SolidBrush(Color.LimeGreen);
                Pen pnValue1 = new Pen(Color.LimeGreen);


                var brushHighlight1 = new SolidBrush(Color.LightGreen);


                Brush brushAxis = new SolidBrush(Color.Black);
                m_dMinXTick = lstKeys1[0];
                var yCoord = m_rcChart.Bottom;

                allrct = new Rectangle[lstKeys1.Count];

                for (var i = 0; i < lstKeys1.Count; i++)
                {
                    var dKey = lstKeys1[i];

                    var xCoord = m_rcChart.Left;
                    if (i == 0)
                    {
                        xCoord = m_rcChart.Left;
                    }
                    else
                    {
                        xCoord = m_rcChart.Left + i * m_rcChart.Width / 15;
                    }

                    // Height scales against the padded maximum from DrawYAxis, e.g. quantity 500
                    // on a 200 px plot with maximum 1050 gives 95 px.
                    var nLeft = (int) (m_lstItems[dKey] * m_rcChart.Height / m_dMaxYTick);
                    graphics.FillRectangle(brushValue1, xCoord + 10, yCoord - nLeft, nBarWidth1 - 20,
                        nLeft);
                    graphics.DrawRectangle(pnValue1, xCoord + 10, yCoord - nLeft, nBarWidth1 - 20,
                        nLeft);
                    var r = new Rectangle(xCoord + 10, yCoord - nLeft, nBarWidth1 - 20,
                        nLeft);
                    // Stored so the mouse handler can test the pointer against the bars exactly as
                    // drawn.
                    allrct[i] = r;
                }
            }
            catch (Exception m)
            {
                AppLogs.Logs.Write(m);
            }
        }

        /// <summary>
        /// The order matters: DrawYAxis sets m_dMaxYTick and m_nYTicks, which DrawChart and
        /// ItemFromPoint read.
        /// </summary>
        private void TnSTradesChart_Paint(object sender, PaintEventArgs e)
        {
            var graphics = e.Graphics;
            graphics.Clear(BackColor);

            ComputeChartRectangle(graphics);
            // With fewer than fifteen prices the top-fifteen trimming in the draw methods would
            // fail, so only the background is painted.
            if (m_lstItems.Count < 15) return;


            DrawYAxis(graphics);
            DrawXAxis(graphics);

            DrawChart(graphics);
        }

        private void TnSSummaryChart_Resize(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Rebuilds the bar rectangles from lstKeys1 and returns the price of the first one
        /// containing the point, or 0 when none does or the point is outside the plot.
        /// </summary>
        private double ItemFromPoint(Point pt)
        {
            if (m_rcChart.Contains(pt))
            {
                if (m_lstItems.Keys.Count <= 0) return 0;

                // Uses 1/15 of the width as the bar width, so hit rectangles are wider than the
                // drawn bars, e.g. 20 px against 15 px on a 600 px plot.
                var nBarWidth = m_rcChart.Width / 15;
                if (nBarWidth < 1) nBarWidth = 1;

                int xCoord;

                var yCoord = m_rcChart.Bottom;

                for (var i = 0; i < lstKeys1.Count; i++)
                {
                    var dKey = lstKeys1[i];

                    if (i == 0)
                    {
                        xCoord = m_rcChart.Left;
                    }
                    else
                    {
                        xCoord = m_rcChart.Left + i * m_rcChart.Width / 15;
                    }

                    // Dividing and then multiplying by m_nYTicks gives back m_dMaxYTick, so
                    // heights match the drawn bars.
                    var nHeight = (int) (m_lstItems[dKey] * m_rcChart.Height / (m_dMaxYTick / m_nYTicks * m_nYTicks));
                    var rect = new Rectangle(xCoord + 10, yCoord - nHeight, nBarWidth - 20, nHeight);
                    if (rect.Contains(pt)) return dKey;
                }
            }

            return 0;
        }

        private void TnSSummaryChart_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_ctrlToolTip != null)
            {
                var strValue = "";

                // Returns early when either coordinate equals the last hit, not only when both do.
                if (e.X == xaxis || e.Y == yaxis) return;

                var pt = new Point(e.X, e.Y);

                m_ctrlToolTip.Hide(this);

                // Before the first full paint there are no bars to test against.
                if (allrct == null || allrct.Length == 0) return;

                for (var i = 0; i < allrct.Length; i++)
                {
                    if (allrct[i].Contains(pt))
                    {
                        xaxis = e.X;
                        yaxis = e.Y;
                        // The bar is looked up again by position, and the price found keys both
                        // the quantity and the time shown in the tooltip.
                        dKey = ItemFromPoint(e.Location);

                        // A returned 0 is not a stored price unless 0 was added, so in that case
                        // the loop moves on to the next rectangle.
                        if (m_lstItems.TryGetValue(dKey, out var data1))
                        {
                            strValue = "Price: " + dKey.ToString("F2") + "\nQty: " + data1 + "\nTime: " + m_lstItems1[dKey];
                            m_ctrlToolTip.SetToolTip(this, strValue);
                            return;
                        }
                    }
                }
            }
        }

        private void TnSSummaryChart_MouseLeave(object sender, EventArgs e)
        {
            if (m_ctrlToolTip != null) m_ctrlToolTip.Hide(this);
        }
    }
}
