/*
 * Shows a window for changing a pending order chosen from an order-grid row. The constructors read
 * the row's cells by column name into string fields, fill the complexity, order-type and validity
 * combos from tables keyed by exchange, and enable or lock each input by order type and product
 * through OrderTypevalidations. While the form is open, EventManager subscriptions keep the price
 * caption current ("UpdateSym") and store circuit limits ("DprUpdate"). btnSubmit_Click runs a
 * chain of checks, each of which shows a message and returns early on failure, then sends a
 * ModifyOrderRequest through OrdersApiBridge, raises "UpdateOrderBook" and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AppLogs;
using Core;
using Data;
using MeltaLor.Models;
using Symbols;
using MeltaLor;
using UpstoxClient.Model;

namespace MeltaLor
{
    public partial class FrmNewModifyorder : WSForm
    {
        /// <summary>
        /// Windows key-up message identifier; ProcessKeyPreview compares incoming messages with it
        /// so Escape closes the form when the key is released.
        /// </summary>
        private const int WM_KEYUP = 0x0101;
        /// <summary>
        /// btnSubmit_Click compares this constant with "TRUE", so the confirmation box before
        /// sending is shown on every submit that reaches that point.
        /// </summary>
        private const string ShowConfirmBoxes = "TRUE";

        /// <summary>
        /// Parsed from the row's "Token" cell; it is the key for every Symbols and Data.Symbol
        /// lookup in this form.
        /// </summary>
        private int _token;
        /// <summary>
        /// Disclosed-quantity percentage read from preference entry 11; txtQty_TextChanged
        /// multiplies the quantity by it divided by 100. It stays 0 when the preference list is
        /// null or has fewer than 19 entries.
        /// </summary>
        private int _txtNseDisQty;
        /// <summary>
        /// Lower trigger bound from TriggerRangeForCo. It is set to 0 together with _hightrgprice
        /// when no range is returned, and because submit requires _hightrgprice &gt; 0, the CO/BO
        /// range check is then skipped.
        /// </summary>
        private double _lowtrgprice;
        private double _hightrgprice;
        /// <summary>
        /// Assigned only by the two-argument constructor; OnHandleDestroyed focuses its parent when
        /// it is not null.
        /// </summary>
        private OrderBookUC _orderBookUc;

        /// <summary>
        /// Enabled at the end of the submit path; timer_Tick, when it runs, raises
        /// "UpdateOrderBook" and switches the timer off again.
        /// </summary>
        private readonly Timer _t = new Timer();
        /// <summary>
        /// Maps combo order types to short codes. LoadOrderTypeCombo rebuilds it, and
        /// Loadordervalues uses it only to check that the row's order type is a known key.
        /// </summary>
        private Dictionary<string, string> _orderTypeDict = new Dictionary<string, string>();

        /// <summary>
        /// Static, so every instance of the form shares one list; LoadOrderTypeCombo replaces it
        /// and binds it as Cbocomplexity's data source.
        /// </summary>
        private static List<string> _complexity = new List<string>();

        /// <summary>
        /// Validity choices used by OrderTypevalidations when the selected order type starts with
        /// "SL" (SL and SL-M). An Exchange value that is not NSE, BSE or MCX makes the indexer
        /// throw KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, string[]> _validitySl = new Dictionary<string, string[]>()
        {
            {"NSE", new[] {"DAY","IOC"}},
            {"BSE", new[] {"DAY","IOC"}},
            {"MCX", new[] {"DAY","IOC"}}


        };

        /// <summary>
        /// Validity choices for the other order types; Loadvalidity also binds it when the row is
        /// first loaded.
        /// </summary>
        private readonly Dictionary<string, string[]> _validity = new Dictionary<string, string[]>()
        {
            {"NSE", new[] {"DAY","IOC"}},
            {"BSE", new[] {"DAY","IOC"}},
            {"MCX", new[] {"DAY","IOC"}}

        };


        /// <summary>
        /// Order types offered in cboOrderType for each exchange; BSE has no SL-M entry.
        /// </summary>
        private readonly Dictionary<string, string[]> _orderDuration = new Dictionary<string, string[]>()
        {
            {"NSE", new[] {"LIMIT", "MARKET", "SL","SL-M"}},
            {"BSE", new[] {"LIMIT", "MARKET", "SL"}},
            {"MCX", new[] {"LIMIT", "MARKET", "SL", "SL-M"}}
        };

         /// <summary>
         /// Keyed first by exchange and then by a validity, and each inner entry lists DAY and IOC.
         /// </summary>
         private readonly Dictionary<string, Dictionary<string, string[]>> _modifyOrderduration =
             new Dictionary<string, Dictionary<string, string[]>>()
             {
                 {
                     "NSE", new Dictionary<string, string[]>()
                     {
                         {"DAY", new[] {"DAY", "IOC"}}
                     }
                 },
                 {
                     "BSE", new Dictionary<string, string[]>()
                     {
                         {"DAY", new[] {"DAY", "IOC"}}
                     }
                 },
                 {
                     "MCX", new Dictionary<string, string[]>()
                     {
                         {"DAY", new[] {"DAY", "IOC"}}
                     }
                 }
             };

        /// <summary>
        /// Keyed by exchange and then by an order type, and each entry lists order types. For BSE
        /// and MCX, LIMIT and MARKET map only to LIMIT and MARKET, while SL and SL-M map to longer
        /// lists.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string[]>> _modifyOrdertypes =
            new Dictionary<string, Dictionary<string, string[]>>()
            {
                {
                    "NSE", new Dictionary<string, string[]>()
                    {
                        {"LIMIT", new[] {"LIMIT", "MARKET", "SL", "SL-M"}},
                        {"MARKET", new[] {"LIMIT", "MARKET", "SL", "SL-M"}},
                        {"SL", new[] {"LIMIT", "MARKET", "SL", "SL-M"}},
                        {"SL-M", new[] {"LIMIT", "MARKET", "SL", "SL-M"}}
                    }
                },
                {
                    "BSE", new Dictionary<string, string[]>()
                    {
                        {"LIMIT", new[] {"LIMIT", "MARKET"}},
                        {"MARKET", new[] {"LIMIT", "MARKET"}},
                        {"SL", new[] {"LIMIT", "MARKET", "SL"}},
                        {"SL-M", new[] {"LIMIT", "MARKET", "SL"}}
                    }
                },
                {
                    "MCX", new Dictionary<string, string[]>()
                    {
                        {"LIMIT", new[] {"LIMIT", "MARKET"}},
                        {"MARKET", new[] {"LIMIT", "MARKET"}},
                        {"SL", new[] {"LIMIT", "MARKET", "SL","SL-M"}},
                        {"SL-M", new[] {"LIMIT", "MARKET", "SL","SL-M"}}
                    }
                },
            };

        /// <summary>
        /// Minimum disclosed-quantity percentage per exchange for the band check in
        /// btnSubmit_Click; for example MCX 25 with quantity 100 rejects any non-zero DQ below 25.
        /// </summary>
        private readonly Dictionary<string, int> _dqqtyperc = new Dictionary<string, int>()
        {
            {"NSE", 10},
            {"BSE",10 },
            {"MCX", 25}
        };

        /// <summary>
        /// The row's order type when it is a key of _orderTypeDict, otherwise null, because
        /// FirstOrDefault on a dictionary yields a default pair whose Key is null. BO and CO rules
        /// in OrderTypevalidations test its prefix.
        /// </summary>
        private string _oldordertype = "";
        /// <summary>
        /// Refreshed from the current cboOrderType selection on each OrderTypevalidations run.
        /// </summary>
        private string _newordertype = "";
        private string _oldvalidity = "";
        /// <summary>
        /// Low and high circuit limits as text, set by OnDprUpdate from a "low-high" string. They
        /// stay empty until the first update, and submit skips circuit checks while either parses
        /// to 0.
        /// </summary>
        private string _lowDpr = "";
        private string _highDpr = "";

        /// <summary>
        /// Taken from the "order_id" cell and sent as the order identifier in ModifyOrderRequest.
        /// </summary>
        private string _orderNumber = "";
        /// <summary>
        /// Pending quantity from the "pending_quantity" cell with thousands separators removed,
        /// e.g. "1,200" becomes "1200".
        /// </summary>
        private string _qtyRemaining = "";
        private string _disQtyRemain = "";
        /// <summary>
        /// Total order quantity from the "quantity" cell, commas removed; it enters the orderQty
        /// sum in btnSubmit_Click.
        /// </summary>
        private string _qtyTraded = "";
        /// <summary>
        /// Transaction side from the row. "B" or "S" select the radio button, window colour,
        /// LTP-distance rule and trigger-versus-limit rule.
        /// </summary>
        private string _buyorSell = "";
        private string _orderstatus = "";
        /// <summary>
        /// Raw trigger price from the row. Several places pass it to double.Parse, so text that
        /// does not parse as a number throws FormatException there.
        /// </summary>
        private string _trgprice = "";
        private string _price = "";

        /// <summary>
        /// Exchange from the row. It indexes the exchange-keyed tables and is compared with
        /// lowercase segment names in the disclosed-quantity rules.
        /// </summary>
        private string Exchange = "";
        private readonly List<string> ModifyAllowdot = new List<string>();
        private string _strStrTrgSeqNo = "";
        private string _ordertype = "";
        /// <summary>
        /// Segment from the row. A leading "D" disables disclosed quantity, the name is parsed as a
        /// tick-size enum, and "EQUITY" keeps the plain "Qty" label.
        /// </summary>
        private String _segment = "";
        /// <summary>
        /// The part before the first '|' is lowercased and shown in the confirmation text.
        /// </summary>
        private String _instrumenttoken = "";
        /// <summary>
        /// Percentage per instrument name used for the LIMIT-price distance warning. It is assigned
        /// only after Loadordervalues has run, so it is empty while the row is being loaded.
        /// </summary>
        private Dictionary<string, int> ExchRegulatoryper=new Dictionary<string, int>();


        /// <summary>
        /// Order matters here: the designer controls must exist before Init, and the combo tables
        /// must exist before Loadordervalues reads the row into them. Every cell is read by column
        /// name, so a grid without one of these columns throws.
        /// </summary>
        public FrmNewModifyorder(DataGridViewRow dr)
        {
            InitializeComponent();
            Init();
            LoadOrderTypeCombo();
            Loadordervalues(dr);
            EventManager.Add("UpdateSym", UpdateSym);
            EventManager.Add("DprUpdate", OnDprUpdate);
            // Copied from FeatureMaster once per construction; submit looks up the instrument name
            // in it.
            ExchRegulatoryper = FeatureMaster.EXCHREGULATORYPER;
        }

        /// <summary>
        /// Chains to the one-argument constructor, so Init, LoadOrderTypeCombo and Loadordervalues
        /// run again here and both EventManager handlers are added a second time.
        /// </summary>
        public FrmNewModifyorder(DataGridViewRow dr, OrderBookUC orderBookUc) : this(dr)
        {
            _orderBookUc = orderBookUc;

            Init();

            LoadOrderTypeCombo();

            Loadordervalues(dr);
            // Focuses the trigger box when the row carries a trigger price, e.g. "25.5", and
            // focuses the price box otherwise; a non-numeric trigger text throws FormatException.
            if (double.Parse(_trgprice) > 0)
            {
                txtTrgPrice.Text = _trgprice;
                txtTrgPrice.Focus();
            }
            else
            {
                txtPrice.Focus();
            }
            EventManager.Add("DprUpdate", OnDprUpdate);
            EventManager.Add("UpdateSym", UpdateSym);
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // For key messages WParam carries the virtual-key code, so it can be compared
                // directly with Keys.Escape.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                    Close();
            }
            // Every message, Escape included, still goes through the base preview processing.
            return base.ProcessKeyPreview(ref m);
        }

        private void Init()
        {
            // Fixes the window at the designer's maximum size and at a set screen position. The
            // product box is read-only because product is not part of the modification request.
            Height = 295;
            Width = 318;
            Location = new Point(15, 404);
            txtProduct.Enabled = false;
        }

        private void LoadOrderTypeCombo()
        {
            // Setting DataSource on the drop-down list selects its first entry, "Simple", until
            // Loadordervalues picks the real complexity.
            string[] complexityarry = { "Simple", "AMO", "CO","BO" };
            _complexity = new List<string>();
            _complexity.AddRange(complexityarry);
            _orderTypeDict = new Dictionary<string, string>();
            _orderTypeDict.Add("LIMIT", "L");
            _orderTypeDict.Add("MARKET", "MKT");
            _orderTypeDict.Add("SL", "SL");
            _orderTypeDict.Add("SL-M", "SL-M");

            Cbocomplexity.DataSource = _complexity;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            EventManager.Invoke("UpdateOrderBook", "");
            _t.Enabled = false;
        }


        /// <summary>
        /// Needs at least 19 preference entries; shorter or null lists leave _txtNseDisQty
        /// unchanged. int.Parse throws if entry 11 is not an integer.
        /// </summary>
        private void SetPreferencevalue()
        {
            List<string> listprefvalue = ClassPreference.Getdata();

            if (listprefvalue == null || listprefvalue.Count < 19)
            {
                return;
            }

            _txtNseDisQty = int.Parse(listprefvalue[11]);
        }

        private void Loadordervalues(DataGridViewRow selectedRow)
        {
            // Runs first so the disclosed-quantity percentage is set before any quantity change
            // recalculates DQ.
            SetPreferencevalue();

            _orderNumber = selectedRow.Cells["order_id"].Value.ToString();
            Exchange = selectedRow.Cells["Exchange"].Value.ToString();
            _segment = selectedRow.Cells["Segment"].Value.ToString();
            _instrumenttoken = selectedRow.Cells["instrument_token"].Value.ToString();
            _trgprice = selectedRow.Cells["trigger_Price"].Value.ToString();
                txtTrgPrice.Text = _trgprice;
            var tokenstr = selectedRow.Cells["Token"].Value.ToString();
            var ordernumber = selectedRow.Cells["order_id"].Value.ToString();

            _token = int.Parse(tokenstr);
            Symbols.Symbols.TokenOriginal(_token);
            // instrumentToken is a local variable here; btnSubmit_Click computes the same value
            // again for its confirmation text.
            var instrumentToken = _instrumenttoken.Split('|')[0].ToLower();
            Logs.Instance.Trace("New Order form DPR api call initiated......");
            _orderstatus = selectedRow.Cells["status"].Value.ToString();
            _ordertype = selectedRow.Cells["order_type"].Value.ToString();
            var discqty = selectedRow.Cells["disclosed_quantity"].Value.ToString();
            var producttype = selectedRow.Cells["product"].Value.ToString();
            discqty = discqty.Replace(",", "");
            // SetPrice sets DecimalPlace (2, or 4 for "cde_fo") before writing the text.
            _price = SetPrice = selectedRow.Cells["price"].Value.ToString();
            string exchange = selectedRow.Cells["Exchange"].Value.ToString();
            txtProduct.Text = producttype;
            // Overwrites txtPrice.DecimalPlace from the segment enum. The second SetPrice call
            // below sets it back to 2 or 4, so SetPrice decides the final precision.
            GetTickSizeMultiplicationFactor(_segment);
            // Segments starting with "D" get disclosed quantity locked and blank. For the others,
            // a DQ of "0" is shown as blank.
            if (_segment.StartsWith("D"))
            {
                txtDQQty.Enabled = false;
                SetDqQty = "";
            }
            else
            {
                txtDQQty.Enabled = true;
                SetDqQty = (discqty.Trim() == "0") ? "" : discqty;
            }
            _oldordertype = _orderTypeDict.FirstOrDefault(x => x.Key == _ordertype).Key;
            _price = SetPrice = selectedRow.Cells["price"].Value.ToString();
            var orgQty = selectedRow.Cells["disclosed_quantity"].Value;
            Symbols.Symbols.Series(int.Parse(tokenstr));

            Loadproduct(producttype);

            // CO and BO orders never allow a disclosed-quantity edit.
            if (producttype.ToUpper() == "CO" || producttype.ToUpper() == "BO")
            {
                txtDQQty.Enabled = false;
            }

            // The complexity combo is locked in every branch. CO or BO come from the product,
            // otherwise "AMO" when the status text contains "amo", else "Simple".
            if (producttype.ToUpper() == "CO")
            {
                Cbocomplexity.Enabled = false;
                Cbocomplexity.SelectedText = "CO";
            }
            else
            {
                if (producttype.ToUpper() == "BO")
                {
                    Cbocomplexity.Enabled = false;
                    Cbocomplexity.SelectedText = "BO";
                }
                else
                {
                    if (_orderstatus.ToLower().Contains("amo"))
                    {
                        Cbocomplexity.SelectedText = "AMO";
                        Cbocomplexity.Enabled = false;
                    }
                    else
                    {
                        Cbocomplexity.SelectedText = "Simple";
                        Cbocomplexity.Enabled = false;
                    }
                }
            }

            _qtyRemaining = selectedRow.Cells["pending_quantity"].Value.ToString();
            _qtyRemaining = _qtyRemaining.Replace(",", "");
            // A pending quantity that does not parse becomes 0, which the submit quantity check
            // then rejects.
            int.TryParse(_qtyRemaining, out int pendingQty);
            txtQty.Text = pendingQty.ToString();
            _disQtyRemain = selectedRow.Cells["filled_quantity"].Value.ToString();
            _disQtyRemain = _disQtyRemain.Replace(",", "");
            _qtyTraded = selectedRow.Cells["quantity"].Value.ToString();
            _qtyTraded = _qtyTraded.Replace(",", "");
            var trgPrice = selectedRow.Cells["trigger_price"].Value.ToString();
            _buyorSell = selectedRow.Cells["transaction_type"].Value.ToString();
            // Both radio buttons start disabled in the designer; only the row's side is enabled
            // and checked, so the side cannot be switched.
            if (_buyorSell.ToUpper() == "B")
            {
                rdoBuy.Checked = true;
                rdoBuy.Enabled = true;
            }
            else if (_buyorSell.ToUpper() == "S")
            {
                rdosell.Checked = true;
                rdosell.Enabled = true;
            }
            // A trigger of "0" is shown as blank.
            SetTrigPrice = (trgPrice.Trim() == "0") ? "" : trgPrice;
            var validity = selectedRow.Cells["validity"].Value.ToString();
            _oldvalidity = validity;
            Loadvalidity(validity);
            lblscripname.Text = exchange + " " + Symbols.Symbols.NestSymbolName(int.Parse(tokenstr));
            lblpricechg.Text = Data.Symbol.Value(_token, "SYMBOL_TPRICE") + " | " + Data.Symbol.Value(_token, "SYMBOL_CHANGE") + " (" + Data.Symbol.Value(_token, "SYMBOL_CHANGEPC") + "%)";
            SetText(_buyorSell, "Order Modification");
            // Loadordertype runs OrderTypevalidations, which resets DQ to "0" and, for LIMIT, the
            // trigger to "0.00". The lines that follow restore the row's DQ and, when positive,
            // its trigger.
            Loadordertype(_ordertype);
            txtDQQty.Text = discqty;
            // Fills _lowtrgprice and _hightrgprice for the submit-time trigger range check.
            TriggerRange(_buyorSell);
            if (double.Parse(_trgprice) > 0)
            {
                txtTrgPrice.Text = _trgprice;
                txtTrgPrice.Focus();
            }
            else
            {
                txtPrice.Focus();
            }
        }


        /// <summary>
        /// Repeats the focus choice once the form is displayed, again using the row's trigger
        /// price.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            if (double.Parse(_trgprice) > 0)
            {
                txtTrgPrice.Focus();
            }
            else
            {
                txtPrice.Focus();
            }
        }

        /// <summary>
        /// Enum.TryParse leaves tickSizeCode at its default (0) when the segment name is not a
        /// member, which gives 0 decimal places. The tick multiplication factor from Symbols
        /// applies to both price boxes.
        /// </summary>
        private void GetTickSizeMultiplicationFactor(string segname)
        {
            SegementTickSize.DecimelPlace tickSizeCode;
            Enum.TryParse(segname, out tickSizeCode);

            int key = (int)tickSizeCode;
            txtPrice.DecimalPlace = key;
            double tickmFactor = Symbols.Symbols.Ticksize(_token);
            txtPrice.TickSizeMultiplicationFactor = tickmFactor;
            txtTrgPrice.TickSizeMultiplicationFactor = tickmFactor;
        }

        /// <summary>
        /// Expects a boxed int; other object types throw InvalidCastException on the cast.
        /// </summary>
        private void UpdateSym(object obj)
        {
            if (obj == null)
                return;
            int token = (int)obj;
            UpdateLtp(token);
        }

        /// <summary>
        /// The token argument is not used for the lookup; the caption always reads _token, so any
        /// symbol update refreshes this form's caption. Lookup failures are logged and the old
        /// caption stays.
        /// </summary>
        private void UpdateLtp(int token)
        {
            try
            {
                string change = Symbol.Value(_token, "SYMBOL_CHANGEPC");
                lblpricechg.Text = Symbol.Value(_token, "SYMBOL_TPRICE") + " | " + Symbol.Value(_token, "SYMBOL_CHANGE") + " (" + change + "%)";
            }
            catch (Exception ex)
            {
                Logs.Write("Order entry ltp update: " + ex.ToString());
            }
        }

        /// <summary>
        /// A CO order whose old type is LIMIT is limited to LIMIT and MARKET through Items; the
        /// others bind the exchange's list from _orderDuration.
        /// </summary>
        private void Loadordertype(string ordtype)
        {
            if (txtProduct.Text.ToUpper() == "CO" && _oldordertype=="LIMIT")
            {
                cboOrderType.Items.Clear();
                cboOrderType.Items.Add("LIMIT");
                cboOrderType.Items.Add("MARKET");
            }
            else
            {
                cboOrderType.DataSource = _orderDuration[Exchange.ToString()];
            }

            // For Exchange "NSE_FO", option instruments (instrument name starting "OPT") and other
            // instruments are bound from different table entries.
            if (Exchange == "NSE_FO")
            {
                if (Symbols.Symbols.GetInstrumentName(_token).ToUpper().StartsWith("OPT"))
                {
                    cboOrderType.DataSource = _orderDuration["nse_fopt"];
                }
                else
                {
                    cboOrderType.DataSource = _orderDuration[Exchange.ToString()];
                }
            }

            // Selecting the old type can raise SelectedIndexChanged, which runs
            // OrderTypevalidations as well. The explicit call makes sure it runs even when the
            // selection did not change.
            if (!string.IsNullOrEmpty(_oldordertype))
            {
                cboOrderType.SelectedItem = _oldordertype;
                OrderTypevalidations();
            }
            else
            {
                // An unknown old type falls back to the first entry of the bound list.
                cboOrderType.SelectedIndex = 0;
            }
        }

        private void Loadproduct(String product)
        {
            
            switch (product.ToUpper())
            {
                case "CO":
                    txtProduct.Text = "CO";
                    break;
                case "BO":
                    txtProduct.Text = "BO";
                    break;
                default:
                {
                    if (product.StartsWith("I"))
                        txtProduct.Text = "Intraday";
                    else if (product.StartsWith("N"))
                        txtProduct.Text = "NRML";
                    else if (product.StartsWith("C"))
                        txtProduct.Text = "CNC";
                    else
                        txtProduct.Text = "Margin";
                    }
                    break;
            }
        }

        /// <summary>
        /// Enables every input first and then narrows it step by step: by order type, then by
        /// exchange, then by BO product, then by CO product. Later blocks override earlier ones,
        /// e.g. BO locks DQ after the exchange block has enabled it.
        /// </summary>
        private void OrderTypevalidations()
        {
            string order = cboOrderType.SelectedItem.ToString();
            cboOrderType.Enabled = true;
            txtDQQty.Enabled = true;
            txtQty.Enabled = true;
            txtPrice.Enabled = true;
            _newordertype = order;
            cboValidity.Enabled = true;

            // Types starting "M" (MARKET) carry no price or trigger, so both are locked and the
            // price is set to 0.00.
            if (order.StartsWith("M"))
            {
                txtPrice.CanShowError = false;
                txtPrice.ClearError();
                txtPrice.Text = "0.00";
                txtPrice.Enabled = false;
                txtTrgPrice.Enabled = false;
                
            }
            else
            {
                
                    txtPrice.CanShowError = true;
                    txtPrice.Enabled = true;
                    txtTrgPrice.Enabled = true;
                    txtDQQty.Enabled = true;
                    txtDQQty.Text = "0";
                    cboValidity.Enabled = true;

                    // LIMIT orders carry no trigger, so it is zeroed and locked.
                    if (order.StartsWith("L"))
                    {
                        txtTrgPrice.Enabled = false;
                        txtTrgPrice.Text = "0.00";
                    }

                    // SL-M is the reverse of LIMIT: the trigger is editable and the price is
                    // zeroed and locked. Plain SL keeps both editable.
                    if (order.StartsWith("SL-M"))
                    {
                        txtTrgPrice.Enabled = true;
                        txtPrice.Enabled = false;
                        txtPrice.Text = "0.00";
                    }
                 
            }

            // Either branch resets DQ to "0"; only whether it can be edited depends on the
            // exchange.
            if (Exchange == "nse_fo" || Exchange == "bse_fo")
            {
                txtDQQty.Enabled = false;
                txtDQQty.Text = "0";
            }
            else
            {
                txtDQQty.Enabled = true;
                txtDQQty.Text = "0";

            }

            // BO orders keep the row's trigger and lock type, validity, quantity and DQ. Old types
            // starting "L" leave only the price editable, and old types starting "SL" (SL and
            // SL-M) leave only the trigger editable.
            if (txtProduct.Text.ToUpper() == "BO")
            {
                txtTrgPrice.Text = _trgprice;
                cboOrderType.Enabled = false;
                cboValidity.Enabled = false;
                txtQty.Enabled = false;
                txtDQQty.Enabled = false;
                
                if (_oldordertype.ToUpper().StartsWith("L"))
                {
                    txtPrice.Enabled = true;
                    txtTrgPrice.Enabled = false;
                }

                if (_oldordertype.ToUpper().StartsWith("SL"))
                {
                    txtTrgPrice.Enabled = true;
                        txtPrice.Enabled = false;
                }

                
            }


            // CO orders restore the row's trigger and lock validity, quantity and DQ. LIMIT leaves
            // only the price editable and zeroes the trigger; any other type leaves only the
            // trigger editable.
            if (txtProduct.Text.ToUpper() == "CO")
            {
                txtTrgPrice.Text = _trgprice;
                cboValidity.Enabled = false;
                if (order.StartsWith("L"))
                {
                    // The type combo stays usable only for an OPEN CO order that was LIMIT, which
                    // lets it switch between LIMIT and MARKET.
                    if (_orderstatus.ToUpper() == "OPEN" && _oldordertype.StartsWith("L"))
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
                txtQty.Enabled = false;
            }
            // Rebinds validity after every type change; "SL-M" also starts with "SL", so it uses
            // _validitySl.
            cboValidity.DataSource = (order.StartsWith("SL")) ? _validitySl[Exchange] : _validity[Exchange];
        }

        private void TriggerRange(string orderstatus)
        {
            // isbuy is true when the side is anything other than "B", e.g. "B" gives false and "S"
            // gives true, and that flag goes to TriggerRangeForCo.
            bool isbuy = (string.Compare(orderstatus.ToUpper(),"B")!=0);
            Tuple<float, float, float, float> triggerrange =
                TriggerRangeForCo.GetTriggerPriceRange(_token, isbuy);
            if (triggerrange == null)
            {
                _lowtrgprice = 0;
                _hightrgprice = 0;
                return;
            }
            // Only the first two tuple items are kept; a null result resets both bounds to 0.
            _lowtrgprice = triggerrange.Item1;
            _hightrgprice = triggerrange.Item2;
        }

        /// <summary>
        /// Sell orders get red panels and button, and buy orders get blue, so the side is visible
        /// at a glance.
        /// </summary>
        private void ChangeOrderScreenColor(bool sell)
        {
            if (sell)
            {
                panelOrder.BackColor = Color.LightCoral;
                pnlcaption.BackColor = Color.DarkRed;
                flpOrder.BackColor = Color.DarkRed;
                btnSubmit.BackColor = Color.DarkRed;
                return;
            }
            panelOrder.BackColor = Color.CornflowerBlue;
            pnlcaption.BackColor = Color.DarkBlue;
            flpOrder.BackColor = Color.DarkBlue;
            btnSubmit.BackColor = Color.DarkBlue;
        }

        private void SetText(string ordertype, string operationtype)
        {
            // "B" or "1" count as buy and "S" or "2" as sell; any other side leaves the title and
            // colours unchanged.
            if (ordertype.StartsWith("B") || ordertype.StartsWith("1"))
            {
                Text = "Buy " + operationtype + " - " + LoginManager.ClientEntityID + "(" + LoginManager.ClientEntityName + ")";
                ChangeOrderScreenColor(false);
                return;
            }

            if (ordertype.StartsWith("S") || ordertype.StartsWith("2"))
            {
                Text = "Sell " + operationtype + " - " + LoginManager.ClientEntityID + " ( " +LoginManager.ClientEntityName + ")";
                ChangeOrderScreenColor(true);
                return;
            }
        }

        /// <summary>
        /// Binds the exchange's validity list, then picks the entry by the row's validity prefix:
        /// D, I, E, GTC or GTD.
        /// </summary>
        private void Loadvalidity(string validity)
        {
            cboValidity.DataSource = _validity[Exchange];
            if (validity.StartsWith("D"))
            {
                cboValidity.Text = @"Day";
                return;
            }

            if (validity.StartsWith("I"))
            {
                cboValidity.Text = @"IOC";
                return;
            }

            if (validity.StartsWith("E"))
            {
                cboValidity.Text = @"EOS";
                return;
            }

            if (validity.StartsWith("GTC"))
            {
                cboValidity.Text = @"GTC";
                return;
            }
            if (validity.StartsWith("GTD"))
            {
                cboValidity.Text = @"GTD";
            }
        }


        /// <summary>
        /// DecimalPlace is set before Text on every write: 4 for exchange "cde_fo", 2 otherwise.
        /// The getter returns the raw box text.
        /// </summary>
        internal string SetPrice
        {
            get { return txtPrice.Text; }
            set
            {
                if (Exchange == "cde_fo")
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
        /// Write-only shortcut that puts text straight into the DQ box.
        /// </summary>
        private string SetDqQty
        {
            set { txtDQQty.Text = value; }
        }

        /// <summary>
        /// Same precision rule as SetPrice, applied to the trigger box.
        /// </summary>
        private string SetTrigPrice
        {
            set
            {
                txtTrgPrice.DecimalPlace = (Exchange == "cde_fo") ? 4 : 2;
                txtTrgPrice.Text = value;
            }
        }

        /// <summary>
        /// Wired to txtQty.ValueChanged. It moves the caret to the end, updates the lot label and,
        /// while DQ is editable, suggests DQ = quantity × preference% rounded by "F0"; e.g. 250 at
        /// 10% gives "25". int.Parse throws on non-integer text.
        /// </summary>
        private void txtQty_TextChanged(object sender, EventArgs e)
        {
            string quantity = txtQty.Text.Trim();
            txtQty.Select(quantity.Length, 0);
            PopulateTotalWeitage();
            if (txtDQQty.Enabled)
            {
                if (!string.IsNullOrEmpty(txtQty.Text))
                {
                    int value = int.Parse(txtQty.Text);
                    double percent = _txtNseDisQty / 100d;

                    double dqqty = value * percent;
                    txtDQQty.Text = dqqty.ToString("F0");
                }
                else
                {
                    txtDQQty.Text = "0";
                }
            }
        }

        private void cboOrderType_SelectedIndexChanged(object sender, EventArgs e)
        {
            OrderTypevalidations();
        }

        /// <summary>
        /// Shows the date picker only for GTD or GTC. ActivateDisclose runs before the null check
        /// on SelectedItem.
        /// </summary>
        private void cboValidity_SelectedIndexChanged(object sender, EventArgs e)
        {
            ActivateDisclose();
           
            if (cboValidity.SelectedItem == null)
            {
                return;
            }

            string validity = cboValidity.SelectedItem.ToString();

            if (validity.ToUpper().Equals("GTD") || validity.ToUpper().Equals("GTC"))
            {
                dateTimePicker.Visible = true;
            }
            else
            {
                dateTimePicker.Visible = false;
            }

           
        }

        /// <summary>
        /// DQ is editable only when the first validity entry is selected and the exchange ends with
        /// "cm" or "cde_fo"; IOC always locks it. A locked DQ is reset to "0".
        /// </summary>
        private void ActivateDisclose()
        {
            txtDQQty.Enabled = (cboValidity.SelectedIndex == 0 && (Exchange.ToString().Trim().EndsWith("cm") || Exchange.ToString().Trim().EndsWith("cde_fo")));
            
            if (cboValidity.SelectedItem.ToString().ToUpper() == "IOC")
            {
                txtDQQty.Enabled = false;
            }

            if (!txtDQQty.Enabled)
            {
                txtDQQty.Text = "0";
            }
        }

        /// <summary>
        /// Commodities show lots × quotation unit, e.g. 3 lots with unit 100 gives "Lots (Qty:
        /// 300)". Other non-equity segments use the market lot, and EQUITY shows "Qty". Unparsable
        /// text counts as 0 lots.
        /// </summary>
        private void PopulateTotalWeitage()
        {
            if (Symbols.Symbols.MarketID(_token) == (int)MarketType.COMM)
            {
                int quotationLot;
                int quotationQty = Symbols.Symbols.CommodityQuatationUnit(_token);
                int.TryParse(txtQty.Text.Trim(), out quotationLot);
                lblQty.Text = "Lots (Qty: " + quotationQty + ")";
                if (quotationLot >= 0)
                {
                    lblQty.Text = "Lots (Qty: " + (quotationLot * quotationQty) + ")";
                }
            }
            else
            {
                if (_segment.ToUpper() != "EQUITY")
                {
                    int marketLot;
                    int.TryParse(Symbols.Symbols.MktLot(_token), out marketLot);
                    int lot;
                    int.TryParse(txtQty.Text.Trim(), out lot);
                    lblQty.Text = "Lots (Qty: " + marketLot + ")";
                    if (lot >= 0)
                    {
                        lblQty.Text = "Lots (Qty: " + (lot * marketLot) + ")";
                    }
                }
                else
                {
                    lblQty.Text = "Qty";
                }
            }
        }

        /// <summary>
        /// Removes the "DprUpdate" subscription; "UpdateSym" is removed in OnHandleDestroyed.
        /// </summary>
        private void FrmModifyOrder_FormClosing(object sender, FormClosingEventArgs e)
        {
            EventManager.Remove("DprUpdate", OnDprUpdate);
        }

        /// <summary>
        /// Expects "low-high", e.g. "95.5-110.2" gives limits 95.5 and 110.2. Strings that split
        /// into a different number of parts, such as one with a minus sign on a limit, are ignored.
        /// </summary>
        private void OnDprUpdate(object obj)
        {
            var dpr = obj as string;
            if (dpr == null) return;
            var dprval = dpr.Split(new[] { "-" }, StringSplitOptions.None);
            if (dprval.Count() == 2)
            {
                _lowDpr = dprval[0];
                _highDpr = dprval[1];
            }
        }

        /// <summary>
        /// The checks run in this order: quantity, LIMIT-price distance from LTP, DQ band, price
        /// and circuit limits, BE series, tick multiple, CO/BO trigger range, trigger versus limit,
        /// DQ limits, exchange. Each failure shows a message and returns without sending anything.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            if (txtQty.Text.Trim() == "" || txtQty.Text.Trim() == "0")
            {
                OmsConfirmBox.Show("Please fill the quantity...", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Exclamation, this);
                txtQty.Text = "";
                txtQty.Focus();
                return;
            }

            if (cboOrderType.SelectedItem.ToString().ToUpper() == "LIMIT" ||
                cboOrderType.SelectedItem.ToString().ToUpper().StartsWith("L"))
            {
                var lastTradedPrice = float.Parse(Data.Symbol.Value(_token, "SYMBOL_TPRICE"));
                var price = txtPrice.Price;

                string parentSegment= Symbols.Symbols.GetInstrumentName(_token);

                // When the instrument name has no regulatory percentage, the click only logs a
                // trace and returns without a message or a request.
                int percentageChange;
                if (ExchRegulatoryper.ContainsKey(parentSegment))
                {
                    percentageChange = ExchRegulatoryper[parentSegment];
                }
                else
                {
                    Logs.Instance.Trace($"Order entry exchange regulatory percentange for this instrument {parentSegment} not avialble in fm");
                    return;
                }

                // With LTP 200 and 5%, the fraction is 10, giving 210 and 190, rounded through the
                // instrument's price format. A buy at 210 or more, or a sell at 190 or less, asks
                // Yes/No, and No returns to the price box.
                var priceChangeFraction = lastTradedPrice * (percentageChange / 100f);
                var maxPrice = (lastTradedPrice + priceChangeFraction).ToString(Symbols.Symbols.PriceFormatString(_token));
                var minPrice = (lastTradedPrice - priceChangeFraction).ToString(Symbols.Symbols.PriceFormatString(_token));
                if (_buyorSell.ToUpper().StartsWith("B"))
                {
                    if (price >= float.Parse(maxPrice))
                    {
                        var diaresult = OmsConfirmBox.Show(
                            "Order Price is significantly away from Last Traded price.\r\n Please Exercise caution. Do you still want to continue with the order price",
                            OmsConfirmBox.Buttons.YesNo, OmsConfirmBox.Icons.Information, ParentForm);

                        if (diaresult.ToString().ToUpper() == "NO")
                        {
                            txtPrice.Focus();
                            return;
                        }
                    }
                }
                else if (_buyorSell.ToUpper().StartsWith("S"))
                {
                    if (price <= float.Parse(minPrice))
                    {
                        var diaresult = OmsConfirmBox.Show(
                            "Order Price is significantly away from Last Traded price.\r\n Please Exercise caution. Do you still want to continue with the order price",
                            OmsConfirmBox.Buttons.YesNo, OmsConfirmBox.Icons.Information, this.ParentForm);


                        if (diaresult.ToString().ToUpper() == "NO")
                        {
                            txtPrice.Focus();
                            return;
                        }
                    }
                }
            }

            //Band DQ check here

            var bandDqqty = _dqqtyperc[Exchange.ToString()];
            // Band check: NSE gives 0.10, so quantity 100 needs a DQ of at least 10. A DQ of 8 is
            // rejected, while a DQ of 0 or text that does not parse as an integer skips the check.
            var bandFraction = float.Parse(bandDqqty.ToString())/100;

            var minDqofqty = float.Parse(txtQty.Text) * bandFraction;

            if (int.TryParse(txtDQQty.Text, out int enteredDq) && enteredDq != 0)
            {
                if (Math.Round(minDqofqty, 2) > txtDQQty.Qty)
                {
                    OmsConfirmBox.Show(
                        @"Order Entry with Disclosed Quantity below " + bandDqqty + @" % not allowed", this);

                    txtDQQty.Text = "";
                    txtDQQty.Focus();
                    return;

                }
            }

            // MARKET and SL-M orders carry no limit price, so only other types must have a price
            // above 0 inside the circuit limits.
            if ((!cboOrderType.SelectedItem.ToString().ToUpper().StartsWith("MARKET")) && (!cboOrderType.SelectedItem.ToString().ToUpper().StartsWith("SL-M")))
            {
                float.TryParse(txtPrice.Text.Trim(), out float pricevalue);
                if (pricevalue <= 0)
                {
                    OmsConfirmBox.Show("Please fill the price...", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Exclamation, this);
                    txtPrice.Text = "";
                    txtPrice.Focus();
                    return;
                }

                double lowdpr = 0, highdpr = 0;
                if (!string.IsNullOrEmpty(_lowDpr))
                {
                    lowdpr = double.Parse(_lowDpr);
                }

                if (!string.IsNullOrEmpty(_highDpr))
                {
                    highdpr = double.Parse(_highDpr);
                }

                // Runs only when both limits are known, and a price exactly equal to a limit
                // passes. With limits 90-110, a price of 111 is rejected.
                if ((lowdpr != 0 && highdpr != 0) && (decimal)pricevalue != (decimal)lowdpr && (decimal)pricevalue != (decimal)highdpr)
                {
                    if (pricevalue < lowdpr || pricevalue > highdpr)
                    {
                        OmsConfirmBox.Show("Price is not within the circuit limits...", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Exclamation, this);
                        txtPrice.Text = "";
                        txtPrice.Focus();
                        return;
                    }
                }
            }

            // Series "BE" instruments accept only the CNC product.
            if (Symbols.Symbols.Series(_token)== "BE")
            {
                if (txtProduct.Text != "CNC")
                {
                    OmsConfirmBox.Show("This scrip is in T2T, CNC orders only allowed", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information, this);
                    txtProduct.Focus();
                    return;
                }
            }

            string assetclass = Symbols.Symbols.AssetClass(_token);
            int marketLot;

            // Commodity asset class "COM" starts from a market lot of 1; a failed parse leaves
            // marketLot at 0.
            int.TryParse(assetclass == "COM" ? "1" : Symbols.Symbols.MktLot(_token), out marketLot);
            double tickSize = Symbols.Symbols.Ticksize(_token);
            // Remainder check on the price, e.g. 101.25 with tick 0.05 passes and 101.27 fails. A
            // price of 0 (MARKET, SL-M) always passes.
            if (!ValidateTick(txtPrice.Price, tickSize))
            {
                OmsConfirmBox.Show($"The entered text price should be multiple of {tickSize}", OmsConfirmBox.Buttons.OK, this);
                txtPrice.Text = "";
                txtPrice.Focus();
                return;
            }
            float.TryParse(txtTrgPrice.Text.Trim(), out float trgpricevalue);
            double lowdpr1 = 0, highdpr1 = 0;
            if (!string.IsNullOrEmpty(_lowDpr))
            {
                lowdpr1 = double.Parse(_lowDpr);
            }

            if (!string.IsNullOrEmpty(_highDpr))
            {
                highdpr1 = double.Parse(_highDpr);
            }

            // Applies to every CO order and to BO orders whose type is not LIMIT. The trigger must
            // lie strictly between the range bounds when both the trigger and the high bound are
            // positive.
            if (((txtProduct.Text.ToUpper() == "CO" ) || (txtProduct.Text.ToUpper() == "BO" && cboOrderType.SelectedItem.ToString().ToUpper() != "LIMIT")))
            {
                if (trgpricevalue>0 && _hightrgprice>0)
                {
                    if (trgpricevalue <= _lowtrgprice || trgpricevalue >= _hightrgprice)
                    {
                        OmsConfirmBox.Show("Trigger price range should be " + _lowtrgprice.ToString(Symbols.Symbols.PriceFormatString(_token)) + " to " + _hightrgprice.ToString(Symbols.Symbols.PriceFormatString(_token)),
                            OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information, this);
                        txtTrgPrice.Text = "";
                        return;
                    }

                    // After the range check, a trigger outside known circuit limits is rejected;
                    // as with the price, a trigger exactly on a limit passes.
                    if (lowdpr1 != 0 && highdpr1 != 0 && (decimal)trgpricevalue != (decimal)lowdpr1 &&
                        (decimal)trgpricevalue != (decimal)highdpr1)
                    {
                        if (trgpricevalue < lowdpr1 || trgpricevalue > highdpr1)
                        {
                            OmsConfirmBox.Show(
                                "Trigger price range should be within circuit limits from  " +
                                _lowtrgprice.ToString(Symbols.Symbols.PriceFormatString(_token)) + " to " +
                                _hightrgprice.ToString(Symbols.Symbols.PriceFormatString(_token)),
                                OmsConfirmBox.Buttons.OK,
                                OmsConfirmBox.Icons.Information, this);
                            txtTrgPrice.Text = "";
                            return;
                        }
                    }
                }

            }

            // For CO or BO orders of type SL with a trigger, a buy needs price ≥ trigger and a
            // sell needs price ≤ trigger, e.g. a buy with trigger 100 and price 99 is rejected.
            if (trgpricevalue > 0)
            {
                if ((cboOrderType.SelectedItem.ToString().ToUpper() == "LIMIT" || cboOrderType.SelectedItem.ToString().ToUpper() == "SL"))
                {
                    if ((txtProduct.Text.ToUpper() == "CO") || (txtProduct.Text.ToUpper() == "BO"))
                    {
                        if (cboOrderType.SelectedItem.ToString().ToUpper() != "LIMIT")
                        {
                            float.TryParse(txtPrice.Text.Trim(), out float pricevalue);
                            if (_buyorSell.StartsWith("B"))
                            {
                                if (pricevalue < trgpricevalue)
                                {
                                    OmsConfirmBox.Show("The triggger price should be less than limit price",
                                        OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information, this);
                                    txtTrgPrice.Text = "";
                                    txtTrgPrice.Focus();
                                    return;
                                }
                            }
                            else if (_buyorSell.StartsWith("S"))
                            {
                                
                                if (pricevalue > trgpricevalue)
                                {
                                    OmsConfirmBox.Show(" The triggger price should be greater than the limit price",
                                        OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information, this);
                                    txtTrgPrice.Text = "";
                                    txtTrgPrice.Focus();
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            // A fixed 10% rule on top of the exchange band: DQ may not exceed the quantity, and
            // quantity 100 with DQ 8 (8%) is rejected.
            float.TryParse(txtDQQty.Text.Trim(), out var dqqty);
            if (dqqty > 0)
            {
                float.TryParse(txtQty.Text.Trim(), out var qty);
                if (dqqty > qty)
                {
                    OmsConfirmBox.Show("Disclosed QTY cannot be greater than QTY. Modify disclosed QTY and try again",
                        OmsConfirmBox.Buttons.OK,
                        OmsConfirmBox.Icons.Error, this);
                    txtDQQty.Text = "0";
                    txtDQQty.Focus();
                    return;
                }
                if ((dqqty / qty) * 100 < 10)
                {
                    OmsConfirmBox.Show("DQ qty should be minimum 10% of Order ", OmsConfirmBox.Buttons.OK,
                        OmsConfirmBox.Icons.Error, this);
                    txtDQQty.Text = "";
                    txtDQQty.Focus();
                    return;
                }
            }

            var tokenString = _instrumenttoken.Split('|')[0].ToLower();

            if (string.IsNullOrEmpty(Exchange))
            {
                OmsConfirmBox.Show("Exchange segment is not allowed for the client", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Error, this);
                return;
            }

            var priceToModify = txtPrice.Price;
            var qtyToModify = txtQty.Text;
            // The pending quantity cancels out, so this equals total quantity plus the new
            // quantity, e.g. 500 + 300 + 200 − 300 = 700. Any non-integer string makes int.Parse
            // throw.
            var orderQty = int.Parse(_qtyTraded) + int.Parse(_qtyRemaining) + int.Parse(qtyToModify) -
                           int.Parse(_qtyRemaining);
            var lotCaliber = Symbols.Symbols.CommodityQuatationUnit(_token);

            if (assetclass == "COM")
                marketLot = marketLot * lotCaliber;
           
            var trgPriceToModify = txtTrgPrice.Price;

            var disclosedQtyText = txtDQQty.Text;
            string ordtype = _buyorSell.ToUpper().StartsWith("B") ? "Buy" : "Sell";
            // The dialog result is compared as text, so only OK continues; Cancel leaves the form
            // open without sending.
            var confirmOrder =((ShowConfirmBoxes.ToUpper() == "TRUE") )?
            OmsConfirmBox.Show("Do you want to Modify " + ordtype+ " order for " + "\r\n" +
                               Symbols.Symbols.Name(_token) + " " + txtQty.Text + " qty @ " +
                               priceToModify + " in " + tokenString + " for client " +
                               LoginManager.UserName
                , OmsConfirmBox.Buttons.OKCancel, OmsConfirmBox.Icons.Information, this).ToString():"OK";


            if (confirmOrder == "OK")
            {

                int.TryParse(disclosedQtyText, out int qtyDisclosed);
                int qty = int.Parse(qtyToModify);
                // Holds the trigger price, which goes to the request's last argument; the limit
                // price goes in as priceToModify.
                float price = float.Parse(trgPriceToModify.ToString());
                // Validity and order type are turned into request values by Helper from the
                // uppercased combo texts.
                var validity = Helper.GetValidity(cboValidity.SelectedItem.ToString().ToUpper());
                var order_type = Helper.GetOrderTypeEnum(cboOrderType.SelectedItem.ToString().ToUpper());
                // Locks the button while the modify call is made so a second click cannot send it
                // again.
                btnSubmit.Enabled = false;
                var modfiyOrderRequest = new ModifyOrderRequest(qty, validity, (float)priceToModify, _orderNumber, order_type, qtyDisclosed, price);
                try
                {
                    var modifyResponse = new StandardResponseApiModel();
                    // The outcome is read from modifyResponse.Success; on success the order id in
                    // the returned data is shown when present.
                    var response = OrdersApiBridge.Instance.ModifyOrder(modfiyOrderRequest, out modifyResponse);
                    if (!modifyResponse.Success)
                    {
                        OmsConfirmBox.Show($"Failed: {modifyResponse.Errors?.ErrorContent}", ParentForm);
                    }
                    else
                    {
                        OmsConfirmBox.Show($"Order modified successfully - Order Id: {response?.Data?.OrderId}", ParentForm);
                    }

                }
                catch (Exception exception)
                {
                    Logs.Instance.Trace($"Order modify request failed: {exception}");
                    OmsConfirmBox.Show("Failed: Please see the log file for more details", ParentForm);
                }
                // Runs after success, failure or exception alike: it re-enables the button, asks
                // the order book to refresh and closes the form.
                btnSubmit.Enabled = true;
                EventManager.Invoke("UpdateOrderBook", "");
                Close();
                _t.Enabled = true;
                
            }                
              
        }

        /// <summary>
        /// Works in decimal so that values like 101.25 and 0.05 divide without binary
        /// floating-point remainders. A tickSize of 0 makes the decimal remainder throw
        /// DivideByZeroException.
        /// </summary>
        private bool ValidateTick(double price, double tickSize)
        {
            return (decimal)price % (decimal)tickSize == 0;
        }

        /// <summary>
        /// Clears the static OrderBookUC.ModifyOrderfrm reference, drops the "UpdateSym"
        /// subscription so a closed form gets no more caption updates, and gives focus back to the
        /// order book's parent.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            OrderBookUC.ModifyOrderfrm = null;
            EventManager.Remove("UpdateSym", UpdateSym);
            if (_orderBookUc != null)
            {
                _orderBookUc.Parent.Focus();
            }
        }
    }
}
