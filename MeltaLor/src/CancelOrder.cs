/*
 * Turns a selected order grid row into broker actions. SetCancelValue reads the row's order_id
 * cell, asks OrdersApiBridge.Instance to cancel that order for TradeFactory.apiVersion, and
 * returns the reply's status as an int. SetExitValue reads the order number, product and symbol
 * cells of a row. SetBuyOrSell reduces a side code to "B" or "S".
 */
using Core;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace MeltaLor
{
    public class CancelOrder
    {
        private int cancelOrder;
        public   int SetCancelValue(DataGridViewRow selRow)
        {


            // Value.ToString() needs a non-null order_id cell; a null cell throws before the
            // cancel request is sent.
            string order_id = selRow.Cells["order_id"].Value.ToString();
            var cancelOrder = OrdersApiBridge.Instance.CancelOrder(order_id, TradeFactory.apiVersion);
            // A null reply from the bridge is returned as 0; otherwise the reply's Status value is
            // cast to int.
            if (cancelOrder == null)
            {
                return 0;
            }
            else
            {
                return (int)cancelOrder.Status.Value;
            }
        }

        public void SetExitValue(DataGridViewRow selRow, string userId)
        {
            string orderNumber = selRow.Cells["bstr_NestOrdNum"].Value.ToString();
            string productType = selRow.Cells["bstr_Product"].Value.ToString().ToUpper();
            string symboid = selRow.Cells["StrSyomOrderId"].Value.ToString();
            int status = 0;
            switch (productType)
            {
                case "CO":
                    break;
                case "BO":
                    break;
            }
            if (status == 1)
            {
                OmsConfirmBox.Show("Order Exited", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information, null);
            }
        }

        internal string SetBuyOrSell(string buyOrSell)
        {
            string bodCode = string.Empty;

            // Both checks run in turn, so a code that matches neither stays empty. For example "1"
            // or "Buy" gives "B", "2" or "Sell" gives "S", and "X" gives "". StartsWith here is
            // case-sensitive, so "buy" also gives "".
            if (buyOrSell.StartsWith("1") || buyOrSell.StartsWith("B"))
            {
                bodCode = "B";
            }

            if (buyOrSell.StartsWith("2") || buyOrSell.StartsWith("S"))
            {
                bodCode = "S";
            }
            return bodCode;
        }


    }



}
