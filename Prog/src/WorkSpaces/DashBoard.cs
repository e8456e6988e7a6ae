/*
 * Builds a dashboard from panels. The constructor lays out split containers and tab pages, then
 * reads the stored watch-list name and creates the watch list, chart and first tab panels. Tab
 * changes dispose the old panels and build one new panel, so each tab control has only the
 * selected page's panel alive. Chart symbol broadcasts arrive through SymbolViewChanged, which
 * uses _oldtok to skip repeats. OnHandleDestroyed ends the subscription.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AppLogs;
using Anns;
using Controls;
using Core;
using Prog.Alertmanager;
using Symbols;

namespace Prog.WorkSpaces
{
    /// <summary>
    /// Workspace with the watch list (top left), a chart of the watch-list symbol (top right), and
    /// two tab controls underneath whose pages are filled only when selected.
    /// </summary>
    public class DashBoard : UserControl
    {
        #region Members

        /// <summary>
        /// Watch-list panel, built once in LoadComponenets and placed in the top-left panel;
        /// neither tab handler rebuilds or disposes it.
        /// </summary>
        FrmAllMarket _am;
        /// <summary>
        /// Stays null if its constructor throws in LoadCharts. A throw after construction leaves it
        /// set but possibly not added to the panel.
        /// </summary>
        private global::Charting.Graph.Chart _chart;
        private Ann _announce;
        /// <summary>
        /// Stays null when the news feature is off or safe mode is on.
        /// </summary>
        private TPFnews _tpf;
        /// <summary>
        /// These panel fields are reassigned each time their page is selected. The instance held
        /// before was disposed when the pages were emptied.
        /// </summary>
        private LiveScanner _ls;
        private FrmMarketBreadth _mktBreadth;
        private MarketDynamics _mktDynamics;
        private SymCrossRSLevels _rsLevels;
        private RSCall _rsCalls;
        private FrmAlertManager _alerts;

        /// <summary>
        /// Token last sent to the chart. A repeat of the same token is ignored so the chart is not
        /// reloaded.
        /// </summary>
        int _oldtok;

        /// <summary>
        /// Watch-list name shared by the watch list, announcements and news. A stored "" or
        /// "Default 30" becomes "My Watch1".
        /// </summary>
        string _p;

        private System.ComponentModel.IContainer components;
        private CSplitContainer sptMain;
        private CSplitContainer sptBottom;
        private CSplitContainer sptTop;
        private TabControl tabControlLeft;
        private TabPage tabRandS;
        private TabPage tabLiveScanner;
        private TabPage tabMktBreadth;
        private TabPage tabMktDynamics;
        private TabControl tabControlRight;
        private TabPage tabNews;
        private TabPage tabAnns;
        private TabPage tabRCalls;
        private TabPage tabAlerts;

        #endregion

        #region Constructor

        public DashBoard ()
        {
            // Must run first: LoadComponenets and LoadCharts add panels into the split panels and
            // tab pages created here.
            InitializeComponent();

            // Fills the pages shown at start (Res && Sup, Announcements and News). The designer
            // sets SelectedIndex to 0 before attaching the handlers, so no handler builds these
            // first panels.
            LoadComponenets();
            // The chart is built after the watch list. It must exist before the symbol-change
            // subscription below, or the handler returns early.
            LoadCharts();

            // remove the news tab if people dont have TPF feature
            if (!FeatureMaster.AcceptedSilent("TPFNEWS") || LoginManager.IsSafeMode)
            {
                tabControlRight.TabPages.Remove(tabNews);
            }

            // Unsubscribed in OnHandleDestroyed.
            EventManager.Add("ChartSymbolChanged", SymbolViewChanged);
            Logs.WriteFeatureCount ("DASHBOARD");

            LoginManager.LastTokenSelected = 0;
        }

        private void LoadComponenets ()
        {
            try
            {
                // Only "" and "Default 30" are replaced, so a null from the store passes through
                // unchanged.
                _p = Core.Store.Get("DashBoard");

                if(_p =="" || _p == "Default 30")
                    _p = "My Watch1";

                _am = new FrmAllMarket("DashBoard",_p) { Dock = DockStyle.Fill };
                _am.CreateControl();
                _announce = new Ann(true, _p, "w") { Dock = DockStyle.Fill };
                _announce.CreateControl();

                // Same test the constructor uses to remove tabNews, so the news panel is built
                // only when its page stays.
                if (FeatureMaster.AcceptedSilent("TPFNEWS") && !LoginManager.IsSafeMode)
                {
                    _tpf = new TPFnews(true, _p, "W") { Dock = DockStyle.Fill };
                    _tpf.CreateControl();
                    tabNews.Controls.Add(_tpf);
                }

                _rsLevels = new SymCrossRSLevels(false) { Dock = DockStyle.Fill };
                // The toolbar is hidden before CreateControl, as in the left tab handler, so both
                // build paths give the same panel.
                _rsLevels.ToolBarVisible = false;
                _rsLevels.CreateControl();

                // Each panel forces its handle with CreateControl before it is added to a page. A
                // failure here is logged, and any panels added before it stay.
                sptTop.Panel1.Controls.Add(_am);
                tabRandS.Controls.Add(_rsLevels);
                tabAnns.Controls.Add(_announce);
            }
            catch(Exception ex)
            {
                Logs.Instance.Error(ex);
            }
        }

        private void LoadCharts()
        {
            try
            {
                _chart = new global::Charting.Graph.Chart { Dock = DockStyle.Fill };
                _chart.CreateControl();
                sptTop.Panel2.Controls.Add(_chart);
                // Called only after the chart is in the panel. The chart is created with its
                // handle before being added, like the other panels.
                _chart.HideLeftPanelfromWatchList();
            }
            catch (Exception ex)
            {
                Logs.Instance.Error(ex);
            }
        }

        /// <summary>
        /// The payload is "token\tsource", e.g. "1234\tDashBoard", which loads token 1234 into the
        /// chart. Other sources, a missing part, and a non-numeric or non-positive token are
        /// ignored.
        /// </summary>
        void SymbolViewChanged(object obj)
        {
            if (obj == null || _chart == null) return;
            var s = obj as string;
            if (s == null) return;
            // Empty parts are dropped: "\t1234" leaves one part and is ignored, while
            // "1234\t\tDashBoard" still gives two parts and loads 1234.
            string[] strValues = s.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
            if (strValues.Length < 2) return;

            int tok;
            // The parse result is not checked. A failed parse such as "abc\tDashBoard" leaves tok
            // at 0, which the next test rejects.
            int.TryParse(strValues[0], out tok);

            // The source match is case-sensitive, so "dashboard" is ignored. Parts after the
            // second are not read.
            if (tok <= 0 || !strValues[1].Equals("DashBoard")) return;

            // _oldtok starts at 0 and tok is positive here, so the first valid token always loads.
            // The sequence 1234, 1234, 5678, 1234 loads three times.
            if (_oldtok == tok) return;
                
            _oldtok = tok;
            _chart.DoInitIntra(tok, Symbols.Symbols.Ticker(tok), Symbols.Symbols.Name(tok));
        }

        /// <summary>
        /// A stored value that is not a positive integer, but is non-empty and not "0", is passed
        /// as market symbol text with token 0. Anything else is treated as a watch-list token.
        /// </summary>
        private void LoadChartData()
        {
            int tok;
            var tokStr = Store.Get("DashBoardTok");
            int.TryParse (tokStr, out tok);
            // With default int parsing, " 42 " gives 42 and goes to the watch-list path. "-5"
            // gives -5, is non-empty and not "0", so it is sent as text "-5" with token 0. "",
            // null and "0" reach the watch-list path with token 0.
            if (tok <= 0 && !String.IsNullOrEmpty (tokStr) && tokStr != "0")
            {
                _chart.SetMarketSymbol(true, "CM", tokStr.Trim(), 0);
                return;
            }

            string ticker = Symbols.Symbols.Ticker(tok);
            _chart.SetMarketSymbol(false, "WL", ticker, tok);

        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Unsubscribe before the handle goes, so broadcasts stop reaching the destroyed chart.
            EventManager.Remove("ChartSymbolChanged", SymbolViewChanged);
            // Calls the base after the removal so the normal HandleDestroyed handling still runs.
            base.OnHandleDestroyed(e);
        }


        #endregion

        #region Event Handlers

        /// <summary>
        /// Every left page is emptied and a fresh control is built for the selected one only. The
        /// mapping goes by index, so reordering pages changes which control appears.
        /// </summary>
        private void tabControlLeft_SelectedIndexChanged(object sender, EventArgs e)
        {
            // All four pages are emptied, even those already empty, so at most one left panel
            // holds timers or threads at a time.
            DisposePageControls(tabRandS);
            DisposePageControls(tabLiveScanner);
            DisposePageControls(tabMktBreadth);
            DisposePageControls(tabMktDynamics);

            // Indexes follow the order pages are added in InitializeComponent. An index of -1
            // falls to default and leaves every page empty.
            switch (tabControlLeft.SelectedIndex)
            {
                case 0:
                    _rsLevels = new SymCrossRSLevels(false) { Dock = DockStyle.Fill };
                    _rsLevels.ToolBarVisible = false;
                    _rsLevels.CreateControl();
                    tabRandS.Controls.Add(_rsLevels);
                    break;
                case 1:
                    // The object initializer hides the toolbar before CreateControl, as the Res &&
                    // Sup case does with a separate line.
                    _ls = new LiveScanner(true) { ToolBarVisible = false, Dock = DockStyle.Fill };
                    _ls.CreateControl();
                    tabLiveScanner.Controls.Add(_ls);
                    break;
                case 2:
                    _mktBreadth = new FrmMarketBreadth() { ToolBarVisible = false, Dock = DockStyle.Fill };
                    _mktBreadth.CreateControl();
                    tabMktBreadth.Controls.Add(_mktBreadth);
                    break;
                case 3:
                    _mktDynamics = new MarketDynamics(true) { Dock = DockStyle.Fill };
                    _mktDynamics.CreateControl();
                    tabMktDynamics.Controls.Add(_mktDynamics);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Pages are matched by Name because the news page may have been removed, which shifts the
        /// indexes.
        /// </summary>
        private void tabControlRight_SelectedIndexChanged(object sender, EventArgs e)
        {
            // tabNews is emptied even after it was taken out of the tab control, since the field
            // still refers to the page.
            DisposePageControls(tabNews);
            DisposePageControls(tabAnns);
            DisposePageControls(tabRCalls);
            DisposePageControls(tabAlerts);

            // SelectedTab is null when no page remains.
            if (tabControlRight.SelectedTab == null) return;

            // The names come from the Name values set in InitializeComponent; renaming a page
            // there needs the matching case changed here.
            switch (tabControlRight.SelectedTab.Name)
            {
                case "tabNews":
                    // The feature test is repeated, so the news page stays empty if the feature is
                    // off when it is selected.
                    if (FeatureMaster.AcceptedSilent("TPFNEWS") && !LoginManager.IsSafeMode)
                    {
                        _tpf = new TPFnews(true, _p, "W") { Dock = DockStyle.Fill };
                        _tpf.CreateControl();
                        tabNews.Controls.Add(_tpf);
                    }
                    break;
                case "tabAnns":
                    _announce = new Ann(true, _p, "w") { Dock = DockStyle.Fill };
                    _announce.CreateControl();
                    tabAnns.Controls.Add(_announce);
                    break;
                case "tabRCalls":
                    _rsCalls = new RSCall() { Dock = DockStyle.Fill };
                    _rsCalls.CreateControl();
                    tabRCalls.Controls.Add(_rsCalls);
                    break;
                case "tabAlerts":
                    _alerts = new FrmAlertManager() { Dock = DockStyle.Fill };
                    _alerts.CreateControl();
                    tabAlerts.Controls.Add(_alerts);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Disposes each control on the page or panel and empties it, so a view that is switched
        /// away from stops its timers and threads. The other workspace views use it too.
        /// </summary>
        internal static void DisposePageControls(Control page)
        {
            // Counting down keeps the remaining indexes valid if disposing a child also removes it
            // from the collection. Clear then empties whatever is left.
            for (int i = page.Controls.Count - 1; i >= 0; i--)
                page.Controls[i].Dispose();
            page.Controls.Clear();
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the control tree, including whichever tab panels are alive at
            // that time.
            base.Dispose(disposing);
        }

        /// <summary>
        /// sptMain splits horizontally with the top 200 pixels holding sptTop (watch list left,
        /// chart right) and the rest holding sptBottom (left and right tab controls). Both
        /// SelectedIndexChanged handlers are attached after SelectedIndex is set to 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.sptMain = new CSplitContainer();
            this.sptTop = new CSplitContainer();
            this.sptBottom = new CSplitContainer();
            this.tabControlLeft = new TabControl();
            this.tabRandS = new TabPage();
            this.tabLiveScanner = new TabPage();
            this.tabMktBreadth = new TabPage();
            this.tabMktDynamics = new TabPage();
            this.tabControlRight = new TabControl();
            this.tabNews = new TabPage();
            this.tabAnns = new TabPage();
            this.tabRCalls = new TabPage();
            this.tabAlerts = new TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.sptMain)).BeginInit();
            this.sptMain.Panel1.SuspendLayout();
            this.sptMain.Panel2.SuspendLayout();
            this.sptMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sptTop)).BeginInit();
            this.sptTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sptBottom)).BeginInit();
            this.sptBottom.Panel1.SuspendLayout();
            this.sptBottom.Panel2.SuspendLayout();
            this.sptBottom.SuspendLayout();
            this.tabControlLeft.SuspendLayout();
            this.tabControlRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // sptMain
            // 
            this.sptMain.AllowDrop = true;
            this.sptMain.Dock = DockStyle.Fill;
            this.sptMain.Location = new Point(0, 0);
            this.sptMain.Margin = new Padding(0);
            this.sptMain.Name = "sptMain";
            this.sptMain.Orientation = Orientation.Horizontal;
            this.sptMain.Panel1.Controls.Add(this.sptTop);
            this.sptMain.Panel2.Controls.Add(this.sptBottom);
            this.sptMain.Size = new Size(794, 408);
            this.sptMain.SplitterDistance = 200;
            this.sptMain.SplitterWidth = 1;
            this.sptMain.TabIndex = 2;
            // 
            // sptTop
            // 
            this.sptTop.AllowDrop = true;
            this.sptTop.Dock = DockStyle.Fill;
            this.sptTop.Location = new Point(0, 0);
            this.sptTop.Margin = new Padding(0);
            this.sptTop.Name = "sptTop";
            this.sptTop.Size = new Size(794, 200);
            this.sptTop.SplitterDistance = 395;
            this.sptTop.SplitterWidth = 1;
            this.sptTop.TabIndex = 1;
            // 
            // sptBottom
            // 
            this.sptBottom.AllowDrop = true;
            this.sptBottom.Dock = DockStyle.Fill;
            this.sptBottom.Location = new Point(0, 0);
            this.sptBottom.Margin = new Padding(0);
            this.sptBottom.Name = "sptBottom";
            this.sptBottom.Panel1.Controls.Add(this.tabControlLeft);
            this.sptBottom.Panel2.Controls.Add(this.tabControlRight);
            this.sptBottom.Size = new Size(794, 207);
            this.sptBottom.SplitterDistance = 396;
            this.sptBottom.SplitterWidth = 1;
            this.sptBottom.TabIndex = 0;
            // 
            // tabControlLeft
            // 
            this.tabControlLeft.Controls.Add(this.tabRandS);
            this.tabControlLeft.Controls.Add(this.tabLiveScanner);
            this.tabControlLeft.Controls.Add(this.tabMktBreadth);
            this.tabControlLeft.Controls.Add(this.tabMktDynamics);
            this.tabControlLeft.Dock = DockStyle.Fill;
            this.tabControlLeft.Location = new Point(0, 0);
            this.tabControlLeft.Margin = new Padding(0);
            this.tabControlLeft.Name = "tabControlLeft";
            this.tabControlLeft.SelectedIndex = 0;
            this.tabControlLeft.Size = new Size(396, 207);
            this.tabControlLeft.TabIndex = 0;
            this.tabControlLeft.SelectedIndexChanged += new EventHandler(this.tabControlLeft_SelectedIndexChanged);
            // 
            // tabRandS
            // 
            this.tabRandS.Location = new Point(4, 23);
            this.tabRandS.Margin = new Padding(0);
            this.tabRandS.Name = "tabRandS";
            this.tabRandS.Size = new Size(388, 180);
            this.tabRandS.TabIndex = 0;
            this.tabRandS.Text = "Res && Sup";
            this.tabRandS.UseVisualStyleBackColor = true;
            // 
            // tabLiveScanner
            // 
            this.tabLiveScanner.Location = new Point(4, 22);
            this.tabLiveScanner.Margin = new Padding(0);
            this.tabLiveScanner.Name = "tabLiveScanner";
            this.tabLiveScanner.Size = new Size(388, 181);
            this.tabLiveScanner.TabIndex = 1;
            this.tabLiveScanner.Text = "Live Scanner";
            this.tabLiveScanner.UseVisualStyleBackColor = true;
            // 
            // tabMktBreadth
            // 
            this.tabMktBreadth.Location = new Point(4, 22);
            this.tabMktBreadth.Margin = new Padding(0);
            this.tabMktBreadth.Name = "tabMktBreadth";
            this.tabMktBreadth.Size = new Size(388, 181);
            this.tabMktBreadth.TabIndex = 2;
            this.tabMktBreadth.Text = "Market Breadth";
            this.tabMktBreadth.UseVisualStyleBackColor = true;
            // 
            // tabMktDynamics
            // 
            this.tabMktDynamics.Location = new Point(4, 22);
            this.tabMktDynamics.Margin = new Padding(0);
            this.tabMktDynamics.Name = "tabMktDynamics";
            this.tabMktDynamics.Size = new Size(388, 181);
            this.tabMktDynamics.TabIndex = 3;
            this.tabMktDynamics.Text = "Market Dynamics";
            this.tabMktDynamics.UseVisualStyleBackColor = true;
            // 
            // tabControlRight
            // 
            this.tabControlRight.Controls.Add(this.tabNews);
            this.tabControlRight.Controls.Add(this.tabAnns);
            this.tabControlRight.Controls.Add(this.tabRCalls);
            this.tabControlRight.Controls.Add(this.tabAlerts);
            this.tabControlRight.Dock = DockStyle.Fill;
            this.tabControlRight.Location = new Point(0, 0);
            this.tabControlRight.Margin = new Padding(0);
            this.tabControlRight.Name = "tabControlRight";
            this.tabControlRight.SelectedIndex = 0;
            this.tabControlRight.Size = new Size(397, 207);
            this.tabControlRight.TabIndex = 0;
            this.tabControlRight.SelectedIndexChanged += new EventHandler(this.tabControlRight_SelectedIndexChanged);
            // 
            // tabNews
            // 
            this.tabNews.Location = new Point(4, 23);
            this.tabNews.Margin = new Padding(0);
            this.tabNews.Name = "tabNews";
            this.tabNews.Size = new Size(389, 180);
            this.tabNews.TabIndex = 0;
            this.tabNews.Text = "News";
            this.tabNews.UseVisualStyleBackColor = true;
            // 
            // tabAnns
            // 
            this.tabAnns.Location = new Point(4, 23);
            this.tabAnns.Margin = new Padding(0);
            this.tabAnns.Name = "tabAnns";
            this.tabAnns.Size = new Size(389, 180);
            this.tabAnns.TabIndex = 1;
            this.tabAnns.Text = "Announcements";
            this.tabAnns.UseVisualStyleBackColor = true;
            // 
            // tabRCalls
            // 
            this.tabRCalls.Location = new Point(4, 23);
            this.tabRCalls.Margin = new Padding(0);
            this.tabRCalls.Name = "tabRCalls";
            this.tabRCalls.Size = new Size(389, 180);
            this.tabRCalls.TabIndex = 2;
            this.tabRCalls.Text = "General Messages";
            this.tabRCalls.UseVisualStyleBackColor = true;
            // 
            // tabAlerts
            // 
            this.tabAlerts.Location = new Point(4, 23);
            this.tabAlerts.Margin = new Padding(0);
            this.tabAlerts.Name = "tabAlerts";
            this.tabAlerts.Size = new Size(389, 180);
            this.tabAlerts.TabIndex = 3;
            this.tabAlerts.Text = "Alert Manager";
            this.tabAlerts.UseVisualStyleBackColor = true;
            // 
            // DashBoard
            // 
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.sptMain);
            this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(0);
            this.Name = "DashBoard";
            this.Size = new Size(794, 408);
            this.Tag = "DASHBOARD";
            this.sptMain.Panel1.ResumeLayout(false);
            this.sptMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptMain)).EndInit();
            this.sptMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptTop)).EndInit();
            this.sptTop.ResumeLayout(false);
            this.sptBottom.Panel1.ResumeLayout(false);
            this.sptBottom.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptBottom)).EndInit();
            this.sptBottom.ResumeLayout(false);
            this.tabControlLeft.ResumeLayout(false);
            this.tabControlRight.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
