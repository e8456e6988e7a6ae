/*
 * Builds a workspace control from two nested split containers: the outer one's second panel holds
 * the inner one. The three remaining panels each get one docked view (MostBullBear, PutcallRatio,
 * Openinterest), all created with (false, true).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AppLogs;
using Core;

namespace Prog.WorkSpaces
{
    public class FOCorner : UserControl
    {
        #region Members

        private System.ComponentModel.IContainer components;
        private CSplitContainer splitContainer1;
        private CSplitContainer splitContainer2;

        #endregion

        #region Constructor
        public FOCorner()
        {
            InitializeComponent ();
            // Must run after InitializeComponent, which creates the split containers that
            // LoadComponent fills.
            LoadComponent ();
            Logs.WriteFeatureCount ("FOCORNER");
            LoginManager.LastTokenSelected = 0;
        }

        private void LoadComponent ()
        {
            try
            {

                MostBullBear vie = new MostBullBear (false, true) { Dock = DockStyle.Fill };
                splitContainer1.Panel1.Controls.Add (vie);

                var vi = new PutcallRatio (false, true) { Dock = DockStyle.Fill };
                splitContainer2.Panel1.Controls.Add (vi);

                var vo = new Openinterest (false, true) { Dock = DockStyle.Fill };
                splitContainer2.Panel2.Controls.Add (vo);
            }
            catch (Exception ex)
            {
                // A failure in any view's construction is logged and swallowed, so views added
                // before it stay and the control still constructs.
                Logs.Write (ex, "FO Corner");
            }
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.splitContainer1 = new CSplitContainer();
            this.splitContainer2 = new CSplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.AllowDrop = true;
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Margin = new Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new Size(823, 448);
            this.splitContainer1.SplitterDistance = 285;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.AllowDrop = true;
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Margin = new Padding(0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Size = new Size(536, 448);
            this.splitContainer2.SplitterDistance = 240;
            this.splitContainer2.SplitterWidth = 2;
            this.splitContainer2.TabIndex = 0;
            // 
            // FOCorner
            // 
            this.Controls.Add(this.splitContainer1);
            this.Name = "FOCorner";
            this.Size = new Size(823, 448);
            this.Tag = "FOCORNER";
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
