/*
 * Lets the user change an open order taken from an order-book grid row: the row's order id, token,
 * quantities, prices, type, validity and product are copied into the controls, and price,
 * quantity, trigger, disclosed quantity, order type and validity can then be edited. Startup must
 * run Init, then LoadOrderTypeCombo, then Loadordervalues, because each step reads state the one
 * before it set. Circuit limits arrive separately through the "DprUpdate" event. Choosing an order
 * type re-runs OrderTypevalidations, which resets and enables fields, and leaving price, quantity
 * or trigger re-fetches estimated charges into a collapsible panel. Submit runs a fixed chain of
 * checks, asks for confirmation, sends a ModifyOrderRequest through OrdersApiBridge, raises
 * refresh events for the books and closes.
 */
using ExData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using UpstoxClient.Model;
using AppLogs;
using Core;
using System.Drawing;
using System.Threading;

namespace MeltaLor
{
    /// <summary>
    /// Loadordervalues fills most of the private fields below once from the grid row, and the
    /// submit checks read them later; _lowDpr and _highDpr are the exception and change whenever a
    /// DprUpdate event arrives.
    /// </summary>
    public class FrmModifyOrder : WSForm
    {
        /// <summary>
        /// Segment names that GetStaticValues checks the _exchangeinfo result against with
        /// Enum.Parse; a name missing here makes that call throw ArgumentException. The numeric
        /// values are never read in this form.
        /// </summary>
        private enum SegmentRange
        {
            nse_cm = 1000000,
            nse_fo = 2000000,
            cde_fo = 3000000,
            bse_cm = 4000000,
            bse_fo = 7000000,
            mcx_fo = 5000000
        }

        /// <summary>
        /// Maps an order-type label to the string sent as the order type; LoadOrderTypeCombo fills
        /// it with four identical key/value pairs. Loadordervalues searches it by value to recover
        /// _oldordertype, and btnSubmit_Click indexes it by the upper-cased combo selection, so
        /// every item the order-type combo can show must be a key here.
        /// </summary>
        private Dictionary<string, string> _orderTypeDict = new Dictionary<string, string>();

        /// <summary>
        /// Validity choices OrderTypevalidations binds when the selected order type starts with
        /// "SL"; every exchange lists DAY and IOC, the same entries as _validity.
        /// </summary>
        private readonly Dictionary<string, string[]> _validitySl = new Dictionary<string, string[]>()
        {
            {"NSE", new[] {"DAY", "IOC"}},
            {"NFO", new[] {"DAY", "IOC"}},
            {"CDS", new[] {"DAY", "IOC"}},
            {"BSE", new[] {"DAY", "IOC"}},
            {"BFO", new[] {"DAY", "IOC"}},
            {"MCX", new[] {"DAY", "IOC"}}
        };

        /// <summary>
        /// Turns "MARKET-SEGMENT" keys, which GetStaticValues builds from a token's upper-cased
        /// market name and segment name, into SegmentRange names. Market "NSE" with segment "D"
        /// gives "NSE-D" → "nse_fo"; both MCX segment letters map to "mcx_fo". A pair not listed
        /// throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, string> _exchangeinfo = new Dictionary<string, string>()
        {
            {"NSE-E", "nse_cm"},
            {"NSE-D", "nse_fo"},
            {"NSE-C", "cde_fo"},
            {"BSE-E", "bse_cm"},
            {"BSE-D", "bse_fo"},
            {"MCX-M", "mcx_fo"},
            {"MCX-D", "mcx_fo"}
        };

        /// <summary>
        /// Validity list per exchange code, meaning the text shown in txtExchange. Loadvalidity
        /// binds it on load and OrderTypevalidations rebinds it for non-SL types; an exchange code
        /// not listed throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, string[]> _validity = new Dictionary<string, string[]>()
        {
            {"NSE", new[] {"DAY", "IOC"}},
            {"NFO", new[] {"DAY", "IOC"}},
            {"CDS", new[] {"DAY", "IOC"}},
            {"BSE", new[] {"DAY", "IOC"}},
            {"BFO", new[] {"DAY", "IOC"}},
            {"MCX", new[] {"DAY", "IOC"}}
        };

        /// <summary>
        /// Order types offered per exchange. BSE and BFO leave out SL-M, so that type never appears
        /// in the combo for them. "nse_fopt" is the list Loadordertype offers for an NSE option.
        /// </summary>
        private readonly Dictionary<string, string[]> _orderDuration = new Dictionary<string, string[]>()
        {
            {"NSE", new[] {"LIMIT", "MARKET", "SL", "SL-M"}},
            {"nse_fopt", new[] {"LIMIT", "MARKET", "SL", "SL-M"}},
            {"NFO", new[] {"LIMIT", "MARKET", "SL", "SL-M"}},
            {"CDS", new[] {"LIMIT", "MARKET", "SL", "SL-M"}},
            {"BSE", new[] {"LIMIT", "MARKET", "SL"}},
            {"BFO", new[] {"LIMIT", "MARKET", "SL"}},
            {"MCX", new[] {"LIMIT", "MARKET", "SL", "SL-M"}}
        };

        /// <summary>
        /// Allowed validity changes, keyed by exchange and then by the order's original validity.
        /// Only "DAY" has a row, so an order that started as DAY may move to DAY or IOC, while any
        /// other original validity skips the check in btnSubmit_Click entirely.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string[]>> _modifyOrderduration =
            new Dictionary<string, Dictionary<string, string[]>>()
            {
                {"NSE", new Dictionary<string, string[]>() { { "DAY", new[] { "DAY", "IOC" } } }},
                {"NFO", new Dictionary<string, string[]>() { { "DAY", new[] { "DAY", "IOC" } } }},
                { "CDS", new Dictionary<string, string[]>() { { "DAY", new[] { "DAY", "IOC" } } }},
                { "BSE", new Dictionary<string, string[]>() { { "DAY", new[] { "DAY", "IOC" } } }},
                { "BFO", new Dictionary<string, string[]>() { { "DAY", new[] { "DAY", "IOC" } } }},
                { "MCX", new Dictionary<string, string[]>() { { "DAY", new[] { "DAY", "IOC" } } }}
            };


        /// <summary>
        /// Allowed order-type changes: the exchange, then the order's original type, gives the
        /// types it may become. btnSubmit_Click refuses _newordertype when it is not in that row. A
        /// BSE LIMIT order may only become LIMIT or MARKET, so switching it to SL is refused, while
        /// an NSE order may move freely between all four types.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string[]>> _modifyOrdertypes =
            new Dictionary<string, Dictionary<string, string[]>>()
            {
                {"NSE", new Dictionary<string, string[]>()
                    {
                        {"LIMIT", new[] {"LIMIT", "MARKET", "SL", "SL-M"}},
                        {"MARKET", new[] {"LIMIT", "MARKET", "SL", "SL-M"}},
                        {"SL", new[] {"LIMIT", "MARKET", "SL", "SL-M"}},
                        {"SL-M", new[] {"LIMIT", "MARKET", "SL", "SL-M"}}
                    }
                },
                {"NFO", new Dictionary<string, string[]>()
                    {
                        {"LIMIT", new[] {"LIMIT", "MARKET", "SL", "SL-M"}},
                        {"MARKET", new[] {"LIMIT", "MARKET", "SL", "SL-M"}},
                        {"SL", new[] {"LIMIT", "MARKET", "SL", "SL-M"}},
                        {"SL-M", new[] {"LIMIT", "MARKET", "SL", "SL-M"}}
                    }
                },
                {"CDS", new Dictionary<string, string[]>()
                    {
                        {"LIMIT", new[] {"LIMIT", "MARKET", "SL", "SL-M"}},
                        {"MARKET", new[] {"LIMIT", "MARKET", "SL", "SL-M"}},
                        {"SL", new[] {"LIMIT", "MARKET", "SL", "SL-M"}},
                        {"SL-M", new[] {"LIMIT", "MARKET", "SL", "SL-M"}}
                    }
                },
                {"BSE", new Dictionary<string, string[]>()
                    {
                        {"LIMIT", new[] {"LIMIT", "MARKET"}},
                        {"MARKET", new[] {"LIMIT", "MARKET"}},
                        {"SL", new[] {"LIMIT", "MARKET", "SL"}},
                        {"SL-M", new[] {"LIMIT", "MARKET", "SL"}}
                    }
                },
                {"BFO", new Dictionary<string, string[]>()
                    {
                        {"LIMIT", new[] {"LIMIT", "MARKET"}},
                        {"MARKET", new[] {"LIMIT", "MARKET"}},
                        {"SL", new[] {"LIMIT", "MARKET", "SL"}},
                        {"SL-M", new[] {"LIMIT", "MARKET", "SL"}}
                    }
                },
                {"MCX", new Dictionary<string, string[]>()
                    {
                        {"LIMIT", new[] {"LIMIT", "MARKET"}},
                        {"MARKET", new[] {"LIMIT", "MARKET"}},
                        {"SL", new[] {"LIMIT", "MARKET", "SL", "SL-M"}},
                        {"SL-M", new[] {"LIMIT", "MARKET", "SL", "SL-M"}}
                    }
                }
            };

        /// <summary>
        /// Minimum disclosed quantity as a percentage of the order quantity, per exchange. With 100
        /// entered in txtQty, the NSE floor is 100 × 10 / 100 = 10 and the MCX floor is 25.
        /// </summary>
        private readonly Dictionary<string, int> _dqqtyperc = new Dictionary<string, int>()
        {
            {"NSE", 10},
            {"NFO", 10},
            {"CDS", 10},
            {"BSE", 10},
            {"BFO", 10},
            {"MCX", 25}
        };

        /// <summary>
        /// Original order type recovered from _orderTypeDict. It is null when the row's type is not
        /// one of the dictionary's values, and in that case Loadordertype selects the first combo
        /// item.
        /// </summary>
        private string _oldordertype = "";
        /// <summary>
        /// Latest order-type selection, written by OrderTypevalidations and tested against
        /// _modifyOrdertypes on submit.
        /// </summary>
        private string _newordertype = "";
        /// <summary>
        /// Validity copied from the row; it is the row key into _modifyOrderduration.
        /// </summary>
        private string _oldvalidity = "";

        /// <summary>
        /// Lower circuit limit, kept as the text OnDprUpdate received. It stays empty until an
        /// update arrives, and while it is empty or zero the circuit checks in btnSubmit_Click are
        /// skipped.
        /// </summary>
        private string _lowDpr = "";

        /// <summary>
        /// Upper circuit limit, filled and used the same way as _lowDpr.
        /// </summary>
        private string _highDpr = "";

        /// <summary>
        /// Instrument token from the row's Token cell; every Symbols lookup and the LTP and
        /// brokerage reads use it.
        /// </summary>
        private int _token;
        /// <summary>
        /// Value read from preference entry 11 by SetPreferencevalue; txtQty_TextChanged scales the
        /// quantity by it to fill the disclosed quantity.
        /// </summary>
        private int _txtNseDisQty;
        /// <summary>
        /// Market lot size, left at 0 when Symbols.MktLot does not return an integer. Non-commodity
        /// quantities are shown in lots and multiplied back by this value on submit.
        /// </summary>
        private int _mktlot;
        private string _orderNumber = "";
        /// <summary>
        /// Pending, filled and total quantities from the row, with commas stripped so int.Parse
        /// accepts them.
        /// </summary>
        private string _qtyRemaining = "";
        private string _disQtyRemain = "";
        private string _qtyTraded = "";
        /// <summary>
        /// Transaction type text from the row. Most checks test only its first letter, "B" or "S",
        /// but OrderTypevalidations and TriggerRange compare the whole text with "BUY".
        /// </summary>
        private string _buyorSell = "";
        private string _orderstatus = "";
        private string _trgprice = "";
        private string _price = "";
        /// <summary>
        /// Trigger bounds for CO orders, set by TriggerRange; both are 0 when no range is returned.
        /// </summary>
        private double _lowtrgprice;
        private double _hightrgprice;
        /// <summary>
        /// Exchange text from the row. It is shown in the confirmation message, and submit stops
        /// with an error when it is empty.
        /// </summary>
        private string Exchange = "";
        private string client_id = "";
        private string _instrumenttoken = "";
        /// <summary>
        /// Order type text as the row gives it; it is matched against _orderTypeDict values to find
        /// _oldordertype.
        /// </summary>
        private string _ordertype = "";
        /// <summary>
        /// Segment cell text. It chooses the price decimal places, disables disclosed quantity when
        /// it starts with "D", and makes the quantity label show lots unless it is "EQUITY".
        /// </summary>
        private string _segment = "";
        /// <summary>
        /// Exchange regulatory percentage by instrument name, copied from FeatureMaster. The LIMIT
        /// price check stops silently when the instrument has no entry.
        /// </summary>
        private Dictionary<string, int> ExchRegulatoryper = new Dictionary<string, int>();
        /// <summary>
        /// Set only by the two-argument constructor. When it is present, its parent regains focus
        /// after the form's handle is destroyed.
        /// </summary>
        private OrderBookUC _orderBookUc;
        /// <summary>
        /// Cleared the first time ProcessBrokerageValues receives a positive total.
        /// </summary>
        private bool _isInitialLoad = true;
        /// <summary>
        /// Time of the previous brokerage request, updated each time ProcessBrokerageValues reaches
        /// the API call.
        /// </summary>
        private DateTime _prevBrokerageApiCalTime = DateTime.Now;


