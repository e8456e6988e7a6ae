/*
 * Builds one SpreadWatchWspace that fills the control and opens the view name read from Store
 * under "Spreadwatch". When the handle is destroyed, the watch's typemid is written back under the
 * same key. The constructor lays out the panel, loads the watch, logs a feature count and resets
 * LoginManager.LastTokenSelected to 0.
 */
using Core;
using Data;
using Symbols;
using Strings;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evviro;


namespace Prog.WorkSpaces
{
    /// <summary>
    /// Hosts a single spread watch list. The name of the view it opens comes from the store.
    /// </summary>
    public class Spreadwatch : UserControl
    {

        
        /// <summary>
        /// Set only when LoadComponent gets as far as creating the watch. OnHandleDestroyed checks
        /// it for null before saving.
        /// </summary>
        SpreadWatchWspace _all; 

        private IContainer components;
        private Core.CPanel cPanel1;

        public Spreadwatch()
        {
            InitializeComponent();

            

            LoadComponent();

            AppLogs.Logs.WriteFeatureCount("SPREADWATCH");
            LoginManager.LastTokenSelected = 0;

        }

        private void LoadComponent()
        {
            try
            {
                string wp = Store.Get("Spreadwatch");
                // An empty stored value falls back to the view "S1Spread Watch".
                if (wp == "" ||  wp == "S1Spread Watch")
                {
                    wp = "S1Spread Watch";
                }


                _all = new SpreadWatchWspace("Spreadwatch", wp);
                _all.Dock = DockStyle.Fill;
                // The watch's handle is created before the watch is added to cPanel1.
                _all.CreateControl();
               
                this.cPanel1.Controls.Add(_all);

            }
            catch (Exception ex)
            {
                // After a failure _all stays null and the panel stays empty.
                AppLogs.Logs.Write(ex,"SpreadWatch");
            }

        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Nothing is saved when the watch was never built.
            if (_all == null) return;
            // The saved typemid becomes wp on the next load, so the same view opens again.
            Store.Insert("Spreadwatch", _all.typemid);
            base.OnHandleDestroyed(e);
        }



        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// A single Fill-docked cPanel1 holds the watch that LoadComponent adds.
        /// </summary>
        private void InitializeComponent()
        {
            this.cPanel1 = new Core.CPanel();
            this.SuspendLayout();
            // 
            // cPanel1
            // 
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(0, 0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(882, 525);
            this.cPanel1.TabIndex = 0;
            // 
            // Spreadwatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cPanel1);
            this.Name = "Spreadwatch";
            this.Size = new System.Drawing.Size(882, 525);
            this.Tag = "SMART";
            this.ResumeLayout(false);

        }
      

        #endregion
    }
}
