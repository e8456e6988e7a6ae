using System;
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Prog.WorkSpaces
{
    /// <summary>
    /// The "AdvChartWorkspace" workspace (Advanced Chart) that the favourites offer: the watch list
    /// on the left and, beside it, the full chart of the symbol selected in it, which follows each
    /// new selection. The watch list chosen opens the next one.
    /// </summary>
    public class AdvChartWorkspace : UserControl
    {
        const string Ws = "AdvChartWorkspace";
        CSplitContainer _sptMain;
        FrmAllMarket _al;
        global::Charting.Graph.Chart _chart;

        public AdvChartWorkspace()
        {
            _sptMain = new CSplitContainer { Dock = DockStyle.Fill, Size = new Size(882, 525), SplitterDistance = 380, SplitterWidth = 5 };
            Controls.Add(_sptMain);
            Name = Ws;
            Size = new Size(882, 525);
            Tag = "ADVCHARTWORKSPACE";
            try
            {
                string wl = Store.Get(Ws);
                if (wl == "" || wl == "Default 30")
                    wl = "My Watch1";
                _al = new FrmAllMarket(Ws, wl) { Dock = DockStyle.Fill };
                _al.CreateControl();
                _sptMain.Panel1.Controls.Add(_al);
                _chart = new global::Charting.Graph.Chart { Dock = DockStyle.Fill };
                _chart.CreateControl();
                _sptMain.Panel2.Controls.Add(_chart);
                _chart.HideLeftPanelfromWatchList();
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "Advanced chart workspace loading issue");
            }
            // Unsubscribed in OnHandleDestroyed.
            EventManager.Add("ChartSymbolChanged", SymbolViewChanged);
            AppLogs.Logs.WriteFeatureCount(Tag.ToString());
            LoginManager.LastTokenSelected = 0;
        }

        /// <summary>
        /// The payload is "token\tworkspace"; a row selected in this workspace's watch list loads
        /// its symbol into the chart.
        /// </summary>
        void SymbolViewChanged(object obj)
        {
            var info = (obj as string ?? "").Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
            if (_chart == null || info.Length < 2 || info[1] != Ws) return;
            int.TryParse(info[0], out int token);
            if (token > 0)
                _chart.AdvChartLoading(token);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("ChartSymbolChanged", SymbolViewChanged);
            if (_al != null)
                Store.Insert(Ws, _al.Typemid);
            base.OnHandleDestroyed(e);
        }
    }
}
