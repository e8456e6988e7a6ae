/*
 * Hosts a market watch list beside two chart controls and keeps both selections across sessions
 * through Store. The constructor builds the watch list, and the charts are built only in OnLoad,
 * after which LoadChartData points each one at a saved symbol. When the handle is destroyed, the
 * watch-list choice and the two chart symbols are written back under the same keys. The
 * comma-separated string built in OnHandleDestroyed must stay in step with the parsing in
 * LoadChartData.
 */
using System;
using System.Windows.Forms;
using Symbols;
using Core;

namespace Prog.WorkSpaces
{
    public partial class MultiCharts2 : UserControl
    {
        private FrmAllMarket _am;
        private global::Charting.Graph.Chart _chart1, _chart2;
        public MultiCharts2()
        {
            InitializeComponent();
            LoadComponenets();
            AppLogs.Logs.WriteFeatureCount("MULTICHARTS2");
            LoginManager.LastTokenSelected = 0;
        }
        private void LoadComponenets()
        {
            try
            {
                string MKTLnk = Store.Get("MultiCharts2");
                // An empty store value or "Default 30" falls back to "My Watch1". Any failure here
                // is swallowed, which leaves _am null and the watch panel empty.
                if (MKTLnk == "" || MKTLnk == "Default 30") MKTLnk = "My Watch1";
                _am = new FrmAllMarket("MultiCharts2", MKTLnk) { Dock = DockStyle.Fill };
                _am.CreateControl();
                pnlWatch1.Controls.Add(_am);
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
            string Toks = Store.Get("MultiChart2Toks");
            string[] ar = new string[] { "0", "0" };
            // The first entry is for _chart1 and the second for _chart2. A missing second entry
            // keeps Source "CM", an empty Ticker and Token 0.
            if (!string.IsNullOrEmpty(Toks)) ar = Toks.Split(new string[] { "," }, StringSplitOptions.None);
            for (int i = 0; i < 2; i++)
            {
                int Token = 0;bool IsSector = false;string Source = "CM", Ticker = "";
                if (ar.Length > i)
                {
                    int.TryParse(ar[i], out Token);
                    // A non-numeric entry other than "0" is a sector name. For example,
                    // "1234,Metals" gives _chart1 token 1234 from the watch list and _chart2 the
                    // sector "Metals" with token 0.
                    if (Token <= 0 && !string.IsNullOrEmpty(ar[i]) && ar[i]!="0")
                    {
                        IsSector = true;
                        Source = "CM";
                        Ticker = ar[i].Trim();
                    }
                    else
                    {
                        Source = "WL";
                        Ticker = Symbols.Symbols.Ticker(Token);
                    }
                }
                if (i == 0) _chart1.SetMarketSymbol(IsSector, Source, Ticker, Token);
                else if (i == 1) _chart2.SetMarketSymbol(IsSector, Source, Ticker, Token);
            }
        }
        private void LoadCharts()
        {
            try
            {                
                _chart1 = new global::Charting.Graph.Chart() { Dock = DockStyle.Fill };
                _chart1.CreateControl();
                _chart2 = new global::Charting.Graph.Chart() { Dock = DockStyle.Fill };
                _chart2.CreateControl();
                pnlChart1.Controls.Add(_chart1);
                pnlChart2.Controls.Add(_chart2);
                _chart1.HideLeftPanelfromWatchList();
                _chart2.HideLeftPanelfromWatchList();
                LoadChartData();
            }
            catch (Exception ex) { AppLogs.Logs.Write(ex, "Multicharts2 chart loading issue"); }
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            try
            {
                Store.Insert("MultiCharts2", _am.Typemid);
                // A sector chart stores its _name and any other chart its token, in the order
                // LoadChartData reads them. If _am is null, the first Insert throws and nothing is
                // saved.
                Store.Insert("MultiChart2Toks", (_chart1.IsSector?_chart1._name : _chart1.Token.ToString()) + "," +
                    (_chart2.IsSector ? _chart2._name : _chart2.Token.ToString()));
                
            }
            catch { }
            base.OnHandleDestroyed(e);
        }
    }
}
