/*
 * Shows one row of a positions grid and converts part of that position to another product type.
 * The caller sets SelectedRow and then calls LoadPositionConversion, which copies the row's cells
 * into labels and into the fields that btnConvert_Click reads later. LoadCombos fills the product
 * and side lists, and selecting a product stores it in _selnewProduct. On Convert, the entered
 * quantity is checked against the absolute net quantity, a ConvertPositionRequest is sent through
 * OrdersApiBridge, and the result is shown. Pressing Escape closes the form.
 */
using AppLogs;
using Core;
using System;
using System.Linq;
using System.Windows.Forms;
using MeltaLor.Models;
using UpstoxClient.Model;

namespace MeltaLor
{
    public partial class FrmPartialPosConv : WSForm
    {
        /// <summary>
        /// Windows message id for a key release; ProcessKeyPreview compares incoming messages
        /// against it.
        /// </summary>
        private const int WM_KEYUP = 0x101;

        private DataGridViewRow _selectedRow;
        /// <summary>
        /// Set by LoadPositionConversion and by the product combo handler, then read by
        /// btnConvert_Click; _qtyToFill keeps the raw text typed in the quantity box.
        /// </summary>
        string _selnewProduct, _oldProduct, _instToken, _trdSymbol, _qtyToFill;
        /// <summary>
        /// 1 means BUY and 2 means SELL; the value is cast straight to
        /// ConvertPositionRequest.TransactionTypeEnum, so 1 and 2 are taken as that enum's values.
        /// </summary>
        int _tranType;
        int _qty;
        int mktlot;

        /// <summary>
        /// Sees key-up messages before the focused child does, so Escape closes the form from any
        /// control; the message is still passed on to the base handler.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                    Close();
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Must be set before LoadPositionConversion is called, otherwise that method returns
        /// without filling anything.
        /// </summary>
        public DataGridViewRow SelectedRow
        {
            get
            {
                return this._selectedRow;
            }
            set
            {
                this._selectedRow = value;
            }
        }

        public FrmPartialPosConv()
        {
            InitializeComponent();
        }

        private void LoadCombos()
        {
            var supportedProd = LoginAPiBridge.Instance.ProductSupported;
            cboProdType.Items.Clear();
            if (cboProdType.Items.Count == 0)
            {
                foreach (var item in supportedProd)
                {
                    if (item != "CO" && item!= _oldProduct )
                        cboProdType.Items.Add(item);
                }
            }
            cboProdType.SelectedIndex = 0;

            // The side combo is disabled in the designer, so it only shows the side worked out
            // from the position.
            cboBuySell.Items.Clear();
            cboBuySell.Items.Add("BUY");
            cboBuySell.Items.Add("SELL");

            cboBuySell.SelectedIndex = 0;
        }

