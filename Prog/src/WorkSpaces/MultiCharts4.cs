/*
 * Hosts a market watch list above an RSI panel on the left and a two-by-two grid of charts on the
 * right, saving the selections through Store. The constructor builds the left-hand controls, and
 * OnLoad creates the four charts before LoadChartData gives each one a saved symbol. On handle
 * destruction, the watch-list choice and the four chart symbols are written back as one
 * comma-separated string. LoadChartData splits that string again in chart order 1 to 4.
 */
using System;
using System.Windows.Forms;
using Symbols;
using Core;

namespace Prog.WorkSpaces
{
    public partial class MultiCharts4 : UserControl
    {
        private FrmAllMarket _am;
        private global::Charting.Graph.Chart _chart1, _chart2, _chart3, _chart4;
        public MultiCharts4()
        {
            InitializeComponent();
            LoadComponenets();
            AppLogs.Logs.WriteFeatureCount("MULTICHARTS4");
            LoginManager.LastTokenSelected = 0;
        }
        private void LoadComponenets()
        {
            try
            {
                string MKTLnk = Store.Get("MultiCharts4");
                // An empty value or "Default 30" selects "My Watch1". An exception skips the rest
                // of the block, so a failure while creating _am also leaves the RSI panel empty.
                if (MKTLnk == "" || MKTLnk == "Default 30") MKTLnk = "My Watch1";
                _am = new FrmAllMarket("MultiCharts4", MKTLnk) { Dock = DockStyle.Fill };
                _am.CreateControl();
                RSI rsi = new RSI("MultiCharts4") { Dock = DockStyle.Fill };
                rsi.CreateControl();
                pnlWatch1.Controls.Add(_am);
                pnlWatch2.Controls.Add(rsi);
            }
            catch { }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadCharts();
        }
        private void LoadChartData()
        {
            string Toks = Store.Get("MultiChart4Toks");
            string[] ar = new string[] { "0", "0","0","0" };
            if (!string.IsNullOrEmpty(Toks)) ar = Toks.Split(new string[] { "," }, StringSplitOptions.None);
            for (int i = 0; i < 4; i++)
            {
                string Source = "WL";
                int Token = 0;string Ticker = "";
                if (ar.Length > i)
                {
                    // Ticker takes the trimmed entry before the token test. A sector therefore
                    // keeps its text, while a numeric entry has its Ticker replaced by the symbol
                    // lookup below.
                    int.TryParse(ar[i], out Token);Ticker = ar[i].Trim();
                }
                bool IsSector;
                // A missing or empty entry leaves Token 0 and Ticker "", which counts as a sector
                // with an empty name. Only the literal "0" gives a watch-list symbol for token 0.
                // For example, "101,202" sets charts 3 and 4 to sectors with empty names.
                if (Token <= 0 && Ticker != "0")
                {
                    IsSector = true; Source = "CM";
                }
                else
                {
                    IsSector = false;Ticker = Symbols.Symbols.Ticker(Token);
                }
                if (i == 0) _chart1.SetMarketSymbol(IsSector, Source, Ticker, Token);
                else if (i == 1) _chart2.SetMarketSymbol(IsSector, Source, Ticker, Token);
                else if (i == 2) _chart3.SetMarketSymbol(IsSector, Source, Ticker, Token);
                else if (i == 3) _chart4.SetMarketSymbol(IsSector, Source, Ticker, Token);
            }
        }
        private void LoadCharts()
        {
            try
            {
                // In the designer layout, pnlChart4 is the upper right-hand panel and pnlChart3
                // the lower one, so _chart4 sits above _chart3. An exception here skips
                // LoadChartData and is logged.
                for (int i = 0; i < 4; i++)
                {
                    if (i == 0)
                    {
                        _chart1 = new global::Charting.Graph.Chart() { Dock = DockStyle.Fill };
                        pnlChart1.Controls.Add(_chart1);
                        _chart1.HideLeftPanelfromWatchList();
                    }
                    else if (i == 1)
                    {
                        _chart2 = new global::Charting.Graph.Chart() { Dock = DockStyle.Fill };
                        pnlChart2.Controls.Add(_chart2);
                        _chart2.HideLeftPanelfromWatchList();
                    }
                    else if (i == 2)
                    {
                        _chart3 = new global::Charting.Graph.Chart() { Dock = DockStyle.Fill };
                        pnlChart3.Controls.Add(_chart3);
                        _chart3.HideLeftPanelfromWatchList();
                    }
                    else if (i == 3)
                    {
                        _chart4 = new global::Charting.Graph.Chart() { Dock = DockStyle.Fill };
                        pnlChart4.Controls.Add(_chart4);
                        _chart4.HideLeftPanelfromWatchList();
                    }
                }
                LoadChartData();
            }
            catch (Exception ex) { AppLogs.Logs.Write(ex, "Multicharts4 chart loading issue"); }
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            try
            {
                Store.Insert("MultiCharts4", _am.Typemid);
                // The order must match LoadChartData: sector charts save their _name and the
                // others their token. If any of these fields is null, the whole save is skipped.
                Store.Insert("MultiChart4Toks", (_chart1.IsSector ? _chart1._name : _chart1.Token.ToString()) + "," +
                    (_chart2.IsSector ? _chart2._name : _chart2.Token.ToString()) + "," +
                    (_chart3.IsSector ? _chart3._name : _chart3.Token.ToString()) + "," +
                    (_chart4.IsSector ? _chart4._name : _chart4.Token.ToString()));
            }
            catch { }            
            base.OnHandleDestroyed(e);
        }
    }
}
