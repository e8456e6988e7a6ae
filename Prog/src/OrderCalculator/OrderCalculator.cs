/*
 * A WinForms control that estimates trade cost from five levels of market depth for the symbol
 * identified by the token. In Amount mode it converts a target amount into a quantity, and in
 * Quantity mode it converts a target quantity into an amount. GetMBPValues copies each depth level
 * into strBid or strOffer, and CalculateAmount or CalculateQuantity then walks the offer side for
 * Buy and the bid side for Sell. OnLoad subscribes to events and takes an MBP reference, and
 * OnHandleDestroyed undoes both. After a Calculate click, a flag makes later depth updates rerun
 * the same calculation.
 */
using System;

namespace Prog.OrderCalculator {
    using System.Windows.Forms;

    public partial class OrderCalculator : UserControl {
        /// <summary>
        /// Identifies the symbol for every Data.Symbol and Data.MBP lookup, and filters broadcast
        /// events so only this symbol's updates are handled.
        /// </summary>
        private readonly int token;
        /// <summary>
        /// Set by the Calculate buttons, at most one at a time, and cleared when the side changes;
        /// UpdateMBP reads them to decide which calculation to repeat.
        /// </summary>
        private bool CalculateAmt;
        private bool CalculateQty;
        /// <summary>
        /// Written by the KeyDown handlers and read by the KeyPress handlers for the same
        /// keystroke, since KeyDown is raised before KeyPress; both text boxes share it.
        /// </summary>
        private bool nonNumeric;
        /// <summary>
        /// Indexed [level, column]: column 0 is price, 1 is quantity with commas removed, 2 is
        /// price times quantity stored as text.
        /// </summary>
        private readonly string[,] strBid = new string[5, 3];
        /// <summary>
        /// Same layout as strBid, holding the ask side that Buy calculations consume.
        /// </summary>
        private readonly string[,] strOffer = new string[5, 3];

        public OrderCalculator(int tok) {
            this.token = tok;
            this.InitializeComponent();

            // The KeyDown handlers are attached after InitializeComponent so the text boxes
            // already exist.
            this.txtTAmount.KeyDown += this.txtTAmount_KeyDown;
            this.txtTQuantity.KeyDown += this.txtTQuantity_KeyDown;
        }

        /// <summary>
        /// Captions and cleared values are set and the depth arrays filled before the event
        /// subscriptions below, so the first event finds populated state.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            this.InitControlsText();
            this.ClearValues();
            this.GetMBPValues();
            this.GetMarketValues();
            this.ThemeChanged(null);
            base.OnLoad(e);
            
            Core.EventManager.Add("UpdateMBP", this.UpdateMBP);
            Core.EventManager.Add("UpdateSym", this.UpdateSymbol);
            Core.EventManager.Add("ThemeChanged", this.ThemeChanged);

            // Must stay paired with the ReleaseRef in OnHandleDestroyed for the same token.
            Data.MBP.AddRef(this.token);

            AppLogs.Logs.WriteFeatureCount("ORDERCAL");
        }

        /// <summary>
        /// The argument is ignored, which is why OnLoad can pass null.
        /// </summary>
        private void ThemeChanged(object obj) {
            this.rdoBuy.ForeColor = this.rdoSell.ForeColor = Core.Table.TableDefaults.ItemsColor;
            this.rdoBuy.BackColor = this.rdoSell.BackColor = Core.Table.Themes.Color1;
        }

        private void UpdateSymbol(object obj) {
            // The event payload must be a boxed int token; any other type makes the cast throw.
            if (this.token != (int)obj) return;

            // The label refresh is marshalled to the UI thread when the event arrives on another
            // thread.
            if (this.InvokeRequired)
                this.Invoke((MethodInvoker)(() => {
                    this.GetMarketValues();
                }));
            else this.GetMarketValues();
        }

