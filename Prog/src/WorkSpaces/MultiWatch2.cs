/*
 * Lays out a market workspace made of two watch grids stacked on the left, with a chart, an RSI
 * panel and a time-and-sales panel on the right. The constructor builds the split containers and
 * then fills them. The two watch names are read from the store key "MultiWatch2" and written back
 * there when the handle is destroyed, so the pair survives between sessions. The chart is created
 * later in OnLoad. Chart-symbol events reach it only once it exists, and only when they are tagged
 * "MultiWatch2".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Charting.Graph;
using AppLogs;

namespace Prog.WorkSpaces
{
    public class MultiWatch2 : UserControl
    {
        #region"constructor block"

        public MultiWatch2()
        {
            // This must run before LoadComponent, because LoadComponent adds its panels into the
            // split containers created here.
            InitializeComponent();
            LoadComponent();
            Logs.WriteFeatureCount("MultiWatch2");
            LoginManager.LastTokenSelected = 0;
        }

        private void LoadComponent()
        {
            try
            {
                string workspace = Store.Get("MultiWatch2");

                if (workspace == "" || workspace== "Default 30")
                {
                    _wp[0] = "My Watch1";
                    _wp[1] = "My Watch1";
                }
                else
                {
                    // The stored value has the form written by OnHandleDestroyed; for example
                    // "WatchA|WatchB" gives _wp[0] = "WatchA" and _wp[1] = "WatchB".
                    _wp = workspace.Split('|');
                }

                _am[0] = new FrmAllMarket("MultiWatch2", _wp[0]) { Dock = DockStyle.Fill };
                _am[0].Tbl.IsDragDropEnable = false;
                _am[0].CreateControl();
                _am[1] = new FrmAllMarket("MultiWatch2", _wp[1],true) { Dock = DockStyle.Fill };
                _am[1].Tbl.IsDragDropEnable = false;
                _am[1].CreateControl();
                RSI rsi = new RSI("MultiWatch2") { Dock = DockStyle.Fill };
                rsi.CreateControl();
                FrmCTXTimeSales frmTotalBid = new FrmCTXTimeSales("MultiWatch2") { Dock = DockStyle.Fill };
                frmTotalBid.CreateControl();

                TopWatch.Panel1.Controls.Add(_am[0]);
                TopWatch.Panel2.Controls.Add(_am[1]);
                sptBottomRight.Panel1.Controls.Add(rsi);
                sptBottomRight.Panel2.Controls.Add(frmTotalBid);

                // Subscription Event added Chart
                EventManager.Add("ChartSymbolChanged", SymbolViewChanged);
            }
            catch (Exception ex)
            {
                Logs.Write(ex,"Multi Watch 2");
            }
        }

        /// <summary> Symbol View Changed (local) </summary>
        /// <param name="obj">Token Token (string)</param>
        private void SymbolViewChanged(object obj)
        {
            SymbolChanged(obj);
        }

        #endregion "constructor block"

        #region "Symbol change event"
        private readonly FrmAllMarket[] _am = new FrmAllMarket[2];
        private string[] _wp = new string[2];
        private Chart _chart;
        private int _oldtok;

        /// <summary> Symbol changed, load  token on charts</summary>
        /// <param name="obj"> token type token (string)</param>
        private void SymbolChanged(object obj)
        {
            // _chart stays null until OnLoad runs, so events that arrive before the control loads
            // are dropped.
            if (obj is null || _chart is null) return;
            if (!(obj is string value)) return;

            // For example, "1234\tMultiWatch2" gives info = ["1234", "MultiWatch2"];
            // RemoveEmptyEntries drops the empty pieces left by repeated tabs.
            var info = value.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
            if (info.Length < 2) return;

            // If parsing fails, stocktoken stays 0 and the next check rejects it.
            int.TryParse(info[0], out int stocktoken);
            if (stocktoken <= 0) return;
            if (info[1].Equals("MultiWatch2"))
            {
                // _oldtok starts at 0, so the first positive token always loads; a repeat of the
                // current token does not reload the chart.
                if (_oldtok == stocktoken) return;
                _oldtok = stocktoken;
                _chart.AdvChartLoading(stocktoken);
            }
        }
        #endregion


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // The chart is built here rather than in LoadComponent, which is why SymbolChanged
                // must check it for null.
                _chart = new Chart() { Dock = DockStyle.Fill };
                _chart.CreateControl();
                _chart.SetMarketSymbol(false, "CM", "", 0);

                sptRight.Panel1.Controls.Add(_chart);
            }
            catch (Exception ex)
            {
                Logs.Write(ex,"Mutliwatch2 chart loading issue");
            }
        }
    

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // IndexOf returns -1 only when both grids were created; otherwise nothing is written
            // and the earlier stored pair is kept.
            if (Array.IndexOf(_am, null) < 0)
                Store.Insert("MultiWatch2", _am[0].Typemid + "|" + _am[1].Typemid);

            // Unsubscribing stops the event manager from calling SymbolViewChanged after the
            // handle is gone.
            EventManager.Remove("ChartSymbolChanged", SymbolViewChanged);
            base.OnHandleDestroyed(e);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private IContainer components = null;
        private CSplitContainer sptWatch1;
        private CSplitContainer TopWatch;
        private CSplitContainer sptRight;
        private CSplitContainer sptBottomRight;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// sptWatch1 splits the control left and right. TopWatch (left) stacks the two grids, and
        /// sptRight (right) holds the chart above sptBottomRight, which holds RSI beside time and
        /// sales. Horizontal orientation stacks the panels vertically.
        /// </summary>
        private void InitializeComponent()
        {
            this.sptWatch1 = new Core.CSplitContainer();
            this.TopWatch = new Core.CSplitContainer();
            this.sptRight = new Core.CSplitContainer();
            this.sptBottomRight = new Core.CSplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.sptWatch1)).BeginInit();
            this.sptWatch1.Panel1.SuspendLayout();
            this.sptWatch1.Panel2.SuspendLayout();
            this.sptWatch1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TopWatch)).BeginInit();
            this.TopWatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sptRight)).BeginInit();
            this.sptRight.Panel2.SuspendLayout();
            this.sptRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sptBottomRight)).BeginInit();
            this.sptBottomRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // sptWatch1
            // 
            this.sptWatch1.AllowDrop = true;
            this.sptWatch1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptWatch1.Location = new System.Drawing.Point(0, 0);
            this.sptWatch1.Name = "sptWatch1";
            // 
            // sptWatch1.Panel1
            // 
            this.sptWatch1.Panel1.Controls.Add(this.TopWatch);
            // 
            // sptWatch1.Panel2
            // 
            this.sptWatch1.Panel2.Controls.Add(this.sptRight);
            this.sptWatch1.Size = new System.Drawing.Size(543, 269);
            this.sptWatch1.SplitterDistance = 261;
            this.sptWatch1.SplitterWidth = 5;
            this.sptWatch1.TabIndex = 0;
            this.sptWatch1.Tag = "MultiWatch2";
            // 
            // TopWatch
            // 
            this.TopWatch.AllowDrop = true;
            this.TopWatch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TopWatch.Location = new System.Drawing.Point(0, 0);
            this.TopWatch.Name = "TopWatch";
            this.TopWatch.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.TopWatch.Size = new System.Drawing.Size(261, 269);
            this.TopWatch.SplitterDistance = 142;
            this.TopWatch.SplitterWidth = 5;
            this.TopWatch.TabIndex = 0;
            // 
            // sptRight
            // 
            this.sptRight.AllowDrop = true;
            this.sptRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptRight.Location = new System.Drawing.Point(0, 0);
            this.sptRight.Name = "sptRight";
            this.sptRight.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sptRight.Panel2
            // 
            this.sptRight.Panel2.Controls.Add(this.sptBottomRight);
            this.sptRight.Size = new System.Drawing.Size(277, 269);
            this.sptRight.SplitterDistance = 186;
            this.sptRight.SplitterWidth = 5;
            this.sptRight.TabIndex = 0;
            // 
            // sptBottomRight
            // 
            this.sptBottomRight.AllowDrop = true;
            this.sptBottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptBottomRight.Location = new System.Drawing.Point(0, 0);
            this.sptBottomRight.Name = "sptBottomRight";
            this.sptBottomRight.Size = new System.Drawing.Size(277, 78);
            this.sptBottomRight.SplitterDistance = 124;
            this.sptBottomRight.SplitterWidth = 5;
            this.sptBottomRight.TabIndex = 0;
            // 
            // mutliwatch2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sptWatch1);
            this.Name = "MultiWatch2";
            this.Size = new System.Drawing.Size(543, 269);
            this.Tag = "MULTIWATCH2";
            this.sptWatch1.Panel1.ResumeLayout(false);
            this.sptWatch1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptWatch1)).EndInit();
            this.sptWatch1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TopWatch)).EndInit();
            this.TopWatch.ResumeLayout(false);
            this.sptRight.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptRight)).EndInit();
            this.sptRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptBottomRight)).EndInit();
            this.sptBottomRight.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
