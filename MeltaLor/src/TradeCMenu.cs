/*
 * Builds the order book's right-click menu and carries out its Modify, Cancel and Detail actions
 * on the row in SelRow, which the caller must set before the menu opens. Before the menu shows,
 * Modify and Cancel are enabled or disabled from the row's status and product. Cancel asks for
 * confirmation, cancels through CancelOrder and raises an order book update event. Modify opens
 * one of two modify forms chosen by a user preference, keeping it in a static field so a second
 * one is not opened while it stays undisposed.
 */
using Core;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Core.Res;

namespace MeltaLor
{
    public class TradeCMenu
    {
        /// <summary>
        /// Row the menu acts on; Detail skips a null row, but Modify and Cancel dereference it
        /// directly.
        /// </summary>
        public DataGridViewRow SelRow { get; set; }
        /// <summary>
        /// Static, so the modify form is shared by all menu instances; the modify path and setfocus
        /// both test it for a live form.
        /// </summary>
        public static Form ModifyOrderfrm;
        private CCMenu _menu;

        /// <summary>
        /// Items get Names because menu_Opening looks them up by key; each call replaces _menu with
        /// a new menu.
        /// </summary>
        public ContextMenuStrip MkOrderBookMenu()
        {
            _menu = new CCMenu();

            var mnuModifyOrder = new ToolStripMenuItem("Modify")
            {
                Name = "Modify",
            };
            mnuModifyOrder.Click += ModifyOrd;
            _menu.Items.Add(mnuModifyOrder);

            var mnuCancelOrder = new ToolStripMenuItem("Cancel") { Name = "Cancel", };
            mnuCancelOrder.Click += CancelOrd;
            _menu.Items.Add(mnuCancelOrder);

            var mnuOrderDetail = new ToolStripMenuItem("Detail") { Name = "Detail" };
            mnuOrderDetail.Click += DetailOrd;
            _menu.Items.Add(mnuOrderDetail);
            _menu.Opening += menu_Opening;
            return _menu;
        }
        private void EditOrd(object sender, EventArgs e)
        { 
        }

        /// <summary>
        /// Example: status "OPEN" with any product other than "BO" enables both items, product "BO"
        /// enables Modify only, and status "REJECTED" disables both. An empty status also counts as
        /// actionable here, though GetRowforModifyorCancel refuses it. Any exception, such as a
        /// null SelRow, is logged and the items keep their previous state.
        /// </summary>
        private void menu_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                string txtStatus = "";
                if (SelRow.Cells["status"] != null)
                {
                    txtStatus = SelRow.Cells["status"].Value.ToString().ToUpper();
                }
                string bo = "";
                bo = SelRow.Cells["product"].Value.ToString().ToUpper();

                var tscoll =  ((CCMenu)sender).Items;
               
