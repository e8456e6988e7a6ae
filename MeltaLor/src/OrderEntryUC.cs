/*
 * A Windows Forms order ticket that keeps its state in two fields: the scrip's token and a product
 * fixed for cover or bracket tickets. A host calls SetParams, which sets the fixed product first
 * because SetProductSupported and SetOrderType both read it, then fills the side, AMO flag,
 * quantity and scrip. Changing the order type turns the price and trigger boxes on or off and
 * zeroes the ones turned off. Submitting checks the fields in a fixed order, may ask for
 * confirmation, builds a PlaceOrderRequest through Helper and sends it through OrdersApiBridge. On
 * success it raises "UpdateOrderBook" and may close the hosting form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AppLogs;
using Core;
using MeltaLor.Models;
using UpstoxClient.Model;

namespace MeltaLor
{
    /// <summary>
    /// The new order ticket that FrmOrder, FrmNewOrder and FrmSpreadOrderEntry host: scrip, side,
    /// product, order type, validity, quantity, price and trigger. Submit runs the same checks as
    /// FrmNewModifyorder, asks for confirmation and places the order through OrdersApiBridge; the
    /// order book is then told to refresh.
    /// </summary>
    public class OrderEntryUC : UserControl
    {
        /// <summary>
        /// The quantity the next ticket opens with: F1 and F2 clear it, F2 on a holding primes it
        /// with the holding's remaining quantity. Zero leaves the quantity box empty.
        /// </summary>
        public static int Orderqty;

        /// <summary>
        /// SetOrderType and btnSubmit_Click compare against these exact texts; "SL" and "SL-M" both
        /// pass their StartsWith("SL") tests.
        /// </summary>
        private static readonly string[] OrderTypes = { "LIMIT", "MARKET", "SL", "SL-M" };
        private static readonly string[] Validities = { "DAY", "IOC" };

        /// <summary>
        /// Zero means no scrip is chosen, and btnSubmit_Click refuses to send while it stays zero.
        /// </summary>
        private int _token;
        /// <summary>
        /// Null for an ordinary ticket, otherwise "CO" or "OCO"; it locks the product list and, for
        /// "CO", keeps the trigger box on.
        /// </summary>
        private string _fixedProduct;

        private TableLayoutPanel tlpOrder;
        private Label lblScrip;
        private Button btnScrip;
        private RadioButton rdoBuy;
        private RadioButton rdoSell;
        private CheckBox chkAmo;
        private ComboBox cboProduct;
        private ComboBox cboOrderType;
        private ComboBox cboValidity;
        private InputQtyUpDown txtQty;
        private InputPriceUpDown txtPrice;
        private InputPriceUpDown txtTrgPrice;
        private Label lblLtp;
        public Button btnSubmit;

        public OrderEntryUC()
        {
            InitializeComponent();
            // The change handlers are wired in InitializeComponent, so selecting index 0 here runs
            // SetOrderType for LIMIT and leaves price on and trigger off.
            cboOrderType.Items.AddRange(OrderTypes);
            cboValidity.Items.AddRange(Validities);
            cboOrderType.SelectedIndex = 0;
            cboValidity.SelectedIndex = 0;
        }

        /// <summary>
        /// orderType 1 is a buy and 2 a sell; token 0 or less opens the ticket with no scrip, to be
        /// picked with the Scrip button; offlineOrder 0 marks an after-market order; a closePrice
        /// above 0 (a chart's) is the price offered instead of the last traded one. A cover order
        /// is placed as product CO and a bracket order as OCO.
        /// </summary>
        public void SetParams(int orderType, int token, int offlineOrder, double closePrice, bool isCoverOrder, bool isBracketOrder)
        {
            _fixedProduct = isCoverOrder ? "CO" : isBracketOrder ? "OCO" : null;
            if (_fixedProduct != null)
                SetProductSupported(new List<string> { _fixedProduct });
            // Any offlineOrder other than 0 leaves the AMO box unchecked.
            chkAmo.Checked = offlineOrder == 0;
            if (orderType == 2)
                rdoSell.Checked = true;
            else
                rdoBuy.Checked = true;
            // Called directly because rdoBuy starts checked, so checking it again raises no
            // CheckedChanged.
            SetSide();
            // Rerun because _fixedProduct may now be "CO", which turns the trigger box on even for
            // LIMIT.
            SetOrderType();
            txtQty.Text = Orderqty > 0 ? Orderqty.ToString() : "";
            // Maps a negative token to 0, the no-scrip state.
            SetScrip(token > 0 ? token : 0, closePrice);
        }

        /// <summary>
        /// The products the broker offers for this session; a cover or bracket ticket keeps its
        /// own product.
        /// </summary>
        public void SetProductSupported(List<string> productSupported)
        {
            // When a later list lacks the fixed product, the combo keeps its earlier items;
            // SetParams first passes a list holding only that product, so it passes this check.
            if (_fixedProduct != null && !productSupported.Contains(_fixedProduct))
                return;
            cboProduct.Items.Clear();
            foreach (var product in productSupported)
            {
                if (_fixedProduct == null || product == _fixedProduct)
                    cboProduct.Items.Add(product);
            }
            // An empty list leaves nothing selected, and btnSubmit_Click then stops with "Product
            // type should not be empty".
            if (cboProduct.Items.Count > 0)
                cboProduct.SelectedIndex = 0;
            cboProduct.Enabled = _fixedProduct == null;
        }

        private void SetScrip(int token, double closePrice)
        {
            _token = token;
            if (token == 0)
            {
                lblScrip.Text = "Select a scrip";
                lblLtp.Text = "";
                return;
            }
            lblScrip.Text = Symbols.Symbols.MarketName(token) + " " + Symbols.Symbols.Name(token);
            string ltp = Data.Symbol.Value(token, "SYMBOL_TPRICE");
            lblLtp.Text = "LTP " + ltp + " | " + Data.Symbol.Value(token, "SYMBOL_CHANGE") + " (" + Data.Symbol.Value(token, "SYMBOL_CHANGEPC") + "%)";
            // The currency segment "C" gets 4 decimals and every other segment 2.
            int decimals = Symbols.Symbols.GetSegmentName(token) == "C" ? 4 : 2;
            txtPrice.DecimalPlace = txtTrgPrice.DecimalPlace = decimals;
            // The setter ignores a tick size of zero or less, keeping the previous step.
            txtPrice.TickSizeMultiplicationFactor = txtTrgPrice.TickSizeMultiplicationFactor = Symbols.Symbols.Ticksize(token);
            // Only filled while the price box is on (LIMIT or SL); for example closePrice 101.5
            // with 2 decimals gives "101.50".
            if (txtPrice.Enabled)
                txtPrice.Text = closePrice > 0 ? closePrice.ToString("F" + decimals) : ltp;
        }

        private void btnScrip_Click(object sender, EventArgs e)
        {
            var dlg = SDlg.SymbolsSelectionDialog.Instance(true);
            // A cancelled dialog or a token of 0 keeps the current scrip.
            if (dlg.ShowDialog() == DialogResult.OK && dlg.Token > 0)
                SetScrip(dlg.Token, 0);
        }

        private void rdoSide_CheckedChanged(object sender, EventArgs e)
        {
            SetSide();
        }

        /// <summary>
        /// Blue for a buy and red for a sell, as on the modify form; the window's title follows.
        /// </summary>
        private void SetSide()
        {
            BackColor = rdoBuy.Checked ? Color.CornflowerBlue : Color.LightCoral;
            btnSubmit.Text = rdoBuy.Checked ? "Buy" : "Sell";
            // ParentForm is null until the control is placed on a form; OnParentChanged runs
            // SetSide again to set the title then.
            if (ParentForm != null)
                ParentForm.Text = btnSubmit.Text + " Order Entry - " + LoginManager.ClientEntityID + "(" + LoginManager.ClientEntityName + ")";
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            SetSide();
        }

        private void cboOrderType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetOrderType();
        }

        /// <summary>
        /// MARKET takes no price and no trigger, LIMIT no trigger, SL both, SL-M only the trigger;
        /// a cover order always takes its stop-loss trigger.
        /// </summary>
        private void SetOrderType()
        {
            string orderType = OrderType;
            txtPrice.Enabled = orderType == "LIMIT" || orderType == "SL";
            txtTrgPrice.Enabled = orderType.StartsWith("SL") || _fixedProduct == "CO";
            // Zeroing the boxes that are off makes Price read 0, so 0 is sent for them and the
            // tick-size check on them passes.
            if (!txtPrice.Enabled)
                txtPrice.Text = "0";
            if (!txtTrgPrice.Enabled)
                txtTrgPrice.Text = "0";
        }

        private string OrderType
        {
            // The constructor selects index 0 and the list is DropDownList, so a selection is
            // present.
            get { return cboOrderType.SelectedItem.ToString(); }
        }

        /// <summary>
        /// Each check shows its message and returns without sending, with the field at fault
        /// focused. The quantity is sent as typed, in units.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            if (_token == 0)
            {
                OmsConfirmBox.Show("Please select a scrip...", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Exclamation, ParentForm);
                btnScrip.Focus();
                return;
            }
            // Only empty or "0" text is refused here; other text goes on, and QtyInt reads text
            // that is not a whole number as 0.
            if (txtQty.Text.Trim() == "" || txtQty.Text.Trim() == "0")
            {
                OmsConfirmBox.Show("Please fill the quantity...", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Exclamation, ParentForm);
                txtQty.Text = "";
                txtQty.Focus();
                return;
            }
            double price = txtPrice.Price;
            double trigger = txtTrgPrice.Price;
            // The price is checked only while its box is on; MARKET and SL-M send 0.
            if (txtPrice.Enabled && price <= 0)
            {
                OmsConfirmBox.Show("Please fill the price...", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Exclamation, ParentForm);
                txtPrice.Text = "";
                txtPrice.Focus();
                return;
            }
            double tickSize = Symbols.Symbols.Ticksize(_token);
            // Decimal remainders avoid floating-point error: price 101.55 with tick 0.05 leaves 0
            // and passes, while 101.57 leaves 0.02 and is refused.
            if (tickSize > 0 && ((decimal)price % (decimal)tickSize != 0 || (decimal)trigger % (decimal)tickSize != 0))
            {
                OmsConfirmBox.Show($"The entered text price should be multiple of {tickSize}", OmsConfirmBox.Buttons.OK, ParentForm);
                txtPrice.Focus();
                return;
            }
            if (OrderType.StartsWith("SL") && trigger <= 0)
            {
                OmsConfirmBox.Show("Trigger price cannot be 0 for SL Orders", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Exclamation, ParentForm);
                txtTrgPrice.Focus();
                return;
            }
            // A stop-loss limit buy fires at the trigger and may pay up to the price above it; a
            // sell the other way round.
            if (OrderType == "SL" && (rdoBuy.Checked ? price < trigger : price > trigger))
            {
                OmsConfirmBox.Show(rdoBuy.Checked ? "The triggger price should be less than limit price" : " The triggger price should be greater than the limit price",
                    OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information, ParentForm);
                txtTrgPrice.Focus();
                return;
            }
            if (_fixedProduct == "CO")
            {
                // A null range or an upper bound of zero or less skips the check; otherwise the
                // trigger must lie strictly between the two bounds.
                var range = TriggerRangeForCo.GetTriggerPriceRange(_token, rdoBuy.Checked);
                if (range != null && range.Item2 > 0 && (trigger <= range.Item1 || trigger >= range.Item2))
                {
                    string format = Symbols.Symbols.PriceFormatString(_token);
                    OmsConfirmBox.Show("Trigger price range should be " + range.Item1.ToString(format) + " to " + range.Item2.ToString(format),
                        OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information, ParentForm);
                    txtTrgPrice.Focus();
                    return;
                }
            }
            if (cboProduct.SelectedItem == null)
            {
                OmsConfirmBox.Show("Product type should not be empty", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Exclamation, ParentForm);
                return;
            }

            int quantity = txtQty.QtyInt;
            string side = rdoBuy.Checked ? "Buy" : "Sell";
            // The preference "Confirm before order submit" (entry 14) turns the question off.
            var preferences = ClassPreference.Getdata();
            // With no stored preferences the question is always asked.
            bool confirm = preferences == null || preferences[14] != "False";
            if (confirm && OmsConfirmBox.Show("Do you want to place " + side + " " + OrderType + " order for " + "\r\n" +
                                              Symbols.Symbols.Name(_token) + " " + quantity + " qty @ " + (price > 0 ? price.ToString() : "MKT") +
                                              " for client " + LoginManager.UserName,
                    OmsConfirmBox.Buttons.OKCancel, OmsConfirmBox.Icons.Information, ParentForm).ToString() != "OK")
                return;

            // Prices are narrowed to float for the request, and the product, validity, token and
            // order type go through Helper's conversions.
            var request = new PlaceOrderRequest(quantity, Helper.GetProductType(cboProduct.SelectedItem.ToString()),
                Helper.GetValidity(cboValidity.SelectedItem.ToString()), (float)price, "", Helper.GetInstruemntToken(_token),
                Helper.GetOrderTypeEnum(OrderType), rdoBuy.Checked ? PlaceOrderRequest.TransactionTypeEnum.BUY : PlaceOrderRequest.TransactionTypeEnum.SELL,
                0, (float)trigger, chkAmo.Checked);
            // The button stays disabled while the request runs, so a second click cannot send the
            // same order twice.
            btnSubmit.Enabled = false;
            // If PlaceOrder throws before setting it, this fresh model keeps Success false and the
            // failure box shows an empty reason.
            var model = new StandardResponseApiModel();
            PlaceOrderResponse response = null;
            try
            {
                response = OrdersApiBridge.Instance.PlaceOrder(request, out model);
            }
            catch (Exception ex)
            {
                Logs.Instance.Trace($"Order place request failed: {ex}");
            }
            // Turned back on after both success and failure, so the ticket can be sent again after
            // a refused order.
            btnSubmit.Enabled = true;
            if (!model.Success)
            {
                OmsConfirmBox.Show($"Failed: {model.Errors?.ErrorContent}", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Error, ParentForm);
                return;
            }
            // The null-conditional reads leave the order id blank instead of throwing when the
            // reply has no data.
            OmsConfirmBox.Show($"Order placed successfully - Order Id: {response?.Data?.OrderId}", ParentForm);
            // Tells the order book to fetch again; the event carries an empty argument.
            EventManager.Invoke("UpdateOrderBook", "");
            // The preference "Order form need to close" keeps the ticket open when it is off.
            if (UCPreference.GetConfirmationData() != "False")
                ParentForm?.Close();
        }

        /// <summary>
        /// Builds a three-column grid: scrip and Scrip button on row 0, side and AMO on row 1,
        /// captions and boxes on rows 2 and 3, then rows 4 and 5, and the last-price line with the
        /// submit button on row 6.
        /// </summary>
        private void InitializeComponent()
        {
            tlpOrder = new TableLayoutPanel();
            lblScrip = new Label();
            btnScrip = new Button();
            rdoBuy = new RadioButton();
            rdoSell = new RadioButton();
            chkAmo = new CheckBox();
            cboProduct = new ComboBox();
            cboOrderType = new ComboBox();
            cboValidity = new ComboBox();
            txtQty = new InputQtyUpDown();
            txtPrice = new InputPriceUpDown();
            txtTrgPrice = new InputPriceUpDown();
            lblLtp = new Label();
            btnSubmit = new Button();
            tlpOrder.SuspendLayout();
            SuspendLayout();

            tlpOrder.ColumnCount = 3;
            tlpOrder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            tlpOrder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            tlpOrder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            tlpOrder.Dock = DockStyle.Fill;
            tlpOrder.Padding = new Padding(6);
            tlpOrder.Name = "tlpOrder";

            lblScrip.AutoSize = true;
            lblScrip.Font = new Font("Arial", 9.75F, FontStyle.Bold);
            lblScrip.Name = "lblScrip";
            tlpOrder.Controls.Add(lblScrip, 0, 0);
            tlpOrder.SetColumnSpan(lblScrip, 2);
            btnScrip.Name = "btnScrip";
            btnScrip.Text = "Scrip...";
            btnScrip.Click += btnScrip_Click;
            tlpOrder.Controls.Add(btnScrip, 2, 0);

            rdoBuy.Name = "rdoBuy";
            rdoBuy.Text = "Buy";
            rdoBuy.Checked = true;
            rdoBuy.CheckedChanged += rdoSide_CheckedChanged;
            rdoSell.Name = "rdoSell";
            rdoSell.Text = "Sell";
            chkAmo.Name = "chkAmo";
            chkAmo.Text = "AMO";
            tlpOrder.Controls.Add(rdoBuy, 0, 1);
            tlpOrder.Controls.Add(rdoSell, 1, 1);
            tlpOrder.Controls.Add(chkAmo, 2, 1);

            AddField("Product", cboProduct, 0, 2);
            AddField("Order Type", cboOrderType, 1, 2);
            AddField("Validity", cboValidity, 2, 2);
            AddField("Qty", txtQty, 0, 4);
            AddField("Price", txtPrice, 1, 4);
            AddField("Trigger Price", txtTrgPrice, 2, 4);
            cboProduct.Name = "cboProduct";
            cboOrderType.Name = "cboOrderType";
            cboValidity.Name = "cboValidity";
            cboProduct.DropDownStyle = cboOrderType.DropDownStyle = cboValidity.DropDownStyle = ComboBoxStyle.DropDownList;
            cboOrderType.SelectedIndexChanged += cboOrderType_SelectedIndexChanged;
            txtQty.Name = "txtQty";
            txtQty.Maximum = 1000000;
            txtPrice.Name = "txtPrice";
            txtPrice.Maximum = 10000000;
            txtPrice.CanShowError = true;
            txtTrgPrice.Name = "txtTrgPrice";
            txtTrgPrice.Maximum = 10000000;

            lblLtp.AutoSize = true;
            lblLtp.Name = "lblLtp";
            tlpOrder.Controls.Add(lblLtp, 0, 6);
            tlpOrder.SetColumnSpan(lblLtp, 2);
            btnSubmit.Name = "btnSubmit";
            btnSubmit.Text = "Buy";
            btnSubmit.Click += btnSubmit_Click;
            tlpOrder.Controls.Add(btnSubmit, 2, 6);

            Controls.Add(tlpOrder);
            Font = new Font("Arial", 8.25F);
            Name = "OrderEntryUC";
            Size = new Size(330, 190);
            tlpOrder.ResumeLayout(false);
            tlpOrder.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Puts the caption in the given row and the field, docked to fill its cell, in the row
        /// below.
        /// </summary>
        private void AddField(string caption, Control field, int column, int row)
        {
            tlpOrder.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Bottom }, column, row);
            field.Dock = DockStyle.Fill;
            tlpOrder.Controls.Add(field, column, row + 1);
        }
    }
}