        /// <summary>
        /// Builds the form from a grid row without an order-book owner. Init must run first because
        /// it creates the controls the later steps write to. LoadOrderTypeCombo must come before
        /// Loadordervalues, which looks the row's type up in _orderTypeDict. The DprUpdate handler
        /// is added before Loadordervalues, so updates raised during loading reach OnDprUpdate;
        /// FrmModifyOrder_FormClosing removes it.
        /// </summary>
        public FrmModifyOrder(DataGridViewRow dr)
        {
            Init();
            Core.EventManager.Add("DprUpdate", OnDprUpdate);
            LoadOrderTypeCombo();
            Loadordervalues(dr);

            // ExchRegulatoryper is read only by btnSubmit_Click, so assigning it after loading is
            // enough here.
            ExchRegulatoryper = FeatureMaster.EXCHREGULATORYPER;
        }
        /// <summary>
        /// Win32 message number for a key release, matched in ProcessKeyPreview.
        /// </summary>
        const int WM_KEYUP = 0x0101;

        /// <summary>
        /// Requests scrip information for a token under its segment name, and returns at once for
        /// token 0. The segment name comes from _exchangeinfo: market "BSE" with segment "E" gives
        /// "bse_cm". The Enum.Parse result is discarded, so that call only confirms the name is a
        /// SegmentRange member and throws otherwise. The request carries the original token from
        /// Symbols.TokenOriginal alongside the display token.
        /// </summary>
        private void GetStaticValues(int token)
        {
            if (token == 0) return;
            var marketName = Symbols.Symbols.MarketName(token);
            var seg = Symbols.Symbols.GetSegmentName(token);
            var exch = _exchangeinfo[marketName.ToUpper() + "-" + seg.ToUpper()];
            _ = (int)Enum.Parse(typeof(SegmentRange), exch);
            var t = Symbols.Symbols.TokenOriginal(token);
            TradeFactory.GetScripInfo(exch, t.ToString(), token);
            AppLogs.Logs.Instance.Trace(Symbols.Symbols.Name(token) + "\tSnapquote DPR api call initiated......");
        }

        /// <summary>
        /// Sees key releases before the focused control handles them. An Escape release closes the
        /// form, and the message is still passed on to the base handler.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                    this.Close();
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Builds the form from a grid row opened from an order book. The steps run in the same
        /// order as in the other constructor, except that ExchRegulatoryper is set first and the
        /// DprUpdate handler is added after loading.
        /// </summary>
        public FrmModifyOrder(DataGridViewRow dr, OrderBookUC orderBookUc)
        {
            _orderBookUc = orderBookUc;
            ExchRegulatoryper = FeatureMaster.EXCHREGULATORYPER;
            Init();
            LoadOrderTypeCombo();
            Loadordervalues(dr);
            // Focus goes to the trigger when the original trigger is positive and to the price
            // otherwise; double.Parse throws if the row's trigger text is not numeric.
            if (double.Parse(_trgprice) > 0)
            {
                txtTrgPrice.Text = _trgprice;
                txtTrgPrice.Focus();
            }
            else
            {
                txtPrice.Focus();
            }
            Core.EventManager.Add("DprUpdate", OnDprUpdate);
        }

        /// <summary>
        /// Stores the circuit band sent with a "DprUpdate" event as two strings. The payload must
        /// be a string that splits into exactly two parts around "-". "95.00-105.00" gives low
        /// "95.00" and high "105.00". Any other shape, including one with a minus sign inside a
        /// number, leaves the previous values in place. The strings are parsed to numbers only in
        /// btnSubmit_Click.
        /// </summary>
        private void OnDprUpdate(object obj)
        {
            if (!(obj is string str)) return;
            var arr = str.Split(new[] {"-"}, StringSplitOptions.None);
            if (arr.Count() == 2)
            {
                _lowDpr = arr[0];
                _highDpr = arr[1];
            }
        }

        /// <summary>
        /// Copies one order-book row into the form and derives the control lists and states from
        /// it. Order matters here. txtExchange, txtProduct and txtInstrument must be filled before
        /// Loadvalidity and Loadordertype use them as dictionary keys and filters, and
        /// Loadordertype must run after _oldordertype is known. Each cell read throws if the named
        /// column is missing or its value is null.
        /// </summary>
        private void Loadordervalues(DataGridViewRow selectedRow)
        {
            // Loads the disclosed-quantity preference before any quantity text is set, because
            // setting txtQty.Text raises txtQty_TextChanged, which can read it.
            SetPreferencevalue();

            _orderNumber = selectedRow.Cells["order_id"].Value.ToString();
            // SetExchange fills txtExchange, whose text is the key into _validity, _orderDuration,
            // _modifyOrdertypes, _modifyOrderduration and _dqqtyperc.
            SetExchange = selectedRow.Cells["Exchange"].Value.ToString();
            _segment = selectedRow.Cells["Segment"].Value.ToString();
            _instrumenttoken = selectedRow.Cells["instrument_token"].Value.ToString();
            _trgprice = selectedRow.Cells["trigger_Price"].Value.ToString();
            txtTrgPrice.Text = _trgprice;
            var ntoken = selectedRow.Cells["Token"].Value.ToString();
            var sequenceNumber = selectedRow.Cells["order_id"].Value.ToString();
            // int.Parse throws for a non-numeric Token cell. A zero token makes GetStaticValues do
            // nothing and makes submit stop with "Invalid symbol".
            _token = int.Parse(ntoken);
            var orgtoken = Symbols.Symbols.TokenOriginal(_token);
            int.TryParse(Symbols.Symbols.MktLot(_token), out _mktlot);
            var currenntoken = _instrumenttoken.Split('|')[0].ToLower();
            
            AppLogs.Logs.Instance.Trace("Modify Order form DPR api call initiated...");
            _orderstatus = selectedRow.Cells["status"].Value.ToString();
            _ordertype = selectedRow.Cells["order_type"].Value.ToString();
            var discqty = selectedRow.Cells["disclosed_quantity"].Value.ToString();
            var product = selectedRow.Cells["product"].Value.ToString();
            discqty = discqty.Replace(",", "");
            // SetPrice sets the price decimal places before writing the text, 4 for exchange "cds"
            // and 2 otherwise, so txtExchange must already be filled.
            _price = SetPrice = selectedRow.Cells["price"].Value.ToString();
            Exchange = selectedRow.Cells["Exchange"].Value.ToString();

            // Sets the price decimals from the segment name and the tick step from the token, so
            // _token must already be parsed.
            GetTickSizeMultiplicationFactor(_segment);
            // A segment starting with "D" gets no disclosed quantity: the field is disabled and
            // emptied. Otherwise the row's value is shown, with "0" shown as empty.
            if (_segment.StartsWith("D"))
            {
                txtDQQty.Enabled = false;
                SetDqQty = "";
            }
            else
            {
                txtDQQty.Enabled = true;
                SetDqQty = discqty.Trim() == "0" ? "" : discqty;
            }
            // Reverse lookup by value. With the identity map in _orderTypeDict this yields the
            // row's own type, or null when that type is not one of the four.
            _oldordertype = _orderTypeDict.FirstOrDefault(x => x.Value == _ordertype).Key;
            SetClientId = "";
            // Writing the price again through SetPrice resets txtPrice.DecimalPlace to 4 or 2,
            // replacing the value GetTickSizeMultiplicationFactor set from the segment.
            _price = SetPrice = selectedRow.Cells["price"].Value.ToString();
            var dfqty = selectedRow.Cells["disclosed_quantity"].Value;
            var series = Symbols.Symbols.Series(int.Parse(ntoken));
            txtSeries.Text = series;
            // txtProduct must hold the product before Loadordertype and OrderTypevalidations test
            // it for CO and BO; those two products also lock the disclosed quantity.
            Loadproduct(product);
            if (product.ToUpper() == ("CO") || product.ToUpper() == "BO")
            {
                txtDQQty.Enabled = false;
            }
            _qtyRemaining = selectedRow.Cells["pending_quantity"].Value.ToString();
            _qtyRemaining = _qtyRemaining.Replace(",", "");
            int.TryParse(_qtyRemaining, out var pending);
            var assetClass = Symbols.Symbols.AssetClass(_token).ToUpper();
            // The pending quantity becomes the editable quantity. For every asset class except COM
            // it is shown in lots by integer division, so 150 pending with a lot of 50 shows 3.
            // Setting txtQty.Text raises txtQty_TextChanged, which updates the lot label and the
            // disclosed quantity.
            var display = pending;
            if (assetClass != "COM")
            {
                display = pending/_mktlot;
            }
            txtQty.Text = display.ToString();
            _disQtyRemain = selectedRow.Cells["filled_quantity"].Value.ToString();
            _disQtyRemain = _disQtyRemain.Replace(",", "");
            _qtyTraded = selectedRow.Cells["quantity"].Value.ToString();
            _qtyTraded = _qtyTraded.Replace(",", "");
            var trgprice = selectedRow.Cells["trigger_price"].Value.ToString();
            _buyorSell = selectedRow.Cells["transaction_type"].Value.ToString();
            // A trigger of "0" is shown as an empty trigger field.
            SetTrigPrice = trgprice.Trim() == "0" ? "" : trgprice;
            var validity = selectedRow.Cells["validity"].Value.ToString();
            _oldvalidity = validity;
            // Binds the exchange's validity list and selects the row's validity; DAY and IOC are
            // the only entries listed for any exchange.
            Loadvalidity(validity);
            // Fills option type, expiry, strike, symbol and instrument from the token and enables
            // only the fields that apply. txtInstrument must be set before Loadordertype checks it
            // for an option.
            SetInstrumentType(int.Parse(ntoken));
            // Overwrites the symbol that SetInstrumentType wrote with the display name.
            // OrderTypevalidations takes a shorter path while this text is empty.
            txtSymbol.Text = Symbols.Symbols.NestSymbolName(int.Parse(ntoken));
            // The window title and colours follow the transaction type.
            SetText(_buyorSell,"Order Modification");
            // Fills and selects the order type, which runs OrderTypevalidations. That resets the
            // disclosed quantity to "0" and, for LIMIT, sets the trigger to "0.00", so the lines
            // below put the row's values back.
            Loadordertype(_ordertype);
            // Restores the row's disclosed quantity after OrderTypevalidations reset it.
            txtDQQty.Text = discqty;
            client_id = selectedRow.Cells["placed_by"].Value.ToString();
            txtClientID.Text = client_id;
            // Restores a positive original trigger and focuses it; double.Parse throws if the
            // trigger text is not numeric.
            if (double.Parse(_trgprice) > 0)
            {
                txtTrgPrice.Text = _trgprice;
                txtTrgPrice.Focus();
            }
            else
            {
                txtPrice.Focus();
            }
            // Starts the scrip-info request for this token.
            GetStaticValues(_token);
            // Computes the CO trigger range; it returns at once for other products.
            TriggerRange(_buyorSell);
            // Price protection stays disabled after loading, even for a MARKET order where
            // OrderTypevalidations enabled it.
            inputPriceProtectionPerc.Enabled = false;
            // Shows the estimated charges for the values just loaded.
            ProcessBrokerageValues();
        }

        /// <summary>
        /// Clears the order book's static reference to this form and gives focus back to the owning
        /// order book's parent, if there is one. Exceptions here are logged rather than rethrown,
        /// so a failure does not propagate out of handle destruction.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            try
            {
                base.OnHandleDestroyed(e);
                OrderBookUC.ModifyOrderfrm = null;
                if (_orderBookUc != null)
                    if (_orderBookUc.Parent != null)
                        _orderBookUc.Parent.Focus();
            }
            catch (Exception exception)
            {
                Logs.Write(exception.ToString());
            }
        }

