/*
 * Builds a trading screen in the designer's split layout: a watch list in the top-left panel, a
 * chart in the top-right panel, and trading views in the bottom tabs. The constructor creates the
 * watch list, the order book and the chart once. The other bottom views come from TradeFactory on
 * first selection of their tab and are then reused. The chart follows the watch list through the
 * "ChartSymbolChanged" event, which is registered in the constructor and removed in
 * OnHandleDestroyed. LoginManager.IsTradingWorkspaceOpen stays true between those two points.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using AppLogs;
using Core;
using Charting.Graph;
using Symbols;

namespace Prog.WorkSpaces
{
    /// <summary>
    /// The "Trader" workspace that WorkSpaceManager opens by name when order entry is on: the
    /// watch list and its chart above the order book, trade book, positions, holdings and limits.
    /// </summary>
    public partial class Trader : UserControl
    {
        FrmAllMarket _am;
        Chart _chart;
        /// <summary>
        /// Token now shown in the chart. A repeated event for the same token returns early, so the
        /// chart is not reloaded.
        /// </summary>
        int _oldToken = 0;

        private UserControl _orderBook;
        private UserControl _tradeBook;
        private UserControl _netPosition;
        private UserControl _viewLimits;
        private UserControl _viewHolding;

        /// <summary>
        /// Watch list name read from Store and passed to FrmAllMarket.
        /// </summary>
        private string _p;
        public Trader()
        {
            InitializeComponent();
            LoadComponents();
            LoadCharts();
            LoginManager.IsTradingWorkspaceOpen = true;
            EventManager.Add("ChartSymbolChanged", new Core.EventManager.CommandEventHandler(SymbolViewChanged));
            Logs.WriteFeatureCount("TRADERWORKSPACE");
            LoginManager.LastTokenSelected = 0;

        }
        private void LoadComponents()
        {
            try
            {
                _p = Store.Get("TraderWorkspace");
                // An empty setting or the value "Default 30" is replaced by "My Watch1" before the
                // watch list is built.
                if (_p == "" || _p == "Default 30")
                {
                    _p = "My Watch1";
                }
                // The first argument is the same text that SymbolViewChanged requires in the
                // second field of the event payload.
                _am = new FrmAllMarket("TraderWorkspace", _p); 
                _am.Dock = DockStyle.Fill;
                _am.CreateControl();
                sptTop.Panel1.Controls.Add(_am);
                // Tab 0 is selected at start without a SelectedIndexChanged event, so its view is
                // added here. Because one try block covers both controls, a failure in the watch
                // list also skips the order book; the tab handler creates it later if tab 0 is
                // selected again.
                _orderBook= TradeFactory.GetOrderBookUserControl();
                _orderBook.Dock = DockStyle.Fill;
                tabOrderBook.Controls.Add(_orderBook);
            }
            catch (Exception ex)
            {
                Logs.Instance.Error(ex);
            }
            
        }
        /// <summary>
        /// Payload is tab-separated text: token, then origin. For "1234\tTraderWorkspace", token is
        /// 1234 and, if it differs from _oldToken, the chart loads that symbol intraday.
        /// "0\tTraderWorkspace", a non-numeric token (TryParse leaves 0), or any other origin is
        /// ignored.
        /// </summary>
        void SymbolViewChanged(object obj)
        {
            if (obj == null || _chart == null) return;
            string origin = obj as string;
            if (origin == null) return;
            string[] arg = origin.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
            if (arg.Length < 2) return;
            int token;
            int.TryParse(arg[0], out token);
            if (token <= 0) return;
            if (!arg[1].Equals("TraderWorkspace")) return;
            if (_oldToken == token) return;
            _oldToken = token;
            _chart.DoInitIntra(token, Symbols.Symbols.Ticker(token),Symbols.Symbols.Name(token));
        }
        void LoadCharts()
        {
            try
            {
                _chart = new Chart();
                _chart.Dock = DockStyle.Fill;
                _chart.CreateControl();
                _chart.HideLeftPanelfromWatchList();
                sptTop.Panel2.Controls.Add(_chart);
            }
            catch (Exception ex)
            {
                Logs.Instance.Error(ex);
            }
            
        }
        /// <summary>
        /// Undoes the registration and flag set in the constructor.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            Core.EventManager.Remove("ChartSymbolChanged", new Core.EventManager.CommandEventHandler(SymbolViewChanged));
            LoginManager.IsTradingWorkspaceOpen = false;

            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Every page is emptied and only the selected page gets its view, so just one bottom view
        /// is attached at a time. Clear detaches views without discarding them: the fields keep
        /// them, so each view is built at most once per workspace. Cases 0–4 follow the designer's
        /// tab order.
        /// </summary>
        private void tabControlBottom_SelectedIndexChanged(object sender, EventArgs e)
        {
            tabOrderBook.Controls.Clear();
            tabTradeBook.Controls.Clear();
            tabNetPosition.Controls.Clear();
            tabViewHolding.Controls.Clear();
            tabViewLimits.Controls.Clear();
            switch (tabControlBottom.SelectedIndex)
            {
                case 0:
                    if (_orderBook == null)
                    {
                        _orderBook = TradeFactory.GetOrderBookUserControl();
                        _orderBook.Dock = DockStyle.Fill;
                    }
                    tabOrderBook.Controls.Add(_orderBook);
                    break;
                case 1:
                    if (_tradeBook == null)
                    {
                        _tradeBook = TradeFactory.GetTradeBookUserControl();
                        _tradeBook.Dock = DockStyle.Fill;
                    }
                    tabTradeBook.Controls.Add(_tradeBook);
                    break;
                case 2:
                    if (_netPosition== null)
                    {
                        _netPosition = TradeFactory.GetNetPositionUserControl();
                        _netPosition.Dock = DockStyle.Fill;
                    }
                    tabNetPosition.Controls.Add(_netPosition);
                    break;
                case 3:
                    if (_viewHolding == null)
                    {
                        _viewHolding = TradeFactory.GetViewHoldingUserControl();
                        _viewHolding.Dock = DockStyle.Fill;
                    }
                    tabViewHolding.Controls.Add(_viewHolding);
                    break;
                case 4:
                    if (_viewLimits==null)
                    {
                        _viewLimits = TradeFactory.GetViewLimitsUserControl();
                        _viewLimits.Dock = DockStyle.Fill;
                    }
                    tabViewLimits.Controls.Add(_viewLimits);
                    break;
                default:
                    break;
            }
        }
    }
}