        /// <summary>
        /// Captions default to the Buy/ask wording; cboType index 0 means Amount mode and index 1
        /// means Quantity mode.
        /// </summary>
        private void InitControlsText() {
            this.rdoBuy.Text = Strings.Strings.Get("BUY");
            this.rdoSell.Text = Strings.Strings.Get("SELL");
            this.lblTAmount.Text = Strings.Strings.Get("TARGETAMOUNT");
            this.lblTQuantity.Text = Strings.Strings.Get("TARGETQUANTITY");
            this.btnACalculate.Text = Strings.Strings.Get("CALCULATE");
            this.btnQCalculate.Text = Strings.Strings.Get("CALCULATE");
            this.lblAmount.Text = Strings.Strings.Get("AMOUNT");
            this.lblQuantity.Text = Strings.Strings.Get("QUANTITY");
            this.lblAvgPrice.Text = Strings.Strings.Get("AVGPRICE");
            this.lblCommission.Text = Strings.Strings.Get("OCCOMMISSION");
            this.lblBest.Text = Strings.Strings.Get("BESTASK");
            this.lblBidAskQty.Text = Strings.Strings.Get("SYM_BESTASKQTY");
            this.lblTotalQty.Text = Strings.Strings.Get("TOTASKVALUE");
            this.lblLTPrice.Text = Strings.Strings.Get("SYM_LTPRICE");
            this.lblInfo.Text = "* " + Strings.Strings.Get("MBPINFO");
            this.cboType.Items.Add(Strings.Strings.Get("AMOUNT"));//Amount
            this.cboType.Items.Add(Strings.Strings.Get("QUANTITY"));//Quantity
            this.cboType.SelectedIndex = 0;
        }

        /// <summary>
        /// Resets both inputs and every result label to zero placeholders and clears any error
        /// text.
        /// </summary>
        private void ClearValues() {
            this.lblError.Text = "";
            this.txtTAmount.Text = "";
            this.txtTQuantity.Text = "";
            this.lblQty.Text = "0";
            this.lblAmt.Text = "0.00";
            this.lblDAvgPrice.Text = "0.00";
            this.lblDCommission.Text = "0.00";
            this.lblDBest.Text = "0.00";
            this.lblDTotalQty.Text = "0";
            this.lblDBidAskQty.Text = "0.00";
            this.lblDLTPrice.Text = "0.00";
        }

        /// <summary>
        /// CheckedChanged fires on both checking and unchecking, so captions change only when Buy
        /// becomes checked. The flags are cleared and data refreshed either way, so live updates
        /// stop recalculating until Calculate is clicked again.
        /// </summary>
        private void rdoBuy_CheckedChanged(object sender, EventArgs e) {
            if (this.rdoBuy.Checked) {
                this.ClearValues();
                this.lblBest.Text = Strings.Strings.Get("BESTASK");
                this.lblBidAskQty.Text = Strings.Strings.Get("SYM_BESTASKQTY");
                this.lblTotalQty.Text = Strings.Strings.Get("TOTASKVALUE");
                this.lblLTPrice.Text = Strings.Strings.Get("SYM_LTPRICE");
            }
            this.CalculateAmt = false;
            this.CalculateQty = false;
            this.GetMBPValues();
            this.GetMarketValues();
        }

        /// <summary>
        /// Mirror of the Buy handler using bid captions; one switch of sides runs both handlers, so
        /// depth is fetched twice.
        /// </summary>
        private void rdoSell_CheckedChanged(object sender, EventArgs e) {
            if (this.rdoSell.Checked) {
                this.ClearValues();
                this.lblBest.Text = Strings.Strings.Get("BESTBID");
                this.lblBidAskQty.Text = Strings.Strings.Get("SYM_BESTBIDQTY");
                this.lblTotalQty.Text = Strings.Strings.Get("TOTBIDVALUE");
                this.lblLTPrice.Text = Strings.Strings.Get("SYM_LTPRICE");
            }
            this.CalculateAmt = false;
            this.CalculateQty = false;
            this.GetMBPValues();
            this.GetMarketValues();
        }

