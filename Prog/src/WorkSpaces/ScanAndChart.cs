/*
 * Builds a workspace with two charts side by side above two scanner views, and redraws each chart
 * when a symbol is published on that chart's EventManager key. The constructor lays out the
 * splitters, adds the scanners and registers SymbolViewChanged1 for "ScanAndChart1" and
 * SymbolViewChanged for "ScanAndChart". The charts are only created in OnLoad, so symbols
 * published before then are ignored. Each handler remembers the last token or index name it drew
 * and skips repeats, and OnHandleDestroyed removes both registrations.
 */
using AppLogs;
using Core;
using System;
using System.Windows.Forms;

namespace Prog.WorkSpaces
{
    public class ScanAndChart : UserControl
    {
        private LiveScanner _ls;
        private FrmTrendScanner _trs;
        
        /// <summary>
        /// Created in OnLoad and null until then, which both symbol handlers check before drawing.
        /// </summary>
        private global::Charting.Graph.Chart _chart1, _chart2;
        
        /// <summary>
        /// Last token and index name drawn on each chart; when one of a pair is set, the other is
        /// reset to 0 or empty.
        /// </summary>
        int _oldtok1, _oldtok2;
        string _oldidx1, _oldidx2;

        #region Initialize/Destroy

        public ScanAndChart()
        {
            InitializeComponent();
            // Must run after InitializeComponent because it adds controls into sptScan's panels.
            Loadcomponent();

            Logs.WriteFeatureCount("SCANANDTRADES");
            LoginManager.LastTokenSelected = 0;
        }

        private void Loadcomponent()
        {
            _trs = new FrmTrendScanner(true) { ToolBarVisible = true, Dock = DockStyle.Fill };
            _trs.CreateControl();

            _ls = new LiveScanner(true) { ToolBarVisible = true, Dock = DockStyle.Fill };
            _ls.CreateControl();
            
            // The trend scanner goes in the second panel of the lower splitter and the live
            // scanner in the first.
            sptScan.Panel2.Controls.Add(_trs);
            sptScan.Panel1.Controls.Add(_ls);

            // Each key drives one chart: "ScanAndChart1" the chart in sptChart.Panel1,
            // "ScanAndChart" the chart in sptChart.Panel2.
            EventManager.Add("ScanAndChart1", SymbolViewChanged1);
            EventManager.Add("ScanAndChart", SymbolViewChanged);
        }

        void SymbolViewChanged(object obj)
        {
            SymbolChanged(obj);
        }
        
        /// <summary>
        /// Accepts a string index name or a boxed int token; any other type fails the int cast
        /// below. Example: token 5 is drawn, then index "X" sets _oldtok2 to 0, so a later token 5
        /// is drawn again instead of being taken as a repeat. While _oldtok2 is 0, a published
        /// token 0 is skipped.
        /// </summary>
        void SymbolChanged(object obj)
        {
            if (obj == null || _chart2 == null)
                return;

            if (obj is string)
            {
                string idx = obj as string;
                if (!string.IsNullOrEmpty(_oldidx2) && _oldidx2.Equals(idx))
                    return;

                _oldidx2 = idx;
                _oldtok2 = 0;
                _chart2.DoInitIntraIndex(0, idx, idx);
            }
            else
            {
                int tok = (int)obj;
                if (_oldtok2 == tok)
                    return;

                _oldtok2 = tok;
                _oldidx2 = "";
                _chart2.DoInitIntra(tok, Symbols.Symbols.Ticker(tok), Symbols.Symbols.Name(tok));
            }
        }

        void SymbolViewChanged1(object obj)
        {
            SymbolChanged1(obj);
        }
        
        /// <summary>
        /// Same logic as SymbolChanged, applied to _chart1 and its own remembered pair.
        /// </summary>
        void SymbolChanged1(object obj)
        {
            if (obj == null || _chart1 == null) return;

            if (obj is string)
            {
                string idx = obj as string;
                if (!string.IsNullOrEmpty(_oldidx1) && _oldidx1.Equals(idx))
                    return;

                _oldidx1 = idx;
                _oldtok1 = 0;
                _chart1.DoInitIntraIndex(0, idx, idx);
            }
            else
            {
                int tok = (int)obj;
                if (_oldtok1 == tok)
                    return;

                _oldtok1 = tok;
                _oldidx1 = "";
                _chart1.DoInitIntra(tok, Symbols.Symbols.Ticker(tok), Symbols.Symbols.Name(tok));
            }
        }

