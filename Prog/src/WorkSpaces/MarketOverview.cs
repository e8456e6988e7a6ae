/*
 * Builds a workspace from a sector view, an index chart and two panes that each switch between two
 * views with a rotate button. The choice for each pane is read from Store at load and saved after
 * each toggle, so it is kept the next time. The constructor relies on InitializeComponent creating
 * the panels that LoadComponent fills, while the chart is only built in OnLoad, so index events
 * before then are ignored. The theme and index subscriptions made here are removed again in
 * OnHandleDestroyed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AppLogs;
using Charting.Graph;
using Controls;
using ExData;
using Core;
using Core.Table;
using Images;
using Strings;

namespace Prog.WorkSpaces
{
    public partial class MarketOverview : UserControl
    {
        private global::Charting.Graph.Chart _chart;
        /// <summary>
        /// True while the sector map is shown and false for the indices map; each view method sets
        /// it, and it is saved under "MarketOverview".
        /// </summary>
        private bool _ismap;
        /// <summary>
        /// True while the index history view is shown and false for the RS levels view, despite the
        /// name; it is saved under "MarketOverviewRS".
        /// </summary>
        private bool _isrs;
        /// <summary>
        /// Last index name sent to the chart, used to skip repeated IndicesChanged events for the
        /// same index.
        /// </summary>
        private string oldidxname = "";

        public MarketOverview()
        {
            InitializeComponent();
            LoadComponent();
            // Called once with null to give both header labels the current theme colour before any
            // theme event arrives.
            ThemeChanged(null);

            EventManager.Add("ThemeChanged", ThemeChanged);
            Logs.WriteFeatureCount("MarketOverview");
            LoginManager.LastTokenSelected = 0;
        }

        private void ViewIdxMap()
        {
            var ops = new IndicesMap(true) { Dock = DockStyle.Fill };
            ops.CreateControl();
            pnlTermsCond.Controls.Add(ops);
            lblname.Text = "Indices Map";
            _ismap = false;
        }

        private void ViewSecMap()
        {
            var banknifty = new SectorMap(false) { Dock = DockStyle.Fill };
            banknifty.CreateControl();
            pnlTermsCond.Controls.Add(banknifty);
            lblname.Text = "Sectors Map";
            _ismap = true;
        }

        private void OnImageClick(object sender, EventArgs e)
        {
            // Each view adds a filled control to the panel, so the old one is disposed first to
            // keep only one.
            DashBoard.DisposePageControls(pnlTermsCond);
            if (_ismap)
            {
                ViewIdxMap();
            }
            else
            {
                ViewSecMap();
            }

            // Runs after the view method has flipped the flag, so the stored value matches the
            // view now on screen.
            Store.Insert("MarketOverview",_ismap.ToString());
        }

        private void ViewRSLevels()
        {
            var sectrsLevels = new SectorRSLevels(false) { Dock = DockStyle.Fill };
            sectrsLevels.CreateControl();
            pnlRSPerf.Controls.Add(sectrsLevels);
            lblname1.Text = "";
            _isrs = false;
        }

        private void ViewIdxPerf()
        {
            var ops = new IdxHis(true) { Dock = DockStyle.Fill };
            ops.CreateControl();
            pnlRSPerf.Controls.Add(ops);
            lblname1.Text = Strings.Strings.Get("IDXHISIND");
            _isrs = true;
        }

        private void ViewChanges()
        {
            var tsr = new ToolStrip();
            var tsrItemOpen = new ToolStripButton(Images.Images.Get("ROTATE")) { ToolTipText = @"Toggle - Ind Map/Sec Map" };
            tsrItemOpen.Click += OnImageClick;
            tsrItemOpen.Margin = new Padding(0);
            tsr.Items.Add(tsrItemOpen);
            tsr.BackColor = Color.Transparent;
            tsr.GripStyle = ToolStripGripStyle.Hidden;
            tsr.Cursor = Cursors.Hand;
            pnlicon.Controls.Add(tsr);
        }

        private void ViewChangesRS()
        {
            var tsr = new ToolStrip();
            var tsrItemOpen = new ToolStripButton(Images.Images.Get("ROTATE")) { ToolTipText = @"Toggle - Ind RS/Perf" };
            tsrItemOpen.Click += OnImageClickRS;
            tsrItemOpen.Margin = new Padding(0);

            tsr.Items.Add(tsrItemOpen);
            tsr.BackColor = Color.Transparent;
            tsr.GripStyle = ToolStripGripStyle.Hidden;
            tsr.Cursor = Cursors.Hand;
            pnlricon.Controls.Add(tsr);
        }

        private void OnImageClickRS(object sender, EventArgs e)
        {
            // Clears the old view first, as OnImageClick does, so only one filled control stays in
            // the panel.
            DashBoard.DisposePageControls(pnlRSPerf);
            if (_isrs)
            {
                ViewRSLevels();
            }
            else
            {
                ViewIdxPerf();
            }
            // Saved after the switch, so the next load opens the same view.
            Store.Insert("MarketOverviewRS", _isrs.ToString());
        }

        /// <summary>
        /// A false flag, which is also the result of a missing or unreadable stored value, shows
        /// the indices map; true shows the sector map.
        /// </summary>
        private void ShowPanel()
        {
            if (!_ismap)
            {
                ViewIdxMap();
                return;
            }
            ViewSecMap();
        }

        /// <summary>
        /// A false flag shows the RS levels view and true shows the index history view, matching
        /// what the toggle last saved.
        /// </summary>
        private void ShowPanelRS()
        {
            if (!_isrs)
            {
                ViewRSLevels();
                return;
            }
            ViewIdxPerf();
        }

        private void LoadComponent()
        {
            try
            {
                // TryParse leaves the flag false when the key is missing or not a boolean, so a
                // first run opens the indices map and the RS levels view.
                bool.TryParse(Store.Get("MarketOverview"), out _ismap);
                bool.TryParse(Store.Get("MarketOverviewRS"), out _isrs);
                var sectorRelated = new FrmSectors(true, true) { Dock = DockStyle.Fill };
                sectorRelated.CreateControl();
                ViewChangesRS();
                ShowPanelRS();
                ViewChanges();
                ShowPanel();
                sptSectorChart1.Panel1.Controls.Add(sectorRelated);

                var entitlement = LoginManager.Entitlement;
                var userGold = FeatureMaster.UserGold;

                // The handler runs only once OnLoad has created the chart; earlier events return
                // at once.
                EventManager.Add("IndicesChanged", SymbolChanged);
            }
            catch (Exception e1)
            {
                Logs.Write(e1);
            }
        }

        /// <summary>
        /// Ignores null, non-string arguments, and any event before the chart exists. For example,
        /// "A" followed by "A" again loads the chart once, and a later "B" loads it again.
        /// </summary>
        private void SymbolChanged(object obj)
        {
            if (obj == null || _chart == null)
            {
                return;
            }

            var name = obj as string;
            if (name != null)
            {
                if (oldidxname == name)
                {
                    return;
                }

                oldidxname = name;

                _chart.DoInitIntraIndex(0, oldidxname, oldidxname);
            }
        }

        private void ThemeChanged(object obj)
        {
            lblname.ForeColor = lblname1.ForeColor = TableDefaults.WatchlistControlTextcolor;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                // Built in OnLoad rather than the constructor, so SymbolChanged must allow for a
                // null chart until this point.
                _chart = new Chart
                {
                    Dock = DockStyle.Fill,
                };
                _chart.CreateControl();
                _chart.SetMarketSymbol(false, "CM", "", 0);
                this.sptSectorChart1.Panel2.Controls.Add(_chart);
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Market Overview workspace chart loading issue");
            }
        }

        /// <summary>
        /// Removes both subscriptions so the event manager no longer calls into a control whose
        /// handle is gone.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("IndicesChanged", SymbolChanged);
            EventManager.Remove("ThemeChanged", ThemeChanged);
            base.OnHandleDestroyed(e);
        }
    }
}