        private void cboType_SelectedIndexChanged(object sender, EventArgs e) {
            // Index 0 takes an amount and yields a quantity, so the amount input and quantity
            // result are enabled and their counterparts disabled.
            if (this.cboType.SelectedIndex == 0) {
                this.lblTAmount.Enabled = true;
                this.lblTQuantity.Enabled = false;
                this.btnACalculate.Enabled = true;
                this.btnQCalculate.Enabled = false;
                this.lblAmount.Enabled = false;
                this.lblAmt.Enabled = false;
                this.lblQuantity.Enabled = true;
                this.lblQty.Enabled = true;
                this.txtTAmount.Enabled = true;
                this.txtTQuantity.Enabled = false;
            } else {
                this.lblTAmount.Enabled = false;
                this.lblTQuantity.Enabled = true;
                this.btnACalculate.Enabled = false;
                this.btnQCalculate.Enabled = true;
                this.lblAmount.Enabled = true;
                this.lblAmt.Enabled = true;
                this.lblQuantity.Enabled = false;
                this.lblQty.Enabled = false;
                this.txtTAmount.Enabled = false;
                this.txtTQuantity.Enabled = true;
            }
        }

        private void btnACalculate_Click(object sender, EventArgs e) {
            // Blank or whitespace input leaves everything unchanged, including the live-update
            // flags.
            if (this.txtTAmount.Text.Trim().Equals("")) return;
            this.txtTQuantity.Text = "";
            this.lblAmt.Text = "0.00";
            // Depth is refreshed just before calculating so the result reflects the latest
            // snapshot.
            this.GetMBPValues();
            this.GetMarketValues();
            this.CalculateQuantity();
            // Arms UpdateMBP to rerun CalculateQuantity on each later depth update for this token.
            this.CalculateQty = true;
            this.CalculateAmt = false;
        }

        private void btnQCalculate_Click(object sender, EventArgs e) {
            // Quantity-mode counterpart of btnACalculate_Click; it arms CalculateAmount for live
            // updates.
            if (this.txtTQuantity.Text.Trim().Equals("")) return;
            this.txtTAmount.Text = "";
            this.lblQty.Text = "0";
            this.GetMBPValues();
            this.GetMarketValues();
            this.CalculateAmount();
            this.CalculateAmt = true;
            this.CalculateQty = false;
        }

        /// <summary>
        /// Not marshalled to the UI thread. An empty input returns from the whole method, and any
        /// exception is logged and not rethrown.
        /// </summary>
        private void UpdateMBP(object obj) {
            if (this.token != (int)obj) return;
            try {
                if (this.CalculateQty) {
                    if (this.txtTAmount.Text.Trim().Equals("")) return;
                    this.GetMBPValues();
                    this.CalculateQuantity();
                }

                if (this.CalculateAmt) {
                    if (this.txtTQuantity.Text.Trim().Equals("")) return;
                    this.GetMBPValues();
                    this.CalculateAmount();
                }
            } catch (Exception ex) {
                AppLogs.Logs.Write(ex);
            }
        }