                if (txtStatus.StartsWith("O") || txtStatus.StartsWith("M")
                    || txtStatus.StartsWith("T") || txtStatus.StartsWith("A")
                    || string.IsNullOrEmpty(txtStatus))
                {
                    if (bo == "BO")
                    {
                        if (tscoll.ContainsKey("Modify"))
                        {
                            tscoll["Modify"].Enabled = true;
                        }
                        if (tscoll.ContainsKey("Cancel"))
                        {
                            tscoll["Cancel"].Enabled = false;
                        }
                    }
                    else
                    {
                        if (tscoll.ContainsKey("Modify"))
                        {
                            tscoll["Modify"].Enabled = true;
                        }
                        if (tscoll.ContainsKey("Cancel"))
                        {
                            tscoll["Cancel"].Enabled = true;
                        }
                    }
                }
                else
                {
                    if (tscoll.ContainsKey("Modify"))
                    {
                       tscoll["Modify"].Enabled = false;
                    }
                    if (tscoll.ContainsKey("Cancel"))
                    {
                        tscoll["Cancel"].Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        private void DetailOrd(object sender, EventArgs e)
        {
            if (SelRow != null)
            {
                TradeFactory.ShowOrderDetails(SelRow.Cells["order_id"].Value.ToString());
            }
        }

        private void ExitOrd(object sender, EventArgs e)
        { 
        }
        void CancelOrd(object sender, EventArgs e)
        {
            GetRowforModifyorCancel(SelRow, ModifyOrderfrm, true);
        }
        private void ModifyOrd(object sender, EventArgs e)
        {
            // Tests the form tracked by OrderBookUC, not this class's own ModifyOrderfrm, which
            // GetRowforModifyorCancel checks separately.
            if (OrderBookUC.ModifyOrderfrm != null)
            {
                OrderBookUC.ModifyOrderfrm.Focus();
                return;
            }
            var txtOrdId = SelRow.Cells["order_id"].Value.ToString().ToUpper();
            GetRowforModifyorCancel(SelRow, ModifyOrderfrm, false);
        }

        private void GetRowforModifyorCancel(DataGridViewRow selrow, Form modifyOrderfrm, bool isCancel)
        {
            // The preference selects FrmModifyOrder when false and FrmNewModifyorder when true;
            // both branches otherwise behave alike.
            bool newModifyOrder = UCPreference.GetOrderscreenPrefrence();

            var txtOrdStatus = selrow.Cells["status"].Value.ToString().ToUpper();
            string method = isCancel ? "cancel" : "modify";

            // Same first-letter test as menu_Opening, but here an empty status fails and reaches
            // the refusal message.
            if (txtOrdStatus.StartsWith("O") || txtOrdStatus.StartsWith("M") || txtOrdStatus.StartsWith("T") || txtOrdStatus.StartsWith("A"))
            {
                if (isCancel)
                {
                    if (MessageBox.Show("Do you want to Cancel the selected order", Core.Res.Strings.Get("APPTITLE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                        return;
                    var cancel = new CancelOrder();
                    // Only a result of 1 shows the success box; the order book update below is
                    // raised whatever the result.
                    int blnStatus = cancel.SetCancelValue(selrow);
                    if (blnStatus == 1)
                    {
                        OmsConfirmBox.Show("Order Cancelled", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information);
                    }
                    EventManager.Invoke(ApplicationEvents.UpdateOrderBook.ToString(), "");
                }
                else
                {
                    if (!newModifyOrder)
                    {
                        // An open, undisposed modify form is brought to front instead of opening a
                        // second one, even for a different row.
                        if (modifyOrderfrm != null && !modifyOrderfrm.IsDisposed)
                        {
                            modifyOrderfrm.Focus();
                            return;
                        }
                        else
                        {
                            
                            // The new form is stored in the static field, so later calls and
                            // setfocus find it.
                            ModifyOrderfrm = new FrmModifyOrder(selrow)
                            {
                                Text = "Modify Order",
                            };
                            ModifyOrderfrm.Show();
                        }
                    }
                    else if (newModifyOrder)
                    {
                        if (modifyOrderfrm != null && !modifyOrderfrm.IsDisposed)
                        {
                            modifyOrderfrm.Focus();
                            return;
                        }
                        else
                        {
                            ModifyOrderfrm = new FrmNewModifyorder(selrow)
                            {                                
                                Text = "Modify Order",
                            };
                            ModifyOrderfrm.Show();
                        }

                    }
                }
                
            }
            else
            {
                // Example: cancelling a row with status "REJECTED" shows "You are not allowed to
                // cancel REJECTED orders".
                OmsConfirmBox.Show("You are not allowed to " + method +" "+ txtOrdStatus + " orders", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Error);
            }
        }

        /// <summary>
        /// Brings the tracked modify form to front if one is open; does nothing otherwise.
        /// </summary>
        public void setfocus()
        {
            if (ModifyOrderfrm != null && !ModifyOrderfrm.IsDisposed)
            {
                ModifyOrderfrm.Focus();
                return;
            }
        }
    }
}
