/*
 * Turns a chosen watchlist and four user-set trading conditions into logged buy and sell lines.
 * Each line is appended to a shared text file with the server time. The "UpdateSTS" event feeds
 * token numbers into LoadData. That method checks each token against the active conditions and
 * records at most one order per condition per token until that condition is reset. The Activate,
 * Suspend and Reset buttons move each condition between its three states. Start and Stop lock or
 * unlock all editing. The AutoTrade values hold the watchlist name and condition settings, and
 * OnLoad reads them back by replaying the same button handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using WL;
using Data;
using ExData;
using Symbols;
using Strings;
using Core;

namespace Controls
{
    public partial class AutoTrading : UserControl
    {
        /// <summary>
        /// Items returned by WList.GetWLItems for the selected watchlist. LoadWLTokens copies them
        /// into wlTokens, so later changes to this list do not affect LoadData.
        /// </summary>
        List<int> wlList;
        /// <summary>
        /// Tokens that LoadData will act on. It is empty until UpdateWL succeeds, and
        /// btnStart_Click refuses to start while it is empty.
        /// </summary>
        List<int> wlTokens;
        string wlName = "";

        /// <summary>
        /// Per-condition active flags. Only conditions whose flag is true are evaluated in
        /// LoadData.
        /// </summary>
        bool a1, a2, a3, a4;
        /// <summary>
        /// Per-condition suspended flags. When both the active and suspended flags are false, the
        /// condition was never activated or has been reset, and btnStop_Click then reopens its text
        /// boxes.
        /// </summary>
        bool s1, s2, s3, s4;
        /// <summary>
        /// True between Start and Stop. While true, every Activate, Suspend and Reset handler
        /// returns at once, and only then does UpdateSTS pass tokens on to LoadData.
        /// </summary>
        bool isStart;

        /// <summary>
        /// Parsed condition inputs. cval11 and cval21 are turned from lakhs into rupees (times
        /// 100000) on activation. cval31 and cval41 are share counts used as they are.
        /// </summary>
        double cval11, cval12, cval13;
        double cval21, cval22;
        double cval31, cval32, cval33;
        double cval41, cval42;

        /// <summary>
        /// Every log line, whether an order or a settings change, is appended to this file.
        /// btnOrders_Click opens the same file.
        /// </summary>
        string path = LoginManager.AllUsersPath + "\\Data\\AlgoOrders.txt";
        /// <summary>
        /// Per-token record of which conditions have already produced an order. It is cleared by
        /// UpdateWL and btnReset_Click, and RemoveCondition clears single flags.
        /// </summary>
        Dictionary<int, AutoTradingData> token;
        /// <summary>
        /// Serializes the LoadData calls made from UpdateSTS.
        /// </summary>
        object locker = new object();

        /// <summary>
        /// The token collections are created before InitData subscribes to "UpdateSTS", so an early
        /// event finds them ready.
        /// </summary>
        public AutoTrading()
        {
            InitializeComponent();
            wlTokens = new List<int>();
            token = new Dictionary<int, AutoTradingData>();
            InitData();
        }

        private void InitData()
        {
            // The subscription is removed in OnHandleDestroyed.
            EventManager.Add("UpdateSTS", UpdateSTS);
        }

        /// <summary>
        /// The event payload is turned into a token with ToString and int.TryParse. Null,
        /// unparsable and non-positive values are ignored, and a failed parse leaves 0, which the
        /// next check drops.
        /// </summary>
        private void UpdateSTS(object obj)
        {
            if(obj == null) return;
    
            int tok;
            int.TryParse(obj.ToString(), out tok);

            if (tok <= 0) return;

            lock (locker)
            {
                if (isStart) LoadData(tok);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The watchlist names must be in the combo box before a saved name can be selected
            // below.
            LoadWatchList();
            // Starts with the watchlist locked, Stop off and all Suspend buttons off. The restore
            // steps below may turn some of these back on.
            cboExchange.Enabled = btnUpdate.Enabled = btnStop.Enabled = btnSuspendC1.Enabled = btnSuspendC2.Enabled = btnSuspendC3.Enabled = btnSuspendC4.Enabled = false;
            
            lblStatus.Text = Strings.Strings.Get("AUTOTRADEINACTIVE");

            // The ball images show each condition's state: red means not set, green means active
            // and yellow means suspended.
            pictureBoxC1.Image = Images.Images.GetTransparent("REDBALL");
            pictureBoxC2.Image = Images.Images.GetTransparent("REDBALL");
            pictureBoxC3.Image = Images.Images.GetTransparent("REDBALL");
            pictureBoxC4.Image = Images.Images.GetTransparent("REDBALL");

            if (AutoTrade.wlName != "")
            {
                // Selecting the item raises SelectedIndexChanged, which sets wlName. UpdateWL then
                // loads that watchlist.
                cboExchange.SelectedItem = AutoTrade.wlName;
                UpdateWL();
            }

            // A nonzero saved amount means the condition was set earlier. The saved values are put
            // back into the text boxes, and the matching handler runs with null arguments so
            // validation, parsing, logging and the images follow the same path as a click.
            if (AutoTrade.c11 != 0)
            {
                txt11.Text = AutoTrade.c11.ToString();
                txt12.Text = AutoTrade.c12.ToString();
                txt13.Text = AutoTrade.c13.ToString();

                if (AutoTrade.s1 == 'A') btnActivateC1_Click(null, null);
                else if (AutoTrade.s1 == 'S') btnSuspendC1_Click(null, null);
            }

            if (AutoTrade.c21 != 0)
            {
                txt21.Text = AutoTrade.c21.ToString();
                txt22.Text = AutoTrade.c22.ToString();

                if (AutoTrade.s2 == 'A') btnActivateC2_Click(null, null);
                else if (AutoTrade.s2 == 'S') btnSuspendC2_Click(null, null);
            }

            if (AutoTrade.c31 != 0)
            {
                txt31.Text = AutoTrade.c31.ToString();
                txt32.Text = AutoTrade.c32.ToString();
                txt33.Text = AutoTrade.c33.ToString();

                if (AutoTrade.s3 == 'A') btnActivateC3_Click(null, null);
                else if (AutoTrade.s3 == 'S') btnSuspendC3_Click(null, null);
            }

            if (AutoTrade.c41 != 0)
            {
                txt41.Text = AutoTrade.c41.ToString();
                txt42.Text = AutoTrade.c42.ToString();

                if (AutoTrade.s4 == 'A') btnActivateC4_Click(null, null);
                else if (AutoTrade.s4 == 'S') btnSuspendC4_Click(null, null);
            }
        }

        private void LoadWatchList()
        {
            // Returns early on a null or empty list, which leaves the combo box empty.
            string[] wls = WList.GetWL();
            if (wls == null || wls.Length == 0) return;

            foreach (string wl in wls) cboExchange.Items.Add(wl);
        }

        /// <summary>
        /// Checks only that the three fields are non-blank. Whether they are numeric is left to the
        /// double.TryParse calls in the Activate handler.
        /// </summary>
        private bool ValidateC1()
        {
            if (txt11.Text.Trim() == "" || txt12.Text.Trim() == "" || txt13.Text.Trim() == "")
            {
                Core.ConfirmBox.Show("Please enter values for first condition");
                return false;
            }
            
            return true;
        }

        private bool ValidateC2()
        {
            if (txt21.Text.Trim() == "" || txt22.Text.Trim() == "")
            {
                Core.ConfirmBox.Show("Please enter values for second condition");
                return false;
            }

            return true;
        }

        private bool ValidateC3()
        {
            if (txt31.Text.Trim() == "" || txt32.Text.Trim() == "" || txt33.Text.Trim() == "")
            {
                Core.ConfirmBox.Show("Please enter values for third condition");
                return false;
            }
            return true;
        }

        private bool ValidateC4()
        {
            if (txt41.Text.Trim() == "" || txt42.Text.Trim() == "")
            {
                Core.ConfirmBox.Show("Please enter values for fourth condition");
                return false;
            }
            return true;
        }

        /// <summary>
        /// isStart is checked again because the lock in UpdateSTS does not cover the Stop button.
        /// Tokens outside the selected watchlist are dropped.
        /// </summary>
        private void LoadData(int tok)
        {
            if (!isStart) return;
            if (wlTokens == null || token == null || !wlTokens.Contains(tok)) return;

            // The fired-flags record is created on the first update seen for a token.
            if (!token.ContainsKey(tok)) token.Add(tok, new AutoTradingData());  

            // c1
            if (!token[tok].cond1 && a1)
            {
                // C1 buys on a gap up. For example, open 105 and previous close 100 give (105 -
                // 100) / 100 * 100 = 5%. That must exceed cval12, and the day's change must exceed
                // cval13.
                double opn;
                double.TryParse(Symbol.Value(tok, "SYMBOL_OPEN"), out opn);

                double prevClose = EODDatas.GetPDayClose(tok);

                double chg;
                double.TryParse(Symbol.Value(tok, "SYMBOL_CHANGE"), out chg);

                // This return leaves LoadData itself, so C2, C3 and C4 are not checked on this
                // update for this token.
                if (opn == 0 || prevClose == 0) return;

                if ((opn - prevClose) / prevClose * 100 > cval12 && chg > cval13)
                {
                    double ltp;
                    double.TryParse(Symbol.Value(tok, "SYMBOL_TPRICE"), out ltp);
                    // With 1 lakh (100000) and a last price of 250.7, the divisor is 250 and qty
                    // is 400. With a price of 333, qty is 300.3, which WriteFile prints as 300.
                    double qty = (cval11 / (int)ltp);
                    // When the amount buys less than one share, or the price is missing or below
                    // one rupee so that the whole-rupee divisor is 0, nothing is logged and cond1
                    // stays false, so the token is checked again on the next update. C2 to C4 are
                    // still evaluated for this update.
                    if (qty >= 1 && (int)ltp >= 1)
                    {
                        WriteFile(tok, "BUY", qty, 1);
                        token[tok].cond1 = true;
                    }
                }
            }

            // c2
            if (!token[tok].cond2 && a2)
            {
                // C2 buys when the last price is above both the previous day's high and a
                // threshold. The threshold is the 14-day moving average multiplied by cval22 /
                // 100.
                double prevHigh = EODDatas.GetPDayHigh(tok);

                double ltp;
                double.TryParse(Symbol.Value(tok, "SYMBOL_TPRICE"), out ltp);

                double movAvg = LiveScannerData.GetMovingAvg(tok, 14);
                movAvg = movAvg * cval22 / 100;

                if (ltp > prevHigh && ltp > movAvg)
                {
                    // The amount is sized the same way as in C1, dividing by the whole-rupee part
                    // of the last price.
                    double qty = cval21 / (int)ltp;
                    if (qty >= 1 && (int)ltp >= 1)
                    {
                        WriteFile(tok, "BUY", qty, 2);
                        token[tok].cond2 = true;
                    }
                }
            }
 
            // c3
            if (!token[tok].cond3 && a3)
            {
                // C3 sells on a gap down. For example, open 95 and previous close 100 give -5%.
                // That must be below -cval32, and the change must be below -cval33.
                double opn;
                double.TryParse(Symbol.Value(tok, "SYMBOL_OPEN"), out opn);

                double prevClose = EODDatas.GetPDayClose(tok);

                double chg;
                double.TryParse(Symbol.Value(tok, "SYMBOL_CHANGE"), out chg);

                if (opn == 0 || prevClose == 0) return;

                if ((opn - prevClose) / prevClose * 100 < -cval32 && chg < -cval33)
                {
                    // For C3 the input is a share count, not an amount, so no price is needed to
                    // size it.
                    double qty = cval31;
                    // A count below one leaves LoadData entirely, so C4 is skipped for this
                    // update.
                    if (qty < 1) return;

                    WriteFile(tok, "SELL", qty, 3);
                    token[tok].cond3 = true;
                }
            }

            // c4
            if (!token[tok].cond4 && a4)
            {
                // C4 sells when the last price is below both the previous day's low and the moving
                // average multiplied by cval42 / 100.
                double prevLow = EODDatas.GetPDayLow(tok);

                double ltp;
                double.TryParse(Symbol.Value(tok, "SYMBOL_TPRICE"), out ltp);

                double movAvg = LiveScannerData.GetMovingAvg(tok, 14);
                movAvg = movAvg * cval42 / 100;

                if (ltp < prevLow && ltp < movAvg)
                {
                    double qty = cval41;
                    // As in C3, this return ends LoadData rather than only this condition.
                    if (qty < 1) return;

                    WriteFile(tok, "SELL", qty, 4);
                    token[tok].cond4 = true;
                }
            }
        }

        /// <summary>
        /// Builds one order line: side, quantity rounded to whole shares with "F0", ticker, current
        /// last price text and condition number.
        /// </summary>
        private void WriteFile(int tok, string type, double qty, int cond)
        {
            string symbol = Symbols.Symbols.Ticker(tok);
            string ltp = Data.Symbol.Value(tok, "SYMBOL_TPRICE");
            string data = type + "\t" + qty.ToString("F0") + "\t" + symbol + "@ market price (" +  ltp + ") - C" + cond;
            WriteData(data);
        }
        
        private void WriteData(string data)
        {
            // Times come from the first server timestamp, not the local clock.
            string time = LoginManager.ServerDateTime[0].ToString("yyyyMMdd HH:mm:ss");

            // The file is opened in append mode and closed for every line, so earlier lines are
            // kept.
            using (StreamWriter sw = new StreamWriter(path, true))
            {
                sw.WriteLine(time + "\t" + data);
            }
        }

        private void cboExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 means nothing is selected, and the last chosen name is kept.
            if (cboExchange.SelectedIndex < 0) return;
            wlName = cboExchange.SelectedItem.ToString().Trim();
        }

        /// <summary>
        /// Unlocks the combo box and Update button and disables this button until UpdateWL accepts
        /// a list.
        /// </summary>
        private void btnSelWL_Click(object sender, EventArgs e)
        {
            EnableWatchlist(true);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            UpdateWL();
        }

        /// <summary>
        /// Empty watchlists and those with more than 50 items are refused, and the selection stays
        /// open so another can be picked. On success the fired flags are cleared, the name is saved
        /// to AutoTrade and a change line is logged before the tokens are loaded.
        /// </summary>
        private void UpdateWL()
        {
            wlList = WList.GetWLItems(wlName);

            if (wlList == null || wlList.Count <= 0)
            {
                Core.ConfirmBox.Show("Selected watchlist has contain no scrips");
                EnableWatchlist(true);
                return;
            }

            if (wlList.Count > 50)
            {
                Core.ConfirmBox.Show(Strings.Strings.Get("WLNOTMOREFIFTYSCRIPS"));
                EnableWatchlist(true);
                return;
            }

            EnableWatchlist(false);
            token.Clear();

            AutoTrade.wlName = wlName;
            string msg = "* Watchlist changed to \"" + wlName + "\" *";
            WriteData(msg);
            LoadWLTokens();
        }

        /// <summary>
        /// Toggles the watchlist selection. When it is open, the combo box and Update are usable
        /// and Select WatchList is off. When it is locked, the reverse holds.
        /// </summary>
        private void EnableWatchlist(bool isenable)
        {
            cboExchange.Enabled = btnUpdate.Enabled = isenable;
            btnSelWL.Enabled = !isenable;
        }

        private void LoadWLTokens()
        {
            wlTokens.Clear();
            
            foreach (int tok in wlList) wlTokens.Add(tok);
        }

        /// <summary>
        /// Start needs a loaded watchlist. It then disables every editing control so settings
        /// cannot change while events are being processed.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (wlTokens == null || wlTokens.Count <= 0)
            {
                Core.ConfirmBox.Show(Strings.Strings.Get("SELECTWL"));
                return;
            }

            isStart = true;
            lblStatus.Text = Strings.Strings.Get("AUTOTRADEACTIVE");
            btnStop.Enabled = true;
            btnStart.Enabled = btnReset.Enabled = false;
            btnActivateC1.Enabled = btnActivateC2.Enabled = btnActivateC3.Enabled = btnActivateC4.Enabled = false;
            btnSuspendC1.Enabled = btnSuspendC2.Enabled = false;
            btnSuspendC3.Enabled = btnSuspendC4.Enabled = false;
            btnResetC1.Enabled = btnResetC2.Enabled = false;
            btnResetC3.Enabled = brnResetC4.Enabled = false;
            cboExchange.Enabled = btnSelWL.Enabled = btnUpdate.Enabled = false;
            txt11.Enabled = txt12.Enabled = txt13.Enabled = false;
            txt21.Enabled = txt22.Enabled = false;
            txt31.Enabled = txt32.Enabled = txt33.Enabled = false;
            txt41.Enabled = txt42.Enabled = false;
        }

        /// <summary>
        /// Restores controls per condition. A condition that was never activated gets Activate and
        /// editable fields back, an active one gets Suspend, and a suspended one gets Activate.
        /// Reset is re-enabled for all four.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            isStart = false;
            lblStatus.Text = Strings.Strings.Get("AUTOTRADEINACTIVE");
            // Re-enables only Select WatchList. The combo box and Update stay off until it is
            // pressed.
            btnStart.Enabled = btnSelWL.Enabled = true;
            btnStop.Enabled = false;

            if (!a1 && !s1)
            {
                btnActivateC1.Enabled = true;
                txt11.Enabled = txt12.Enabled = txt13.Enabled = true;
            }
            else if (a1) btnSuspendC1.Enabled = true;
            else if (s1) btnActivateC1.Enabled = true;

            if (!a2 && !s2)
            {
                btnActivateC2.Enabled = true;
                txt21.Enabled = txt22.Enabled = true;
            }
            else if (a2) btnSuspendC2.Enabled = true;
            else if (s2) btnActivateC2.Enabled = true;

            if (!a3 && !s3)
            {
                btnActivateC3.Enabled = true;
                txt31.Enabled = txt32.Enabled = txt33.Enabled = true;
            }
            else if (a3) btnSuspendC3.Enabled = true;
            else if (s3) btnActivateC3.Enabled = true;

            if (!a4 && !s4)
            {
                btnActivateC4.Enabled = true;
                txt41.Enabled = txt42.Enabled = true;
            }
            else if (a4) btnSuspendC4.Enabled = true;
            else if (s4) btnActivateC4.Enabled = true;

            btnResetC1.Enabled = btnResetC2.Enabled = btnResetC3.Enabled = brnResetC4.Enabled = true;
        }

        /// <summary>
        /// Clearing the token map forgets every fired order for all tokens. Each ResetCn then
        /// clears its own condition's inputs and saved values.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (isStart) return;
            token.Clear();
            lblStatus.Text = Strings.Strings.Get("AUTOTRADEINACTIVE");
            ResetC1();
            ResetC2();
            ResetC3();
            ResetC4();
        }

        /// <summary>
        /// Activation runs validation, then the parse and a positive-amount check. Any failure
        /// returns before the state or saved values change.
        /// </summary>
        private void btnActivateC1_Click(object sender, EventArgs e)
        {
            if (isStart) return;
            if (!ValidateC1()) return;

            double.TryParse(txt11.Text.Trim(), out cval11);
            if (cval11 <= 0) return;

            a1 = true;
            s1 = false;

            // The value is saved in lakhs before scaling, so OnLoad puts back the number the user
            // typed. For example, 2 is saved and cval11 becomes 200000.
            AutoTrade.s1 = 'A';
            AutoTrade.c11 = cval11;
            
            cval11 = cval11 * 100000;           

            double.TryParse(txt12.Text.Trim(), out cval12);
            double.TryParse(txt13.Text.Trim(), out cval13);

            AutoTrade.c12 = cval12;
            AutoTrade.c13 = cval13;

            txt11.Enabled = txt12.Enabled = txt13.Enabled = false;
            btnSuspendC1.Enabled = true;
            btnActivateC1.Enabled = false;

            string msg = "* C1 Buy for " + cval11.ToString("F0") + " lakhs when open gap up " + cval12 + "% & change >" + cval13 + "% *";
            WriteData(msg);

            pictureBoxC1.Image = Images.Images.GetTransparent("GREENBALL");
        }

        private void btnActivateC2_Click(object sender, EventArgs e)
        {
            if (isStart) return;
            if (!ValidateC2()) return;

            double.TryParse(txt21.Text.Trim(), out cval21);
            if (cval21 <= 0) return;

            a2 = true;
            s2 = false;

            AutoTrade.s2 = 'A';
            AutoTrade.c21 = cval21;
            
            cval21 = cval21 * 100000;

            double.TryParse(txt22.Text.Trim(), out cval22);
            AutoTrade.c22 = cval22;

            txt21.Enabled = txt22.Enabled = false;
            btnSuspendC2.Enabled = true;
            btnActivateC2.Enabled = false;

            string msg = "* C2 Buy for " + cval21.ToString("F0") + " lakhs when trading above previous days high & price trading " + cval22 + "% above 14 days moving average *";

            WriteData(msg);

            pictureBoxC2.Image = Images.Images.GetTransparent("GREENBALL");
        }

        private void btnActivateC3_Click(object sender, EventArgs e)
        {
            if (isStart) return;
            if (!ValidateC3()) return;

            // cval31 is a share count and is saved unscaled, unlike C1 and C2.
            double.TryParse(txt31.Text.Trim(), out cval31);
            if (cval31 <= 0) return;

            AutoTrade.s3 = 'A';
            a3 = true;
            s3 = false;

            double.TryParse(txt32.Text.Trim(), out cval32);
            double.TryParse(txt33.Text.Trim(), out cval33);

            AutoTrade.c31 = cval31;
            AutoTrade.c32 = cval32;
            AutoTrade.c33 = cval33;

            txt31.Enabled = txt32.Enabled = txt33.Enabled = false;
            btnSuspendC3.Enabled = true;
            btnActivateC3.Enabled = false;

            string msg = "* C3 Sell for " + cval31 + " when open gap down " + cval32 + "% & change <" + cval33 + "% *";

            WriteData(msg);

            pictureBoxC3.Image = Images.Images.GetTransparent("GREENBALL");
        }

        private void btnActivateC4_Click(object sender, EventArgs e)
        {
            if (isStart) return;
            if (!ValidateC4()) return;

            double.TryParse(txt41.Text.Trim(), out cval41);
            if (cval41 <= 0) return;

            a4 = true;
            s4 = false;

            AutoTrade.s4 = 'A';
            double.TryParse(txt42.Text.Trim(), out cval42);

            AutoTrade.c41 = cval41;
            AutoTrade.c42 = cval42;

            txt41.Enabled = txt42.Enabled = false;
            btnSuspendC4.Enabled = true;
            btnActivateC4.Enabled = false;

            string msg = "* C4 Sell for " + cval41 + " when trading below previous days low & price trading " + cval42 + "% below 14 days moving average *";
            WriteData(msg);

            pictureBoxC4.Image = Images.Images.GetTransparent("GREENBALL");
        }

        /// <summary>
        /// Suspend clears the active flag but keeps the entered values and fired flags.
        /// Reactivating re-reads the still-disabled text boxes.
        /// </summary>
        private void btnSuspendC1_Click(object sender, EventArgs e)
        {
            if (isStart) return;

            a1 = false;
            s1 = true;

            // Saving 'S' makes OnLoad restore this condition as suspended.
            AutoTrade.s1 = 'S';

            txt11.Enabled = txt12.Enabled = txt13.Enabled = false;
            btnActivateC1.Enabled = true;
            btnSuspendC1.Enabled = false;

            pictureBoxC1.Image = Images.Images.GetTransparent("YELLOWBALL");
        }

        private void btnSuspendC2_Click(object sender, EventArgs e)
        {
            if (isStart) return;

            a2 = false;
            s2 = true;

            AutoTrade.s2 = 'S';

            txt21.Enabled = txt22.Enabled = false;
            btnActivateC2.Enabled = true;
            btnSuspendC2.Enabled = false;

            pictureBoxC2.Image = Images.Images.GetTransparent("YELLOWBALL");
        }

        private void btnSuspendC3_Click(object sender, EventArgs e)
        {
            if (isStart) return;

            a3 = false;
            s3 = true;

            AutoTrade.s3 = 'S';

            txt31.Enabled = txt32.Enabled = txt33.Enabled = false;
            btnActivateC3.Enabled = true;
            btnSuspendC3.Enabled = false;

            pictureBoxC3.Image = Images.Images.GetTransparent("YELLOWBALL");
        }

        private void btnSuspendC4_Click(object sender, EventArgs e)
        {
            if (isStart) return;

            a4 = false;
            s4 = true;

            AutoTrade.s4 = 'S';

            txt41.Enabled = txt42.Enabled = false;
            btnActivateC4.Enabled = true;
            btnSuspendC4.Enabled = false;

            pictureBoxC4.Image = Images.Images.GetTransparent("YELLOWBALL");
        }

        private void btnResetC1_Click(object sender, EventArgs e)
        {
            ResetC1();
        }

        /// <summary>
        /// Clears the fired flags for this condition on every token so it can fire again. Setting
        /// the saved amount to 0 makes OnLoad skip restoring the condition.
        /// </summary>
        private void ResetC1()
        {
            if (isStart) return;

            RemoveCondition(1);
            // The chained assignment sets a1, s1 and the Suspend button's Enabled property all to
            // false.
            a1 = s1 = btnSuspendC1.Enabled = false;
            btnActivateC1.Enabled = true;

            txt11.Enabled = txt12.Enabled = txt13.Enabled = true;
            txt11.Text = txt12.Text = txt13.Text = "";
            cval11 = AutoTrade.c11 = 0;
            cval12 = cval13 = AutoTrade.c12 = AutoTrade.c13 = 0;

            pictureBoxC1.Image = Images.Images.GetTransparent("REDBALL");
        }

        private void btnResetC2_Click(object sender, EventArgs e)
        {
            ResetC2();
        }

        private void ResetC2()
        {
            if (isStart) return;

            RemoveCondition(2);
            a2 = s2 = btnSuspendC2.Enabled = false;
            btnActivateC2.Enabled = true;

            txt21.Enabled = txt22.Enabled = true;
            txt21.Text = txt22.Text = "";
            cval21 = AutoTrade.c21 = 0;
            cval22 = AutoTrade.c22 = 0;

            pictureBoxC2.Image = Images.Images.GetTransparent("REDBALL");
        }

        private void btnResetC3_Click(object sender, EventArgs e)
        {
            ResetC3();
        }

        private void ResetC3()
        {
            if (isStart) return;

            RemoveCondition(3);
            a3 = s3 = btnSuspendC3.Enabled = false;
            btnActivateC3.Enabled = true;

            txt31.Enabled = txt32.Enabled = txt33.Enabled = true;
            txt31.Text = txt32.Text = txt33.Text = "";
            cval31 = AutoTrade.c31 = 0;
            cval32 = cval33 = AutoTrade.c32 = AutoTrade.c33 = 0;

            pictureBoxC3.Image = Images.Images.GetTransparent("REDBALL");
        }

        private void brnResetC4_Click(object sender, EventArgs e)
        {
            ResetC4();
        }

        private void ResetC4()
        {
            if (isStart) return;

            RemoveCondition(4);
            a4 = s4 = btnSuspendC4.Enabled = false;
            btnActivateC4.Enabled = true;

            txt41.Enabled = txt42.Enabled = true;
            txt41.Text = txt42.Text = "";
            cval41 = AutoTrade.c41 = 0;
            cval42 = AutoTrade.c42 = 0;
            
            pictureBoxC4.Image = Images.Images.GetTransparent("REDBALL");
        }

        /// <summary>
        /// Any value other than 1 to 4 changes nothing.
        /// </summary>
        private void RemoveCondition(int cond)
        {
            if (token == null) return;

            foreach (AutoTradingData tradingData in token.Values)
            {
                switch (cond)
                {
                    case 1:
                        tradingData.cond1 = false;
                        break;
                    case 2:
                        tradingData.cond2 = false;
                        break;
                    case 3:
                        tradingData.cond3 = false;
                        break;
                    case 4:
                        tradingData.cond4 = false;
                        break;
                }
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Unsubscribing here stops events from reaching a destroyed control.
            EventManager.Remove("UpdateSTS", UpdateSTS);
            base.OnHandleDestroyed(e);
        }

        private void btnOrders_Click(object sender, EventArgs e)
        {
            // Process.Start opens the log with the application the shell associates with it.
            // Nothing happens if no order or settings line has been written yet.
            if (File.Exists(path))
            {
                Process.Start(path);
            }
        }
    }
}