        /// <summary>
        /// Fills the target quantity by taking whole levels in index order until the remainder fits
        /// in one level. Example: offer levels (10, 100) and (11, 200) with target 150. Level 0
        /// takes 100 for 1000, leaving 50; level 1 adds 50 × 11 = 550. The amount is 1550, and the
        /// average is 1550 / 150 = 10.33.
        /// </summary>
        private void CalculateAmount() {
            int lQty;
            int tQty;
            int sQty;
            float amt;
            int tmpQty;
            try {
                this.lblError.Text = "";
                if (this.txtTQuantity.Text.Trim().Equals("")) return;
                // A non-integer or overflowing entry makes Convert.ToInt32 throw; the catch logs
                // it and earlier results remain displayed.
                lQty = Convert.ToInt32(this.txtTQuantity.Text.Trim() != "" ? this.txtTQuantity.Text.Trim() : "0");
                tQty = 0;
                sQty = 0;
                amt = 0;
                tmpQty = lQty;

                // A zero quantity returns after clearing only the error text.
                if (lQty == 0) return;

                if (this.rdoBuy.Checked) {
                    // Sums the quantity available across all five levels to reject targets the
                    // book cannot fill.
                    for (int i = 0; i < 5; i++) {
                        tQty += Convert.ToInt32(this.strOffer[i, 1]);
                    }

                    if (lQty > tQty) {
                        this.lblError.Text = Strings.Strings.Get("MSG_QUANTITY");//Quantity too high.
                        this.lblDAvgPrice.Text = "0.0";
                        this.lblDCommission.Text = "0.0";
                        this.lblAmt.Text = "0.00";
                        this.txtTQuantity.Focus();
                        return;
                    }

                    for (int i = 0; i < 5; i++) {
                        sQty = Convert.ToInt32(this.strOffer[i, 1]);

                        if (lQty <= sQty) {
                            amt += (lQty * Convert.ToSingle(this.strOffer[i, 0]));
                            break;
                        }

                        // A level smaller than the remainder is consumed whole, using its
                        // precomputed price × quantity value rather than recomputing it.
                        lQty -= Convert.ToInt32(this.strOffer[i, 1]);
                        amt += Convert.ToSingle(this.strOffer[i, 2]);
                    }
                } else if (this.rdoSell.Checked) {
                    for (int i = 0; i < 5; i++) {
                        tQty += Convert.ToInt32(this.strBid[i, 1]);
                    }

                    if (lQty > tQty) {
                        this.lblError.Text = Strings.Strings.Get("MSG_QUANTITY");
                        this.lblDAvgPrice.Text = "0.00";
                        this.lblDCommission.Text = "0.00";
                        this.lblAmt.Text = "0.00";
                        this.txtTQuantity.Focus();
                        return;
                    }

                    for (int i = 0; i < 5; i++) {
                        sQty = Convert.ToInt32(this.strBid[i, 1]);
                        if (lQty <= sQty) {
                            amt += (lQty * Convert.ToSingle(this.strBid[i, 0]));
                            break;
                        }

                        lQty -= Convert.ToInt32(this.strBid[i, 1]);
                        amt += Convert.ToSingle(this.strBid[i, 2]);
                    }
                }

                this.lblAmt.Text = amt.ToString("N2");
                // tmpQty keeps the original target because lQty is decremented inside the loop.
                if (tmpQty != 0)
                    this.lblDAvgPrice.Text = (amt / Convert.ToSingle(tmpQty)).ToString("N2");
                else this.lblDAvgPrice.Text = "0.0";
                // Commission is the market plus broker commission computed on the filled amount.
                this.lblDCommission.Text = (Core.Commission.MarketCommission(amt) + Core.Commission.BrokerCommission(amt)).ToString("N2");
            } catch (Exception ex) {
                AppLogs.Logs.Write(ex, "CalculateAmount Method");
            }
        }

