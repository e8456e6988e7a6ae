/*
 * Builds a workspace of two market watch lists and nine charts. It restores what each one showed
 * from Core.Store and writes that back when the control's handle is destroyed. The constructor
 * runs InitializeComponent first, because LoadComponenets and LoadCharts add their controls into
 * panels it creates. The watch names are kept under "MultiCharts" as two names joined by '|', and
 * the chart tokens under "MultiChartToks" as nine comma-separated values in panel order. The _am
 * and _painttoks arrays are the state shared between loading and saving.
 */
namespace Prog.WorkSpaces
{
    using global::Charting.Graph;
    using Core;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Two watch lists on the left and a three-by-three chart grid on the right, all nested in
    /// split containers.
    /// </summary>
    public class MultiCharts : UserControl
    {
        /// <summary>
        /// Index 0 is placed in pnlWatch1 and index 1 in pnlWatch2, and their Typemid values are
        /// saved in that same order.
        /// </summary>
        private readonly FrmAllMarket[] _am = new FrmAllMarket[2];
        /// <summary>
        /// Slot i is placed in pnlChart(i+1) and its Token is saved at position i, so each slot and
        /// its panel stay paired across reloads.
        /// </summary>
        private readonly FrmCTXChart[] _painttoks = new FrmCTXChart[9];
        private CPanel pnlWatch1;
        private CPanel pnlWatch2;
        private CPanel pnlChart1;
        private CPanel pnlChart2;
        private CPanel pnlChart9;
        private CPanel pnlChart8;
        private CPanel pnlChart7;
        private CPanel pnlChart6;
        private CPanel pnlChart5;
        private CPanel pnlChart4;
        private CPanel pnlChart3;
        private CSplitContainer cSplitContainer10;
        private CSplitContainer cSplitContainer2;
        private CSplitContainer cSplitContainer3;
        private CSplitContainer cSplitContainer5;
        private CSplitContainer cSplitContainer6;
        private CSplitContainer cSplitContainer4;
        private CSplitContainer cSplitContainer7;
        private CSplitContainer cSplitContainer8;
        private CSplitContainer cSplitContainer9;
        private CSplitContainer cSplitContainer1;
        /// <summary>
        /// Replaced outright by the split of the saved value, so its length follows that value
        /// rather than staying two.
        /// </summary>
        private string[] _wp = new string[2];
        private IContainer components;

        public MultiCharts()
        {
            // Must come before the two load calls, which add child controls to the panels created
            // here.
            this.InitializeComponent();
            this.LoadComponenets();
            this.LoadCharts();
            LoginManager.LastTokenSelected = 0;
        }

        private void LoadComponenets()
        {
            try
            {
                var str = Core.Store.Get("MultiCharts");
                // An empty saved value and "Default 30" both fall back to the defaults chosen by
                // broker market.
                if (string.IsNullOrEmpty(str) || (str == "Default 30"))
                {
                    // Market 1 is tested first, so a broker with both markets 1 and 2 gets the
                    // market 1 lists.
                    if (UC.BrokerMarket.Contains(1))
                    {
                        this._wp[0] = "I1NIFTY 50";
                        this._wp[1] = "I1NIFTY MIDCAP 100";
                    }
                    else if (UC.BrokerMarket.Contains(2))
                    {
                        this._wp[0] = "I1SENSEX";
                        this._wp[1] = "I1MIDCAP";
                    }
                    else
                    {
                        // Brokers with neither market get the same list in both panels.
                        this._wp[0] = "My Watch1";
                        this._wp[1] = "My Watch1";
                    }
                }
                else
                {
                    // A saved value is "first|second" as written by OnHandleDestroyed; the first
                    // part fills the upper watch panel and the second the lower one.
                    this._wp = str.Split(new char[] { '|' });
                }
                this._am[0] = new FrmAllMarket("MultiCharts", this._wp[0]) {
                    Dock = DockStyle.Fill
                };
                // CreateControl gives each list its handle before it goes into its panel.
                this._am[0].CreateControl();
                this._am[1] = new FrmAllMarket("MultiCharts", this._wp[1], true) {
                    Dock = DockStyle.Fill
                };
                this._am[1].CreateControl();
                this.pnlWatch1.Controls.Add(this._am[0]);
                this.pnlWatch2.Controls.Add(this._am[1]);
            }
            catch
            {
            }
        }

