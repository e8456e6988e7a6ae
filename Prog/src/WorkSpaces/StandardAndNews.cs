/*
 * Builds a four-region workspace and keeps the chosen watch list between builds.
 * InitializeComponent nests the splitters: sptMain holds sptTop over sptANNSTPF, and sptTop's
 * right panel holds sptMBPRS. LoadComponent then builds the market list, RSI, chart, announcements
 * and TPF news, calling CreateControl on each and docking it into a slot. The watch list code is
 * read from Core.Store under "StandardAndNews" and defaulted if needed. That one code is shared by
 * the market, announcement and news panels. OnHandleDestroyed writes _al.Typemid back under the
 * same key. The constructor also resets the shared LoginManager.LastTokenSelected to 0.
 */
using System;
using Core;
using Anns;
using global::Charting.Graph;

namespace Prog.WorkSpaces
{
    /// <summary>
    /// Top row has the watch list on the left, and RSI above a chart on the right. Bottom row has
    /// announcements on the left and TPF news on the right. The bottom row and the right column
    /// keep their size on resize.
    /// </summary>
    public class StandardAndNews : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private CSplitContainer sptMain;
        private CSplitContainer sptTop;
        private CSplitContainer sptANNSTPF;
        private CSplitContainer sptMBPRS;
        /// <summary>
        /// Read at handle destruction. It stays null if FrmAllMarket's constructor throws, and then
        /// the save is skipped.
        /// </summary>
        private FrmAllMarket _al ;
        private Ann _announce;
        private Controls.TPFnews _tpf;
        public StandardAndNews()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the four split containers this method
            // fills.
            LoadComponent();
            AppLogs.Logs.WriteFeatureCount("STANDARDWITHNEWS");
            // This is set only after LoadComponent, so the panels built there still see the
            // previous value.
            LoginManager.LastTokenSelected=0;
        }
        void LoadComponent()
        {
            try
            {
                string _wsname = "StandardAndNews";
                var _code = Core.Store.Get(_wsname);
                // Same defaulting as the futures workspace: an empty value or "Default 30" becomes
                // "My Watch1".
                if(_code=="" || _code == "Default 30") {
                    _code = "My Watch1";
                }
                _al  = new FrmAllMarket(_wsname, _code);
                _al.Dock = System.Windows.Forms.DockStyle.Fill;
                // Each panel has CreateControl called on it before it is added to a splitter.
                _al.CreateControl();
                // RSI is given the workspace name, not the watch list code.
                RSI rsi1= new RSI(_wsname);
                rsi1.Dock = System.Windows.Forms.DockStyle.Fill;
                rsi1.CreateControl();
                try {
                    // Guarded on its own so that a chart failure does not stop the other panels.
                    FrmCTXChart _frmChart = new FrmCTXChart("StandardAndNews",0,1,ChartingStyle.One1One);
                    _frmChart.Dock = System.Windows.Forms.DockStyle.Fill;
                    _frmChart.CreateControl();
                    // The chart is the only panel added as soon as it is built, inside its own
                    // try.
                    sptMBPRS.Panel2.Controls.Add(_frmChart);
                } catch(System.Exception ex) {
                    AppLogs.Logs.Write(ex,"Standard&News workspace chart loading issue");
                }
                
                // Announcements and news are built with the same watch list code as the market
                // view.
                _announce = new Ann(true,_code,"w");
                _announce.Dock = System.Windows.Forms.DockStyle.Fill;
                _announce.CreateControl();
                _tpf = new Controls.TPFnews(true,_code,"W");
                _tpf.Dock = System.Windows.Forms.DockStyle.Fill;
                _tpf.CreateControl();
                
                // Panels are placed only after all of them are built, so an earlier failure leaves
                // every slot empty except the chart.
                sptTop.Panel1.Controls.Add(_al);
                sptMBPRS.Panel1.Controls.Add(rsi1);
                sptANNSTPF.Panel1.Controls.Add(_announce);
                sptANNSTPF.Panel2.Controls.Add(_tpf);
            }
            catch(System.Exception ex)
            {
                // This label covers a failure in any panel except the chart, which logs under its
                // own label.
                AppLogs.Logs.Write(ex,"Linked Chart");
            }
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Must use the same key that LoadComponent reads.
            if(_al != null) {
                Core.Store.Insert("StandardAndNews",_al.Typemid);
            }
            // The save runs before the base call, while _al is still a live object.
            base.OnHandleDestroyed(e);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.sptMain = new Core.CSplitContainer();
            this.sptTop = new Core.CSplitContainer();
            this.sptMBPRS = new Core.CSplitContainer();
            this.sptANNSTPF = new Core.CSplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.sptMain)).BeginInit();
            this.sptMain.Panel1.SuspendLayout();
            this.sptMain.Panel2.SuspendLayout();
            this.sptMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sptTop)).BeginInit();
            this.sptTop.Panel2.SuspendLayout();
            this.sptTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sptMBPRS)).BeginInit();
            this.sptMBPRS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sptANNSTPF)).BeginInit();
            this.sptANNSTPF.SuspendLayout();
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
            // sptMain.Panel1
            // 
            this.sptMain.Panel1.Controls.Add(this.sptTop);
            // 
            // sptMain.Panel2
            // 
            this.sptMain.Panel2.Controls.Add(this.sptANNSTPF);
            this.sptMain.Size = new System.Drawing.Size(805, 476);
            this.sptMain.SplitterDistance = 263;
            this.sptMain.SplitterWidth = 5;
            this.sptMain.TabIndex = 1;
            // 
            // sptTop
            // 
            this.sptTop.AllowDrop = true;
            this.sptTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptTop.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.sptTop.Location = new System.Drawing.Point(0, 0);
            this.sptTop.Name = "sptTop";
            // 
            // sptTop.Panel2
            // 
            this.sptTop.Panel2.Controls.Add(this.sptMBPRS);
            this.sptTop.Size = new System.Drawing.Size(805, 263);
            this.sptTop.SplitterDistance = 424;
            this.sptTop.SplitterWidth = 5;
            this.sptTop.TabIndex = 0;
            // 
            // sptMBPRS
            // 
            this.sptMBPRS.AllowDrop = true;
            this.sptMBPRS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptMBPRS.Location = new System.Drawing.Point(0, 0);
            this.sptMBPRS.Name = "sptMBPRS";
            this.sptMBPRS.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.sptMBPRS.Size = new System.Drawing.Size(376, 263);
            this.sptMBPRS.SplitterDistance = 115;
            this.sptMBPRS.SplitterWidth = 5;
            this.sptMBPRS.TabIndex = 1;
            // 
            // sptANNSTPF
            // 
            this.sptANNSTPF.AllowDrop = true;
            this.sptANNSTPF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptANNSTPF.Location = new System.Drawing.Point(0, 0);
            this.sptANNSTPF.Name = "sptANNSTPF";
            this.sptANNSTPF.Size = new System.Drawing.Size(805, 208);
            this.sptANNSTPF.SplitterDistance = 407;
            this.sptANNSTPF.SplitterWidth = 5;
            this.sptANNSTPF.TabIndex = 1;
            // 
            // StandardAndNews
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sptMain);
            this.Name = "StandardAndNews";
            this.Size = new System.Drawing.Size(805, 476);
            this.Tag="STANDARDWITHNEWS";
            this.sptMain.Panel1.ResumeLayout(false);
            this.sptMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptMain)).EndInit();
            this.sptMain.ResumeLayout(false);
            this.sptTop.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptTop)).EndInit();
            this.sptTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptMBPRS)).EndInit();
            this.sptMBPRS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptANNSTPF)).EndInit();
            this.sptANNSTPF.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion        
    }
}