        /// <summary>
        /// Fills the order-type combo for the exchange and selects the original type. A CO order
        /// that started as LIMIT or MARKET may only choose between those two, which are added as
        /// plain items. Every other case binds the exchange's list from _orderDuration, and an NSE
        /// order that is not CO binds the "nse_fopt" list when its instrument starts with "OPT".
        /// Setting DataSource or SelectedItem can raise SelectedIndexChanged, which runs
        /// OrderTypevalidations and refreshes the charges.
        /// </summary>
        private void Loadordertype(string ordtype)
        {
            if (txtProduct.Text.ToUpper() == "CO")
            {
                if (_oldordertype == "LIMIT" || _oldordertype == "MARKET")
                {
                    cboOrderType.Items.Clear();
                    cboOrderType.Items.Add("LIMIT");
                    cboOrderType.Items.Add("MARKET");
                }
                else cboOrderType.DataSource = _orderDuration[txtExchange.Text];
            }
            else
                cboOrderType.DataSource = _orderDuration[txtExchange.Text];

            if (txtExchange.Text.ToUpper() == "NSE" && txtProduct.Text.ToUpper() != "CO")
            {
                if (txtInstrument.Text.ToUpper().StartsWith("OPT"))
                    cboOrderType.DataSource = _orderDuration["nse_fopt"];
                else cboOrderType.DataSource = _orderDuration[txtExchange.Text];

            }

            // OrderTypevalidations is called explicitly, so the field rules apply even when
            // setting SelectedItem leaves the index unchanged and raises no event.
            if (!string.IsNullOrEmpty(_oldordertype))
            {
                cboOrderType.SelectedItem = _oldordertype;
                OrderTypevalidations();
            }

            else
            {
                cboOrderType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Reads the preference list and takes entry 11 as _txtNseDisQty. A null list, or one with
        /// fewer than 19 entries, leaves the previous value; a non-numeric entry 11 throws.
        /// </summary>
        private void SetPreferencevalue()
        {
            var res = ClassPreference.Getdata();
            if (res == null || res.Count < 19) return;
            _txtNseDisQty = int.Parse(res[11]);
        }

        /// <summary>
        /// The product is kept only in txtProduct; later logic reads it back from there.
        /// </summary>
        private void Loadproduct(string product)
        {
            txtProduct.Text = product;
        }

        /// <summary>
        /// Sets the title and colour scheme from a transaction type. Text starting with "B" or "1"
        /// is a buy and text starting with "S" or "2" is a sell; anything else leaves both
        /// unchanged. The title adds the logged-in client id and name from LoginManager.
        /// </summary>
        private void SetText(string ordertype, string operationtype)
        {
            if (ordertype.StartsWith("B") || ordertype.StartsWith("1"))
            {
                Text = "Buy " + operationtype + " - " + Core.LoginManager.ClientEntityID + "(" + Core.LoginManager.ClientEntityName + ")";
                ChangeOrderScreenColor(false);

            }
            else if (ordertype.StartsWith("S") || ordertype.StartsWith("2"))
            {
                Text = "Sell " + operationtype + " - " + Core.LoginManager.ClientEntityID + " ( " + Core.LoginManager.ClientEntityName + ")";
                ChangeOrderScreenColor(true);

            }
        }

        /// <summary>
        /// A sell uses red shades and a buy uses blue shades, across the order panel, the header
        /// strips, both buttons and the brokerage panel.
        /// </summary>
        private void ChangeOrderScreenColor(bool sell)
        {
            if (sell)
            {
                panelOrder.BackColor = Color.LightCoral;
                flpOrderType.BackColor = Color.DarkRed;
                flpOrder.BackColor = Color.DarkRed;
                btnSubmit.BackColor = Color.DarkRed;
                btnClear.BackColor = Color.DarkRed;
                panelBrokerage.BackColor = Color.IndianRed;
            }
            else
            {
                panelOrder.BackColor = Color.CornflowerBlue;
                flpOrderType.BackColor = Color.DarkBlue;
                flpOrder.BackColor = Color.DarkBlue;
                btnSubmit.BackColor = Color.DarkBlue;
                btnClear.BackColor = Color.DarkBlue;
                panelBrokerage.BackColor = Color.DodgerBlue;
            }
        }

        /// <summary>
        /// Parses the segment name into ModifyOrderPriceDecimelPlace and uses its numeric value as
        /// the price's decimal places. A name that does not parse leaves the enum default, 0. Both
        /// price fields get the token's tick size as their step factor.
        /// </summary>
        private void GetTickSizeMultiplicationFactor(string segname)
        {
            SegementTickSize.ModifyOrderPriceDecimelPlace result;
            Enum.TryParse(segname, out result);
            var priceFormat = (int)result;
            txtPrice.DecimalPlace = priceFormat;
            var tick = Symbols.Symbols.Ticksize(_token);
            txtPrice.TickSizeMultiplicationFactor = tick;
            txtTrgPrice.TickSizeMultiplicationFactor = tick;
        }

        /// <summary>
        /// Binds the exchange's validity list and picks an entry by the first letters of the row's
        /// validity: "D" gives Day, "I" gives IOC, "E" gives EOS, and "GTC" and "GTD" map to
        /// themselves. Any other validity leaves the selection the binding made.
        /// </summary>
        private void Loadvalidity(string validity)
        {
            cboValidity.DataSource = _validity[txtExchange.Text];
            if (validity.StartsWith("D"))
                cboValidity.Text = @"Day";
            else if (validity.StartsWith("I"))
                cboValidity.Text = @"IOC";
            else if (validity.StartsWith("E"))
                cboValidity.Text = @"EOS";
            else if (validity.StartsWith("GTC"))
                cboValidity.Text = @"GTC";
            else if (validity.StartsWith("GTD")) cboValidity.Text = @"GTD";
        }

        /// <summary>
        /// Fills the derivative fields from GetValues.MPopulateFOvalues, whose five values are
        /// option type, expiry, strike, symbol and instrument. Fields are enabled by instrument:
        /// equities get none, options get all three, futures get only the expiry. An instrument
        /// outside these cases leaves the enabled states unchanged.
        /// </summary>
        private void SetInstrumentType(int tok)
        {
            var ocoValues = GetValues.MPopulateFOvalues(tok, false);
            SetOptionType = ocoValues[0];
            SetExpiryDate = ocoValues[1];
            SetStrikePrice = ocoValues[2];
            SetSymbol = ocoValues[3];
            switch (SetInstrument = ocoValues[4])
            {
                case "EQUITY":
                    txtExpiryDate.Enabled = false;
                    txtStrikePrice.Enabled = false;
                    txtOptionType.Enabled = false;
                    break;
                case "OPTSTK":
                case "OPTIDX":
                case "OPTFUT":
                case "OPTCUR":
                case "OPTCOM":
                    txtStrikePrice.Enabled = true;
                    txtExpiryDate.Enabled = true;
                    txtOptionType.Enabled = true;
                    break;
                case "FUTSTK":
                case "FUTIDX":
                case "FUTCUR":
                case "FUTCOM":
                case "FUTIRD":
                    txtExpiryDate.Enabled = true;
                    txtStrikePrice.Enabled = false;
                    txtOptionType.Enabled = false;
                    break;
            }
        }



        /// <summary>
        /// Write-only setters that put text into the matching boxes, which Init disables so they
        /// only display details.
        /// </summary>
        private string SetExchange
        {
            set => txtExchange.Text = value;
        }

        private string SetSymbol
        {
            set => txtSymbol.Text = value;
        }

        private string SetOptionType
        {
            set => txtOptionType.Text = value;
        }

        private string SetStrikePrice
        {
            set => txtStrikePrice.Text = value;
        }

        private string SetExpiryDate
        {
            set => txtExpiryDate.Text = value;
        }

        private string SetInstrument
        {
            set => txtInstrument.Text = value;
        }

        private string SetClientId
        {
            set => txtClientID.Text = value;
        }

        /// <summary>
        /// Rewrites the quantity label to show the total units for the lots entered. Commodities
        /// multiply by the quotation unit, and other non-equity segments by the market lot, so 3
        /// lots with a lot of 50 shows "Lots (Qty: 150)". Empty or non-numeric text counts as 0
        /// lots. Segment "EQUITY" just shows "Qty".
        /// </summary>
        private void PopulateTotalWeitage()
        {
            if (Symbols.Symbols.MarketID(_token) == (int)MarketType.COMM)
            {
                var unit = Symbols.Symbols.CommodityQuatationUnit(_token);
                int.TryParse(txtQty.Text.Trim(), out var lots);
                lblQty.Text = @"Lots (Qty: " + unit + @")";
                if (lots >= 0) lblQty.Text = @"Lots (Qty: " + lots * unit + ")";
            }
            else if (_segment.ToUpper() != "EQUITY")
            {
                var mktlot = Symbols.Symbols.MktLot(_token);
                int.TryParse(mktlot, out var marketLot);
                int.TryParse(txtQty.Text.Trim(), out var lots);
                lblQty.Text = @"Lots (Qty: " + marketLot + @")";
                if (lots >= 0) lblQty.Text = @"Lots (Qty: " + lots * marketLot + ")";
            }
            else
            {
                lblQty.Text = @"Qty";
            }
        }

        /// <summary>
        /// True when price is an exact multiple of tickSize. Both values are converted to decimal
        /// first so the remainder is exact. A price of 101.15 with a tick of 0.05 leaves 0, where a
        /// double remainder could leave a tiny non-zero value. tickSize must be non-zero.
        /// </summary>
        private bool ValidateTick(double price, double tickSize)
        {
            return (decimal)price % (decimal)tickSize == 0;
        }

        /// <summary>
        /// Checks the edited order in a fixed sequence and, once the user confirms, sends the
        /// modification. Each failed check shows a message, usually clears or focuses the field at
        /// fault, and returns without sending. After a confirmed send, the form refreshes the books
        /// and closes whether the API reported success or failure.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // An empty or "0" quantity is refused first.
            if (txtQty.Text.Trim() == "" | txtQty.Text.Trim() == "0")
            {
                OmsConfirmBox.Show("Please fill the quantity...",OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Exclamation,this);
                txtQty.Text = "";
                txtQty.Focus();
                return;
            }

            // LIMIT orders are compared with a band around the last traded price, LTP ± LTP × per
            // / 100, using the instrument's regulatory percentage. LTP 200 with per 10 gives a
            // band of 180 to 220. A buy at or above the upper price, or a sell at or below the
            // lower price, needs a Yes to continue. Both bounds are formatted with the token's
            // price format and parsed back, so the comparison uses the rounded values.
            if (cboOrderType.SelectedItem.ToString().ToUpper() == "LIMIT" ||
                cboOrderType.SelectedItem.ToString().ToUpper().StartsWith("L"))
            {
                var ltp = float.Parse(Data.Symbol.Value(_token, "SYMBOL_TPRICE"));
                var price = txtPrice.Price;
                var instruments = Symbols.Symbols.GetInstrumentName(_token);
                var per = 0;
                if (ExchRegulatoryper.ContainsKey(instruments))
                {
                    per = ExchRegulatoryper[instruments];
                }
                else
                {
                    // With no percentage for this instrument, the submit ends after only a trace
                    // entry and shows the user no message.
                    AppLogs.Logs.Instance.Trace("Order entry exchange regulatory % for this instrument " + instruments + " not avialable in fm");
                    return;
                }
                var fluctuation = ltp * (per/ 100f);
                var upperPrice =(ltp + fluctuation).ToString(Symbols.Symbols.PriceFormatString(_token));
                var lowerPrice = (ltp - fluctuation).ToString(Symbols.Symbols.PriceFormatString(_token));
                if (_buyorSell.ToUpper().StartsWith("B"))
                {
                    if (price >= float.Parse(upperPrice))
                    {
                        var dialogResult = OmsConfirmBox.Show(
                            "Order price is significantly away from Last traded price.\r\n Please Exercise caution. Do you still want to continue with the order price",
                                OmsConfirmBox.Buttons.YesNo, OmsConfirmBox.Icons.Information, ParentForm);
                        if (dialogResult.ToString().ToUpper() == "NO")
                        {
                            txtPrice.Focus();
                            return;
                        }
                    }
                }
                else if (_buyorSell.ToUpper().StartsWith("S"))
                {
                    if (price <= float.Parse(lowerPrice))
                    {
                        var dialogResult = OmsConfirmBox.Show(
                            "Order price is significantly away from Last traded price.\r\nPlease Exercise caution. Do you still want to continue with the order price",
                                OmsConfirmBox.Buttons.YesNo, OmsConfirmBox.Icons.Information, ParentForm);
                        if (dialogResult.ToString().ToUpper() == "NO")
                        {
                            txtPrice.Focus();
                            return;
                        }
                    }
                }
            }

                // Refuses a type change that _modifyOrdertypes does not allow for this exchange
                // and original type. When no original type was found, the current selection is
                // used as the row key, so the type is checked against its own row.
                if (!Array.Exists(_modifyOrdertypes[txtExchange.Text][_oldordertype ?? cboOrderType.SelectedItem.ToString()],
                    element => element == _newordertype))
            {
                OmsConfirmBox.Show("Modifying " + _oldordertype + " to " + _newordertype + " is not allowed");
                cboOrderType.Focus();
                return;
            }

            // A validity change is checked only when the original validity has a row in
            // _modifyOrderduration; with the current tables, an order that started as DAY may
            // choose DAY or IOC.
            if (_modifyOrderduration[txtExchange.Text].ContainsKey(_oldvalidity))
            {
                if (!Array.Exists(_modifyOrderduration[txtExchange.Text][_oldvalidity],
                    element => element == cboValidity.SelectedItem.ToString().ToUpper()))
                {
                    OmsConfirmBox.Show("Modifying " + _oldvalidity + " to " +
                                           cboValidity.SelectedItem.ToString().ToUpper() + " is not allowed");
                    cboValidity.Focus();
                    return;
                }
            }

            // The disclosed quantity must reach the exchange percentage of the entered quantity.
            // With 40 entered on NSE the floor is 40 × 0.10 = 4, so a disclosed 3 is refused. A
            // zero or non-integer disclosed text skips this check.
            var dqqty = _dqqtyperc[txtExchange.Text];
            var minimumReqQty = (float.Parse(dqqty.ToString()) / 100);
            var minimumreq = float.Parse(txtQty.Text) * (minimumReqQty);
            if (int.TryParse(txtDQQty.Text, out var dqEntered) && dqEntered != 0 && Math.Round(minimumreq,2) > txtDQQty.Qty)
            {
                OmsConfirmBox.Show("Order Entry with Disclosed Quantity below " + dqqty + " % not allowed");
                txtDQQty.Text = "";
                txtDQQty.Focus();
                return;
            }

            // MARKET and SL-M carry no limit price. Every other type needs a positive price, and
            // that price must lie inside the circuit band when both DPR limits are known and
            // non-zero. A price equal to either limit is accepted, so with a band of 95 to 105 a
            // price of 105 passes and 105.05 is refused.
            if (!cboOrderType.SelectedItem.ToString().ToUpper().StartsWith("MARKET") &&
                !cboOrderType.SelectedItem.ToString().ToUpper().StartsWith("SL-M"))
            {
                float.TryParse(txtPrice.Text.Trim(), out var price);
                if (price <= 0f)
                {
                    OmsConfirmBox.Show("Please fill the price...", OmsConfirmBox.Buttons.OK,OmsConfirmBox.Icons.Exclamation,this);
                    txtPrice.Text = "";
                    txtPrice.Focus();
                    return;
                }
                double minPrice = 0.0, maxPrice = 0.0;
                if (!string.IsNullOrEmpty(_lowDpr)) minPrice = double.Parse(_lowDpr);
                if (!string.IsNullOrEmpty(_highDpr)) maxPrice = double.Parse(_highDpr);
                if (minPrice != 0 && maxPrice != 0)
                {
                    if (price != minPrice && price != maxPrice)
                    {
                        if (price < minPrice || price > maxPrice)
                        {
                            OmsConfirmBox.Show("Price range should be within the circuit limits [between "
                                                  + string.Format("{0} and ",
                                                      minPrice.ToString(Symbols.Symbols.PriceFormatString(_token))) +
                                                  string.Format("{0}", maxPrice.ToString(Symbols.Symbols.PriceFormatString(_token))) + "] ",
                                OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Exclamation, ParentForm);
                            txtPrice.Text = "";
                            txtPrice.Focus();
                            return;
                        }
                    }
                }
            }

            // The symbol and token checks guard the Symbols lookups that follow.
            if (txtSymbol.Text.Trim() == "")
            {
                OmsConfirmBox.Show("Please enter valid symbol name...", OmsConfirmBox.Buttons.OK,OmsConfirmBox.Icons.Exclamation,this);
                txtSymbol.Focus();
                return;
            }
            if (_token <= 0)
            {
                OmsConfirmBox.Show("Invalid symbol...", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Error, this);
                txtSymbol.Text = "";
                txtSymbol.Focus();
                return;
            }

            // Scrips in series "BE" accept only product CNC.
            var sr = Symbols.Symbols.Series(_token);
            if (sr == "BE")
            {
                if (txtProduct.Text != "CNC")
                {
                    OmsConfirmBox.Show("This scrip is in T2T, CNC orders only allowed", OmsConfirmBox.Buttons.OK,OmsConfirmBox.Icons.Information,this);
                    txtProduct.Focus();
                    return;
                }
            }

            // The asset class decides below whether the entered quantity is counted in lots.
            var assetclass = Symbols.Symbols.AssetClass(_token);
            int.TryParse(assetclass == "COM" ? "1" : Symbols.Symbols.MktLot(_token), out var instrument);
            // The price must sit on the tick grid. For MARKET and SL-M the price is 0.00, which
            // passes.
            var tichsize = Symbols.Symbols.Ticksize(_token);
            if (!ValidateTick(txtPrice.Price,tichsize))
            {
                OmsConfirmBox.Show("The entered text price should be multiple of " + tichsize, OmsConfirmBox.Buttons.OK,this);
                txtPrice.Text = "";
                txtPrice.Focus();
                return;
            }
            float.TryParse(txtTrgPrice.Text.Trim(), out var trgPrice);
            double minlimit = 0, maxlimit = 0;
            // Every SL type needs a non-zero trigger; when it is missing, the trigger box is reset
            // to "0.00".
            if (cboOrderType.SelectedItem.ToString().ToUpper().StartsWith("SL") && trgPrice == 0)
            {
                OmsConfirmBox.Show("Trigger price cannot be 0 for SL Orders", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Exclamation, this);
                txtTrgPrice.Text = "0.00";
                return;
            }

            if (!string.IsNullOrEmpty(_lowDpr)) minlimit = double.Parse(_lowDpr);
            if (!string.IsNullOrEmpty(_highDpr)) maxlimit = double.Parse(_highDpr);
            var format = Symbols.Symbols.PriceFormatString(_token);

            // For a plain SL order the limit must not be worse than the trigger. A buy needs price
            // ≥ trigger, so trigger 100 with price 99 is refused; a sell needs price ≤ trigger.
            if (cboOrderType.SelectedItem.ToString().ToUpper() == "SL")
            {
                float.TryParse(txtPrice.Text.Trim(), out var price);

                if (_buyorSell.StartsWith("B"))
                {
                    if (price < trgPrice)
                    {
                        OmsConfirmBox.Show("The triggger price should be less than limit price", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information, this);
                        txtTrgPrice.Focus();
                        return;
                    }
                }
                else if (_buyorSell.StartsWith("S"))
                {
                    if (price > trgPrice)
                    {
                        OmsConfirmBox.Show(" The triggger price should be greater than the limit price", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information, this);
                        txtTrgPrice.Focus();
                        return;
                    }
                }
            }
            // SL and SL-M triggers must also lie inside the circuit band, with both limits
            // themselves allowed. The check is skipped while either limit is zero or unknown.
            if (cboOrderType.SelectedItem.ToString().ToUpper().StartsWith("SL") && minlimit != 0 && maxlimit != 0)
            {
                if (trgPrice != minlimit && trgPrice != maxlimit)
                {
                    if (trgPrice < minlimit || trgPrice > maxlimit)
                    {
                        OmsConfirmBox.Show("Price range should be within the circuit limits [between "
                                              + string.Format("{0} and ",
                                                  minlimit.ToString(Symbols.Symbols.PriceFormatString(_token))) +
                                              string.Format("{0}", maxlimit.ToString(Symbols.Symbols.PriceFormatString(_token))) + "] ",
                            OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Exclamation, ParentForm);
                        txtTrgPrice.Text = "";
                        txtTrgPrice.Focus();
                        return;
                    }
                }
            }

            // A positive disclosed quantity may not exceed the quantity and must be at least 10%
            // of it on every exchange: a quantity of 50 with 4 disclosed is 8% and is refused.
            float.TryParse(txtDQQty.Text.Trim(), out var dQqty);



            if (dQqty > 0)
            {
                float.TryParse(txtQty.Text.Trim(), out var qty);
                if (dQqty > qty)
                {
                    OmsConfirmBox.Show("Disclosed QTY cannot be greater than QTY. Modify disclosed QTY and try again",OmsConfirmBox.Buttons.OK,OmsConfirmBox.Icons.Error,this);
                    txtDQQty.Text = "0";
                    txtDQQty.Focus();
                    return;
                }
                if (dQqty / qty * 100 < 10)
                {
                    OmsConfirmBox.Show("DQ qty should be minimum 10% of Order ", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Error, this);
                    txtDQQty.Text = "";
                    txtDQQty.Focus();
                    return;
                }
            }

            // From here on, any exception is logged under "Modify order entry request" and
            // IsManualActivity is cleared.
            try
            {
                var currenntoken = _instrumenttoken.Split('|')[0].ToLower();
                // An empty Exchange from the row stops the request.
                if (string.IsNullOrEmpty(Exchange))
                {
                    OmsConfirmBox.Show("Exchange segment is not allowed for the client", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Error, this);
                    return;
                }
                var orderPrice = txtPrice.Price;
                var quantity = txtQty.Text;
                var quantity2 = int.Parse(_qtyTraded) + int.Parse(_qtyRemaining) + (int.Parse(quantity) - int.Parse(_qtyRemaining));
                var unit = Symbols.Symbols.CommodityQuatationUnit(_token);
                if (assetclass != "COM")
                    quantity2 *= instrument;
                var trggPrice = txtTrgPrice.Price;
                var dqQuantity = txtDQQty.Text;
                var validity = cboValidity.SelectedItem.ToString().ToUpper();
                // Maps the selection to the order-type string; every item the combo can show is a
                // key in _orderTypeDict.
                var orderType = _orderTypeDict[cboOrderType.SelectedItem.ToString().ToUpper()];
                string result;
                // The quantity is sent in units. Non-commodity lots are multiplied by the lot
                // size, so 3 × 50 = 150, while COM quantities go as entered.
                var orderQty = int.Parse(txtQty.Text);
                if (assetclass != "COM")
                    orderQty = int.Parse(txtQty.Text) * _mktlot;
                var buysell= _buyorSell.ToUpper().StartsWith("B") ? "Buy" : "Sell";
                
                if ("true".ToUpper() == "TRUE")
                {
                    // The confirmation shows order type, side, symbol name, quantity in units,
                    // price and exchange, with a zero price shown as "MKT". Only an OK answer
                    // continues.
                    var dispPrice = orderPrice.ToString();
                    if (orderPrice == 0)
                    {
                        dispPrice = "MKT";
                    }
                    result = OmsConfirmBox.Show(
                        string.Format("Do you want to modify {0} {1} ", orderType, buysell.ToUpper()) +
                        string.Format("order for \n {0} {1}  qty @ {2} in {3}",Symbols.Symbols.Name(_token),
                          orderQty, dispPrice,
                            Exchange), OmsConfirmBox.Buttons.OKCancel, OmsConfirmBox.Icons.Information,
                            ParentForm).ToString();
                }
                else
                {
                    result = "OK";
                }

                if (result == "OK")
                {
                    if (inputPriceProtectionPerc.Enabled)
                    {
                        var marketProtection = inputPriceProtectionPerc.QtyInt;
                    }

                    if (dateTimePicker.Enabled)
                    {
                        dateTimePicker.Value.ToString("dd-MM-yyyy");
                    }

                    // Converts the selected validity and order type into the enum values
                    // ModifyOrderRequest takes.
                    var validiityType = Helper.GetValidity(cboValidity.SelectedItem?.ToString().ToUpper());
                    var summaryOrderType = Helper.GetOrderTypeEnum(orderType);


                    var tradingSymbol = txtInstrument.Text;
                    int.TryParse(dqQuantity, out var disclosedQuantity);
                    int.TryParse(quantity, out var quantity1);
                    var trigger_price = 0f;
                    float.TryParse(trggPrice.ToString(), out trigger_price);
                    orderType = orderType.Replace("-", "");
                    // Submit is disabled and IsManualActivity is set while the request runs. Both
                    // are reset afterwards, and IsManualActivity is also reset in the outer catch.
                    btnSubmit.Enabled = false;
                    Helper.IsManualActivity = true;
                    
                    // The request carries the quantity in units, validity, price, the order id
                    // from the row, order type, disclosed quantity and trigger price.
                    var request = new ModifyOrderRequest(orderQty, validiityType, (float)orderPrice, _orderNumber,
                        summaryOrderType, disclosedQuantity, trigger_price);

                    try
                    {
                        var apiResponse = new MeltaLor.Models.StandardResponseApiModel();
                        // ModifyOrder returns the order data and reports success and errors
                        // through apiResponse. A failure shows the error content; a success shows
                        // the returned order id.
                        var response = OrdersApiBridge.Instance.ModifyOrder(request, out apiResponse);

                        if (!apiResponse.Success)
                        {
                            OmsConfirmBox.Show($"Failed: {apiResponse.Errors?.ErrorContent}", ParentForm);
                            btnSubmit.Enabled = true;
                        }
                        else
                        {
                            OmsConfirmBox.Show($"Order modified successfully - Order Id: {response?.Data?.OrderId}", ParentForm);
  
                        }
                    }
                    catch (Exception ex)
                    {
                        // A thrown call is logged in full, and the user is only pointed to the
                        // log.
                        btnSubmit.Enabled = true;
                        AppLogs.Logs.Instance.Trace($"Order modify request failed: {ex}");
                        OmsConfirmBox.Show("Failed: Please see the log file for more details", ParentForm);
                    }
                    // Whatever the outcome, the fields are cleared and the order book, trade book
                    // and net positions are asked to refresh. Holdings refresh too when the ticker
                    // is held and the product is not CO. The Thread.Sleep calls block the UI
                    // thread briefly around these events before the form closes.
                    btnSubmit.Enabled = true;
                    ClearControlValues();
                    Thread.Sleep(100);
                    Core.EventManager.Invoke("UpdateOrderBook", "");
                    Core.EventManager.Invoke("UpdateTradeBook", "");
                    Core.EventManager.Invoke("UpdateNetPosistion", "");
                    if (OmsApi.HoldingSymbolList.Contains(Symbols.Symbols.Ticker(_token)) && txtProduct.Text.ToUpper() != "CO")
                    {
                        Core.EventManager.Invoke("UpdateHolding", "");
                    }
                    Thread.Sleep(200);
                    Helper.IsManualActivity = false;
                    Close();
                }
            }
            catch (Exception exception)
            {
                Helper.IsManualActivity = false;
                AppLogs.Logs.Write(exception, "Modify order entry request");
            }
        }

        /// <summary>
        /// Replaces _orderTypeDict with the four types, each mapping to itself; it must run before
        /// Loadordervalues.
        /// </summary>
        private void LoadOrderTypeCombo()
        {
            _orderTypeDict = new Dictionary<string, string>();
            _orderTypeDict.Add("MARKET", "MARKET");
            _orderTypeDict.Add("LIMIT", "LIMIT");
            _orderTypeDict.Add("SL", "SL");
            _orderTypeDict.Add("SL-M", "SL-M");
        }

        /// <summary>
        /// Empties the editable price, quantity, trigger and disclosed fields. Clearing txtQty
        /// raises txtQty_TextChanged.
        /// </summary>
        private void ClearControlValues()
        {
            txtPrice.Text = "";
            txtQty.Text = "";
            txtTrgPrice.Text = "";
            txtDQQty.Text = "";
        }

        /// <summary>
        /// Toggles the brokerage panel; a ▲ in the link means the panel is collapsed. Expanding
        /// refreshes the charges, shows the panel and grows the client area by the panel's height,
        /// and moves the form 40 pixels up when its bottom passes the screen's working area.
        /// Collapsing hides the panel and restores the height; if the form still overflows, its top
        /// is set to the order panel's height plus 40.
        /// </summary>
        private void linkLblBrokerage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var width = panelOrder.Width;
            var height = panelOrder.Height;
            var BrokerageHeight = panelBrokerage.Height;
            if (linkLblBrokerage.Text.Contains("▲"))
            {
                ProcessBrokerageValues();
                linkLblBrokerage.Text = linkLblBrokerage.Text.Replace("▲", "").Trim();
                linkLblBrokerage.Text = linkLblBrokerage.Text + " ▼";
                panelBrokerage.Visible = true;
                ClientSize = new Size(width, height + BrokerageHeight);
                if ((Height + Location.Y) > Screen.FromControl(Core.AppFrame.AppForm).WorkingArea.Bottom)
                {
                    var val = Location.Y - 40;
                    Location = new Point(Location.X, val);
                }

            }
            else
            {
                linkLblBrokerage.Text = linkLblBrokerage.Text.Replace("▼", "").Trim();
                linkLblBrokerage.Text = linkLblBrokerage.Text + " ▲";
                panelBrokerage.Visible = false;
                ClientSize = new Size(width, height);
                if (Height + Location.Y >
                    Screen.FromControl(Core.AppFrame.AppForm).WorkingArea.Bottom)
                {
                    var temp = height + 40;
                    Location = new Point(Location.X, temp);
                }
            }
        }