        /// <summary>
        /// Inverse of CalculateAmount: spends the target amount through whole levels, then buys
        /// what the remainder affords at the next price. Example: levels (10, 100 → 1000) and (11,
        /// 200 → 2200) with amount 1550. Level 0 adds 100 and leaves 550; level 1 adds 550 / 11 =
        /// 50, giving 150 and an average of 10.33.
        /// </summary>
        private void CalculateQuantity() {
            int tQty = 0;
            float amt;
            float tAmt = 0, sAmt;
            float tmpAmt;
            try {
                this.lblError.Text = "";
                if (this.txtTAmount.Text.Trim().Equals("")) return;
                // Parsing follows the current culture, so the decimal separator must match it or
                // the catch logs a FormatException.
                amt = Convert.ToSingle(this.txtTAmount.Text.Trim() != "" ? this.txtTAmount.Text.Trim() : "0.0");
                tmpAmt = amt;

                // A zero amount returns after clearing only the error text.
                if (amt == 0) return;

                if (this.rdoBuy.Checked) {
                    for (int i = 0; i < 5; i++) {
                        tAmt += Convert.ToSingle(this.strOffer[i, 2]);
                    }

                    if (amt > tAmt) {
                        this.lblError.Text = Strings.Strings.Get("MSG_AMOUNT"); //Amount too  high.
                        this.lblDAvgPrice.Text = "0.0";
                        this.lblDCommission.Text = "0.0";
                        this.lblQty.Text = "0";
                        this.txtTAmount.Focus();
                        return;
                    }

                    for (int i = 0; i < 5; i++) {
                        sAmt = Convert.ToSingle(this.strOffer[i, 2]);
                        if (amt <= sAmt) {
                            // Convert.ToInt32 rounds to the nearest integer rather than
                            // truncating, so 560 / 11 = 50.9 gives 51.
                            tQty += Convert.ToInt32(amt / Convert.ToSingle(this.strOffer[i, 0]));
                            break;
                        }

                        tQty += Convert.ToInt32(this.strOffer[i, 1]);
                        amt -= Convert.ToSingle(this.strOffer[i, 2]);
                    }
                } else if (this.rdoSell.Checked) {
                    for (int i = 0; i < 5; i++) {
                        tAmt += Convert.ToSingle(this.strBid[i, 2]);
                    }

                    if (amt > tAmt) {
                        this.lblError.Text = Strings.Strings.Get("MSG_AMOUNT");
                        this.lblDAvgPrice.Text = "0.0";
                        this.lblDCommission.Text = "0.0";
                        this.lblQty.Text = "0";
                        this.txtTAmount.Focus();
                        return;
                    }

                    for (int i = 0; i < 5; i++) {
                        sAmt = Convert.ToSingle(this.strBid[i, 2]);
                        if (amt <= sAmt) {
                            tQty += Convert.ToInt32(amt / Convert.ToSingle(this.strBid[i, 0]));
                            break;
                        }

                        tQty += Convert.ToInt32(this.strBid[i, 1]);
                        amt -= Convert.ToSingle(this.strBid[i, 2]);
                    }
                }
                // The average divides the entered amount by the filled quantity; a zero quantity
                // shows "0.0" instead of dividing by zero.
                this.lblQty.Text = tQty.ToString("N0");
                if (tQty != 0)
                    this.lblDAvgPrice.Text = (tmpAmt / Convert.ToSingle(tQty)).ToString("N2");
                else this.lblDAvgPrice.Text = "0.0";
                // Commission is based on the entered amount, not on a recomputed spend for the
                // rounded quantity.
                this.lblDCommission.Text = (Core.Commission.MarketCommission(tmpAmt) + Core.Commission.BrokerCommission(tmpAmt)).ToString("N2");
            } catch (Exception ex) {
                AppLogs.Logs.Write(ex);
            }
        }

        /// <summary>
        /// When neither side is checked the labels keep their previous text; the last traded price
        /// uses the same key for both sides.
        /// </summary>
        private void GetMarketValues() {
            if (this.rdoBuy.Checked) {
                this.lblDBest.Text = Data.Symbol.Value(this.token, "SYMBOL_ASK");
                this.lblDBidAskQty.Text = Data.Symbol.Value(this.token, "SYMBOL_ASKQTY");
                this.lblDTotalQty.Text = Data.Symbol.Value(this.token, "SYMBOL_TOTASK");
                this.lblDLTPrice.Text = Data.Symbol.Value(this.token, "SYMBOL_TPRICE");
            } else if (this.rdoSell.Checked) {
                this.lblDBest.Text = Data.Symbol.Value(this.token, "SYMBOL_BID");
                this.lblDBidAskQty.Text = Data.Symbol.Value(this.token, "SYMBOL_BIDQTY");
                this.lblDTotalQty.Text = Data.Symbol.Value(this.token, "SYMBOL_TOTBID");
                this.lblDLTPrice.Text = Data.Symbol.Value(this.token, "SYMBOL_TPRICE");
            }
        }

