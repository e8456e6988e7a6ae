/*
 * Builds and updates WinForms market breadth displays. Each market object creates a GroupBox with
 * three count labels on the left and proportional colored bars on the right. MarketBreadth keeps
 * the created markets in a list, so later updates are addressed by index. The counts feed a shared
 * total, from which the label percentages and the bar widths are derived. The total therefore has
 * to be current before the count setters run, as SetValue arranges.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Core.Table;

namespace Prog
{
    /// <summary>
    /// Plain holder of advanced and declined counts; the constructor leaves unchanged at its
    /// default of zero.
    /// </summary>
    public class MB
    {
        public int advanced;
        public int declined;
        public int unchanged;

        public MB(int adv, int dec)
        {
            advanced = adv;
            declined = dec;
        }
    }
    class MarketBreadth
    {
        /// <summary>
        /// Markets in creation order; the index passed to SetValue is a position in this list, so
        /// the first CreateMarket call is index 0.
        /// </summary>
        private readonly List<market> marketList;

        /// <summary>
        /// Holds the name from the most recent CreateMarket call, overwritten on each call.
        /// </summary>
        public string name1 = "";

        public MarketBreadth()
        {
            marketList = new List<market>();
        }

        /// <summary>
        /// Registers the new market before building its controls, and returns the GroupBox for the
        /// caller to place on a form.
        /// </summary>
        public GroupBox CreateMarket(string name, int advanced, int declined, int unchanged)
        {
            market newMarket = new market();
            marketList.Add(newMarket);

            name1 = name;

            return newMarket.initMarket(name, advanced, declined, unchanged);
        }

        /// <summary>
        /// An index outside the list makes the List indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public void SetValue(int m, int advanced, int declined, int unchanged)
        {
            marketList[m].SetValue(advanced, declined, unchanged);
        }
    }


    /// <summary>
    /// One market's breadth display; the count fields are the source for both the label texts and
    /// the bar widths.
    /// </summary>
    public class market
    {
        private int _advanced;
        private int _decline;
        private string _nam;
        private int _total;
        private int _unchg;
        private Label advancedLabel;
        private Label declinedLabel;
        private Label unchangedLabel;
        private GroupBox groupBox;
        private Panel pa;
        private Panel pd;
        private Panel pu;
        private SplitContainer splitContainer1;

        public market()
        {
            _advanced = _total = _decline = _unchg = 0;
        } 

        public int Advanced
        {
            get
            {
                return _advanced;
            }
            set
            {
                resizeAdvanced();
                _advanced = value;
                // Percent of _total, which must already hold the new sum: with advanced 30 of
                // total 100 the label reads "30 (30.00%)". A zero total gives 0 instead of
                // dividing by zero.
                double pcent = 0;
                if (_total != 0)
                {
                    pcent = ((double)_advanced / (double)_total) * 100;
                }
                advancedLabel.Text = _advanced.ToString() + " (" + pcent.ToString("F2") + "%)";
            }
        }

        public int Declined
        {
            get
            {
                return _decline;
            }
            set
            {
                resizeDecline();
                _decline = value;
                double pcent = 0;
                if (_total != 0)
                    pcent = ((double)_decline / (double)_total) * 100;
                declinedLabel.Text = _decline.ToString() + " (" + pcent.ToString("F2") + "%)";
                // The decline bar is light red while any declines exist and goldenrod when there
                // are none.
                if (_decline != 0)
                    pd.BackColor = Color.FromArgb(255, 90, 90);
                else
                    pd.BackColor = Color.Goldenrod;
            }
        }

        public int Unchanged
        {
            get
            {
                return _unchg;
            }
            set
            {
                resizeAdvanced();
                resizeDecline();
                _unchg = value;
                double pcent = 0;
                if (Total != 0)
                    pcent = ((double)_unchg / (double)_total) * 100;
                unchangedLabel.Text = _unchg.ToString() + " (" + pcent.ToString("F2") + "%)";
                // The setter uses TableDefaults.VolumeLight for a nonzero count, while initMarket
                // uses black; a zero count turns the fill panel blue.
                if (_unchg != 0)
                    pu.BackColor = TableDefaults.VolumeLight;
                else
                    pu.BackColor = Color.Blue;
            }
        }

        public int Total { get { return _total; } set { _total = value; } }

        public GroupBox initMarket(String name, int advanced, int decline, int ung)
        {
            _advanced = advanced;
            _decline = decline;
            _unchg = ung;
            _nam = name;
            // The total is the sum of the three counts and is the denominator for all percentages
            // and bar widths.
            _total = advanced + decline + ung;

            groupBox = new GroupBox();
            groupBox.Text = name;
           

            splitContainer1 = new SplitContainer();
            splitContainer1.Dock = DockStyle.Fill;
            // Panel1 stays fixed at 75 pixels for the labels, so when the GroupBox resizes, only
            // Panel2, which holds the bars, changes width.
            splitContainer1.IsSplitterFixed = true;
            splitContainer1.Margin = new Padding(0);
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.SplitterWidth = 1;
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            splitContainer1.Size = new System.Drawing.Size(330, 30);
            splitContainer1.SplitterDistance = 75;
            splitContainer1.TabIndex = 0;
            groupBox.Controls.Add(splitContainer1);


            pd = new Panel();
            // The two bars dock to the leading edge, flipping to the right under right-to-left
            // layout.
            if (groupBox.RightToLeft != RightToLeft.Yes)
                pd.Dock = DockStyle.Left;
            else
                pd.Dock = DockStyle.Right;
            
            if (decline != 0)
                pd.BackColor = Color.FromArgb(255, 90, 90);
            else
                pd.BackColor = Color.Goldenrod;

            splitContainer1.Panel2.Controls.Add(pd);

            pa = new Panel();
            if (groupBox.RightToLeft != RightToLeft.Yes)
                pa.Dock = DockStyle.Left;
            else
                pa.Dock = DockStyle.Right;
            pa.BackColor = Color.FromArgb(0, 192, 0);
            splitContainer1.Panel2.Controls.Add(pa);

            pu = new Panel();
            // Fills the space the two docked bars leave, so its visible width stands for the
            // unchanged share plus any pixels lost when bar widths are truncated.
            pu.Dock = DockStyle.Fill;
            if (ung != 0)
                pu.BackColor = Color.Black;
            else
                pu.BackColor = Color.Blue;

            splitContainer1.Panel2.Controls.Add(pu);

            // Recomputes bar widths whenever the GroupBox size changes, since the widths are
            // absolute pixels derived from Panel2's width.
            groupBox.Resize += groupBox_Resize;
          

            groupBox.Padding = new Padding(0, 0, 3, 7);
            groupBox.Dock = DockStyle.Top;
            groupBox.Height = 65;

            advancedLabel = new Label();
            advancedLabel.Width = 95;
            advancedLabel.Height = 15;
            advancedLabel.Location = new Point(3, 0);
            advancedLabel.ForeColor = Color.Green;
            // The initial label text shows only the count; percentages appear once the setters
            // run.
            advancedLabel.Text = _advanced.ToString();
            advancedLabel.TextAlign = ContentAlignment.MiddleLeft;
            advancedLabel.Font = new Font("Arial", 8f, FontStyle.Bold);
            splitContainer1.Panel1.Controls.Add(advancedLabel);

            declinedLabel = new Label();
            declinedLabel.Width = 95;
            declinedLabel.Height = 15;
            // The labels are stacked 12 pixels apart at the top of the fixed left panel.
            declinedLabel.Location = new Point(3, 12);
            declinedLabel.ForeColor = Color.Red;
            declinedLabel.Text = _decline.ToString();
            declinedLabel.TextAlign = ContentAlignment.MiddleLeft;
            declinedLabel.Font = new Font("Arial", 8f, FontStyle.Bold);
            splitContainer1.Panel1.Controls.Add(declinedLabel);

            unchangedLabel = new Label();
            unchangedLabel.Width = 95;
            unchangedLabel.Height = 15;
            unchangedLabel.Location = new Point(3, 24);
            unchangedLabel.Text = _unchg.ToString();
            unchangedLabel.TextAlign = ContentAlignment.MiddleLeft;
            unchangedLabel.ForeColor = Color.Black;
            unchangedLabel.Font = new Font("Arial", 8f, FontStyle.Bold);
            splitContainer1.Panel1.Controls.Add(unchangedLabel);

            return groupBox;
        }

        private void groupBox_Resize(object sender, EventArgs e)
        {
            resizeAdvanced();
            resizeDecline();
        }

        private void resizeAdvanced()
        {
            // The width is the advanced share of Panel2: with Panel2 250 px wide, advanced 30 and
            // total 100, the bar gets (30/100)*250 = 75 px. The cast truncates, and a zero total
            // gives a zero-width bar.
            float x = splitContainer1.Panel2.Width;
            float l = (float)_advanced;
            float t = (float)_total;
            pa.Width = t != 0 ? (int)((l / t) * x) : 0;
        }

        private void resizeDecline()
        {
            float x = splitContainer1.Panel2.Width;
            float l = (float)_decline;
            float t = (float)_total;
            pd.Width = t != 0 ? (int)((l / t) * x) : 0;
        }

        public void SetValue(int advanced, int declined, int unchanged)
        {

            // Total is set first so the setters below compute percentages against the new sum.
            Total = advanced + declined + unchanged;
            Advanced = advanced;
            Declined = declined;
            Unchanged = unchanged;

            // Widths are recomputed last, after all counts are stored, so both bars reflect the
            // final values.
            resizeAdvanced();
            resizeDecline();
        }
    }
}