        /// <summary>
        /// Fetches and shows estimated charges for the current entry, choosing the price by order
        /// type. MARKET, and SL with no price, use the last traded price; SL-M uses the trigger;
        /// other types use the entered price. When price or quantity is not positive, or the
        /// response has no charges, every value is zeroed instead. The quantity sent is txtQty as
        /// typed, which is in lots for non-commodities.
        /// </summary>
        private void ProcessBrokerageValues()
        {
            // Brokerage Changes
            var orderType = cboOrderType.SelectedItem?.ToString() ?? "LIMIT";
            var txtToken = Helper.GetInstruemntToken(_token);
            var price = (float)txtPrice.Price;
            if (orderType.StartsWith("M") || (orderType == "SL" && price <= 0)) // SL, MARKET
                price = float.Parse(Data.Symbol.Value(_token, "SYMBOL_TPRICE"));
            else if (orderType == "SL-M")
                price = (float)txtTrgPrice.Price;
            int.TryParse(txtQty.Text, out var quantity);


            if (price <= 0 || quantity <= 0)
            {
                AppLogs.Logs.Debug("Brokerage Request: Price/Trg Price and Qty should be > 0");
                // Brokerage Changes
                ClearBrokerageValues();
                return;
            }


            var product = txtProduct.Text;
            string apiVersion = "";

            var diffTime = (DateTime.Now - _prevBrokerageApiCalTime).TotalSeconds;
            _prevBrokerageApiCalTime = DateTime.Now;
            

            // Sends token, quantity, product, the upper-cased side, price and an empty API version
            // to BrokerageApiBridge. The call runs on the caller's thread, here a UI event,
            // whenever a field is left or the type changes.
            var response = BrokerageApiBridge.Instance.GetBrokerageDetails(txtToken, quantity, product, _buyorSell.ToUpper(), price, apiVersion);
            if (response?.Data?.Charges == null)
            {
                ClearBrokerageValues();
                return;
            }

            float.TryParse(response.Data.Charges.Total.ToString(), out var totBrkg);
            if (totBrkg > 0 && _isInitialLoad)
            {
                _isInitialLoad = false;
            }
            // Keeps whichever arrow the link shows, so refreshing the charges does not change
            // whether the panel is expanded.
            linkLblBrokerage.Text = linkLblBrokerage.Text.Contains("▲") ? $"Estimated Charges: {totBrkg:N2} ▲" : $"Estimated Charges: {totBrkg:N2} ▼";
            float.TryParse(response.Data.Charges.Brokerage.ToString(), out var brokerage);
            lblBrokerageAmt.Text = brokerage.ToString("N2");
            lblRemarks.Text = totBrkg.ToString("N2");
            // A tax or fee group may be absent from the response; a missing group leaves its label
            // empty rather than zero.
            lblSttTot.Text = response.Data.Charges.Taxes?.Stt.ToString();
            lblGst.Text = response.Data.Charges.Taxes?.Gst.ToString();
            lblStampDuty.Text = response.Data.Charges.Taxes?.StampDuty.ToString();
            lblExgTxnChrg.Text = response.Data.Charges.OtherTaxes?.Transaction.ToString();
            lblSebiChrg.Text = response.Data.Charges.OtherTaxes?.SebiTurnover.ToString();
            lblDpCharge.Text = response.Data.Charges.DpPlan?.MinExpense.ToString();
        }