        public void LoadPositionConversion()
        {
            if (_selectedRow == null)
                return;
            _oldProduct = lblProduct.Text = string.Concat(_selectedRow.Cells["product"].Value);
            _instToken = string.Concat(_selectedRow.Cells["instrument_token"].Value);
            // Thousands separators are stripped before parsing; if the parse fails, _qty stays 0.
            int.TryParse(_selectedRow.Cells["quantity"].Value.ToString().Replace(",", ""), out _qty);
            
            lblBuyValText.Text= _selectedRow.Cells["buy_value"].Value.ToString();
            lblSellValText.Text= _selectedRow.Cells["sell_value"].Value.ToString();
            lblExcgSeg.Text = _selectedRow.Cells["exchange"].Value.ToString();
            lblInsName.Text = _selectedRow.Cells["instrument_token"].Value.ToString();
            lblSymbol.Text = _trdSymbol = _selectedRow.Cells["tradingsymbol"].Value.ToString();
            int.TryParse(_selectedRow.Cells["Token"].Value.ToString(), out int token);
            lblStrike.Text= Symbols.Symbols.StrikePrice(token);
            lblExpDt.Text = _selectedRow.Cells["ExpiryDate"].Value.ToString();
            lblOptionType.Text = _selectedRow.Cells["OptionType"].Value.ToString();
            
            int.TryParse(_selectedRow.Cells["day_buy_quantity"].Value.ToString(), out int dayBuyQty);
            int.TryParse(_selectedRow.Cells["overnight_buy_quantity"].Value.ToString(), out int ovnightBuyQty);
            // Example: day buy 50 plus overnight buy 0 gives 50; sells of 20 leave 30, which is
            // positive, so BUY (1). Equal buy and sell totals choose SELL.
            int netBuy = dayBuyQty + ovnightBuyQty;
            int.TryParse(_selectedRow.Cells["day_sell_quantity"].Value.ToString(), out int daySellQty);
            int.TryParse(_selectedRow.Cells["overnight_sell_quantity"].Value.ToString(), out int ovnightSellQty);
            int netSell = daySellQty + ovnightSellQty;
            string transSide;
            if (netBuy - netSell > 0)
            {
                transSide = "BUY";
                _tranType = 1;
            }
            else
            {
                transSide = "SELL";
                _tranType = 2;
            }
            // Must run after _oldProduct is set so the current product is left out of the list,
            // and before transSide is selected because LoadCombos clears the side items.
            LoadCombos();
            cboBuySell.SelectedItem = transSide;
            lblUserId.Text = LoginManager.UserName;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnConvert_Click(object sender, EventArgs e)
        {
            if (_selectedRow == null)
                return;

            // Disabled while the request runs to block repeat clicks, and enabled again on each
            // early return.
            btnConvert.Enabled = false;

            _qtyToFill = txtCfQty.Text;

            int.TryParse(_qtyToFill, out int qty);
            int netQty = 0;
            // Turns a short quantity into its size: -75 becomes the text "-75", then "75", then
            // 75.
            if (_qty.ToString().Contains("-"))
            {
                netQty = int.Parse(_qty.ToString().Replace("-", ""));
            }
            else
            {
                netQty = _qty;
            }
            // Text that cannot be parsed gives 0 and is rejected here.
            if (qty <= 0)
            {
                OmsConfirmBox.Show("Qty should be greater than zero", this);
                btnConvert.Enabled = true;
                return;
            }
            if (qty > netQty)
            {
                OmsConfirmBox.Show(string.Format("Entered Qty ({0}) exceeds the limit of Net Qty ({1})", qty, netQty), this);
                btnConvert.Enabled = true;
                return;
            }
            // Only the combo handler sets _selnewProduct, so this is empty only when no product
            // has been selected.
            if (string.IsNullOrEmpty(_selnewProduct))
            {
                OmsConfirmBox.Show("Product type should not be empty or equal to existing type",this);
                btnConvert.Enabled = true;
                return;
            }

            // The old product comes from the grid row, the new product from the combo, and the
            // side from _tranType.
            ConvertPositionRequest request = new ConvertPositionRequest(
                    _instToken,
                    GetNewProductType(),
                    GetOldProductType(),
                    (ConvertPositionRequest.TransactionTypeEnum)_tranType,
                    qty
                );

            try
            {
                StandardResponseApiModel response = new StandardResponseApiModel();
                OrdersApiBridge.Instance.ConvertPositions(request, out response);
                if (!response.Success)
                {
                    // If Errors is null, the message ends after "Failed: ". The parent form owns
                    // the box.
                    OmsConfirmBox.Show(string.Format("Failed: {0}", response.Errors?.ErrorContent), this.ParentForm);
                }
                else
                {
                    OmsNotifyBox.Show(string.Format("Conversion has been initiated for {0}.\r\n", _trdSymbol) + "Please refresh to see the converted position", null);
                    // Raises the named event so subscribers can reload net positions.
                    EventManager.Invoke("UpdateNetPosistion", "");
                }
            }
            catch (Exception ex)
            {
                Logs.Instance.Error(ex);
                OmsConfirmBox.Show("Error to initiate convert position", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Error);
            }
            btnConvert.Enabled = true;
            // Closes after any reply or exception from the request; validation failures return
            // earlier and keep the form open.
            Close();
        }

        private void cboProdType_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selnewProduct = cboProdType.SelectedItem.ToString();
        }

        private void cboBuySell_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Upper-cases the combo text before matching, and any code not listed maps to D.
        /// </summary>
        ConvertPositionRequest.NewProductEnum GetNewProductType()
        {
            switch (cboProdType.SelectedItem.ToString().ToUpper())
            {
                case "I":
                    return ConvertPositionRequest.NewProductEnum.I;
                case "D":
                    return ConvertPositionRequest.NewProductEnum.D;
                case "CO":
                    return ConvertPositionRequest.NewProductEnum.CO;
                case "OCO":
                    return ConvertPositionRequest.NewProductEnum.OCO;
                case "MTF":
                    return ConvertPositionRequest.NewProductEnum.MTF;
                default:
                    return ConvertPositionRequest.NewProductEnum.D;
            }
        }
        /// <summary>
        /// Compares _oldProduct exactly as it was read from the grid, without upper-casing; any
        /// code not listed maps to D.
        /// </summary>
        ConvertPositionRequest.OldProductEnum GetOldProductType()
        {
            switch (_oldProduct)
            {
                case "I":
                    return ConvertPositionRequest.OldProductEnum.I;
                case "D":
                    return ConvertPositionRequest.OldProductEnum.D;
                case "CO":
                    return ConvertPositionRequest.OldProductEnum.CO;
                case "OCO":
                    return ConvertPositionRequest.OldProductEnum.OCO;
                case "MTF":
                    return ConvertPositionRequest.OldProductEnum.MTF;
                default:
                    return ConvertPositionRequest.OldProductEnum.D;
            }
        }
    }
}
