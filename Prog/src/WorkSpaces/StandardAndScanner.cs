/*
 * Builds a trading workspace control out of four nested split containers. It fills them with a
 * market list, a chart, an RSI panel, a trend scanner and a live scanner. The constructor lays out
 * the splitters first, then creates and docks each child view, logs a feature use and sets
 * LoginManager.LastTokenSelected to 0. When the handle is destroyed, the market list's Typemid is
 * stored under the workspace name, and the next load reads that value back.
 */
using System;
using Core;
using global::Charting.Graph;

namespace Prog.WorkSpaces
{
    public class StandardAndScanner : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private CSplitContainer sptMain;
        private CSplitContainer sptBottom;
        private CSplitContainer sptTop;
        /// <summary>
        /// Upper-right splitter: Panel1 receives the RSI view and Panel2 the chart.
        /// </summary>
        private CSplitContainer sptMBPRS;
        private LiveScanner _ls;
        private FrmTrendScanner _trs;
        private FrmAllMarket _all1;
        public StandardAndScanner()
        {
            // Must run before Loadcomponent, because the split containers that the child views are
            // added to are created here.
            InitializeComponent();
            Loadcomponent();
            AppLogs.Logs.WriteFeatureCount("STANDARDWITHSCAN");
            LoginManager.LastTokenSelected=0;
        }
        void Loadcomponent() {
            
                string _wsname = "StandardAndScanner";
                var _code = Core.Store.Get(_wsname);
                // An empty stored value or "Default 30" is replaced with "My Watch1" before the
                // market list is built.
                if(_code=="" || _code == "Default 30") {
                    _code = "My Watch1";
                }
                _all1 = new FrmAllMarket(_wsname, _code);
                _all1.Dock = System.Windows.Forms.DockStyle.Fill;
                _all1.CreateControl();                
                // Only the chart is guarded. If it fails, the error is logged, sptMBPRS.Panel2
                // stays empty, and the other views still load.
                try {
                    FrmCTXChart ct = new FrmCTXChart(_wsname,0,1,ChartingStyle.One1One);
                    ct.Dock = System.Windows.Forms.DockStyle.Fill;
                    ct.CreateControl();
                    sptMBPRS.Panel2.Controls.Add(ct); 
                } catch(System.Exception ex) {
                    AppLogs.Logs.Write(ex,"Standard & scanner workspace chart loading issue");
                }

                _trs = new FrmTrendScanner(false);
                _trs.ToolBarVisible = true;
                _trs.Dock = System.Windows.Forms.DockStyle.Fill;
                _trs.CreateControl();
                
                _ls = new LiveScanner(true);
                _ls.ToolBarVisible = true;
                _ls.Dock = System.Windows.Forms.DockStyle.Fill;
                _ls.CreateControl();
                
                RSI rsi1=new RSI(_wsname);
                rsi1.Dock=System.Windows.Forms.DockStyle.Fill;
                rsi1.CreateControl();
                // The market list goes in the top-left panel, and the two scanners share the
                // bottom splitter.
                sptTop.Panel1.Controls.Add(_all1);
                
                sptBottom.Panel2.Controls.Add(_trs);
                sptBottom.Panel1.Controls.Add(_ls);
                
                sptMBPRS.Panel1.Controls.Add(rsi1);
            
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Writes to the same key that Loadcomponent reads, so the market list's selection is
            // restored the next time the workspace opens.
            Core.Store.Insert("StandardAndScanner",_all1.Typemid);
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
            this.sptBottom = new Core.CSplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.sptMain)).BeginInit();
            this.sptMain.Panel1.SuspendLayout();
            this.sptMain.Panel2.SuspendLayout();
            this.sptMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sptTop)).BeginInit();
            this.sptTop.Panel2.SuspendLayout();
            this.sptTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sptMBPRS)).BeginInit();
            this.sptMBPRS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sptBottom)).BeginInit();
            this.sptBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // sptMain
            // 
            this.sptMain.AllowDrop = true;
            this.sptMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.sptMain.Location = new System.Drawing.Point(0, 0);
            this.sptMain.Margin = new System.Windows.Forms.Padding(0);
            this.sptMain.Name = "sptMain";
            this.sptMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sptMain.Panel1
            // 
            this.sptMain.Panel1.Controls.Add(this.sptTop);
            // 
            // sptMain.Panel2
            // 
            this.sptMain.Panel2.Controls.Add(this.sptBottom);
            this.sptMain.Size = new System.Drawing.Size(771, 406);
            this.sptMain.SplitterDistance = 194;
            this.sptMain.SplitterWidth = 5;
            this.sptMain.TabIndex = 2;
            // 
            // sptTop
            // 
            this.sptTop.AllowDrop = true;
            this.sptTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptTop.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.sptTop.Location = new System.Drawing.Point(0, 0);
            this.sptTop.Margin = new System.Windows.Forms.Padding(0);
            this.sptTop.Name = "sptTop";
            // 
            // sptTop.Panel2
            // 
            this.sptTop.Panel2.Controls.Add(this.sptMBPRS);
            this.sptTop.Size = new System.Drawing.Size(771, 194);
            this.sptTop.SplitterDistance = 390;
            this.sptTop.SplitterWidth = 5;
            this.sptTop.TabIndex = 1;
            // 
            // sptMBPRS
            // 
            this.sptMBPRS.AllowDrop = true;
            this.sptMBPRS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptMBPRS.Location = new System.Drawing.Point(0, 0);
            this.sptMBPRS.Margin = new System.Windows.Forms.Padding(0);
            this.sptMBPRS.Name = "sptMBPRS";
            this.sptMBPRS.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.sptMBPRS.Size = new System.Drawing.Size(376, 194);
            this.sptMBPRS.SplitterDistance = 96;
            this.sptMBPRS.SplitterWidth = 5;
            this.sptMBPRS.TabIndex = 1;
            // 
            // sptBottom
            // 
            this.sptBottom.AllowDrop = true;
            this.sptBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptBottom.Location = new System.Drawing.Point(0, 0);
            this.sptBottom.Margin = new System.Windows.Forms.Padding(0);
            this.sptBottom.Name = "sptBottom";
            this.sptBottom.Size = new System.Drawing.Size(771, 207);
            this.sptBottom.SplitterDistance = 370;
            this.sptBottom.SplitterWidth = 5;
            this.sptBottom.TabIndex = 0;
            // 
            // StandardAndScanner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sptMain);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "StandardAndScanner";
            this.Size = new System.Drawing.Size(771, 406);
            this.Tag="STANDARDWITHSCAN";
            this.sptMain.Panel1.ResumeLayout(false);
            this.sptMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptMain)).EndInit();
            this.sptMain.ResumeLayout(false);
            this.sptTop.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptTop)).EndInit();
            this.sptTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptMBPRS)).EndInit();
            this.sptMBPRS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptBottom)).EndInit();
            this.sptBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion       
    }
}