        /// <summary>
        /// If this throws, the exception is logged and any chart not yet created stays null, so its
        /// handler keeps ignoring events.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                _chart2 = new global::Charting.Graph.Chart() { Dock = DockStyle.Fill };
                _chart2.CreateControl();

                _chart1 = new global::Charting.Graph.Chart() { Dock = DockStyle.Fill };
                _chart1.CreateControl();

                // Both charts get the same SetMarketSymbol arguments before any symbol event
                // reaches them.
                _chart1.SetMarketSymbol(false, "CM", "", 0);
                _chart2.SetMarketSymbol(false, "CM", "", 0);

                sptChart.Panel2.Controls.Add(_chart2);
                sptChart.Panel1.Controls.Add(_chart1);
               
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Scanner&chart workspace chart loading issue");
            }
        }

        /// <summary>
        /// Removes the same key and handler pairs that Loadcomponent registered, so the manager
        /// stops calling into this control once its handle is gone.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            EventManager.Remove("ScanAndChart1", SymbolViewChanged1);
            EventManager.Remove("ScanAndChart", SymbolViewChanged);
        }
               

        #endregion Initialize/Destroy

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; child controls in the panels are
            // disposed by base.Dispose along with the control tree.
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
            sptMain = new Core.CSplitContainer();
            sptChart = new Core.CSplitContainer();
            sptScan = new Core.CSplitContainer();
            sptMain.Panel1.SuspendLayout();
            sptMain.Panel2.SuspendLayout();
            sptMain.SuspendLayout();
            sptChart.SuspendLayout();
            sptScan.SuspendLayout();
            SuspendLayout();
            // 
            // sptMain
            // 
            sptMain.AllowDrop = true;
            sptMain.Dock = DockStyle.Fill;
            sptMain.Location = new System.Drawing.Point(0, 0);
            sptMain.Name = "sptMain";
            sptMain.Orientation = Orientation.Horizontal;
            // 
            // sptMain.Panel1
            // 
            sptMain.Panel1.Controls.Add(sptChart);
            // 
            // sptMain.Panel2
            // 
            sptMain.Panel2.Controls.Add(sptScan);
            sptMain.Size = new System.Drawing.Size(804, 414);
            sptMain.SplitterDistance = 204;
            sptMain.SplitterWidth = 5;
            sptMain.TabIndex = 4;
            // 
            // sptChart
            // 
            sptChart.AllowDrop = true;
            sptChart.Dock = DockStyle.Fill;
            sptChart.Location = new System.Drawing.Point(0, 0);
            sptChart.Name = "sptChart";
            sptChart.Size = new System.Drawing.Size(804, 204);
            sptChart.SplitterDistance = 380;
            sptChart.SplitterWidth = 5;
            sptChart.TabIndex = 0;
            // 
            // sptScan
            // 
            sptScan.AllowDrop = true;
            sptScan.Dock = DockStyle.Fill;
            sptScan.Location = new System.Drawing.Point(0, 0);
            sptScan.Name = "sptScan";
            sptScan.Size = new System.Drawing.Size(804, 205);
            sptScan.SplitterDistance = 380;
            sptScan.SplitterWidth = 5;
            sptScan.TabIndex = 0;
            // 
            // ScanAndChart
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(sptMain);
            Name = "ScanAndChart";
            Size = new System.Drawing.Size(804, 414);
            Tag = "SCANANDCHART";
            sptMain.Panel1.ResumeLayout(false);
            sptMain.Panel2.ResumeLayout(false);
            sptMain.ResumeLayout(false);
            sptChart.ResumeLayout(false);
            sptScan.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// sptMain splits horizontally, with sptChart holding the two charts on top and sptScan
        /// holding the two scanners below.
        /// </summary>
        private Core.CSplitContainer sptMain;
        private Core.CSplitContainer sptChart;
        private Core.CSplitContainer sptScan;

        #endregion
        #endregion Component Designer generated code
    }
}