        private void LoadCharts()
        {
            // Nine comma-separated tokens in panel order. A missing or unparsable entry gives
            // token 0, so "101,202" fills charts 1 and 2 and leaves the other seven at 0.
            var savedToks = Core.Store.Get("MultiChartToks").Split(new string[] { "," }, StringSplitOptions.None);
            // Runs 0 to 8 so that every slot of _painttoks and every chart panel gets a chart.
            for (var i = 0; i <= 8; i++)
            {
                var result = 0;
                if (savedToks.Length > i)
                {
                    int.TryParse(savedToks[i], out result);
                }
                this._painttoks[i] = new FrmCTXChart("MultiCharts", result, 0, 0, ChartingStyle.MultiChart) {
                    Dock = DockStyle.Fill
                };
                this._painttoks[i].CreateControl();
                // Each index goes to exactly one panel, from 0 to pnlChart1 through 8 to
                // pnlChart9.
                switch (i)
                {
                    case 0:
                        this.pnlChart1.Controls.Add(this._painttoks[i]);
                        break;

                    case 1:
                        this.pnlChart2.Controls.Add(this._painttoks[i]);
                        break;

                    case 2:
                        this.pnlChart3.Controls.Add(this._painttoks[i]);
                        break;

                    case 3:
                        this.pnlChart4.Controls.Add(this._painttoks[i]);
                        break;

                    case 4:
                        this.pnlChart5.Controls.Add(this._painttoks[i]);
                        break;

                    case 5:
                        this.pnlChart6.Controls.Add(this._painttoks[i]);
                        break;

                    case 6:
                        this.pnlChart7.Controls.Add(this._painttoks[i]);
                        break;

                    case 7:
                        this.pnlChart8.Controls.Add(this._painttoks[i]);
                        break;

                    case 8:
                        this.pnlChart9.Controls.Add(this._painttoks[i]);
                        break;
                }
            }
        }

