/*
 * Hosts a trading view split into an upper tab pair (order book, trade book) and a lower pair
 * (holdings, positions), each tab filled by a user control created on demand. The constructor
 * builds the order book and holdings controls for the tabs selected at start. After that, each tab
 * switch disposes and clears both controls of its pair and builds a fresh one for the selected tab
 * only. Errors while building are logged, leaving that tab empty.
 */
using AppLogs;
using Core;
using System;
using System.Windows.Forms;

namespace MeltaLor
{
    public partial class FrmTraderView : WSForm
    {
        private OrderBookUC _orderBookUc;
        private TradeBookUC _tradeBookUc;
        private NetPositionUC _netPositionUc;
        private ViewHoldingUC _viewHoldingUc;
        /// <summary>
        /// Windows key-up message, compared against in ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYUP = 0x0101;

        /// <summary>
        /// Cached login bridge; its ProductSupported value is passed to the order book, trade book
        /// and positions controls.
        /// </summary>
        private readonly LoginAPiBridge _loginApiBridge;

        public FrmTraderView()
        {
            InitializeComponent();
            _loginApiBridge = LoginAPiBridge.Instance;
            Text = "Trading View";
            // Must run after InitializeComponent, because it adds controls to the tab pages the
            // designer creates.
            LoadComponenets();

        }

        /// <summary>
        /// Closes the form when Escape is released anywhere in it, then still passes the message on
        /// to the base handling.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        public override sealed string Text { get { return base.Text; } set { base.Text = value; } }

        /// <summary>
        /// Accepts every event source.
        /// </summary>
        public override bool Accept(IEventSource eventsrc) { return true; }
        void LoadComponenets()
        {
            try
            {
                _orderBookUc = new OrderBookUC { Dock = DockStyle.Fill };
                _orderBookUc.CreateControl();
                _orderBookUc.SetProductSupported(_loginApiBridge.ProductSupported);
                tabOrderBook.Controls.Add(_orderBookUc);

                _viewHoldingUc = new ViewHoldingUC { Dock = DockStyle.Fill };
                _viewHoldingUc.CreateControl();
                tabHoldings.Controls.Add(_viewHoldingUc);
            }
            catch (Exception ex)
            {
                Logs.Instance.Error(ex);
            }
        }

        private void tabControlTop_SelectedIndexChanged(object sender,EventArgs e)
        {
            try
            {
                // Both controls are disposed whichever tab was chosen, so returning to a tab
                // builds a new control and reloads its data instead of reusing the old one.
                if (_orderBookUc != null) _orderBookUc.Dispose();
                if (_tradeBookUc != null) _tradeBookUc.Dispose();
                tabOrderBook.Controls.Clear();
                tabTradeBook.Controls.Clear();
                if (tabControlTop.SelectedIndex == 0)
                {
                    _orderBookUc = new OrderBookUC { Dock = DockStyle.Fill };
                    _orderBookUc.CreateControl();
                    _orderBookUc.SetProductSupported(_loginApiBridge.ProductSupported);
                    tabOrderBook.Controls.Add(_orderBookUc);
                }
                else if (tabControlTop.SelectedIndex == 1)
                {
                    _tradeBookUc = new TradeBookUC { Dock = DockStyle.Fill };
                    _tradeBookUc.CreateControl();
                    _tradeBookUc.SetProductSupported(_loginApiBridge.ProductSupported);
                    tabTradeBook.Controls.Add(_tradeBookUc);
                    // Trade history is requested only after the control is added, so the trade
                    // book reloads each time its tab is selected.
                    _tradeBookUc.GetTradeHistory();
                }
            }
            catch (Exception ex)
            {
                Logs.Instance.Error(ex);
            }
        }

        /// <summary>
        /// Same dispose-and-rebuild pattern as the upper tabs; the holdings control is the only one
        /// not given ProductSupported.
        /// </summary>
        private void tabCtrlBottom_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (_viewHoldingUc != null) _viewHoldingUc.Dispose();
                if (_netPositionUc != null) _netPositionUc.Dispose();
                tabHoldings.Controls.Clear();
                tabPositions.Controls.Clear();
                if (tabCtrlBottom.SelectedIndex == 0)
                {
                    _viewHoldingUc = new ViewHoldingUC { Dock = DockStyle.Fill };
                    _viewHoldingUc.CreateControl();
                    tabHoldings.Controls.Add(_viewHoldingUc);
                }
                else if (tabCtrlBottom.SelectedIndex == 1)
                {
                    _netPositionUc = new NetPositionUC { Dock = DockStyle.Fill };
                    _netPositionUc.CreateControl();
                    _netPositionUc.SetProductSupported(_loginApiBridge.ProductSupported);
                    tabPositions.Controls.Add(_netPositionUc);
                }
            }
            catch (Exception ex)
            {
                Logs.Instance.Error(ex);
            }
        }
    }
}
