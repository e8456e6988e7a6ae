/*
 * Builds a three-column workspace and defines two small classes that hold returns and payoff
 * figures. The left column shows a watch list over an RSI control, the middle one a chart over a
 * live scanner, and the right one a chart over a FrmAllTSWithFilter view. The constructor loads
 * the watch list named in Store, adds the views and registers SymbolViewChanged1 on
 * "ScanAndChart1" and SymbolViewChanged on "TradesWithCharts". The charts are only created in
 * OnLoad, and each handler redraws its chart for a new token or index name but skips repeats. On
 * handle destruction the watch list's Typemid is stored back under the same key and both
 * registrations are removed.
 */
using AppLogs;
using Core;
using System;
using System.Windows.Forms;

namespace Prog.WorkSpaces
{
    /// <summary>
    /// Pairs a writable Returns value with a PayOff that only the constructor can set.
    /// </summary>
    internal class ReturnsSummary
    {
        public float Returns;
        public readonly float PayOff;

        public ReturnsSummary(float returns, float payoff)
        {
            Returns = returns;
            PayOff = payoff;
        }
    }

    /// <summary>
    /// Holds two returns and two payoffs, all writable, plus a PayOff that only the constructor can
    /// set.
    /// </summary>
    internal class PayOffReturnsSummary
    {
        public float Returns1, Returns2;
        public float PayOff1, PayOff2;
        public readonly float PayOff;

        public PayOffReturnsSummary(float returns1, float returns2, float payoff1, float payoff2, float payoff)
        {
            Returns1 = returns1;
            Returns2 = returns2;
            PayOff1 = payoff1;
            PayOff2 = payoff2;
            PayOff = payoff;
        }
    }

    public class ScanTradesWithCharts : UserControl
    {
        private FrmAllMarket _am;

        /// <summary>
        /// Null until OnLoad runs; the symbol handlers return early while they are null.
        /// </summary>
        private global::Charting.Graph.Chart _chart1, _chart2;
        
        /// <summary>
        /// Last token and index name drawn on each chart; setting one of a pair resets the other to
        /// 0 or empty.
        /// </summary>
        int _oldtok1, _oldtok2;
        string _oldidx1, _oldidx2;

        #region Initialize/Destroy

        public ScanTradesWithCharts()
        {
            InitializeComponent();
            LoadComponenets();

            Logs.WriteFeatureCount("SCANANDTRADESWITHCHARTS");
            LoginManager.LastTokenSelected = 0;
        }

        /// <summary>
        /// Reads the saved watch list name from Store; an empty value or "Default 30" falls back to
        /// "My Watch1". Any exception here is swallowed without logging and skips every later step,
        /// including the EventManager registrations, so the charts would then receive no symbols.
        /// </summary>
        private void LoadComponenets()
        {
            try
            {
                string wl = Store.Get("ScanTradesWithCharts");
                if (wl == "" || wl == "Default 30")
                    wl = "My Watch1";
                
                // The same "ScanTradesWithCharts" key that names the stored value is also passed
                // to FrmAllMarket and RSI.
                _am = new FrmAllMarket("ScanTradesWithCharts", wl) { Dock = DockStyle.Fill };
                _am.CreateControl();

                var frmrsi = new RSI("ScanTradesWithCharts") { Dock = DockStyle.Fill };
                frmrsi.CreateControl();

                var scanner = new LiveScanner(true) { ToolBarVisible = true, Dock = DockStyle.Fill };
                scanner.CreateControl();

                var ts = new FrmAllTSWithFilter() { Dock = DockStyle.Fill };
                ts.CreateControl();

                // pnlWatch1 and pnlWatch2 form the left column; pnlChart2 and pnlChart3 sit below
                // the two charts added in OnLoad.
                pnlWatch1.Controls.Add(_am);
                pnlWatch2.Controls.Add(frmrsi);
                pnlChart2.Controls.Add(scanner);
                pnlChart3.Controls.Add(ts);
                
                // "ScanAndChart1" is also the key ScanAndChart uses for its first chart; the
                // second chart here listens on "TradesWithCharts".
                EventManager.Add("ScanAndChart1", SymbolViewChanged1);
                EventManager.Add("TradesWithCharts", SymbolViewChanged);
            }
            catch { }
        }

