/*
 * Draws a bar chart of each index's percent change, one 10-pixel bar every 15 pixels from x=40,
 * scaled so ±5% reaches the plot edges, and repaints every two seconds. Moving the mouse over a
 * bar records that index in shared state (indexVal and the context menu's token and name), raises
 * OnBarSelected and repaints the title. Double-clicking opens a window for the name the context
 * menu holds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Controls;
using Data;
using AppLogs;

namespace Prog.SectorMeter
{
    public class SectorMeter : UserControl
    {
        private readonly SecCmenu cMenuInd = new SecCmenu();

        private int indCount = 0;
        private string[] indNames;
        /// <summary>
        /// Holds the hovered index's token, or -1 when the pointer is off the bars; the title shows
        /// only when it is positive.
        /// </summary>
        private int indexVal = -1;

        /// <summary>
        /// Despite its name this is the vertical centre (zero line), set only on resize.
        /// </summary>
        private float midX;
        private int range;
        private int x;

        public SectorMeter()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            BackColor = Color.Black;
            Name = "Sector Meter";
            string[] names = Index.NameList();
            indNames = new string[names.Length];
            Array.Copy(names, 0, indNames, 0, names.Length);
            indCount = indNames.Length;
            Resize += SectorMeter_Resize;
            MouseMove += SectorMeter_MouseMove;
            DoubleClick += SectorMeter_MouseClick;
            ContextMenuStrip = cMenuInd.MkMenu();

            var updateTimer = new Timer {Interval = 2000, Enabled = true};
            updateTimer.Tick += updateTimer_Tick;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.FillRectangle(Brushes.White, ClientRectangle);
            string titleText = "";
            if (indexVal > 0)
            {
                // Takes the name from indNames[indexVal - 1], so the token is used as a one-based
                // position in the list.
                titleText = indNames[indexVal - 1] + "   " + Index.Value(indexVal, "INDEX_CURRENTVALUE") + " (" +
                            Index.Value(indexVal, "INDEX_CHANGE_PERCENT") + "%)";
            }

            g.DrawString(titleText, new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 50, 8);
            g.DrawLine(Pens.Black, 40, 20, 40, Height - 20);
            g.DrawLine(Pens.Black, 40, midX, Width, midX);

            //vertical markers
            for (int i = 40; i <= 20*indCount + 40; i += 15)
                g.DrawLine(Pens.Black, i, midX - 2, i, midX + 2);

            //horizontal markers
            for (float i = Height - 20; i > 20; i -= (Height - 40) / 10f)
                g.DrawLine(Pens.Black, 40, i, 42, i);

            //Value markers
            range = 5;

            float mark = 20f;
            // With Height 200, regionEnds is 120 and the label step is 16, so the eleven labels
            // fall at 20, 36, …, 180 and 0% lands on the zero line at 100.
            float regionEnds = Height/2 + 20f;
            for (int i = 0; i < 11; i++)
            {
                g.DrawString(range + "%", new Font("Arial", 8), Brushes.Black, 5, mark - 6);
                mark += (Height - regionEnds)/5f;
                range -= 1;
            }

            //bars
            x = 0;
            for (int i = 1; i <= indCount; i++)
            {
                float data = float.Parse(Index.Value(i, "INDEX_CHANGE_PERCENT"));
                // A bar's pixel length is (midX - 20) * data / 5; with midX 100, 2.5% gives a
                // green bar from y 60 down to 100 and -1% gives a 16-pixel red bar below the line.
                if (data > 0)
                    g.FillRectangle(Brushes.Green, 40 + x, midX - (midX - 20)*(data/5), 10,
                        midX - (midX - (midX - 20)*(data/5)));
                else
                    g.FillRectangle(Brushes.Red, 40 + x, midX, 10, -(midX - 20)*(data/5));

                x += 15;
            }
        }

        private void SectorMeter_Resize(object sender, EventArgs e)
        {
            // Integer division, so an odd height rounds down.
            midX = Height/2;
        }

        private void SectorMeter_MouseClick(object sender, EventArgs e)
        {
            try
            {
                string indexName = cMenuInd.idxname;
                // An empty name means no bar was chosen for the menu, so no window opens.
                if (indexName == "")
                    return;
                Core.WorkSpace.Manager.Create("Controls", "FrmIndexDQ", indexName,
                    Core.WindowsBound.Get("FrmIndexDQ"));
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        private void SectorMeter_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.X < 40)
                {
                    indexVal = -1;
                    return;
                }
                if (e.Y < 20 || e.Y > Height - 20)
                {
                    indexVal = -1;
                    return;
                }
                // Maps the pointer to a bar slot; e.X 72 gives (72 - 40) / 15 = 2, the third bar,
                // including the 5-pixel gaps between bars.
                int index = (e.X - 40)/15;
                if (index >= indCount)
                {
                    indexVal = -1;
                    return;
                }

                int token = Index.IndexPosition(indNames[index]);

                indexVal = token;
                cMenuInd.selectedToken = token;
                cMenuInd.idxname = Index.Value((Index.IndexPosition(index)), "INDEX_NAME");
                if (OnBarSelected != null)
                {
                    OnBarSelected(token);

                }
                Invalidate();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        public event BarSelectedEventHandeler OnBarSelected;

        /// <summary>
        /// Receives the token of the bar under the pointer.
        /// </summary>
        public delegate void BarSelectedEventHandeler(int tok);

       

        #region update timer

        private void updateTimer_Tick(object sender, EventArgs e)
        {
            // Repainting rereads every index value, so the chart follows live data.
            Invalidate();
        }

        #endregion
    }
}
