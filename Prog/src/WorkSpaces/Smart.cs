/*
 * Builds a market workspace in which a market list fills the top pane and, below it, an RSI pane,
 * an order-book pane and a time-and-sales pane sit side by side. The constructor lays out three
 * nested split containers, then creates the four child controls and docks each into its panel. The
 * market-list selection is read from Store under the key "Smart" when the workspace loads and
 * written back under the same key when its handle is destroyed, so the choice carries over to the
 * next time it opens.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AppLogs;
using Core;
namespace Prog.WorkSpaces
{
    public class Smart : UserControl
    {
        #region Data Member
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;
        /// <summary>
        /// Market-list pane. It is the only child kept as a field because its Typemid is saved on
        /// destroy. It stays null if its creation throws.
        /// </summary>
        private FrmAllMarket _all;
        private CSplitContainer sptMain;
        private CSplitContainer sptBottom;
        private CSplitContainer sptMBOMBP;
        #endregion Data Member
        #region Public Event
        #region ComponentInitializer
        public Smart()
        {
            InitializeComponent();
            LoadComponent();
            Logs.WriteFeatureCount("Smart");
            Core.LoginManager.LastTokenSelected = 0;
        }
        #endregion ComponentInitializer

        #region OnDestroy
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_all == null) return;
            // Saves the market list's current selection so that LoadComponent can restore it from
            // the same "Smart" key.
            Store.Insert("Smart", _all.Typemid);
            base.OnHandleDestroyed(e);
        }
        #endregion OnDestroy
        #endregion Public Event

        #region Public Methods
        private void LoadComponent()
        {
            try
            {
                // An empty stored value or "Default 30" falls back to "My Watch1", so the list
                // always opens with a named selection.
                string defaultMarketData = Store.Get("Smart");
                if (defaultMarketData == "" || defaultMarketData == "Default 30")
                    defaultMarketData = "My Watch1";
                _all = new FrmAllMarket("Smart", defaultMarketData)
                {
                    Dock = DockStyle.Fill
                };
                // Each child gets its handle before it is added to its panel.
                _all.CreateControl();
                var frmCTXIndices = new RSI("Smart")
                {
                    Dock = DockStyle.Fill
                };
                frmCTXIndices.CreateControl();
                var frmCTXMBP = new FrmCTXMBP("Smart")
                {
                    Dock = DockStyle.Fill
                };
                frmCTXMBP.CreateControl();
                var frmCTXTimeSales = new FrmCTXTimeSales("Smart")
                {
                    Dock = DockStyle.Fill
                };
                frmCTXTimeSales.CreateControl();
                sptMain.Panel1.Controls.Add(_all);
                sptMBOMBP.Panel1.Controls.Add(frmCTXIndices);
                sptMBOMBP.Panel2.Controls.Add(frmCTXMBP);
                sptBottom.Panel2.Controls.Add(frmCTXTimeSales);
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "Smart");
            }
        }
        #endregion Public Methods

        #region Windows Forms Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The heights fit together: sptMain is 525 high with its splitter at 345 and 5 wide, which
        /// leaves 525 - 345 - 5 = 175 for the bottom pane. FixedPanel.Panel2 keeps that bottom
        /// strip the same size when the control is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.sptMain = new Core.CSplitContainer();
            this.sptBottom = new Core.CSplitContainer();
            this.sptMBOMBP = new Core.CSplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.sptMain)).BeginInit();
            this.sptMain.Panel2.SuspendLayout();
            this.sptMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sptBottom)).BeginInit();
            this.sptBottom.Panel1.SuspendLayout();
            this.sptBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sptMBOMBP)).BeginInit();
            this.sptMBOMBP.SuspendLayout();
            this.SuspendLayout();
            // 
            // sptMain
            // 
            this.sptMain.AllowDrop = true;
            this.sptMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.sptMain.Location = new System.Drawing.Point(0, 0);
            this.sptMain.Name = "sptMain";
            this.sptMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sptMain.Panel2
            // 
            this.sptMain.Panel2.Controls.Add(this.sptBottom);
            this.sptMain.Size = new System.Drawing.Size(882, 525);
            this.sptMain.SplitterDistance = 345;
            this.sptMain.SplitterWidth = 5;
            this.sptMain.TabIndex = 1;
            // 
            // sptBottom
            // 
            this.sptBottom.AllowDrop = true;
            this.sptBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptBottom.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.sptBottom.Location = new System.Drawing.Point(0, 0);
            this.sptBottom.Name = "sptBottom";
            // 
            // sptBottom.Panel1
            // 
            this.sptBottom.Panel1.Controls.Add(this.sptMBOMBP);
            this.sptBottom.Size = new System.Drawing.Size(882, 175);
            this.sptBottom.SplitterDistance = 526;
            this.sptBottom.SplitterWidth = 5;
            this.sptBottom.TabIndex = 0;
            // 
            // sptMBOMBP
            // 
            this.sptMBOMBP.AllowDrop = true;
            this.sptMBOMBP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptMBOMBP.Location = new System.Drawing.Point(0, 0);
            this.sptMBOMBP.Name = "sptMBOMBP";
            this.sptMBOMBP.Size = new System.Drawing.Size(526, 175);
            this.sptMBOMBP.SplitterDistance = 236;
            this.sptMBOMBP.SplitterWidth = 5;
            this.sptMBOMBP.TabIndex = 0;
            // 
            // Smart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sptMain);
            this.Name = "Smart";
            this.Size = new System.Drawing.Size(882, 525);
            this.Tag = "SMART";
            this.sptMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptMain)).EndInit();
            this.sptMain.ResumeLayout(false);
            this.sptBottom.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptBottom)).EndInit();
            this.sptBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptMBOMBP)).EndInit();
            this.sptMBOMBP.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Windows Forms Designer
    }
}