        /// <summary>
        /// Leaving the price, quantity or trigger field refreshes the charge estimate.
        /// </summary>
        private void txtPrice_Leave(object sender, EventArgs e)
        {
            ProcessBrokerageValues();
        }

        private void txtQty_Leave(object sender, EventArgs e)
        {
            ProcessBrokerageValues();
        }

        private void txtTrgPrice_Leave(object sender, EventArgs e)
        {
            ProcessBrokerageValues();
        }

        /// <summary>
        /// Zeroes every charge label while keeping the link's current arrow.
        /// </summary>
        private void ClearBrokerageValues()
        {
            linkLblBrokerage.Text = linkLblBrokerage.Text.Contains("▲")
                ? "Estimated Charges: 0.00 ▲"
                : "Estimated Charges: 0.00 ▼";
            lblBrokerageAmt.Text = (0.00).ToString("N2");
            lblRemarks.Text = (0.00).ToString("N2");
            lblSttTot.Text = (0.00).ToString("N2");
            lblGst.Text = (0.00).ToString("N2");
            lblStampDuty.Text = (0.00).ToString("N2");
            lblExgTxnChrg.Text = (0.00).ToString("N2");
            lblSebiChrg.Text = (0.00).ToString("N2");
            lblDpCharge.Text = (0.00).ToString("N2");
        }

        /// <summary>
        /// Recomputes whether disclosed quantity is allowed, then enables the validity date only
        /// for GTD or GTC. With the DAY/IOC lists in this form the date stays disabled.
        /// </summary>
        private void cboValidity_SelectedIndexChanged(object sender, EventArgs e)
        {
            ActivateDisclose();
            if (cboValidity.SelectedItem == null) return;
            var valdtySelected = cboValidity.SelectedItem.ToString();
            if (valdtySelected.ToUpper().Equals("GTD") || valdtySelected.ToUpper().Equals("GTC")) //GTC, GTD
            {
                dateTimePicker.Enabled = true;
            }
            else
            {
                dateTimePicker.Enabled = false;
            }
        }

        /// <summary>
        /// Removes the DprUpdate handler the constructors added, so the closed form stops receiving
        /// circuit updates.
        /// </summary>
        private void FrmModifyOrder_FormClosing(object sender, FormClosingEventArgs e)
        {
            Core.EventManager.Remove("DprUpdate", OnDprUpdate);
        }

        /// <summary>
        /// Keeps the caret at the end of the quantity and refreshes the total-units label. While
        /// disclosed quantity is editable, it also rewrites that field from the quantity and
        /// _txtNseDisQty, with an empty quantity giving "0". During loading, OrderTypevalidations
        /// and Loadordervalues write the disclosed quantity again after this runs.
        /// </summary>
        private void txtQty_TextChanged(object sender, EventArgs e)
        {
            // to calculate the discloded quantity
            var res = txtQty.Text.Trim();
            txtQty.Select(res.Length, 0);
            PopulateTotalWeitage();
            if (txtDQQty.Enabled)
            {
                if (!string.IsNullOrEmpty(txtQty.Text))
                {
                    int.TryParse(txtQty.Text, out var qty);
                    double per = _txtNseDisQty / 100;
                    var dqQTY = qty * per;
                    txtDQQty.Text = dqQTY.ToString("N0");
                }
                else
                {
                    txtDQQty.Text = "0";
                }
            }
        }

        /// <summary>
        /// Disclosed quantity is editable only when the first validity entry (DAY) is chosen and
        /// the exchange box's ToString text ends in "cm" or "cde_fo"; IOC always disables it. When
        /// it is disabled, its text becomes "0". This runs on every validity selection change,
        /// which can follow OrderTypevalidations rebinding the validity list.
        /// </summary>
        private void ActivateDisclose()
        {
            txtDQQty.Enabled = cboValidity.SelectedIndex == 0 && (txtExchange.ToString().Trim().EndsWith("cm") || txtExchange.ToString().Trim().EndsWith("cde_fo"));
            if (cboValidity.SelectedItem.ToString().ToUpper() == "IOC")
                txtDQQty.Enabled = false;
            if (!txtDQQty.Enabled) txtDQQty.Text = "0";
        }

        /// <summary>
        /// The Close button only closes the form; nothing is sent.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A new type selection reapplies the field rules, then clears and recomputes the charges
        /// for that type.
        /// </summary>
        private void cboOrderType_SelectedIndexChanged(object sender, EventArgs e)
        {
            OrderTypevalidations();
            ClearBrokerageValues();
            ProcessBrokerageValues();
        }

        /// <summary>
        /// Sets which fields are editable, and what they hold, for the selected order type, then
        /// applies product-specific locks. Every flag is first reset to enabled so nothing carries
        /// over from the previous type, and the selection is recorded in _newordertype for the
        /// submit transition check. The last two statements override the earlier branches: the
        /// trigger is editable exactly for types starting with "SL", and the validity list switches
        /// between _validitySl and _validity.
        /// </summary>
        private void OrderTypevalidations()
        {
            var otype = cboOrderType.SelectedItem.ToString();
            cboOrderType.Enabled = true; txtDQQty.Enabled = true; inputPriceProtectionPerc.Enabled = true;
            txtQty.Enabled = txtPrice.Enabled = true; _newordertype = otype; cboValidity.Enabled = true;
            inputPriceProtectionPerc.Enabled = false;

            // MARKET fixes the price at 0.00 and locks it, drops the trigger and makes price
            // protection available.
            if (otype.StartsWith("M"))
            {
                txtPrice.CanShowError = false;
                txtPrice.ClearError();
                txtPrice.Text = "0.00";
                txtPrice.Enabled = false;
                txtTrgPrice.Enabled = false;
                inputPriceProtectionPerc.Enabled = true;
            }
            else
            {
                txtPrice.CanShowError = true;
                double.TryParse(txtPrice.Text, out var price);
                // A non-market type with no price is seeded from the quote: the ask when
                // _buyorSell is exactly "BUY", otherwise the bid.
                if (price == 0)
                {
                    var mAskBid = _buyorSell == "BUY" ? "SYMBOL_ASK" : "SYMBOL_BID";
                    txtPrice.Text = Data.Symbol.Value(_token, mAskBid);
                }
                // With no symbol loaded, only price and trigger availability are set, and the
                // method returns before the exchange, product and final trigger rules.
                if (txtSymbol.Text == "")
                {
                    txtPrice.Text = "0.00";
                    if (otype.StartsWith("SL-M"))
                    {
                        txtPrice.Enabled = false;
                        txtPrice.Text = "0.00";
                        inputPriceProtectionPerc.Enabled = true;
                    }
                    else txtPrice.Enabled = true;
                    txtTrgPrice.Enabled = !otype.StartsWith("L");
                    return;
                }

                txtPrice.Enabled = true;
                txtTrgPrice.Enabled = true;
                txtDQQty.Enabled = true;
                txtDQQty.Text = "0";
                cboValidity.Enabled = true;
                txtExpiryDate.Enabled = false;

                // LIMIT needs no trigger and SL-M needs no price; the disclosed quantity was
                // already reset to "0" above.
                if (otype.StartsWith("L"))
                {
                    txtTrgPrice.Enabled = false;
                    txtTrgPrice.Text = "0.00";
                }

                if (otype.StartsWith("SL-M"))
                {
                    txtTrgPrice.Enabled = true;
                    txtPrice.Enabled = false;
                    txtPrice.Text = "0.00";
                    inputPriceProtectionPerc.Enabled = true;

                }
            }

            // SelectedText is the highlighted part of the exchange box; when it reads nse_fo or
            // bse_fo, disclosed quantity is locked. Either way the disclosed quantity becomes "0".
            if (txtExchange.SelectedText.ToLower() == "nse_fo" || txtExchange.SelectedText.ToLower() == "bse_fo")
            {
                // disable to check and just change the qty as disclosed qty can be 0 or MarketLot does not apply here
                txtDQQty.Enabled = false;
                txtDQQty.Text = "0";
            }
            else
            {
                txtDQQty.Enabled = true;
                txtDQQty.Text = "0";
            }

            // Product BO keeps its original trigger and locks type, validity, quantity and
            // disclosed quantity. An original LIMIT lets only the price change; an original SL-M
            // lets only the trigger change.
            if (txtProduct.Text.ToUpper() == ("BO"))
            {
                txtTrgPrice.Text = _trgprice;
                cboOrderType.Enabled = false;
                cboValidity.Enabled = false;
                inputPriceProtectionPerc.Enabled = false;
                txtQty.Enabled = false;
                txtDQQty.Enabled = false;

                if (_oldordertype.ToUpper().StartsWith("L"))
                {
                    txtPrice.Enabled = true;
                    txtTrgPrice.Enabled = false;
                }
                if (_oldordertype.ToUpper() == ("SL-M"))
                {
                    txtTrgPrice.Enabled = true;
                    txtPrice.Enabled = false;
                }
            }

            // Product CO keeps its original trigger and locks validity. With LIMIT selected, the
            // trigger is cleared, and the type can still change only for an OPEN order that
            // started as LIMIT. Otherwise the trigger is editable, the price is locked, and the
            // type is locked unless the original was LIMIT. The trigger range is then recomputed,
            // and quantity, disclosed quantity and price protection are locked.
            if (txtProduct.Text.ToUpper() == ("CO"))
            {
                txtTrgPrice.Text = _trgprice;
                cboValidity.Enabled = false;

                if (otype.StartsWith("L"))
                {
                    if (_orderstatus.ToUpper() == "OPEN" &&
                        _oldordertype.StartsWith("L"))
                    {
                        cboOrderType.Enabled = true;
                    }
                    else
                    {
                        cboOrderType.Enabled = false;
                    }
                    txtTrgPrice.Enabled = false;
                    txtTrgPrice.Text = "0.00";
                    txtPrice.Enabled = true;
                }
                else
                {
                    txtTrgPrice.Enabled = true;
                    txtPrice.Enabled = false;
                    if (!_oldordertype.StartsWith("L"))
                    {
                        cboOrderType.Enabled = false;
                    }
                }
                TriggerRange(_buyorSell);
                txtDQQty.Enabled = false;
                inputPriceProtectionPerc.Enabled = false;
                txtQty.Enabled = false;
            }
            txtTrgPrice.Enabled = otype.StartsWith("SL");
            cboValidity.DataSource = otype.StartsWith("SL") ? _validitySl[txtExchange.Text] : _validity[txtExchange.Text];
        }

