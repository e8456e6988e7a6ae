/*
 * Builds an opportunity-finder workspace: the finder sits on top, and below it are an RSI panel,
 * an OHLC-with-volume chart and a time-and-sales panel, each created with the "oppfin" key. The
 * chart is built inside its own try, so a chart failure is logged and the other panels still load.
 */
using AppLogs;
using Charting.Graph;
using Core;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Prog.WorkSpaces
{
    public class Opportunitywks : UserControl
    {

        #region "Contructur block"

        public Opportunitywks()
        {
            // Layout must exist before Loadcomponent adds panels into it.
            InitializeComponent();
            Loadcomponent();
            Logs.WriteFeatureCount("OPPFINWKS");
            LoginManager.LastTokenSelected = 0;
        }

        private void Loadcomponent()
        {
            try
            {
                OppurtunityFinder Finder = new OppurtunityFinder("oppfin") { Dock = DockStyle.Fill };
                Finder.CreateControl();

                RSI rsi = new RSI("oppfin") { Dock = DockStyle.Fill };
                rsi.CreateControl();

                try
                {
                    FrmCTXChart Chart = new FrmCTXChart("oppfin", 0, 1, ChartingStyle.OpenHighLowCloseWithVolume) { Dock = DockStyle.Fill };
                    Chart.CreateControl();
                    // The chart is attached as soon as it is built, so it is placed even if a
                    // later panel fails.
                    sptMBOMBP.Panel2.Controls.Add(Chart);
                }
                catch (Exception ex) { Logs.Write(ex, "Standart&Chart Workspace chart loading issue"); }

                FrmCTXTimeSales frmTotalBid = new FrmCTXTimeSales("oppfin") { Dock = DockStyle.Fill };
                frmTotalBid.CreateControl();

                // If any earlier creation throws, the outer catch logs it and none of these three
                // panels are added.
                sptMain.Panel1.Controls.Add(Finder);
                sptMBOMBP.Panel1.Controls.Add(rsi);
                sptBottom.Panel2.Controls.Add(frmTotalBid);
            }
            catch (Exception exe)
            {
                Logs.Write(exe,"oppfinderwks");
            }
        }

        #endregion "constructor block"

        #region "Component Initial"

        private IContainer components = null;
        private CSplitContainer sptMain;
        private CSplitContainer sptBottom;
        private CSplitContainer sptMBOMBP;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both sptMain and sptBottom fix Panel2, so resizing the control grows the finder and the
        /// RSI/chart area rather than the bottom and right panels.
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
            this.sptMain.Size = new System.Drawing.Size(810, 466);
            this.sptMain.SplitterDistance = 323;
            this.sptMain.SplitterWidth = 5;
            this.sptMain.TabIndex = 2;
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
            this.sptBottom.Size = new System.Drawing.Size(810, 138);
            this.sptBottom.SplitterDistance = 470;
            this.sptBottom.SplitterWidth = 5;
            this.sptBottom.TabIndex = 0;
            // 
            // sptMBOMBP
            // 
            this.sptMBOMBP.AllowDrop = true;
            this.sptMBOMBP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptMBOMBP.Location = new System.Drawing.Point(0, 0);
            this.sptMBOMBP.Name = "sptMBOMBP";
            this.sptMBOMBP.Size = new System.Drawing.Size(470, 138);
            this.sptMBOMBP.SplitterDistance = 214;
            this.sptMBOMBP.SplitterWidth = 5;
            this.sptMBOMBP.TabIndex = 0;
            // 
            // Opportunitywks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sptMain);
            this.Name = "Opportunitywks";
            this.Size = new System.Drawing.Size(810, 466);
            this.Tag = "OPPFINWKS";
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

        #endregion "Component Initial"
    }
}
