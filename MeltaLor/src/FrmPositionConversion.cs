/*
 * Lets the user convert all or part of a trade book row's position to another product. SelectedRow
 * must be set before LoadPositionConversion runs. That method keeps the row's product and quantity
 * in two fields, fills the label and the product list, and sets the quantity box. The Convert
 * click checks the entered quantity against that kept quantity, builds a ConvertPositionRequest
 * and sends it through OrdersApiBridge.ConvertPositions. It then reports the broker's refusal, or
 * announces success and raises the net position refresh event.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AppLogs;
using Core;
using MeltaLor.Models;
using UpstoxClient.Model;

namespace MeltaLor
{
    /// <summary>
    /// The trade book's position conversion: moves up to the selected trade's quantity of its
    /// scrip and side from the trade's product to another one the broker offers, as
    /// FrmPartialPosConv does for a net position row.
    /// </summary>
    public class FrmPositionConversion : WSForm
    {
        private readonly Label _lblTrade = new Label { AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(6) };
        private readonly ComboBox _cboProduct = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly InputQtyUpDown _txtQty = new InputQtyUpDown { Maximum = 1000000 };
        private readonly Button _btnConvert = new Button { Text = "Convert" };
        /// <summary>
        /// Both fields are set by LoadPositionConversion and read by the Convert click: the old
        /// product for the request, and the quantity as the upper limit of the entered one.
        /// </summary>
        private string _oldProduct;
        private int _tradeQty;

        public FrmPositionConversion()
        {
            Text = "Position Conversion";
            ClientSize = new Size(320, 110);
            MaximizeBox = false;
            var fields = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(6) };
            fields.Controls.Add(new Label { Text = "To", AutoSize = true, Anchor = AnchorStyles.Left });
            fields.Controls.Add(_cboProduct);
            fields.Controls.Add(new Label { Text = "Qty", AutoSize = true, Anchor = AnchorStyles.Left });
            fields.Controls.Add(_txtQty);
            fields.Controls.Add(_btnConvert);
            _btnConvert.Click += btnConvert_Click;
            AcceptButton = _btnConvert;
            Controls.Add(fields);
            Controls.Add(_lblTrade);
        }

        /// <summary>
        /// The trade book row to convert; LoadPositionConversion reads it.
        /// </summary>
        public DataRow SelectedRow { get; set; }

        public void LoadPositionConversion()
        {
            if (SelectedRow == null)
                return;
            _oldProduct = SelectedRow["product"].ToString();
            // The quantity text may carry thousands separators, so "1,250" becomes 1250; if it
            // still does not parse, _tradeQty stays 0 and every positive entry then fails the
            // limit check.
            int.TryParse(SelectedRow["quantity"].ToString().Replace(",", ""), out _tradeQty);
            _lblTrade.Text = SelectedRow["transaction_type"] + " " + SelectedRow["tradingsymbol"] + " " + _tradeQty + " qty, product " + _oldProduct;
            _txtQty.Text = _tradeQty.ToString();
            // CO and the trade's own product are left out, so the new product always differs.
            _cboProduct.Items.Clear();
            foreach (var product in LoginAPiBridge.Instance.ProductSupported)
            {
                if (product != "CO" && product != _oldProduct)
                    _cboProduct.Items.Add(product);
            }
            // When the broker offers no other product, nothing is selected and the Convert click
            // stops at the empty-product check.
            if (_cboProduct.Items.Count > 0)
                _cboProduct.SelectedIndex = 0;
        }

        private void btnConvert_Click(object sender, EventArgs e)
        {
            if (SelectedRow == null)
                return;
            // QtyInt is 0 for an empty box or text that is not a whole number, so such input is
            // stopped by the check below.
            int qty = _txtQty.QtyInt;
            if (qty <= 0)
            {
                OmsConfirmBox.Show("Qty should be greater than zero", this);
                return;
            }
            // For example, a 50 qty trade refuses an entry of 60 but accepts 50 or 20.
            if (qty > _tradeQty)
            {
                OmsConfirmBox.Show(string.Format("Entered Qty ({0}) exceeds the limit of Net Qty ({1})", qty, _tradeQty), this);
                return;
            }
            if (_cboProduct.SelectedItem == null)
            {
                OmsConfirmBox.Show("Product type should not be empty or equal to existing type", this);
                return;
            }

            ConvertPositionRequest.NewProductEnum newProduct;
            ConvertPositionRequest.OldProductEnum oldProduct;
            ConvertPositionRequest.TransactionTypeEnum side;
            Enum.TryParse(_cboProduct.SelectedItem.ToString(), out newProduct);
            Enum.TryParse(_oldProduct, out oldProduct);
            // Enum.TryParse matches member names case-sensitively, so the row's side text is
            // upper-cased before it is matched.
            Enum.TryParse(SelectedRow["transaction_type"].ToString().ToUpper(), out side);
            var request = new ConvertPositionRequest(SelectedRow["instrument_token"].ToString(), newProduct, oldProduct, side, qty);
            // Disabled while the request runs so that a second click, or Enter through
            // AcceptButton, cannot send the conversion twice.
            _btnConvert.Enabled = false;
            try
            {
                var response = new StandardResponseApiModel();
                OrdersApiBridge.Instance.ConvertPositions(request, out response);
                // On a refusal the button is enabled again and the form stays open, so the user
                // can change the quantity or product and retry.
                if (!response.Success)
                {
                    OmsConfirmBox.Show(string.Format("Failed: {0}", response.Errors?.ErrorContent), this);
                    _btnConvert.Enabled = true;
                    return;
                }
                OmsNotifyBox.Show(string.Format("Conversion has been initiated for {0}.\r\n", SelectedRow["tradingsymbol"]) + "Please refresh to see the converted position", null);
                // Lets listeners of this event name, spelled as it is here, reload the net
                // positions.
                EventManager.Invoke("UpdateNetPosistion", "");
            }
            catch (Exception ex)
            {
                Logs.Instance.Error(ex);
                OmsConfirmBox.Show("Error to initiate convert position", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Error);
            }
            // Reached after a success or a caught exception; either way the form closes.
            _btnConvert.Enabled = true;
            Close();
        }
    }
}