        private string SetDqQty { set => txtDQQty.Text = value; }

        /// <summary>
        /// Exposes the price text. Writing it sets 4 decimal places for exchange "cds" and 2
        /// otherwise before the text is assigned.
        /// </summary>
        internal string SetPrice
        {
            get => txtPrice.Text;
            set
            {
                if (txtExchange.Text.ToLower() == "cds")
                {
                    txtPrice.DecimalPlace = 4;
                }
                else
                {
                    txtPrice.DecimalPlace = 2;
                }
                txtPrice.Text = value;
            }
        }

        /// <summary>
        /// For CO orders only, fetches the allowed trigger range into _lowtrgprice and
        /// _hightrgprice; the parameter carries the transaction type. With LIMIT selected, the flag
        /// passed is true for a buy; for any other type it is true for anything but a buy. A null
        /// range gives 0 and 0. An order-type combo with no selection throws.
        /// </summary>
        private void TriggerRange(string orderstatus)
        {
            if (txtProduct.Text.ToUpper() != "CO") return;
            var buyOrSell = true;
            if (cboOrderType.SelectedItem.ToString().ToUpper() == "LIMIT")
            {
                buyOrSell = orderstatus.ToUpper() == "BUY";
            }
            else buyOrSell = orderstatus.ToUpper() != "BUY";
            var tuple = TriggerRangeForCo.GetTriggerPriceRange(_token, buyOrSell);
            if (tuple == null)
            {
                _lowtrgprice = 0;
                _hightrgprice = 0;
            }
            else
            {
                _lowtrgprice = tuple.Item1;
                _hightrgprice = tuple.Item2;
            }
        }

        /// <summary>
        /// Trigger text setter with the same 4-or-2 decimal rule as SetPrice.
        /// </summary>
        private string SetTrigPrice
        {
            set
            {
                txtTrgPrice.DecimalPlace = txtExchange.Text.ToLower() == "cds" ? 4 : 2;
                txtTrgPrice.Text = value;
            }
        }

        /// <summary>
        /// Creates the controls, sizes the form to 782 × 200 at (25, 530) and disables the boxes
        /// that only display order details. Both constructors call it before anything touches a
        /// control.
        /// </summary>
        private void Init()
        {
            InitializeComponent();
            Height = 166+34;
            Width = 782;
            Location = new Point(25, 530);
            txtExchange.Enabled = false;
            txtInstrument.Enabled = false;
            txtSeries.Enabled = false;
            txtSymbol.Enabled = false;
            txtOptionType.Enabled = false;
            txtExpiryDate.Enabled = false;
            txtStrikePrice.Enabled = false;
            txtClientID.Enabled = false;
            txtProduct.Enabled = false;
        }