        /// <summary>
        /// Switching between token and index resets the other remembered value, so token 7, then
        /// index "X", then token 7 redraws three times, while token 7 published twice in a row
        /// redraws once. Values that are neither string nor int fail the int cast.
        /// </summary>
        void SymbolViewChanged(object obj)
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

        /// <summary>
        /// Same rule as SymbolViewChanged, for _chart1 and its _oldtok1/_oldidx1 pair.
        /// </summary>
        void SymbolViewChanged1(object obj)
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
        /// _chart2 goes in pnlChart4 at the top of the right column and _chart1 in pnlChart1 at the
        /// top of the middle column.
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

                pnlChart4.Controls.Add(_chart2);
                pnlChart1.Controls.Add(_chart1);
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Scanner&Trade workspace chart loading issue");
            }
        }

        /// <summary>
        /// Saves Typemid before calling base, while _am still exists, so the next LoadComponenets
        /// reads it back; if _am was never built, nothing is stored.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_am != null)
                Store.Insert("ScanTradesWithCharts", _am.Typemid);

            EventManager.Remove("ScanAndChart1", SymbolViewChanged1);
            EventManager.Remove("TradesWithCharts", SymbolViewChanged);
            base.OnHandleDestroyed(e);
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
            // Only the designer container is disposed here; the panels' child controls are
            // disposed by base.Dispose with the control tree.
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
            cSplitContainer1 = new Core.CSplitContainer();
            cSplitContainer2 = new Core.CSplitContainer();
            pnlWatch1 = new Core.CPanel();
            pnlWatch2 = new Core.CPanel();
            cSplitContainer3 = new Core.CSplitContainer();
            cSplitContainer5 = new Core.CSplitContainer();
            pnlChart1 = new Core.CPanel();
            pnlChart2 = new Core.CPanel();
            cSplitContainer7 = new Core.CSplitContainer();
            pnlChart4 = new Core.CPanel();
            pnlChart3 = new Core.CPanel();
            
            ((System.ComponentModel.ISupportInitialize)cSplitContainer1).BeginInit();
            cSplitContainer1.Panel1.SuspendLayout();
            cSplitContainer1.Panel2.SuspendLayout();
            cSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cSplitContainer2).BeginInit();
            cSplitContainer2.Panel1.SuspendLayout();
            cSplitContainer2.Panel2.SuspendLayout();
            cSplitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cSplitContainer3).BeginInit();
            cSplitContainer3.Panel1.SuspendLayout();
            cSplitContainer3.Panel2.SuspendLayout();
            cSplitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cSplitContainer5).BeginInit();
            cSplitContainer5.Panel1.SuspendLayout();
            cSplitContainer5.Panel2.SuspendLayout();
            cSplitContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cSplitContainer7).BeginInit();
            cSplitContainer7.Panel1.SuspendLayout();
            cSplitContainer7.Panel2.SuspendLayout();
            cSplitContainer7.SuspendLayout();
            SuspendLayout();
            // 
            // cSplitContainer1
            // 
            cSplitContainer1.AllowDrop = true;
            cSplitContainer1.Dock = DockStyle.Fill;
            cSplitContainer1.Location = new System.Drawing.Point(0, 0);
            cSplitContainer1.Margin = new Padding(0);
            cSplitContainer1.Name = "cSplitContainer1";
            // 
            // cSplitContainer1.Panel1
            // 
            cSplitContainer1.Panel1.Controls.Add(cSplitContainer2);
            // 
            // cSplitContainer1.Panel2
            // 
            cSplitContainer1.Panel2.Controls.Add(cSplitContainer3);
            cSplitContainer1.Size = new System.Drawing.Size(776, 484);
            cSplitContainer1.SplitterDistance = 200;
            cSplitContainer1.SplitterWidth = 1;
            cSplitContainer1.TabIndex = 0;
            // 
            // cSplitContainer2
            // 
            cSplitContainer2.AllowDrop = true;
            cSplitContainer2.Dock = DockStyle.Fill;
            cSplitContainer2.Location = new System.Drawing.Point(0, 0);
            cSplitContainer2.Margin = new Padding(0);
            cSplitContainer2.Name = "cSplitContainer2";
            cSplitContainer2.Orientation = Orientation.Horizontal;
            // 
            // cSplitContainer2.Panel1
            // 
            cSplitContainer2.Panel1.Controls.Add(pnlWatch1);
            // 
            // cSplitContainer2.Panel2
            // 
            cSplitContainer2.Panel2.Controls.Add(pnlWatch2);
            cSplitContainer2.Size = new System.Drawing.Size(200, 484);
            cSplitContainer2.SplitterDistance = 320;
            cSplitContainer2.SplitterWidth = 1;
            cSplitContainer2.TabIndex = 0;
            // 
            // pnlWatch1
            // 
            pnlWatch1.Dock = DockStyle.Fill;
            pnlWatch1.Location = new System.Drawing.Point(0, 0);
            pnlWatch1.Margin = new Padding(0);
            pnlWatch1.Name = "pnlWatch1";
            pnlWatch1.Size = new System.Drawing.Size(200, 320);
            pnlWatch1.TabIndex = 0;
            // 
            // pnlWatch2
            // 
            pnlWatch2.Dock = DockStyle.Fill;
            pnlWatch2.Location = new System.Drawing.Point(0, 0);
            pnlWatch2.Margin = new Padding(0);
            pnlWatch2.Name = "pnlWatch2";
            pnlWatch2.Size = new System.Drawing.Size(200, 163);
            pnlWatch2.TabIndex = 0;
            // 
            // cSplitContainer3
            // 
            cSplitContainer3.AllowDrop = true;
            cSplitContainer3.Dock = DockStyle.Fill;
            cSplitContainer3.Location = new System.Drawing.Point(0, 0);
            cSplitContainer3.Margin = new Padding(0);
            cSplitContainer3.Name = "cSplitContainer3";
            // 
            // cSplitContainer3.Panel1
            // 
            cSplitContainer3.Panel1.Controls.Add(cSplitContainer5);
            // 
            // cSplitContainer3.Panel2
            // 
            cSplitContainer3.Panel2.Controls.Add(cSplitContainer7);
            cSplitContainer3.Size = new System.Drawing.Size(575, 484);
            cSplitContainer3.SplitterDistance = 288;
            cSplitContainer3.SplitterWidth = 1;
            cSplitContainer3.TabIndex = 0;
            // 
            // cSplitContainer5
            // 
            cSplitContainer5.AllowDrop = true;
            cSplitContainer5.Dock = DockStyle.Fill;
            cSplitContainer5.Location = new System.Drawing.Point(0, 0);
            cSplitContainer5.Margin = new Padding(0);
            cSplitContainer5.Name = "cSplitContainer5";
            cSplitContainer5.Orientation = Orientation.Horizontal;
            // 
            // cSplitContainer5.Panel1
            // 
            cSplitContainer5.Panel1.Controls.Add(pnlChart1);
            // 
            // cSplitContainer5.Panel2
            // 
            cSplitContainer5.Panel2.Controls.Add(pnlChart2);
            cSplitContainer5.Size = new System.Drawing.Size(288, 484);
            cSplitContainer5.SplitterDistance = 240;
            cSplitContainer5.SplitterWidth = 1;
            cSplitContainer5.TabIndex = 0;
            // 
            // pnlChart1
            // 
            pnlChart1.Dock = DockStyle.Fill;
            pnlChart1.Location = new System.Drawing.Point(0, 0);
            pnlChart1.Margin = new Padding(0);
            pnlChart1.Name = "pnlChart1";
            pnlChart1.Size = new System.Drawing.Size(288, 240);
            pnlChart1.TabIndex = 0;
            // 
            // pnlChart2
            // 
            pnlChart2.Dock = DockStyle.Fill;
            pnlChart2.Location = new System.Drawing.Point(0, 0);
            pnlChart2.Margin = new Padding(0);
            pnlChart2.Name = "pnlChart2";
            pnlChart2.Size = new System.Drawing.Size(288, 243);
            pnlChart2.TabIndex = 0;
            // 
            // cSplitContainer7
            // 
            cSplitContainer7.AllowDrop = true;
            cSplitContainer7.Dock = DockStyle.Fill;
            cSplitContainer7.Location = new System.Drawing.Point(0, 0);
            cSplitContainer7.Margin = new Padding(0);
            cSplitContainer7.Name = "cSplitContainer7";
            cSplitContainer7.Orientation = Orientation.Horizontal;
            // 
            // cSplitContainer7.Panel1
            // 
            cSplitContainer7.Panel1.Controls.Add(pnlChart4);
            // 
            // cSplitContainer7.Panel2
            // 
            cSplitContainer7.Panel2.Controls.Add(pnlChart3);
            cSplitContainer7.Size = new System.Drawing.Size(286, 484);
            cSplitContainer7.SplitterDistance = 240;
            cSplitContainer7.SplitterWidth = 1;
            cSplitContainer7.TabIndex = 0;
            // 
            // pnlChart4
            // 
            pnlChart4.Dock = DockStyle.Fill;
            pnlChart4.Location = new System.Drawing.Point(0, 0);
            pnlChart4.Margin = new Padding(0);
            pnlChart4.Name = "pnlChart4";
            pnlChart4.Size = new System.Drawing.Size(286, 240);
            pnlChart4.TabIndex = 0;
            // 
            // pnlChart3
            // 
            pnlChart3.Dock = DockStyle.Fill;
            pnlChart3.Location = new System.Drawing.Point(0, 0);
            pnlChart3.Margin = new Padding(0);
            pnlChart3.Name = "pnlChart3";
            pnlChart3.Size = new System.Drawing.Size(286, 243);
            pnlChart3.TabIndex = 0;
            
            // 
            // ScanTradesWithCharts
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(cSplitContainer1);
            Margin = new Padding(0);
            Name = "ScanTradesWithCharts";
            Size = new System.Drawing.Size(776, 484);
            Tag = "SCANANDTRADESWITHCHARTS";
            cSplitContainer1.Panel1.ResumeLayout(false);
            cSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)cSplitContainer1).EndInit();
            cSplitContainer1.ResumeLayout(false);
            cSplitContainer2.Panel1.ResumeLayout(false);
            cSplitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)cSplitContainer2).EndInit();
            cSplitContainer2.ResumeLayout(false);
            cSplitContainer3.Panel1.ResumeLayout(false);
            cSplitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)cSplitContainer3).EndInit();
            cSplitContainer3.ResumeLayout(false);
            cSplitContainer5.Panel1.ResumeLayout(false);
            cSplitContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)cSplitContainer5).EndInit();
            cSplitContainer5.ResumeLayout(false);
            cSplitContainer7.Panel1.ResumeLayout(false);
            cSplitContainer7.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)cSplitContainer7).EndInit();
            cSplitContainer7.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// cSplitContainer1 separates the left column from the rest, and cSplitContainer3 splits
        /// the rest into the middle column (cSplitContainer5) and the right column
        /// (cSplitContainer7), each stacked horizontally.
        /// </summary>
        private Core.CSplitContainer cSplitContainer1;
        private Core.CSplitContainer cSplitContainer2;
        private Core.CSplitContainer cSplitContainer3;
        private Core.CSplitContainer cSplitContainer5;
        private Core.CSplitContainer cSplitContainer7;
        private Core.CPanel pnlWatch1;
        private Core.CPanel pnlWatch2;
        private Core.CPanel pnlChart1;
        private Core.CPanel pnlChart2;
        private Core.CPanel pnlChart3;
        private Core.CPanel pnlChart4;

        #endregion
        #endregion Component Designer generated code
    }
}
