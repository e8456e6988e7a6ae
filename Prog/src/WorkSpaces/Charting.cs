using System;
using System.Linq;
using System.Windows.Forms;
using Core;

namespace Prog.WorkSpaces
{
    /// <summary>
    /// The "Charting" workspace that the favourites and the pop-out create by name: one chart over
    /// the whole work panel, its symbol tree beside it to pick what it shows. The symbol shown (a
    /// token, or an index by name) opens the next one, as the multi-chart workspaces keep theirs.
    /// </summary>
    public class Charting : UserControl
    {
        const string Ws = "Charting";
        global::Charting.Graph.Chart _chart;

        public Charting()
        {
            Name = Ws;
            Tag = "CHARTING";
            AppLogs.Logs.WriteFeatureCount(Tag.ToString());
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                _chart = new global::Charting.Graph.Chart { Dock = DockStyle.Fill };
                _chart.CreateControl();
                Controls.Add(_chart);
                // A saved positive token is a symbol; other non-empty text but "0" names an index.
                string saved = Store.Get(Ws);
                int.TryParse(saved, out int token);
                if (token <= 0 && !string.IsNullOrEmpty(saved) && saved != "0")
                    _chart.SetMarketSymbol(true, "CM", saved.Trim(), 0);
                else
                {
                    // With nothing saved the symbol selected last shows, else the first of the
                    // default watch list.
                    if (token <= 0)
                        token = LoginManager.LastTokenSelected > 0 ? LoginManager.LastTokenSelected : WL.WList.GetWLItems("My Watch1")?.FirstOrDefault() ?? 0;
                    _chart.SetMarketSymbol(false, "WL", Symbols.Symbols.Ticker(token), token);
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "Charting workspace chart loading issue");
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_chart != null)
                Store.Insert(Ws, _chart.IsSector ? _chart._name : _chart.Token.ToString());
            base.OnHandleDestroyed(e);
        }
    }
}