        /// <summary>
        /// Once the form is shown, focus goes to the trigger when the original trigger is positive,
        /// otherwise to the price.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            if (double.Parse(_trgprice) > 0)
                txtTrgPrice.Focus();
            else
                txtPrice.Focus();
        }

        /// <summary>
        /// Disposes the designer components together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer View


        /// <summary>
        /// Designer container that Dispose releases; both CPanel instances are created with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ComboBox cboValidity;
        private Label lblInstrument;
        private Label lblPrice;
        private Label lblSymbol;
        private ComboBox cboOrderType;
        private Label lblTrigPrice;
        private Label lblOptionType;
        private Label lblProduct;
        private Label lblDQQty;
        private Label lblExpiryDate;
        private Label lblQty;
        /// <summary>
        /// Price and trigger are InputPriceUpDown controls whose DecimalPlace and
        /// TickSizeMultiplicationFactor are set at load. Quantity is a plain TextBox, while
        /// disclosed quantity and price protection use InputQtyUpDown.
        /// </summary>
        private InputPriceUpDown txtPrice;
        private Label lblOrderType;
        private FlowLayoutPanel flpOrderType;
        private RadioButton rdoNormalOrder;
        private RadioButton rdoCoverOrder;
        private RadioButton rdoAMOOrder;
        private FlowLayoutPanel flpOrder;
        private RadioButton rdoBuy;
        private RadioButton rdoSell;
        private Label lblStrikePrice;
        private Label lblExchange;
        private Label lblValidity;
        private Label lblSeries;
        private Label lblClientID;
        private Button btnSubmit;
        private Button btnClear;
        private TextBox txtExchange;
        private TextBox txtInstrument;
        private TextBox txtSeries;
        private TextBox txtSymbol;
        private TextBox txtOptionType;
        private TextBox txtExpiryDate;
        private TextBox txtClientID;
        private TextBox txtProduct;
        private TextBox txtQty;
        private TextBox txtStrikePrice;
        /// <summary>
        /// panelOrder and panelBrokerage are both docked to the top. panelBrokerage is added last
        /// and so sits above panelOrder, hidden until the charges link expands it.
        /// </summary>
        private CPanel panelOrder;
        private Label lblPriceProtectionPerc;
        private InputQtyUpDown inputPriceProtectionPerc;
        private DateTimePicker dateTimePicker;
        private Label lblDate;
        private InputQtyUpDown txtDQQty;
        private InputPriceUpDown txtTrgPrice;
        private CPanel panelBrokerage;
        private Label lblRemarks;
        private Label label14;
        private Label lblGst;
        private Label lblDpCharge;
        private Label lblStampDuty;
        private Label lblSebiChrg;
        private Label label12;
        private Label lblExgTxnChrg;
        private Label label11;
        private Label lblSttTot;
        private Label label10;
        private Label lblBrokerageAmt;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        /// <summary>
        /// The ▲ or ▼ suffix on this link's text is the only record of whether the brokerage panel
        /// is expanded.
        /// </summary>
        private LinkLabel linkLblBrokerage;

        /// <summary>
        /// Designer layout code. It creates and places every control and wires the handlers: Leave
        /// on price, quantity and trigger, TextChanged on quantity, both combo selections, Submit,
        /// Close, the charges link and FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panelOrder = new CPanel(components);
            txtTrgPrice = new InputPriceUpDown();
            txtDQQty = new InputQtyUpDown();
            dateTimePicker = new DateTimePicker();
            lblDate = new Label();
            lblPriceProtectionPerc = new Label();
            inputPriceProtectionPerc = new InputQtyUpDown();
            txtStrikePrice = new TextBox();
            txtQty = new TextBox();
            txtProduct = new TextBox();
            txtClientID = new TextBox();
            txtExpiryDate = new TextBox();
            txtOptionType = new TextBox();
            txtSymbol = new TextBox();
            txtSeries = new TextBox();
            txtInstrument = new TextBox();
            txtExchange = new TextBox();
            btnClear = new Button();
            btnSubmit = new Button();
            lblClientID = new Label();
            lblSeries = new Label();
            lblValidity = new Label();
            lblExchange = new Label();
            lblStrikePrice = new Label();
            flpOrder = new FlowLayoutPanel();
            rdoBuy = new RadioButton();
            rdoSell = new RadioButton();
            linkLblBrokerage = new LinkLabel();
            flpOrderType = new FlowLayoutPanel();
            rdoNormalOrder = new RadioButton();
            rdoCoverOrder = new RadioButton();
            rdoAMOOrder = new RadioButton();
            lblOrderType = new Label();
            txtPrice = new InputPriceUpDown();
            lblQty = new Label();
            lblExpiryDate = new Label();
            lblDQQty = new Label();
            lblProduct = new Label();
            lblOptionType = new Label();
            lblTrigPrice = new Label();
            cboOrderType = new ComboBox();
            lblSymbol = new Label();
            lblPrice = new Label();
            lblInstrument = new Label();
            cboValidity = new ComboBox();
            panelBrokerage = new CPanel(components);
            lblRemarks = new Label();
            label14 = new Label();
            lblGst = new Label();
            lblDpCharge = new Label();
            lblStampDuty = new Label();
            lblSebiChrg = new Label();
            label12 = new Label();
            lblExgTxnChrg = new Label();
            label11 = new Label();
            lblSttTot = new Label();
            label10 = new Label();
            lblBrokerageAmt = new Label();
            label6 = new Label();
            label7 = new Label();
            label8 = new Label();
            label9 = new Label();
            panelOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtTrgPrice).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtDQQty).BeginInit();
            ((System.ComponentModel.ISupportInitialize)inputPriceProtectionPerc).BeginInit();
            flpOrder.SuspendLayout();
            flpOrderType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtPrice).BeginInit();
            panelBrokerage.SuspendLayout();
            SuspendLayout();
            // 
            // panelOrder
            // 
            panelOrder.BackColor = Color.CornflowerBlue;
            panelOrder.Controls.Add(txtTrgPrice);
            panelOrder.Controls.Add(txtDQQty);
            panelOrder.Controls.Add(dateTimePicker);
            panelOrder.Controls.Add(lblDate);
            panelOrder.Controls.Add(lblPriceProtectionPerc);
            panelOrder.Controls.Add(inputPriceProtectionPerc);
            panelOrder.Controls.Add(txtStrikePrice);
            panelOrder.Controls.Add(txtQty);
            panelOrder.Controls.Add(txtProduct);
            panelOrder.Controls.Add(txtClientID);
            panelOrder.Controls.Add(txtExpiryDate);
            panelOrder.Controls.Add(txtOptionType);
            panelOrder.Controls.Add(txtSymbol);
            panelOrder.Controls.Add(txtSeries);
            panelOrder.Controls.Add(txtInstrument);
            panelOrder.Controls.Add(txtExchange);
            panelOrder.Controls.Add(btnClear);
            panelOrder.Controls.Add(btnSubmit);
            panelOrder.Controls.Add(lblClientID);
            panelOrder.Controls.Add(lblSeries);
            panelOrder.Controls.Add(lblValidity);
            panelOrder.Controls.Add(lblExchange);
            panelOrder.Controls.Add(lblStrikePrice);
            panelOrder.Controls.Add(flpOrder);
            panelOrder.Controls.Add(flpOrderType);
            panelOrder.Controls.Add(lblOrderType);
            panelOrder.Controls.Add(txtPrice);
            panelOrder.Controls.Add(lblQty);
            panelOrder.Controls.Add(lblExpiryDate);
            panelOrder.Controls.Add(lblDQQty);
            panelOrder.Controls.Add(lblProduct);
            panelOrder.Controls.Add(lblOptionType);
            panelOrder.Controls.Add(lblTrigPrice);
            panelOrder.Controls.Add(cboOrderType);
            panelOrder.Controls.Add(lblSymbol);
            panelOrder.Controls.Add(lblPrice);
            panelOrder.Controls.Add(lblInstrument);
            panelOrder.Controls.Add(cboValidity);
            panelOrder.Dock = DockStyle.Top;
            panelOrder.Location = new Point(0, 67);
            panelOrder.Name = "panelOrder";
            panelOrder.Size = new Size(766, 164);
            panelOrder.TabIndex = 49;
            // 
            // txtTrgPrice
            // 
            txtTrgPrice.CanShowError = false;
            txtTrgPrice.DecimalPlace = 2;
            txtTrgPrice.DecimalPlaces = 2;
            txtTrgPrice.Font = new Font("Arial", 8.25F);
            txtTrgPrice.Location = new Point(324, 97);
            txtTrgPrice.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            txtTrgPrice.Name = "txtTrgPrice";
            txtTrgPrice.Size = new Size(85, 20);
            txtTrgPrice.TabIndex = 17;
            txtTrgPrice.TextAlign = HorizontalAlignment.Right;
            txtTrgPrice.Leave += txtTrgPrice_Leave;
            // 
            // txtDQQty
            // 
            txtDQQty.CanShowError = false;
            txtDQQty.DecimalPlace = 0;
            txtDQQty.Font = new Font("Arial", 8.25F);
            txtDQQty.Location = new Point(422, 97);
            txtDQQty.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            txtDQQty.Name = "txtDQQty";
            txtDQQty.Size = new Size(71, 20);
            txtDQQty.TabIndex = 18;
            txtDQQty.TextAlign = HorizontalAlignment.Right;
            // 
            // dateTimePicker
            // 
            dateTimePicker.CalendarFont = new Font("Arial", 8.25F);
            dateTimePicker.CustomFormat = "dd-MM-yyyy";
            dateTimePicker.Enabled = false;
            dateTimePicker.Font = new Font("Arial", 8.25F);
            dateTimePicker.Format = DateTimePickerFormat.Custom;
            dateTimePicker.Location = new Point(677, 95);
            dateTimePicker.MinDate = new DateTime(2016, 12, 9, 0, 0, 0, 0);
            dateTimePicker.Name = "dateTimePicker";
            dateTimePicker.Size = new Size(86, 20);
            dateTimePicker.TabIndex = 21;
            // 
            // lblDate
            // 
            lblDate.AutoSize = true;
            lblDate.BackColor = Color.CornflowerBlue;
            lblDate.Font = new Font("Arial", 8.25F);
            lblDate.ForeColor = Color.White;
            lblDate.Location = new Point(678, 82);
            lblDate.Name = "lblDate";
            lblDate.Size = new Size(66, 14);
            lblDate.TabIndex = 46;
            lblDate.Text = "Validity Date";
            // 
            // lblPriceProtectionPerc
            // 
            lblPriceProtectionPerc.AutoSize = true;
            lblPriceProtectionPerc.Font = new Font("Arial", 8.25F);
            lblPriceProtectionPerc.ForeColor = Color.White;
            lblPriceProtectionPerc.Location = new Point(87, 82);
            lblPriceProtectionPerc.Name = "lblPriceProtectionPerc";
            lblPriceProtectionPerc.Size = new Size(63, 14);
            lblPriceProtectionPerc.TabIndex = 39;
            lblPriceProtectionPerc.Text = "Price Prot%";
            // 
            // inputPriceProtectionPerc
            // 
            inputPriceProtectionPerc.CanShowError = false;
            inputPriceProtectionPerc.DecimalPlace = 0;
            inputPriceProtectionPerc.Enabled = false;
            inputPriceProtectionPerc.Font = new Font("Arial", 8.25F);
            inputPriceProtectionPerc.Location = new Point(86, 97);
            inputPriceProtectionPerc.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            inputPriceProtectionPerc.Name = "inputPriceProtectionPerc";
            inputPriceProtectionPerc.Size = new Size(71, 20);
            inputPriceProtectionPerc.TabIndex = 14;
            inputPriceProtectionPerc.TextAlign = HorizontalAlignment.Right;
            // 
            // txtStrikePrice
            // 
            txtStrikePrice.Font = new Font("Arial", 8.25F);
            txtStrikePrice.Location = new Point(677, 52);
            txtStrikePrice.Name = "txtStrikePrice";
            txtStrikePrice.Size = new Size(74, 20);
            txtStrikePrice.TabIndex = 12;
            // 
            // txtQty
            // 
            txtQty.Font = new Font("Arial", 8.25F);
            txtQty.Location = new Point(166, 97);
            txtQty.Name = "txtQty";
            txtQty.Size = new Size(67, 20);
            txtQty.TabIndex = 15;
            txtQty.TextAlign = HorizontalAlignment.Right;
            txtQty.TextChanged += txtQty_TextChanged;
            txtQty.Leave += txtQty_Leave;
            // 
            // txtProduct
            // 
            txtProduct.Font = new Font("Arial", 8.25F);
            txtProduct.Location = new Point(499, 97);
            txtProduct.Name = "txtProduct";
            txtProduct.Size = new Size(92, 20);
            txtProduct.TabIndex = 19;
            // 
            // txtClientID
            // 
            txtClientID.Font = new Font("Arial", 8.25F);
            txtClientID.Location = new Point(12, 52);
            txtClientID.Name = "txtClientID";
            txtClientID.Size = new Size(75, 20);
            txtClientID.TabIndex = 5;
            // 
            // txtExpiryDate
            // 
            txtExpiryDate.Font = new Font("Arial", 8.25F);
            txtExpiryDate.Location = new Point(579, 52);
            txtExpiryDate.Name = "txtExpiryDate";
            txtExpiryDate.Size = new Size(92, 20);
            txtExpiryDate.TabIndex = 11;
            // 
            // txtOptionType
            // 
            txtOptionType.Font = new Font("Arial", 8.25F);
            txtOptionType.Location = new Point(499, 52);
            txtOptionType.Name = "txtOptionType";
            txtOptionType.Size = new Size(70, 20);
            txtOptionType.TabIndex = 10;
            // 
            // txtSymbol
            // 
            txtSymbol.Font = new Font("Arial", 8.25F);
            txtSymbol.Location = new Point(331, 52);
            txtSymbol.Name = "txtSymbol";
            txtSymbol.Size = new Size(162, 20);
            txtSymbol.TabIndex = 9;
            // 
            // txtSeries
            // 
            txtSeries.Font = new Font("Arial", 8.25F);
            txtSeries.Location = new Point(273, 52);
            txtSeries.Name = "txtSeries";
            txtSeries.Size = new Size(52, 20);
            txtSeries.TabIndex = 8;
            // 
            // txtInstrument
            // 
            txtInstrument.Font = new Font("Arial", 8.25F);
            txtInstrument.Location = new Point(183, 52);
            txtInstrument.Name = "txtInstrument";
            txtInstrument.Size = new Size(84, 20);
            txtInstrument.TabIndex = 7;
            // 
            // txtExchange
            // 
            txtExchange.Font = new Font("Arial", 8.25F);
            txtExchange.Location = new Point(91, 52);
            txtExchange.Name = "txtExchange";
            txtExchange.Size = new Size(86, 20);
            txtExchange.TabIndex = 6;
            // 
            // btnClear
            // 
            btnClear.BackColor = Color.CornflowerBlue;
            btnClear.Font = new Font("Arial", 8.25F);
            btnClear.ForeColor = Color.White;
            btnClear.Location = new Point(596, 126);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size(75, 28);
            btnClear.TabIndex = 22;
            btnClear.Text = "Close";
            btnClear.UseVisualStyleBackColor = false;
            btnClear.Click += btnClear_Click;
            // 
            // btnSubmit
            // 
            btnSubmit.BackColor = Color.CornflowerBlue;
            btnSubmit.Font = new Font("Arial", 8.25F);
            btnSubmit.ForeColor = Color.White;
            btnSubmit.Location = new Point(677, 126);
            btnSubmit.Name = "btnSubmit";
            btnSubmit.Size = new Size(75, 28);
            btnSubmit.TabIndex = 23;
            btnSubmit.Text = "Submit";
            btnSubmit.UseVisualStyleBackColor = false;
            btnSubmit.Click += btnSubmit_Click;
            // 
            // lblClientID
            // 
            lblClientID.AutoSize = true;
            lblClientID.Font = new Font("Arial", 8.25F);
            lblClientID.ForeColor = Color.White;
            lblClientID.Location = new Point(12, 35);
            lblClientID.Name = "lblClientID";
            lblClientID.Size = new Size(45, 14);
            lblClientID.TabIndex = 30;
            lblClientID.Text = "Client ID";
            // 
            // lblSeries
            // 
            lblSeries.AutoSize = true;
            lblSeries.Font = new Font("Arial", 8.25F);
            lblSeries.ForeColor = Color.White;
            lblSeries.Location = new Point(272, 38);
            lblSeries.Margin = new Padding(2, 0, 0, 0);
            lblSeries.Name = "lblSeries";
            lblSeries.Size = new Size(38, 14);
            lblSeries.TabIndex = 33;
            lblSeries.Text = "Series";
            // 
            // lblValidity
            // 
            lblValidity.AutoSize = true;
            lblValidity.BackColor = Color.CornflowerBlue;
            lblValidity.Font = new Font("Arial", 8.25F);
            lblValidity.ForeColor = Color.White;
            lblValidity.Location = new Point(593, 82);
            lblValidity.Name = "lblValidity";
            lblValidity.Size = new Size(41, 14);
            lblValidity.TabIndex = 45;
            lblValidity.Text = "Validity";
            // 
            // lblExchange
            // 
            lblExchange.AutoSize = true;
            lblExchange.Font = new Font("Arial", 8.25F);
            lblExchange.ForeColor = Color.White;
            lblExchange.Location = new Point(88, 35);
            lblExchange.Name = "lblExchange";
            lblExchange.Size = new Size(73, 14);
            lblExchange.TabIndex = 31;
            lblExchange.Text = "ExchSegment";
            // 
            // lblStrikePrice
            // 
            lblStrikePrice.AutoSize = true;
            lblStrikePrice.Font = new Font("Arial", 8.25F);
            lblStrikePrice.ForeColor = Color.White;
            lblStrikePrice.Location = new Point(674, 38);
            lblStrikePrice.Name = "lblStrikePrice";
            lblStrikePrice.Size = new Size(61, 14);
            lblStrikePrice.TabIndex = 37;
            lblStrikePrice.Text = "Strike Price";
            // 
            // flpOrder
            // 
            flpOrder.BackColor = Color.RoyalBlue;
            flpOrder.Controls.Add(linkLblBrokerage);
            flpOrder.Controls.Add(rdoSell);
            flpOrder.Controls.Add(rdoBuy);
            flpOrder.FlowDirection = FlowDirection.RightToLeft;
            flpOrder.Font = new Font("Arial", 8.25F);
            flpOrder.Location = new Point(375, 7);
            flpOrder.Margin = new Padding(0);
            flpOrder.Name = "flpOrder";
            flpOrder.Size = new Size(378, 25);
            flpOrder.TabIndex = 40;
            // 
            // rdoBuy
            // 
            rdoBuy.AutoSize = true;
            rdoBuy.Font = new Font("Arial", 8.25F);
            rdoBuy.ForeColor = Color.White;
            rdoBuy.Location = new Point(20, 3);
            rdoBuy.Name = "rdoBuy";
            rdoBuy.Size = new Size(44, 18);
            rdoBuy.TabIndex = 3;
            rdoBuy.TabStop = true;
            rdoBuy.Text = "Buy";
            rdoBuy.UseVisualStyleBackColor = true;
            rdoBuy.Visible = false;
            // 
            // rdoSell
            // 
            rdoSell.AutoSize = true;
            rdoSell.Font = new Font("Arial", 8.25F);
            rdoSell.ForeColor = Color.White;
            rdoSell.Location = new Point(70, 3);
            rdoSell.Name = "rdoSell";
            rdoSell.Padding = new Padding(10, 0, 0, 0);
            rdoSell.Size = new Size(52, 18);
            rdoSell.TabIndex = 4;
            rdoSell.TabStop = true;
            rdoSell.Text = "Sell";
            rdoSell.UseVisualStyleBackColor = true;
            rdoSell.Visible = false;
            // 
            // linkLblBrokerage
            // 
            linkLblBrokerage.Anchor = AnchorStyles.Left;
            linkLblBrokerage.AutoSize = true;
            linkLblBrokerage.Font = new Font("Arial", 8.5F, FontStyle.Bold);
            linkLblBrokerage.ImageAlign = ContentAlignment.MiddleRight;
            linkLblBrokerage.LinkBehavior = LinkBehavior.HoverUnderline;
            linkLblBrokerage.LinkColor = Color.White;
            linkLblBrokerage.Location = new Point(215, 6);
            linkLblBrokerage.Margin = new Padding(90, 3, 3, 0);
            linkLblBrokerage.Name = "linkLblBrokerage";
            linkLblBrokerage.Size = new Size(160, 15);
            linkLblBrokerage.TabIndex = 5;
            linkLblBrokerage.TabStop = true;
            linkLblBrokerage.Text = "Estimated Charges: 0.00 ▲";
            linkLblBrokerage.LinkClicked += linkLblBrokerage_LinkClicked;
            // 
            // flpOrderType
            // 
            flpOrderType.BackColor = Color.RoyalBlue;
            flpOrderType.Controls.Add(rdoNormalOrder);
            flpOrderType.Controls.Add(rdoCoverOrder);
            flpOrderType.Controls.Add(rdoAMOOrder);
            flpOrderType.Font = new Font("Arial", 8.25F);
            flpOrderType.Location = new Point(12, 7);
            flpOrderType.Margin = new Padding(0);
            flpOrderType.Name = "flpOrderType";
            flpOrderType.Size = new Size(364, 25);
            flpOrderType.TabIndex = 39;
            // 
            // rdoNormalOrder
            // 
            rdoNormalOrder.AutoSize = true;
            rdoNormalOrder.Checked = true;
            rdoNormalOrder.Font = new Font("Arial", 8.25F);
            rdoNormalOrder.ForeColor = Color.White;
            rdoNormalOrder.Location = new Point(3, 3);
            rdoNormalOrder.Name = "rdoNormalOrder";
            rdoNormalOrder.Size = new Size(58, 18);
            rdoNormalOrder.TabIndex = 0;
            rdoNormalOrder.TabStop = true;
            rdoNormalOrder.Text = "Normal";
            rdoNormalOrder.UseVisualStyleBackColor = true;
            rdoNormalOrder.Visible = false;
            // 
            // rdoCoverOrder
            // 
            rdoCoverOrder.AutoSize = true;
            rdoCoverOrder.Enabled = false;
            rdoCoverOrder.Font = new Font("Arial", 8.25F);
            rdoCoverOrder.ForeColor = Color.White;
            rdoCoverOrder.Location = new Point(67, 3);
            rdoCoverOrder.Name = "rdoCoverOrder";
            rdoCoverOrder.Padding = new Padding(10, 0, 0, 0);
            rdoCoverOrder.Size = new Size(64, 18);
            rdoCoverOrder.TabIndex = 1;
            rdoCoverOrder.Text = "Cover";
            rdoCoverOrder.UseVisualStyleBackColor = true;
            rdoCoverOrder.Visible = false;
            // 
            // rdoAMOOrder
            // 
            rdoAMOOrder.AutoSize = true;
            rdoAMOOrder.Font = new Font("Arial", 8.25F);
            rdoAMOOrder.ForeColor = Color.White;
            rdoAMOOrder.Location = new Point(137, 3);
            rdoAMOOrder.Name = "rdoAMOOrder";
            rdoAMOOrder.Padding = new Padding(10, 0, 0, 0);
            rdoAMOOrder.Size = new Size(59, 18);
            rdoAMOOrder.TabIndex = 2;
            rdoAMOOrder.Text = "AMO";
            rdoAMOOrder.UseVisualStyleBackColor = true;
            rdoAMOOrder.Visible = false;
            // 
            // lblOrderType
            // 
            lblOrderType.AutoSize = true;
            lblOrderType.Font = new Font("Arial", 8.25F);
            lblOrderType.ForeColor = Color.White;
            lblOrderType.Location = new Point(8, 82);
            lblOrderType.Name = "lblOrderType";
            lblOrderType.Size = new Size(61, 14);
            lblOrderType.TabIndex = 38;
            lblOrderType.Text = "Order Type";
            // 
            // txtPrice
            // 
            txtPrice.CanShowError = false;
            txtPrice.DecimalPlace = 2;
            txtPrice.DecimalPlaces = 2;
            txtPrice.Font = new Font("Arial", 8.25F);
            txtPrice.Location = new Point(238, 98);
            txtPrice.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            txtPrice.Name = "txtPrice";
            txtPrice.Size = new Size(80, 20);
            txtPrice.TabIndex = 16;
            txtPrice.TextAlign = HorizontalAlignment.Right;
            txtPrice.Leave += txtPrice_Leave;
            // 
            // lblQty
            // 
            lblQty.AutoSize = true;
            lblQty.Font = new Font("Arial", 8.25F);
            lblQty.ForeColor = Color.White;
            lblQty.Location = new Point(163, 82);
            lblQty.Name = "lblQty";
            lblQty.Size = new Size(70, 14);
            lblQty.TabIndex = 40;
            lblQty.Text = "Qty(Total Wt)";
            // 
            // lblExpiryDate
            // 
            lblExpiryDate.AutoSize = true;
            lblExpiryDate.Font = new Font("Arial", 8.25F);
            lblExpiryDate.ForeColor = Color.White;
            lblExpiryDate.Location = new Point(576, 38);
            lblExpiryDate.Name = "lblExpiryDate";
            lblExpiryDate.Size = new Size(62, 14);
            lblExpiryDate.TabIndex = 36;
            lblExpiryDate.Text = "Expiry Date";
            // 
            // lblDQQty
            // 
            lblDQQty.AutoSize = true;
            lblDQQty.Font = new Font("Arial", 8.25F);
            lblDQQty.ForeColor = Color.White;
            lblDQQty.Location = new Point(422, 82);
            lblDQQty.Name = "lblDQQty";
            lblDQQty.Size = new Size(42, 14);
            lblDQQty.TabIndex = 43;
            lblDQQty.Text = "DQ Qty";
            // 
            // lblProduct
            // 
            lblProduct.AutoSize = true;
            lblProduct.Font = new Font("Arial", 8.25F);
            lblProduct.ForeColor = Color.White;
            lblProduct.Location = new Point(502, 82);
            lblProduct.Name = "lblProduct";
            lblProduct.Size = new Size(44, 14);
            lblProduct.TabIndex = 44;
            lblProduct.Text = "Product";
            // 
            // lblOptionType
            // 
            lblOptionType.AutoSize = true;
            lblOptionType.Font = new Font("Arial", 8.25F);
            lblOptionType.ForeColor = Color.White;
            lblOptionType.Location = new Point(496, 38);
            lblOptionType.Name = "lblOptionType";
            lblOptionType.Size = new Size(50, 14);
            lblOptionType.TabIndex = 35;
            lblOptionType.Text = "Opt Type";
            // 
            // lblTrigPrice
            // 
            lblTrigPrice.AutoSize = true;
            lblTrigPrice.Font = new Font("Arial", 8.25F);
            lblTrigPrice.ForeColor = Color.White;
            lblTrigPrice.Location = new Point(321, 82);
            lblTrigPrice.Name = "lblTrigPrice";
            lblTrigPrice.Size = new Size(53, 14);
            lblTrigPrice.TabIndex = 42;
            lblTrigPrice.Text = "Trg. Price";
            // 
            // cboOrderType
            // 
            cboOrderType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboOrderType.Font = new Font("Arial", 8.25F);
            cboOrderType.FormattingEnabled = true;
            cboOrderType.Location = new Point(11, 97);
            cboOrderType.Margin = new Padding(2, 3, 0, 3);
            cboOrderType.Name = "cboOrderType";
            cboOrderType.Size = new Size(72, 22);
            cboOrderType.TabIndex = 13;
            cboOrderType.SelectedIndexChanged += cboOrderType_SelectedIndexChanged;
            // 
            // lblSymbol
            // 
            lblSymbol.AutoSize = true;
            lblSymbol.Font = new Font("Arial", 8.25F);
            lblSymbol.ForeColor = Color.White;
            lblSymbol.Location = new Point(334, 38);
            lblSymbol.Name = "lblSymbol";
            lblSymbol.Size = new Size(42, 14);
            lblSymbol.TabIndex = 34;
            lblSymbol.Text = "Symbol";
            // 
            // lblPrice
            // 
            lblPrice.AutoSize = true;
            lblPrice.Font = new Font("Arial", 8.25F);
            lblPrice.ForeColor = Color.White;
            lblPrice.Location = new Point(239, 82);
            lblPrice.Name = "lblPrice";
            lblPrice.Size = new Size(31, 14);
            lblPrice.TabIndex = 41;
            lblPrice.Text = "Price";
            // 
            // lblInstrument
            // 
            lblInstrument.AutoSize = true;
            lblInstrument.Font = new Font("Arial", 8.25F);
            lblInstrument.ForeColor = Color.White;
            lblInstrument.Location = new Point(183, 38);
            lblInstrument.Name = "lblInstrument";
            lblInstrument.Size = new Size(57, 14);
            lblInstrument.TabIndex = 32;
            lblInstrument.Text = "Instrument";
            // 
            // cboValidity
            // 
            cboValidity.DropDownStyle = ComboBoxStyle.DropDownList;
            cboValidity.Font = new Font("Arial", 8.25F);
            cboValidity.FormattingEnabled = true;
            cboValidity.Location = new Point(596, 95);
            cboValidity.Margin = new Padding(2, 3, 0, 3);
            cboValidity.Name = "cboValidity";
            cboValidity.Size = new Size(75, 22);
            cboValidity.TabIndex = 20;
            cboValidity.SelectedIndexChanged += cboValidity_SelectedIndexChanged;
            // 
            // panelBrokerage
            // 
            panelBrokerage.BackColor = Color.DodgerBlue;
            panelBrokerage.Controls.Add(lblRemarks);
            panelBrokerage.Controls.Add(label14);
            panelBrokerage.Controls.Add(lblGst);
            panelBrokerage.Controls.Add(lblDpCharge);
            panelBrokerage.Controls.Add(lblStampDuty);
            panelBrokerage.Controls.Add(lblSebiChrg);
            panelBrokerage.Controls.Add(label12);
            panelBrokerage.Controls.Add(lblExgTxnChrg);
            panelBrokerage.Controls.Add(label11);
            panelBrokerage.Controls.Add(lblSttTot);
            panelBrokerage.Controls.Add(label10);
            panelBrokerage.Controls.Add(lblBrokerageAmt);
            panelBrokerage.Controls.Add(label6);
            panelBrokerage.Controls.Add(label7);
            panelBrokerage.Controls.Add(label8);
            panelBrokerage.Controls.Add(label9);
            panelBrokerage.Dock = DockStyle.Top;
            panelBrokerage.Font = new Font("Arial", 9F);
            panelBrokerage.ForeColor = Color.White;
            panelBrokerage.Location = new Point(0, 0);
            panelBrokerage.Name = "panelBrokerage";
            panelBrokerage.Size = new Size(766, 67);
            panelBrokerage.TabIndex = 53;
            panelBrokerage.Visible = false;
            // 
            // lblRemarks
            // 
            lblRemarks.AutoSize = true;
            lblRemarks.Location = new Point(690, 41);
            lblRemarks.Name = "lblRemarks";
            lblRemarks.Size = new Size(55, 15);
            lblRemarks.TabIndex = 39;
            lblRemarks.Text = "0,000.00";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(529, 41);
            label14.Name = "label14";
            label14.Size = new Size(155, 15);
            label14.TabIndex = 38;
            label14.Text = "TOTAL TAXES && CHARGES";
            // 
            // lblGst
            // 
            lblGst.AutoSize = true;
            lblGst.Location = new Point(456, 41);
            lblGst.Name = "lblGst";
            lblGst.Size = new Size(55, 15);
            lblGst.TabIndex = 37;
            lblGst.Text = "0,000.00";
            // 
            // lblDpCharge
            // 
            lblDpCharge.AutoSize = true;
            lblDpCharge.Location = new Point(260, 41);
            lblDpCharge.Name = "lblDpCharge";
            lblDpCharge.Size = new Size(55, 15);
            lblDpCharge.TabIndex = 36;
            lblDpCharge.Text = "0,000.00";
            // 
            // lblStampDuty
            // 
            lblStampDuty.AutoSize = true;
            lblStampDuty.Location = new Point(105, 41);
            lblStampDuty.Name = "lblStampDuty";
            lblStampDuty.Size = new Size(55, 15);
            lblStampDuty.TabIndex = 35;
            lblStampDuty.Text = "0,000.00";
            // 
            // lblSebiChrg
            // 
            lblSebiChrg.AutoSize = true;
            lblSebiChrg.Location = new Point(690, 16);
            lblSebiChrg.Name = "lblSebiChrg";
            lblSebiChrg.Size = new Size(55, 15);
            lblSebiChrg.TabIndex = 34;
            lblSebiChrg.Text = "0,000.00";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(529, 16);
            label12.Name = "label12";
            label12.Size = new Size(116, 15);
            label12.TabIndex = 33;
            label12.Text = "SEBI Turnover Fees";
            // 
            // lblExgTxnChrg
            // 
            lblExgTxnChrg.AutoSize = true;
            lblExgTxnChrg.Location = new Point(456, 16);
            lblExgTxnChrg.Name = "lblExgTxnChrg";
            lblExgTxnChrg.Size = new Size(55, 15);
            lblExgTxnChrg.TabIndex = 32;
            lblExgTxnChrg.Text = "0,000.00";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(330, 16);
            label11.Name = "label11";
            label11.Size = new Size(123, 15);
            label11.TabIndex = 31;
            label11.Text = "Transaction Charges";
            // 
            // lblSttTot
            // 
            lblSttTot.AutoSize = true;
            lblSttTot.Location = new Point(260, 16);
            lblSttTot.Name = "lblSttTot";
            lblSttTot.Size = new Size(55, 15);
            lblSttTot.TabIndex = 30;
            lblSttTot.Text = "0,000.00";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(177, 16);
            label10.Name = "label10";
            label10.Size = new Size(55, 15);
            label10.TabIndex = 29;
            label10.Text = "STT/CTT";
            // 
            // lblBrokerageAmt
            // 
            lblBrokerageAmt.AutoSize = true;
            lblBrokerageAmt.Location = new Point(105, 16);
            lblBrokerageAmt.Name = "lblBrokerageAmt";
            lblBrokerageAmt.Size = new Size(55, 15);
            lblBrokerageAmt.TabIndex = 28;
            lblBrokerageAmt.Text = "0,000.00";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(12, 16);
            label6.Name = "label6";
            label6.Size = new Size(64, 15);
            label6.TabIndex = 0;
            label6.Text = "Brokerage";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(177, 41);
            label7.Name = "label7";
            label7.Size = new Size(75, 15);
            label7.TabIndex = 27;
            label7.Text = "DP Charges";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(12, 41);
            label8.Name = "label8";
            label8.Size = new Size(70, 15);
            label8.TabIndex = 27;
            label8.Text = "Stamp Duty";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(330, 41);
            label9.Name = "label9";
            label9.Size = new Size(31, 15);
            label9.TabIndex = 27;
            label9.Text = "GST";
            // 
            // FrmModifyOrder
            // 
            AcceptButton = btnSubmit;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(766, 231);
            Controls.Add(panelOrder);
            Controls.Add(panelBrokerage);
            Font = new Font("Arial", 9F, FontStyle.Bold);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmModifyOrder";
            StartPosition = FormStartPosition.Manual;
            FormClosing += FrmModifyOrder_FormClosing;
            panelOrder.ResumeLayout(false);
            panelOrder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)txtTrgPrice).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtDQQty).EndInit();
            ((System.ComponentModel.ISupportInitialize)inputPriceProtectionPerc).EndInit();
            flpOrder.ResumeLayout(false);
            flpOrder.PerformLayout();
            flpOrderType.ResumeLayout(false);
            flpOrderType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)txtPrice).EndInit();
            panelBrokerage.ResumeLayout(false);
            panelBrokerage.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
    }
}
