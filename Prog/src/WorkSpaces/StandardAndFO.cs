/*
 * Builds a workspace from a market watch list and two derivatives views, and remembers which watch
 * list was shown. The constructor runs InitializeComponent first, because it creates sptMain and
 * sptFut. Loadcompoent then puts FrmAllMarket in the main splitter's left panel and stacks Future
 * over Option in the nested sptFut. The watch list code goes round trip through Core.Store under
 * the key "StandardAndFO". It is read when the workspace is built and written back from
 * all.Typemid when the handle is destroyed.
 */
using System;
using Core;

namespace Prog.WorkSpaces
{
    /// <summary>
    /// Watch list on the left; futures above options on the right. The chosen watch list is saved
    /// when the handle is destroyed and restored on the next build.
    /// </summary>
    public class StandardAndFO : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private CSplitContainer sptMain;
        private CSplitContainer sptFut;
        /// <summary>
        /// Held in a field so that OnHandleDestroyed can read Typemid. It stays null if its
        /// constructor throws, and then nothing is saved.
        /// </summary>
        private FrmAllMarket all;
        public StandardAndFO()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because it adds controls to panels of sptMain
            // and sptFut.
            Loadcompoent();
            AppLogs.Logs.WriteFeatureCount("STANDARDWITHFO");
        }
        void Loadcompoent()
        {
            // Any failure is logged and stops the remaining panels from being added.
            try
            {
                string _wsname = "StandardAndFO";
                var _code = Core.Store.Get(_wsname);
                // An empty stored value or "Default 30" is not reused; both fall back to "My
                // Watch1".
                if(_code=="" || _code == "Default 30") {
                    _code = "My Watch1";
                }
                all = new FrmAllMarket(_wsname,_code);                
                all.Dock = System.Windows.Forms.DockStyle.Fill;
                sptMain.Panel1.Controls.Add(all);

                // The market list is already placed by now, so if Future or Option fails, the
                // market list still shows and only the panels after the failure are missing.
                Future frmFut = new Future(true, false);
                frmFut.Dock = System.Windows.Forms.DockStyle.Fill;
                sptFut.Panel1.Controls.Add(frmFut);

                Option frmOpt = new Option(true, false);
                frmOpt.Dock = System.Windows.Forms.DockStyle.Fill;
                sptFut.Panel2.Controls.Add(frmOpt);
            }
            catch(System.Exception ex)
            {
                AppLogs.Logs.Write(ex,"StandardAndFO");
            }
            
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Must use the same key that Loadcompoent reads.
            if (all != null)
            {
                Core.Store.Insert("StandardAndFO",all.Typemid);
            }
            // The save runs before the base call, while all is still a live object.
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
            this.sptFut = new Core.CSplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.sptMain)).BeginInit();
            this.sptMain.Panel2.SuspendLayout();
            this.sptMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sptFut)).BeginInit();
            this.sptFut.SuspendLayout();
            this.SuspendLayout();
            // 
            // sptMain
            // 
            this.sptMain.AllowDrop = true;
            this.sptMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptMain.Location = new System.Drawing.Point(0, 0);
            this.sptMain.Margin = new System.Windows.Forms.Padding(0);
            this.sptMain.Name = "sptMain";
            // 
            // sptMain.Panel2
            // 
            this.sptMain.Panel2.Controls.Add(this.sptFut);
            this.sptMain.Size = new System.Drawing.Size(771, 406);
            this.sptMain.SplitterDistance = 355;
            this.sptMain.SplitterWidth = 2;
            this.sptMain.TabIndex = 0;
            // 
            // sptFut
            // 
            this.sptFut.AllowDrop = true;
            this.sptFut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptFut.Location = new System.Drawing.Point(0, 0);
            this.sptFut.Margin = new System.Windows.Forms.Padding(0);
            this.sptFut.Name = "sptFut";
            this.sptFut.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.sptFut.Size = new System.Drawing.Size(414, 406);
            this.sptFut.SplitterDistance = 104;
            this.sptFut.SplitterWidth = 2;
            this.sptFut.TabIndex = 0;
            // 
            // StandardAndFO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sptMain);
            this.Name = "StandardAndFO";
            this.Size = new System.Drawing.Size(771, 406);
            this.Tag="STANDARDWITHFO";
            this.sptMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptMain)).EndInit();
            this.sptMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptFut)).EndInit();
            this.sptFut.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion        
    }
}
