/*
 * Builds a trading workspace control from three nested split containers and fills them with a
 * watch list, an RSI view, a trades chart and a filtered all-trades list. The constructor lays out
 * the splitters first, then adds the watch list, all-trades and RSI panes. The trades chart is
 * added later, in OnLoad. The watch list id is read from Store under the workspace key at start
 * and written back under the same key when the handle is destroyed.
 */
using Core;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Prog.WorkSpaces
{
    /// <summary>
    /// Workspace with three nested splitters: the watch list top-left, RSI and the trades chart
    /// below it, and the filtered all-trades list in the fixed right pane.
    /// </summary>
    public class StandardAndTrades : UserControl
    {
        CSplitContainer _sptMain;
        CSplitContainer _sptTop;
        CSplitContainer _sptBottom;
        FrmAllMarket _al;
        /// <summary>
        /// Ws is the Store key, the logged feature name and the control's Name, and it is passed to
        /// the watch list, RSI and chart panes.
        /// </summary>
        const string Ws = "StandardAndTrades";
        public StandardAndTrades()
        {
            // InitializeComponent must run first, because LoadComponent adds panes to the splitter
            // panels it creates.
            InitializeComponent();
            LoadComponent();
            AppLogs.Logs.WriteFeatureCount(Ws);
            LoginManager.LastTokenSelected = 0;
        }
        void LoadComponent()
        {
            try
            {
                String mid = Store.Get(Ws);
                // An empty stored value or "Default 30" falls back to "My Watch1", so a first run
                // or that old default opens a personal watch list.
                if ((mid == "") || (mid == "Default 30"))
                {
                    mid = "My Watch1";
                }
                _al = new FrmAllMarket(Ws, mid) { Dock = DockStyle.Fill };
                _al.CreateControl();
                var allTradechart = new FrmAllTSWithFilter() { Dock = DockStyle.Fill };
                allTradechart.CreateControl();
                var rsi = new RSI(Ws) { Dock =DockStyle.Fill };
                rsi.CreateControl();
                _sptTop.Panel1.Controls.Add(_al);
                _sptMain.Panel2.Controls.Add(allTradechart);
                _sptBottom.Panel1.Controls.Add(rsi);
            }
            catch (Exception e)
            {
                // A failure here is only logged, so _al may stay null and the watch-list save on
                // teardown is skipped.
                AppLogs.Logs.Write(e, "Standard & Workspace");
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                SuspendLayout();
                // The chart is built in OnLoad rather than with the other panes, and its own
                // failure is logged separately.
                var tradeChart = new FrmCTXChart(Ws, 0, 1, global::Charting.Graph.ChartingStyle.TSDepth | global::Charting.Graph.ChartingStyle.TimeColor) { Dock = DockStyle.Fill };
                ResumeLayout(false);
                tradeChart.CreateControl();
                _sptBottom.Panel2.Controls.Add(tradeChart);
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "Standard with Trades chart loading issue");
            }

        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Saves the watch list chosen in this session so the next session opens on it.
            if (_al != null)
            {
                Store.Insert(Ws, _al.Typemid);
            }
            base.OnHandleDestroyed(e);
        }
        private void InitializeComponent()
        {
            _sptMain = new Core.CSplitContainer();
            _sptTop = new Core.CSplitContainer();
            _sptBottom = new Core.CSplitContainer();
            ((System.ComponentModel.ISupportInitialize)(_sptMain)).BeginInit();
            _sptMain.Panel1.SuspendLayout();
            _sptMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_sptTop)).BeginInit();
            _sptTop.Panel2.SuspendLayout();
            _sptTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_sptBottom)).BeginInit();
            _sptBottom.SuspendLayout();
            SuspendLayout();
            // 
            // _sptMain
            // 
            _sptMain.AllowDrop = true;
            _sptMain.Dock = DockStyle.Fill;
            _sptMain.FixedPanel = FixedPanel.Panel2;
            _sptMain.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _sptMain.Location = new Point(0, 0);
            _sptMain.Margin = new Padding(0);
            _sptMain.Name = "_sptMain";
            // 
            // _sptMain.Panel1
            // 
            _sptMain.Panel1.Controls.Add(_sptTop);
            _sptMain.Size = new Size(882, 525);
            _sptMain.SplitterDistance = 410;
            _sptMain.SplitterWidth = 5;
            _sptMain.TabIndex = 0;
            
            // 
            // _sptTop
            // 
            _sptTop.AllowDrop = true;
            _sptTop.Dock = DockStyle.Fill;
            _sptTop.Location = new Point(0, 0);
            _sptTop.Name = "_sptTop";
            _sptTop.Orientation = Orientation.Horizontal;
            // 
            // _sptTop.Panel2
            // 
            _sptTop.Panel2.Controls.Add(_sptBottom);
            _sptTop.Size = new Size(410, 525);
            _sptTop.SplitterDistance = 357;
            _sptTop.SplitterWidth = 5;
            _sptTop.TabIndex = 0;
            // 
            // _sptBottom
            // 
            _sptBottom.AllowDrop = true;
            _sptBottom.Dock = DockStyle.Fill;
            _sptBottom.Location = new Point(0, 0);
            _sptBottom.Name = "_sptBottom";
            _sptBottom.Size = new Size(410, 163);
            _sptBottom.SplitterDistance = 170;
            _sptBottom.SplitterWidth = 5;
            _sptBottom.TabIndex = 0;
            // 
            // StandardAndTrades
            // 
            Controls.Add(_sptMain);
            Name = Ws;
            Size = new Size(882, 525);
            this.Tag = "STANDARDANDTRADES";
            _sptMain.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_sptMain)).EndInit();
            _sptMain.ResumeLayout(false);
            _sptTop.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_sptTop)).EndInit();
            _sptTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(_sptBottom)).EndInit();
            _sptBottom.ResumeLayout(false);
            ResumeLayout(false);

        }
    }
}
