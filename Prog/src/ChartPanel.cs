/*
 * Draws a 14-column bar chart of counts grouped into percentage-change bands from -14 to +12 in
 * steps of 2, and marks one chosen band with a blue arrow. BarValues holds one count per band and
 * maps a column index to its band. ChartPanel keeps a BarValues copy and the selected band,
 * repaints whenever either is set, and lets a mouse click pick the band under the cursor. All
 * drawing happens in OnPaintBackground, which scales each bar against BarValues.getMax.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Core;
using Core.Table;
using AppLogs;
using Color = System.Drawing.Color;
using Res = Core.Res;
using WebProcess = Core.WebProcess;
using System.Drawing.Imaging;
using System.Threading;
using TQData;
using Timer = System.Timers.Timer;

namespace Prog
{
    public class ChartPanel : CPanel
    {
        /// <summary>
        /// Band that gets the arrow, compared with each column's perc in the paint loop. It starts
        /// at 0, so the c0 column is marked until another band is chosen, and only even values from
        /// -14 to 12 match a column.
        /// </summary>
        private int _chgPCtoDisplay;
        /// <summary>
        /// Counts to draw; BarValues is a struct, so this holds its own copy of whatever was passed
        /// in or assigned.
        /// </summary>
        private BarValues _bv;

        public ChartPanel(BarValues b)
        {
            _bv = b;
        }

        /// <summary>
        /// Turns on double buffering and puts 100 in the zero band; with every other count 0, max
        /// becomes 100 and column 7 draws at full height.
        /// </summary>
        public ChartPanel()           // Constructor 2
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            _bv.c0 = 100;
        }

        /// <summary>
        /// Setting a new BarValues repaints at once. Because the getter returns a struct copy,
        /// changing a field on the returned value does not reach the panel; assign a whole value
        /// instead.
        /// </summary>
        public BarValues bv
        {
            set
            {
                _bv = value;
                Invalidate();
            }
            get
            {
                return _bv;
            }
        }

        /// <summary>
        /// Setting repaints, moving the arrow to the column whose band equals the new value.
        /// </summary>
        public int chgPCtoDisplay
        {
            set
            {
                _chgPCtoDisplay = value;
                Invalidate();
            }
            get
            {
                return _chgPCtoDisplay;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Maps the click to one of 14 equal-width columns and then to that column's band,
            // using integer division: with Width 280 each column is 20 px, so a click at X 65
            // gives p 3 and band 3 * 2 - 14 = -8.
            int p = e.X / (Width / 14);
            _chgPCtoDisplay = p * 2 - 14;
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {

            base.OnPaintBackground(e);

            // Nothing is drawn for a zero-size panel, since the gradient brush below is built from
            // a rectangle of the panel's size.
            if (Height == 0 || Width == 0)
            {
                return;
            }

            Graphics g = e.Graphics;
            
            Pen grayPen = new Pen(Color.Gainsboro, 0.1f);

            Brush br = new LinearGradientBrush(new Rectangle(new Point(1, 1), new Size(Width, Height)),
                                                Color.LightSteelBlue,
                                                Color.White,
                                                LinearGradientMode.Vertical);

            // The gradient fills everything except the bottom 15 px, which is left for the band
            // labels drawn at Height - 15.
            var pts = new[]
                      {
                          new Point(0, 0),
                          new Point(Width, 0),
                          new Point(Width, Height - 15),
                          new Point(0, Height - 15)
                      };

            g.FillPolygon(br, pts);

            // perc walks the bands -14, -12 ... 12 in step with the column index i, and x is the
            // current column's left edge, advancing by Width / 14 each pass.
            int perc = -14, x = 2;

            int y1;

            // ht is the height a full bar can take. A bar h pixels tall has its top at ht - h +
            // 35, so its bottom always sits at ht + 35 = Height - 15, just above the label strip.
            // Example: Height 200, max 10 and bv[i] 5 give ht 150, h 75, top 110, bottom 185.
            int ht = Height - 50;
            // The largest count sets the scale. It is 0 when every count is 0 or negative, and
            // then no bars or counts are drawn. Being float, it makes bv[i] / max a fractional
            // ratio rather than an integer division.
            float max = bv.getMax();

            string bandLabel = "";
            string countLabel;

            for (int i = 0; i < 14; i++)
            {
                g.DrawLine(grayPen, new Point(x + 4, Height), new Point(x + 4, 1));

                if (max != 0)
                {
                    // Bands below zero draw dark red bars and bands from zero up draw dark green
                    // ones; the count text above the bar is dark red in both branches.
                    if (perc < 0)
                    {
                        try
                        {
                            g.FillRectangle(Brushes.DarkRed,
                                        new Rectangle(x + Width / 20 - 10,
                                                      (int)(ht - (bv[i] / max) * ht + 35),
                                                      18,
                                                      (int)((bv[i] / max) * ht)));
                        }
                        catch
                        { }

                        y1 = 0;

                        if (bv[i] != 0)
                        {
                            countLabel = bv[i].ToString();
                            // The count text starts at the bar's left edge and shifts right 5 px
                            // for one digit or 2 px for two, so short numbers sit nearer the
                            // middle of the 18 px bar; longer numbers start at the edge. The text
                            // is drawn 15 px above the bar's top.
                            y1 = x + Width / 20 - 10;

                            if (countLabel.Length == 1)
                            {
                                y1 = y1 + 5;
                            }

                            if (countLabel.Length == 2)
                            {
                                y1 = y1 + 2;
                            }

                            g.DrawString(countLabel, new Font("Arial", (float)8), Brushes.DarkRed, (float)y1, (int)(ht - (bv[i] / max) * ht + 20));
                        }
                    }
                    else
                    {
                        g.FillRectangle(Brushes.DarkGreen,
                                            new Rectangle(x + Width / 20 - 10,
                                                          (int)(ht - (bv[i] / max) * ht + 35),
                                                          18,
                                                          (int)((bv[i] / max) * ht)));

                        y1 = 0;
                        if (bv[i] != 0)
                        {
                            countLabel = bv[i].ToString();
                            y1 = x + Width / 20 - 10;

                            if (countLabel.Length == 1)
                            {
                                y1 = y1 + 5;
                            }

                            if (countLabel.Length == 2)
                            {
                                y1 = y1 + 2;
                            }

                            g.DrawString(countLabel, new Font("Arial", (float)8), Brushes.DarkRed, (float)y1, (int)(ht - (bv[i] / max) * ht + 20));
                        }
                    }
                }

                bandLabel = perc.ToString();

                // Only the first column (-14) reads "<<" in red; other negative labels are shifted
                // 9 px left and the rest 7 px.
                if (perc < -12)
                {
                    bandLabel = "<<";
                    g.DrawString(bandLabel, new Font("Arial", 7), Brushes.Red, x, Height - 15);
                }
                else if (perc < 0)
                {
                    g.DrawString(bandLabel, new Font("Arial", 7), new SolidBrush(TableDefaults.ItemsColor), x - 9, Height - 15);
                }
                else
                {
                    g.DrawString(bandLabel, new Font("Arial", 7), new SolidBrush(TableDefaults.ItemsColor), x - 7, Height - 15);
                }

                // Arrow for the selected band: a 7 px blue line with the arrow head at its start
                // point, the lower end. With data it spans 15 to 30 px above the bar's top; with
                // max 0 it sits at a fixed 20 to 35 px above the panel's bottom.
                if (perc == _chgPCtoDisplay)
                {
                    var pens = new Pen(Color.Blue, 7);
                    pens.StartCap = LineCap.ArrowAnchor;

                    if (max == 0)
                    {
                        g.DrawLine(pens, x + Width / 20 - 1, Height - 20, x + Width / 20 - 1, Height - 35);
                    }
                    else
                    {
                        g.DrawLine(pens, x + Width / 20 - 1,
                                        (int)(ht - (bv[i] / max) * ht + 20),
                                        x + Width / 20 - 1,
                                        (int)(ht - (bv[i] / max) * ht + 5));
                    }
                }

                perc = perc + 2;
                x += Width / 14;
            }

            // After the loop, x has moved one column past the last band (12), so ">>" closes the
            // scale on the right.
            g.DrawString(">>", new Font("Arial", 7), Brushes.Red, x - 9, Height - 15);
            return;
        }
    }

    /// <summary>
    /// Fourteen counts, one per band; the indexer and the paint loop put the cm fields on the
    /// negative bands and the c fields on zero and the positive ones.
    /// </summary>
    public struct BarValues
    {
        /// <summary>
        /// Maps a column index to its count: index i holds band -14 + 2i, so 0 is cm14, 7 is c0 and
        /// 13 is c12. Any other index returns 0.
        /// </summary>
        public int this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return cm14;
                    case 1: return cm12;
                    case 2: return cm10;
                    case 3: return cm8;
                    case 4: return cm6;
                    case 5: return cm4;
                    case 6: return cm2;
                    case 7: return c0;
                    case 8: return c2;
                    case 9: return c4;
                    case 10: return c6;
                    case 11: return c8;
                    case 12: return c10;
                    case 13: return c12;
                    default: return 0;
                }
            }
        }

        /// <summary>
        /// Zeros all fourteen counts, after which getMax returns 0 and the chart shows no bars.
        /// </summary>
        public void reset()
        {
            cm14 = cm12 = cm10 = cm8 = cm6 = cm4 = cm2 = c0 = c2 = c4 = c6 = c8 = c10 = c12 = 0;
        }

        /// <summary>
        /// Largest of the fourteen counts, starting from 0, so the result is never negative; counts
        /// of -3 and 0 alone give 0.
        /// </summary>
        public int getMax()
        {
            int mx = 0;
            if (cm14 > mx)
            {
                mx = cm14;
            }

            if (cm12 > mx)
            {
                mx = cm12;
            }

            if (cm10 > mx)
            {
                mx = cm10;
            }

            if (cm8 > mx)
            {
                mx = cm8;
            }

            if (cm6 > mx)
            {
                mx = cm6;
            }

            if (cm4 > mx)
            {
                mx = cm4;
            }

            if (cm2 > mx)
            {
                mx = cm2;
            }

            if (c0 > mx)
            {
                mx = c0;
            }

            if (c2 > mx)
            {
                mx = c2;
            }

            if (c4 > mx)
            {
                mx = c4;
            }

            if (c6 > mx)
            {
                mx = c6;
            }

            if (c8 > mx)
            {
                mx = c8;
            }

            if (c10 > mx)
            {
                mx = c10;
            }

            if (c12 > mx)
            {
                mx = c12;
            }

            return mx;
        }

        public int cm14, cm12, cm10, cm8, cm6, cm4, cm2, c0, c2, c4, c6, c8, c10, c12;
    }
}