        /// <summary>
        /// Skips the watch-list save when either entry of _am is null, as happens if
        /// LoadComponenets stopped before creating both, so the earlier saved value stays. The
        /// chart tokens are saved every time.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // The order must match the split in LoadComponenets, or the two watch lists swap on
            // reload.
            if (Array.IndexOf(this._am, null) < 0)
                Core.Store.Insert("MultiCharts", this._am[0].Typemid + "|" + this._am[1].Typemid);
            // The token order maps back to pnlChart1 through pnlChart9 on the next load.
            Core.Store.Insert("MultiChartToks", this._painttoks[0].Token + "," + this._painttoks[1].Token + "," + this._painttoks[2].Token + "," + this._painttoks[3].Token + "," + this._painttoks[4].Token + "," + this._painttoks[5].Token + "," + this._painttoks[6].Token + "," + this._painttoks[7].Token + "," + this._painttoks[8].Token);
            base.OnHandleDestroyed(e);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nests split containers into the layout. cSplitContainer1 splits the width at 200 between
        /// the watch side (cSplitContainer2, split at 240 in height) and the charts, and
        /// cSplitContainer3 and cSplitContainer4 each cut off a 190-wide column. Each column holds
        /// three charts: the first is 160 high, then a 1-pixel splitter, then a nested split at 160
        /// for the other two. With the 776 by 484 size, widths run 776-200-1=575, 575-190-1=384 and
        /// 384-190-2=192, and heights run 484-160-1=323 and 323-160-1=162; these are the sizes
        /// given below in hex.
        /// </summary>
        private void InitializeComponent()
        {
            this.cSplitContainer1 = new CSplitContainer();
            this.cSplitContainer2 = new CSplitContainer();
            this.pnlWatch1 = new CPanel();
            this.pnlWatch2 = new CPanel();
            this.cSplitContainer3 = new CSplitContainer();
            this.cSplitContainer5 = new CSplitContainer();
            this.pnlChart1 = new CPanel();
            this.cSplitContainer6 = new CSplitContainer();
            this.pnlChart2 = new CPanel();
            this.pnlChart3 = new CPanel();
            this.cSplitContainer4 = new CSplitContainer();
            this.cSplitContainer7 = new CSplitContainer();
            this.pnlChart4 = new CPanel();
            this.cSplitContainer8 = new CSplitContainer();
            this.pnlChart5 = new CPanel();
            this.pnlChart6 = new CPanel();
            this.cSplitContainer9 = new CSplitContainer();
            this.pnlChart7 = new CPanel();
            this.cSplitContainer10 = new CSplitContainer();
            this.pnlChart8 = new CPanel();
            this.pnlChart9 = new CPanel();
            this.cSplitContainer1.BeginInit();
            this.cSplitContainer1.Panel1.SuspendLayout();
            this.cSplitContainer1.Panel2.SuspendLayout();
            this.cSplitContainer1.SuspendLayout();
            this.cSplitContainer2.BeginInit();
            this.cSplitContainer2.Panel1.SuspendLayout();
            this.cSplitContainer2.Panel2.SuspendLayout();
            this.cSplitContainer2.SuspendLayout();
            this.cSplitContainer3.BeginInit();
            this.cSplitContainer3.Panel1.SuspendLayout();
            this.cSplitContainer3.Panel2.SuspendLayout();
            this.cSplitContainer3.SuspendLayout();
            this.cSplitContainer5.BeginInit();
            this.cSplitContainer5.Panel1.SuspendLayout();
            this.cSplitContainer5.Panel2.SuspendLayout();
            this.cSplitContainer5.SuspendLayout();
            this.cSplitContainer6.BeginInit();
            this.cSplitContainer6.Panel1.SuspendLayout();
            this.cSplitContainer6.Panel2.SuspendLayout();
            this.cSplitContainer6.SuspendLayout();
            this.cSplitContainer4.BeginInit();
            this.cSplitContainer4.Panel1.SuspendLayout();
            this.cSplitContainer4.Panel2.SuspendLayout();
            this.cSplitContainer4.SuspendLayout();
            this.cSplitContainer7.BeginInit();
            this.cSplitContainer7.Panel1.SuspendLayout();
            this.cSplitContainer7.Panel2.SuspendLayout();
            this.cSplitContainer7.SuspendLayout();
            this.cSplitContainer8.BeginInit();
            this.cSplitContainer8.Panel1.SuspendLayout();
            this.cSplitContainer8.Panel2.SuspendLayout();
            this.cSplitContainer8.SuspendLayout();
            this.cSplitContainer9.BeginInit();
            this.cSplitContainer9.Panel1.SuspendLayout();
            this.cSplitContainer9.Panel2.SuspendLayout();
            this.cSplitContainer9.SuspendLayout();
            this.cSplitContainer10.BeginInit();
            this.cSplitContainer10.Panel1.SuspendLayout();
            this.cSplitContainer10.Panel2.SuspendLayout();
            this.cSplitContainer10.SuspendLayout();
            base.SuspendLayout();
            this.cSplitContainer1.AllowDrop = true;
            this.cSplitContainer1.Dock = DockStyle.Fill;
            this.cSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.cSplitContainer1.Margin = new Padding(0);
            this.cSplitContainer1.Name = "cSplitContainer1";
            this.cSplitContainer1.Panel1.Controls.Add(this.cSplitContainer2);
            this.cSplitContainer1.Panel2.Controls.Add(this.cSplitContainer3);
            this.cSplitContainer1.Size = new Size(0x308, 0x1e4);
            this.cSplitContainer1.SplitterDistance = 200;
            this.cSplitContainer1.SplitterWidth = 1;
            this.cSplitContainer1.TabIndex = 0;
            this.cSplitContainer2.AllowDrop = true;
            this.cSplitContainer2.Dock = DockStyle.Fill;
            this.cSplitContainer2.Location = new System.Drawing.Point(0, 0);
            this.cSplitContainer2.Margin = new Padding(0);
            this.cSplitContainer2.Name = "cSplitContainer2";
            this.cSplitContainer2.Orientation = Orientation.Horizontal;
            this.cSplitContainer2.Panel1.Controls.Add(this.pnlWatch1);
            this.cSplitContainer2.Panel2.Controls.Add(this.pnlWatch2);
            this.cSplitContainer2.Size = new Size(200, 0x1e4);
            this.cSplitContainer2.SplitterDistance = 240;
            this.cSplitContainer2.SplitterWidth = 1;
            this.cSplitContainer2.TabIndex = 0;
            this.pnlWatch1.Dock = DockStyle.Fill;
            this.pnlWatch1.Location = new System.Drawing.Point(0, 0);
            this.pnlWatch1.Margin = new Padding(0);
            this.pnlWatch1.Name = "pnlWatch1";
            this.pnlWatch1.Size = new Size(200, 240);
            this.pnlWatch1.TabIndex = 0;
            this.pnlWatch2.Dock = DockStyle.Fill;
            this.pnlWatch2.Location = new System.Drawing.Point(0, 0);
            this.pnlWatch2.Margin = new Padding(0);
            this.pnlWatch2.Name = "pnlWatch2";
            this.pnlWatch2.Size = new Size(200, 0xf3);
            this.pnlWatch2.TabIndex = 0;
            this.cSplitContainer3.AllowDrop = true;
            this.cSplitContainer3.Dock = DockStyle.Fill;
            this.cSplitContainer3.Location = new System.Drawing.Point(0, 0);
            this.cSplitContainer3.Margin = new Padding(0);
            this.cSplitContainer3.Name = "cSplitContainer3";
            this.cSplitContainer3.Panel1.Controls.Add(this.cSplitContainer5);
            this.cSplitContainer3.Panel2.Controls.Add(this.cSplitContainer4);
            this.cSplitContainer3.Size = new Size(0x23f, 0x1e4);
            this.cSplitContainer3.SplitterDistance = 190;
            this.cSplitContainer3.SplitterWidth = 1;
            this.cSplitContainer3.TabIndex = 0;
            this.cSplitContainer5.AllowDrop = true;
            this.cSplitContainer5.Dock = DockStyle.Fill;
            this.cSplitContainer5.Location = new System.Drawing.Point(0, 0);
            this.cSplitContainer5.Margin = new Padding(0);
            this.cSplitContainer5.Name = "cSplitContainer5";
            this.cSplitContainer5.Orientation = Orientation.Horizontal;
            this.cSplitContainer5.Panel1.Controls.Add(this.pnlChart1);
            this.cSplitContainer5.Panel2.Controls.Add(this.cSplitContainer6);
            this.cSplitContainer5.Size = new Size(190, 0x1e4);
            this.cSplitContainer5.SplitterDistance = 160;
            this.cSplitContainer5.SplitterWidth = 1;
            this.cSplitContainer5.TabIndex = 0;
            this.pnlChart1.Dock = DockStyle.Fill;
            this.pnlChart1.Location = new System.Drawing.Point(0, 0);
            this.pnlChart1.Margin = new Padding(0);
            this.pnlChart1.Name = "pnlChart1";
            this.pnlChart1.Size = new Size(190, 160);
            this.pnlChart1.TabIndex = 0;
            this.cSplitContainer6.AllowDrop = true;
            this.cSplitContainer6.Dock = DockStyle.Fill;
            this.cSplitContainer6.Location = new System.Drawing.Point(0, 0);
            this.cSplitContainer6.Margin = new Padding(0);
            this.cSplitContainer6.Name = "cSplitContainer6";
            this.cSplitContainer6.Orientation = Orientation.Horizontal;
            this.cSplitContainer6.Panel1.Controls.Add(this.pnlChart2);
            this.cSplitContainer6.Panel2.Controls.Add(this.pnlChart3);
            this.cSplitContainer6.Size = new Size(190, 0x143);
            this.cSplitContainer6.SplitterDistance = 160;
            this.cSplitContainer6.SplitterWidth = 1;
            this.cSplitContainer6.TabIndex = 0;
            this.pnlChart2.Dock = DockStyle.Fill;
            this.pnlChart2.Location = new System.Drawing.Point(0, 0);
            this.pnlChart2.Margin = new Padding(0);
            this.pnlChart2.Name = "pnlChart2";
            this.pnlChart2.Size = new Size(190, 160);
            this.pnlChart2.TabIndex = 0;
            this.pnlChart3.Dock = DockStyle.Fill;
            this.pnlChart3.Location = new System.Drawing.Point(0, 0);
            this.pnlChart3.Margin = new Padding(0);
            this.pnlChart3.Name = "pnlChart3";
            this.pnlChart3.Size = new Size(190, 0xa2);
            this.pnlChart3.TabIndex = 0;
            this.cSplitContainer4.AllowDrop = true;
            this.cSplitContainer4.Dock = DockStyle.Fill;
            this.cSplitContainer4.Location = new System.Drawing.Point(0, 0);
            this.cSplitContainer4.Margin = new Padding(0);
            this.cSplitContainer4.Name = "cSplitContainer4";
            this.cSplitContainer4.Panel1.Controls.Add(this.cSplitContainer7);
            this.cSplitContainer4.Panel2.Controls.Add(this.cSplitContainer9);
            this.cSplitContainer4.Size = new Size(0x180, 0x1e4);
            this.cSplitContainer4.SplitterDistance = 190;
            this.cSplitContainer4.SplitterWidth = 2;
            this.cSplitContainer4.TabIndex = 0;
            this.cSplitContainer7.AllowDrop = true;
            this.cSplitContainer7.Dock = DockStyle.Fill;
            this.cSplitContainer7.Location = new System.Drawing.Point(0, 0);
            this.cSplitContainer7.Margin = new Padding(0);
            this.cSplitContainer7.Name = "cSplitContainer7";
            this.cSplitContainer7.Orientation = Orientation.Horizontal;
            this.cSplitContainer7.Panel1.Controls.Add(this.pnlChart4);
            this.cSplitContainer7.Panel2.Controls.Add(this.cSplitContainer8);
            this.cSplitContainer7.Size = new Size(190, 0x1e4);
            this.cSplitContainer7.SplitterDistance = 160;
            this.cSplitContainer7.SplitterWidth = 1;
            this.cSplitContainer7.TabIndex = 0;
            this.pnlChart4.Dock = DockStyle.Fill;
            this.pnlChart4.Location = new System.Drawing.Point(0, 0);
            this.pnlChart4.Margin = new Padding(0);
            this.pnlChart4.Name = "pnlChart4";
            this.pnlChart4.Size = new Size(190, 160);
            this.pnlChart4.TabIndex = 0;
            this.cSplitContainer8.AllowDrop = true;
            this.cSplitContainer8.Dock = DockStyle.Fill;
            this.cSplitContainer8.Location = new System.Drawing.Point(0, 0);
            this.cSplitContainer8.Margin = new Padding(0);
            this.cSplitContainer8.Name = "cSplitContainer8";
            this.cSplitContainer8.Orientation = Orientation.Horizontal;
            this.cSplitContainer8.Panel1.Controls.Add(this.pnlChart5);
            this.cSplitContainer8.Panel2.Controls.Add(this.pnlChart6);
            this.cSplitContainer8.Size = new Size(190, 0x143);
            this.cSplitContainer8.SplitterDistance = 160;
            this.cSplitContainer8.SplitterWidth = 1;
            this.cSplitContainer8.TabIndex = 0;
            this.pnlChart5.Dock = DockStyle.Fill;
            this.pnlChart5.Location = new System.Drawing.Point(0, 0);
            this.pnlChart5.Margin = new Padding(0);
            this.pnlChart5.Name = "pnlChart5";
            this.pnlChart5.Size = new Size(190, 160);
            this.pnlChart5.TabIndex = 0;
            this.pnlChart6.Dock = DockStyle.Fill;
            this.pnlChart6.Location = new System.Drawing.Point(0, 0);
            this.pnlChart6.Margin = new Padding(0);
            this.pnlChart6.Name = "pnlChart6";
            this.pnlChart6.Size = new Size(190, 0xa2);
            this.pnlChart6.TabIndex = 0;
            this.cSplitContainer9.AllowDrop = true;
            this.cSplitContainer9.Dock = DockStyle.Fill;
            this.cSplitContainer9.Location = new System.Drawing.Point(0, 0);
            this.cSplitContainer9.Margin = new Padding(0);
            this.cSplitContainer9.Name = "cSplitContainer9";
            this.cSplitContainer9.Orientation = Orientation.Horizontal;
            this.cSplitContainer9.Panel1.Controls.Add(this.pnlChart7);
            this.cSplitContainer9.Panel2.Controls.Add(this.cSplitContainer10);
            this.cSplitContainer9.Size = new Size(0xc0, 0x1e4);
            this.cSplitContainer9.SplitterDistance = 160;
            this.cSplitContainer9.SplitterWidth = 1;
            this.cSplitContainer9.TabIndex = 0;
            this.pnlChart7.Dock = DockStyle.Fill;
            this.pnlChart7.Location = new System.Drawing.Point(0, 0);
            this.pnlChart7.Margin = new Padding(0);
            this.pnlChart7.Name = "pnlChart7";
            this.pnlChart7.Size = new Size(0xc0, 160);
            this.pnlChart7.TabIndex = 0;
            this.cSplitContainer10.AllowDrop = true;
            this.cSplitContainer10.Dock = DockStyle.Fill;
            this.cSplitContainer10.Location = new System.Drawing.Point(0, 0);
            this.cSplitContainer10.Margin = new Padding(0);
            this.cSplitContainer10.Name = "cSplitContainer10";
            this.cSplitContainer10.Orientation = Orientation.Horizontal;
            this.cSplitContainer10.Panel1.Controls.Add(this.pnlChart8);
            this.cSplitContainer10.Panel2.Controls.Add(this.pnlChart9);
            this.cSplitContainer10.Size = new Size(0xc0, 0x143);
            this.cSplitContainer10.SplitterDistance = 160;
            this.cSplitContainer10.SplitterWidth = 1;
            this.cSplitContainer10.TabIndex = 0;
            this.pnlChart8.Dock = DockStyle.Fill;
            this.pnlChart8.Location = new System.Drawing.Point(0, 0);
            this.pnlChart8.Margin = new Padding(0);
            this.pnlChart8.Name = "pnlChart8";
            this.pnlChart8.Size = new Size(0xc0, 160);
            this.pnlChart8.TabIndex = 0;
            this.pnlChart9.Dock = DockStyle.Fill;
            this.pnlChart9.Location = new System.Drawing.Point(0, 0);
            this.pnlChart9.Margin = new Padding(0);
            this.pnlChart9.Name = "pnlChart9";
            this.pnlChart9.Size = new Size(0xc0, 0xa2);
            this.pnlChart9.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cSplitContainer1);
            this.Name = "MultiCharts";
            this.Size = new Size(0x308, 0x1e4);
            this.Tag = "MULTICHARTS";
            this.cSplitContainer1.Panel1.ResumeLayout(false);
            this.cSplitContainer1.Panel2.ResumeLayout(false);
            this.cSplitContainer1.EndInit();
            this.cSplitContainer1.ResumeLayout(false);
            this.cSplitContainer2.Panel1.ResumeLayout(false);
            this.cSplitContainer2.Panel2.ResumeLayout(false);
            this.cSplitContainer2.EndInit();
            this.cSplitContainer2.ResumeLayout(false);
            this.cSplitContainer3.Panel1.ResumeLayout(false);
            this.cSplitContainer3.Panel2.ResumeLayout(false);
            this.cSplitContainer3.EndInit();
            this.cSplitContainer3.ResumeLayout(false);
            this.cSplitContainer5.Panel1.ResumeLayout(false);
            this.cSplitContainer5.Panel2.ResumeLayout(false);
            this.cSplitContainer5.EndInit();
            this.cSplitContainer5.ResumeLayout(false);
            this.cSplitContainer6.Panel1.ResumeLayout(false);
            this.cSplitContainer6.Panel2.ResumeLayout(false);
            this.cSplitContainer6.EndInit();
            this.cSplitContainer6.ResumeLayout(false);
            this.cSplitContainer4.Panel1.ResumeLayout(false);
            this.cSplitContainer4.Panel2.ResumeLayout(false);
            this.cSplitContainer4.EndInit();
            this.cSplitContainer4.ResumeLayout(false);
            this.cSplitContainer7.Panel1.ResumeLayout(false);
            this.cSplitContainer7.Panel2.ResumeLayout(false);
            this.cSplitContainer7.EndInit();
            this.cSplitContainer7.ResumeLayout(false);
            this.cSplitContainer8.Panel1.ResumeLayout(false);
            this.cSplitContainer8.Panel2.ResumeLayout(false);
            this.cSplitContainer8.EndInit();
            this.cSplitContainer8.ResumeLayout(false);
            this.cSplitContainer9.Panel1.ResumeLayout(false);
            this.cSplitContainer9.Panel2.ResumeLayout(false);
            this.cSplitContainer9.EndInit();
            this.cSplitContainer9.ResumeLayout(false);
            this.cSplitContainer10.Panel1.ResumeLayout(false);
            this.cSplitContainer10.Panel2.ResumeLayout(false);
            this.cSplitContainer10.EndInit();
            this.cSplitContainer10.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