        /// <summary>
        /// Quantities have commas stripped so the numeric conversions here and in the calculations
        /// accept them; prices are used as returned. Example: price "10" and quantity "1,000" store
        /// "10", "1000" and "10000". If a level fails, it and all later levels keep their previous
        /// values and the error is logged.
        /// </summary>
        private void GetMBPValues() {
            try {
                for (int i = 0; i < 5; i++) {
                    this.strBid[i, 0] = Data.MBP.Value(this.token, i, "MBIDPRICE");
                    this.strBid[i, 1] = Data.MBP.Value(this.token, i, "MBIDQTY").Replace(",", "");
                    this.strBid[i, 2] = Convert.ToString(Convert.ToSingle(this.strBid[i, 0]) * Convert.ToSingle(this.strBid[i, 1]));

                    this.strOffer[i, 0] = Data.MBP.Value(this.token, i, "MASKPRICE");
                    this.strOffer[i, 1] = Data.MBP.Value(this.token, i, "MASKQTY").Replace(",", "");
                    this.strOffer[i, 2] = Convert.ToString(Convert.ToSingle(this.strOffer[i, 0]) * Convert.ToSingle(this.strOffer[i, 1]));
                }
            } catch (Exception ex) {
                AppLogs.Logs.Write(ex, "GetMBPValues Method");
            }
        }

        /// <summary>
        /// Each character must be both numeric and a decimal digit; an empty string returns true.
        /// </summary>
        private bool IsNumeric(string str) {
            for (int i = 0; i < str.Length; i++) {
                if (!char.IsNumber(str[i])) {
                    return false;
                }
                if (!char.IsDigit(str[i])) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Suppresses the character when the preceding KeyDown flagged it. Enter is flagged yet
        /// still triggers the calculation, because that check is separate.
        /// </summary>
        private void txtTAmount_KeyPress(object sender, KeyPressEventArgs e) {
            if (this.nonNumeric)
                e.Handled = true;
            if (e.KeyChar == '\r')
                this.btnACalculate_Click(null, EventArgs.Empty);
        }

        private void txtTQuantity_KeyPress(object sender, KeyPressEventArgs e) {
            if (this.nonNumeric)
                e.Handled = true;
            if (e.KeyChar == '\r')
                this.btnQCalculate_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// Only top-row digits, numpad digits and Backspace leave the flag clear.
        /// </summary>
        private void txtTQuantity_KeyDown(object sender, KeyEventArgs e) {
            this.nonNumeric = false;
            if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) && (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9) && (e.KeyCode != Keys.Back))
                this.nonNumeric = true;
        }

        /// <summary>
        /// Also accepts the period key, but only while the text has no period yet; a second period
        /// is flagged, as is the numpad decimal key.
        /// </summary>
        private void txtTAmount_KeyDown(object sender, KeyEventArgs e) {
            this.nonNumeric = false;
            if (e.KeyValue == (int)Keys.OemPeriod && this.txtTAmount.Text.Contains(".")) {
                this.nonNumeric = true;
            }

            else if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) && (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9) && (e.KeyCode != Keys.Back) && e.KeyValue != (int)Keys.OemPeriod)
                this.nonNumeric = true;
        }

        /// <summary>
        /// Removes the same three handlers added in OnLoad and releases the MBP reference, so no
        /// events reach this control after its handle is gone.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e) {
            Core.EventManager.Remove("UpdateMBP", this.UpdateMBP);
            Core.EventManager.Remove("UpdateSym", this.UpdateSymbol);
            Core.EventManager.Remove("ThemeChanged", this.ThemeChanged);

            Data.MBP.ReleaseRef(this.token);

            base.OnHandleDestroyed(e);
        }
    }
}
