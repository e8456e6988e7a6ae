/*
 * Builds a single-instrument workspace for the token passed in. It shows a detailed contract view
 * and a market-depth view on top, and time-and-sales plus two charts underneath. The constructor
 * that takes a token creates the panes. The parameterless one only builds the empty split layout.
 * Both subscribe to "SymbolViewChanged", which only rewrites the stored token and does not rebuild
 * the panes. The subscription is removed in OnHandleDestroyed so the event no longer calls into a
 * destroyed control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AppLogs;
using Charting.Graph;
using Core;

namespace Prog.WorkSpaces
{
    public class SymbolView : UserControl
    {
        #region Data Member
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;
        private CSplitContainer cSCMain;
        private CSplitContainer cSCTop;
        private CSplitContainer cSCBottom;
        /// <summary>
        /// Instrument token passed to every child pane when it is created.
        /// </summary>
        private int _t;
        private CSplitContainer cSCChart;
        #endregion Data Member
        #region Constructor
        public SymbolView()
        {
            InitializeComponent();
            EventManager.Add("SymbolViewChanged", SymbolViewChanged);
        }

        public SymbolView(int tok)
        {
            InitializeComponent();
            _t = tok;
            LoadControl();
            EventManager.Add("SymbolViewChanged", SymbolViewChanged);
            Logs.WriteFeatureCount("PEERGPVIEW");
            Core.LoginManager.LastTokenSelected = 0;
        }
        #endregion Constructor

        #region Events
        void SymbolViewChanged(object obj)
        {
            // TryParse sets _t to 0 when the text is not an integer.
            int.TryParse(obj.ToString(), out _t);
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("SymbolViewChanged", SymbolViewChanged);
            base.OnHandleDestroyed(e);
        }
        #endregion Events
        #region Public Method
        private void LoadControl()
        {
            try
            {
                var frmContractView = new CtxDetailedView(_t, true) { Dock = DockStyle.Fill };
                frmContractView.CreateControl();
                var frmmarketdepth = new Prog.SymbolView(true, _t) { Dock = DockStyle.Fill };
                frmmarketdepth.CreateControl();
                var frmRealTime = new FrmCTXTimeSales(true, _t) { Dock = DockStyle.Fill };
                frmRealTime.CreateControl();

                cSCTop.Panel1.Controls.Add(frmContractView);
                cSCTop.Panel2.Controls.Add(frmmarketdepth);
                cSCBottom.Panel1.Controls.Add(frmRealTime);
                // Charts load in their own try block, so a chart failure is logged while the
                // contract, depth and time-sales panes already added stay in place.
                try
                {
                    var frmchart = new FrmCTXChart(true, _t, 0, 0, ChartingStyle.tBarEntity) { Dock = DockStyle.Fill };
                    frmchart.CreateControl();
                    // Same token as the first chart but with different numeric arguments and a
                    // different charting style.
                    var frmPeerChart = new FrmCTXChart(true, _t, 3, 0, ChartingStyle.tcmPCntr) { Dock = DockStyle.Fill };
                    frmPeerChart.CreateControl();
                    cSCChart.Panel1.Controls.Add(frmchart);
                    cSCChart.Panel2.Controls.Add(frmPeerChart);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex, "Symbolview chart loading issue");
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Symbol View");
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Public Method
        #region Windows Forms Designer
        /// <summary>
        /// Sizes are chained: cSCMain is 551 high with its splitter at 357 and 5 wide, leaving 189
        /// for cSCBottom. cSCBottom is 990 wide with its splitter at 278, leaving 990 - 278 - 5 =
        /// 707 for cSCChart.
        /// </summary>
        private void InitializeComponent()
        {
            this.cSCMain = new CSplitContainer();
            this.cSCTop = new CSplitContainer();
            this.cSCBottom = new CSplitContainer();
            this.cSCChart = new CSplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.cSCMain)).BeginInit();
            this.cSCMain.Panel1.SuspendLayout();
            this.cSCMain.Panel2.SuspendLayout();
            this.cSCMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cSCTop)).BeginInit();
            this.cSCTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cSCBottom)).BeginInit();
            this.cSCBottom.Panel2.SuspendLayout();
            this.cSCBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cSCChart)).BeginInit();
            this.cSCChart.SuspendLayout();
            this.SuspendLayout();
            // 
            // cSCMain
            // 
            this.cSCMain.AllowDrop = true;
            this.cSCMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cSCMain.Location = new System.Drawing.Point(0, 0);
            this.cSCMain.Name = "cSCMain";
            this.cSCMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // cSCMain.Panel1
            // 
            this.cSCMain.Panel1.Controls.Add(this.cSCTop);
            // 
            // cSCMain.Panel2
            // 
            this.cSCMain.Panel2.Controls.Add(this.cSCBottom);
            this.cSCMain.Size = new System.Drawing.Size(990, 551);
            this.cSCMain.SplitterDistance = 357;
            this.cSCMain.SplitterWidth = 5;
            this.cSCMain.TabIndex = 0;
            // 
            // cSCTop
            // 
            this.cSCTop.AllowDrop = true;
            this.cSCTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cSCTop.Location = new System.Drawing.Point(0, 0);
            this.cSCTop.Name = "cSCTop";
            this.cSCTop.Size = new System.Drawing.Size(990, 357);
            this.cSCTop.SplitterDistance = 278;
            this.cSCTop.SplitterWidth = 5;
            this.cSCTop.TabIndex = 0;
            // 
            // cSCBottom
            // 
            this.cSCBottom.AllowDrop = true;
            this.cSCBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cSCBottom.Location = new System.Drawing.Point(0, 0);
            this.cSCBottom.Name = "cSCBottom";
            // 
            // cSCBottom.Panel2
            // 
            this.cSCBottom.Panel2.Controls.Add(this.cSCChart);
            this.cSCBottom.Size = new System.Drawing.Size(990, 189);
            this.cSCBottom.SplitterDistance = 278;
            this.cSCBottom.SplitterWidth = 5;
            this.cSCBottom.TabIndex = 0;
            // 
            // cSCChart
            // 
            this.cSCChart.AllowDrop = true;
            this.cSCChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cSCChart.Location = new System.Drawing.Point(0, 0);
            this.cSCChart.Name = "cSCChart";
            this.cSCChart.Size = new System.Drawing.Size(707, 189);
            this.cSCChart.SplitterDistance = 342;
            this.cSCChart.SplitterWidth = 5;
            this.cSCChart.TabIndex = 0;
            // 
            // SymbolView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cSCMain);
            this.Name = "SymbolView";
            this.Size = new System.Drawing.Size(990, 551);
            this.Tag = "SYMBOLVIEW";
            this.cSCMain.Panel1.ResumeLayout(false);
            this.cSCMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cSCMain)).EndInit();
            this.cSCMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cSCTop)).EndInit();
            this.cSCTop.ResumeLayout(false);
            this.cSCBottom.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cSCBottom)).EndInit();
            this.cSCBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cSCChart)).EndInit();
            this.cSCChart.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Windows Forms Designer
    }
}
