/*
 * Recomputes and displays the portfolio manager's four grids: consolidated holdings, transactions,
 * transaction holdings and profit and loss. It also handles the menus that open transaction, alert
 * and symbol dialogs from the selected row. The Update*Total methods reprice items from each
 * token's SYMBOL_TPRICE and SYMBOL_CHANGE values and store grand totals on PortfolioManagement.
 * The Update* methods rebuild each grid's backing list and its row index map from
 * PortfolioManagement.tport, the list of selected portfolio names. Row handlers read a selected
 * row back through that map. Confirmed dialogs pass their new transaction to Calculate.
 */
using System;
using System.Windows.Forms;
using static Data.Symbol;
using static Symbols.Symbols;
using SDlg;
using Core.Table;
using Core;

namespace Controls
{
    public partial class FrmPortfolioManager : WSForm
    {
        #region Private Methods

        /// <summary>
        /// Fields in Consolidate holdings should be updated 
        /// when ever there is price update
        /// </summary>
        private void UpdateConsolidateTotal()
        {
            double BuyValue = 0,
                   MarketValue = 0,
                   GainLoss = 0,
                   TodaysGain = 0,
                   selBuyValueSum = 0,
                   selMarketValueSum = 0,
                   selGainLossSum = 0,
                   selTodayGainSum = 0;

            for (var i = 0; i < PortfolioManagement.ConsHoldings.Count; i++)
            {
                var consolidatedHoldings = PortfolioManagement.ConsHoldings[i];

                var token = consolidatedHoldings.Token;

                // double.TryParse leaves tprice and change at 0 when the value string is not
                // numeric, so such a holding gets a market value of 0.
                var tpriceStr = Value(token, "SYMBOL_TPRICE");
                double.TryParse(tpriceStr, out double tprice);

                var changeStr = Value(token, "SYMBOL_CHANGE");
                double.TryParse(changeStr, out double change);

                // Calculation of Consolidated Holdings
                consolidatedHoldings.BuyValue = consolidatedHoldings.Price * consolidatedHoldings.Qty;
                consolidatedHoldings.MarketValue = tprice * consolidatedHoldings.Qty;
                consolidatedHoldings.TodaysGain = change * consolidatedHoldings.Qty;
                consolidatedHoldings.GainLoss = (tprice - consolidatedHoldings.Price) * consolidatedHoldings.Qty;
                consolidatedHoldings.GainLossPC = (consolidatedHoldings.GainLoss / (consolidatedHoldings.Price * consolidatedHoldings.Qty)) * 100.0;

                BuyValue += consolidatedHoldings.BuyValue;
                MarketValue += consolidatedHoldings.MarketValue;
                TodaysGain += consolidatedHoldings.TodaysGain;
                GainLoss += consolidatedHoldings.GainLoss;

                // Stores the recomputed item back at index i so the list holds the new values.
                PortfolioManagement.ConsHoldings[i] = consolidatedHoldings;

                // The break stops after the first matching name, so a holding is counted once in
                // the selected sums even if tport repeats its portfolio name. Those sums add the
                // holding's buyval field together with MarketValue, TodaysGain and GainLoss.
                for (var j = 0; j < PortfolioManagement.tport.Count; j++)
                {
                    if (PortfolioManagement.tport[j] == consolidatedHoldings.Portfolio.Name)
                    {
                        selBuyValueSum += consolidatedHoldings.buyval;
                        selMarketValueSum += consolidatedHoldings.MarketValue;
                        selTodayGainSum += consolidatedHoldings.TodaysGain;
                        selGainLossSum += consolidatedHoldings.GainLoss;
                        break;
                    }
                }
            }

            PortfolioManagement.totalBuyValueofCH = BuyValue;
            PortfolioManagement.totalMarketValueofCH = MarketValue;
            PortfolioManagement.totalTodaysGainofCH = TodaysGain;
            PortfolioManagement.totalGainLossofCH = GainLoss;
            // With no holdings, or a zero total buy value, the percentage is 0/0 or x/0 in double
            // arithmetic and becomes NaN or infinity instead of throwing.
            PortfolioManagement.totalGainLossPCofCH = GainLoss / BuyValue * 100.0;

            PortfolioManagement.selectPFBuyValue = selBuyValueSum;
            PortfolioManagement.selectPFMarketValue = selMarketValueSum;
            PortfolioManagement.selectPFTodayGain = selTodayGainSum;
            PortfolioManagement.selectPFGainLoss = selGainLossSum;
            PortfolioManagement.selectPFGainLossPC = selGainLossSum / selBuyValueSum * 100.0;
        }

        /// <summary>
        /// Fields in Transaction Holdings should be updated 
        /// when ever there is price update
        /// </summary>
        private void UpdateTransHoldTotal()
        {
            double BuyValue = 0,
                   MarketValue = 0,
                   GainLoss = 0;

            for (var i = 0; i < PortfolioManagement.Transactions.Count; i++)
            {
                var transaction = PortfolioManagement.Transactions[i];
                for (var j = 0; j < PortfolioManagement.tport.Count; j++)
                {
                    if (PortfolioManagement.tport[j] == transaction.Portfolio.Name)
                    {
                        var tpriceStr = Value(transaction.Token, "SYMBOL_TPRICE");
                        double.TryParse(tpriceStr, out double tprice);

                        // Calculation of Transaction Holdings
                        transaction.MarketValue = tprice * transaction.HoldingQty;
                        transaction.MarketValueofHoldings = tprice * transaction.HoldingQty;
                        transaction.GainLoss = (tprice - transaction.Price) * transaction.HoldingQty;
                        transaction.GainLossofHoldings = (tprice - transaction.Price) * transaction.HoldingQty;
                        transaction.GainLossPC = transaction.GainLoss / (transaction.Price * transaction.HoldingQty) * 100.0;

                        // Buy value is not stored on the transaction; it is only summed here as
                        // Price × HoldingQty.
                        BuyValue += transaction.Price * transaction.HoldingQty;
                        MarketValue += transaction.MarketValue;
                        GainLoss += transaction.GainLoss;
                        break;
                    }
                }
                PortfolioManagement.Transactions[i] = transaction;
            }

            PortfolioManagement.totalBuyValueofHT = BuyValue;
            PortfolioManagement.totalMarketValueofHT = MarketValue;
            PortfolioManagement.totalGainLossofHT = GainLoss;
            // Division by a zero BuyValue, as when no transaction matches, gives NaN or infinity.
            PortfolioManagement.totalGainLossPCofHT = GainLoss / BuyValue * 100.0;
        }

        /// <summary>
        /// Fields in Profit and Loss should be updated 
        /// when ever there is price update
        /// </summary>
        private void UpdateProfitAndLossTotal()
        {
            double BuyValue = 0,
                   SellValue = 0,
                   ProfitLoss = 0;

            for (var i = 0; i < PortfolioManagement.PandLs.Count; i++)
            {
                var profitAndLoss = PortfolioManagement.PandLs[i];
                for (var j = 0; j < PortfolioManagement.tport.Count; j++)
                {
                    if (PortfolioManagement.tport[j] == profitAndLoss.SellTrans.Portfolio.Name)
                    {
                        // Both sides use the commission-adjusted prices times AdjQty. Example: buy
                        // CommAdjPrice 50, sell CommAdjPrice 55, AdjQty 20 gives BuyValue 1000,
                        // SellValue 1100 and plBal 100, a 10% total if it is the only entry.
                        BuyValue += profitAndLoss.BuyTrans.CommAdjPrice * profitAndLoss.AdjQty;
                        SellValue += profitAndLoss.SellTrans.CommAdjPrice * profitAndLoss.AdjQty;
                        var plBal = profitAndLoss.SellTrans.CommAdjPrice * profitAndLoss.AdjQty -
                                    profitAndLoss.BuyTrans.CommAdjPrice * profitAndLoss.AdjQty;
                        ProfitLoss += plBal;
                        break;
                    }
                }
                PortfolioManagement.PandLs[i] = profitAndLoss;
            }

            PortfolioManagement.totalBuyValueofPL = BuyValue;
            PortfolioManagement.totalSellValueofPL = SellValue;
            PortfolioManagement.totalProfitLossofPL = ProfitLoss;
            PortfolioManagement.totalProfitLossPCofPL = ProfitLoss / BuyValue * 100.0;
        }

        /// <summary>
        /// Tab 0 has no customizable table, so it falls through the switch. Tabs 1 to 4 each pass
        /// their table model's CustomizeTable result to the matching grid.
        /// </summary>
        private void customizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            switch (tabControlView.SelectedIndex)
            {
                case 1: tblConsHoldings.Customize(tmCH.CustomizeTable()); break;
                case 2: tblTrans.Customize(tmTrans.CustomizeTable()); break;
                case 3: tblTransHoldings.Customize(tmTH.CustomizeTable()); break;
                case 4: tblPL.Customize(tmPL.CustomizeTable()); break;
            }
        }

        private void btnsymbolselect_Click(object sender, EventArgs e)
        {
            // Stops without changing the text box if the dialog is cancelled or returns a token of
            // 0 or less. Note that a cancelled dialog leaves symtoken as it was, while a
            // non-positive token has already been stored.
            var UIN = SymbolsSelectionDialog.Instance(true);
            if (UIN.ShowDialog() != DialogResult.OK)
                return;

            symtoken = UIN.Token;

            if (symtoken <= 0)
                return;

            var series = Series(symtoken);
            var market = MarketName(symtoken);

            // Builds the display text as ticker, then ".", then series, then "-", then market
            // name, from the chosen token.
            txtsymbol.Text = UIN.TickerName +
                                    "." + series + "-" + market;
            Applyfilter();
        }

        private void txtsymbol_Leave(object sender, EventArgs e)
        {
            // The token must be resolved from the typed text before Applyfilter runs, so the
            // filter sees the current symbol.
            ApplyToken();
            Applyfilter();
        }

        /// <summary>
        /// Looks up the trimmed text in AllSymList. Text that is not an exact key resets symtoken
        /// to 0.
        /// </summary>
        private void ApplyToken()
        {
            if (AllSymList.ContainsKey(txtsymbol.Text.Trim()))
            {
                symtoken = AllSymList[txtsymbol.Text.Trim()];
            }
            else
            {
                symtoken = 0;
            }
        }

        /// <summary>
        /// Rebuilds tCH from the holdings of the selected portfolios. rCH records each item's
        /// position in tCH, and the row handlers read it back through rCH.Index. If tport lists a
        /// name twice, the loop has no break, so a matching holding is added once per match.
        /// </summary>
        public void UpdateConsolidateHolding()
        {
            tCH.Clear();
            rCH.ClearIndex();

            if (PortfolioManagement.ConsHoldings != null)
            {
                for (int i = 0; i < PortfolioManagement.ConsHoldings.Count; i++)
                {
                    for (var j = 0; j < PortfolioManagement.tport.Count; j++)
                    {
                        if (PortfolioManagement.tport[j] == PortfolioManagement.ConsHoldings[i].Portfolio.Name)
                        {
                            tCH.Add(PortfolioManagement.ConsHoldings[i]);
                            if (tCH.Count != 0)
                                rCH.Add(tCH.Count - 1);
                        }
                    }
                }
            }

            // A non-empty grid gets two rows beyond its data rows. An empty list sets the row
            // count to 0.
            if (tCH.Count > 0)
                tblConsHoldings.RowCount = tCH.Count + 2;
            else
                tblConsHoldings.RowCount = 0;

            // Sorting runs after the list and index are rebuilt, followed by a redraw.
            tblConsHoldings_SortColumn();
            tblConsHoldings.InvalidateTable();
        }

        /// <summary>
        /// Selects transactions from the chosen portfolios before filtering. Transactions with a
        /// null Portfolio are skipped. Every added transaction is marked IsVisible.
        /// </summary>
        public void UpdateTransaction()
        {
            tT.Clear();
            rtT.ClearIndex();

            // Sequence - SelectAll Portfolio -> Filter the Transaction
            for (var i = 0; i < PortfolioManagement.Transactions.Count; i++)
            {
                if (PortfolioManagement.Transactions[i].Portfolio != null)
                {
                    for (var j = 0; j < PortfolioManagement.tport.Count; j++)
                    {
                        if(PortfolioManagement.tport[j] == PortfolioManagement.Transactions[i].Portfolio.Name)
                        {
                            PortfolioManagement.Transactions[i].IsVisible = true;
                            tT.Add(PortfolioManagement.Transactions[i]);
                            if (tT.Count != 0)
                                rtT.Add(tT.Count - 1);
                        }
                    }
                }
            }

            // The isApplyFilt flag chooses RemoveFilters when true and ApplyFilters when false.
            // This runs after the list is rebuilt and before the row count is set.
            if (isApplyFilt)
                RemoveFilters();
            else
                ApplyFilters();

            // Unlike the other three grids, the transaction grid's row count equals the item count
            // exactly.
            if (tT.Count > 0)
                tblTrans.RowCount = tT.Count;
            else
                tblTrans.RowCount = 0;

            tblTrans_SortColumn();
            tblTrans.InvalidateTable();
        }

        /// <summary>
        /// Same selection as UpdateTransaction, further restricted to transactions with HoldingQty
        /// above 0, so fully sold lots do not appear.
        /// </summary>
        public void UpdateTransactionHolding()
        {
            tTH.Clear();
            rTH.ClearIndex();

            for (int i = 0; i < PortfolioManagement.Transactions.Count; i++)
            {
                if (PortfolioManagement.Transactions[i].Portfolio != null)
                {
                    for (var j = 0; j < PortfolioManagement.tport.Count; j++)
                    {
                        if (PortfolioManagement.tport[j] == PortfolioManagement.Transactions[i].Portfolio.Name
                            && PortfolioManagement.Transactions[i].HoldingQty > 0)
                        {
                            tTH.Add(PortfolioManagement.Transactions[i]);
                            if (tTH.Count != 0)
                                rTH.Add(tTH.Count - 1);
                        }
                    }
                }
            }

            if (tTH.Count > 0)
                tblTransHoldings.RowCount = tTH.Count + 2;
            else
                tblTransHoldings.RowCount = 0;

            tblTransHoldings_SortColumn();
            tblTransHoldings.InvalidateTable();
        }

        /// <summary>
        /// Lists only entries whose sell-side transaction is of type SELL and belongs to a selected
        /// portfolio. SellTrans and its Portfolio are dereferenced without a null check.
        /// </summary>
        public void UpdateProfitAndLoss()
        {
            tPL.Clear();
            rPL.ClearIndex();

            for (var i = 0; i < PortfolioManagement.PandLs.Count; i++)
            {
                for (var j = 0; j < PortfolioManagement.tport.Count; j++)
                {
                    if (PortfolioManagement.tport[j] == PortfolioManagement.PandLs[i].SellTrans.Portfolio.Name &&
                        PortfolioManagement.PandLs[i].SellTrans.TransType == TransactionType.SELL)
                    {
                        tPL.Add(PortfolioManagement.PandLs[i]);
                        if (tPL.Count != 0)
                            rPL.Add(tPL.Count - 1);
                    }
                }
            }

            if (tPL.Count > 0)
                tblPL.RowCount = tPL.Count + 2;
            else
                tblPL.RowCount = 0;

            tblPL_SortColumn();
            tblPL.InvalidateTable();
        }

        private  void BuyTransToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The selected grid row is mapped through rtT.Index to find the transaction in tT.
            // With no valid selection this handler and the sell handler below return without
            // opening a dialog.
            int v = tblTrans.SelectedRowIndex;

            if (v < 0 || v >= tT.Count)
            {
                return;
            }

            // Passes the existing transaction itself as the form's starting data, with BUY as the
            // type.
            NewTransaction_Load(tT[rtT.Index(v)], TransactionType.BUY);
        }

        private  void SellTransToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int v = tblTrans.SelectedRowIndex;

            if (v < 0 || v >= tT.Count)
            {
                return;
            }

            NewTransaction_Load(tT[rtT.Index(v)], TransactionType.SELL);
        }

        /// <summary>
        /// Opens an empty buy form when no holding row is selected. Otherwise it builds a new
        /// transaction from the holding, using Qty for both Quantity and HoldingQty and today's
        /// date and time.
        /// </summary>
        private  void BuyConsHoldStripMenuItem_Click(object sender, EventArgs e)
        {
            int v = tblConsHoldings.SelectedRowIndex;

            if (v < 0 || v >= tCH.Count)
            {
                Empty_NewTransaction_Load(TransactionType.BUY);
                return;
            }

            var t = new Transaction();
            t.Portfolio     = tCH[rCH.Index(v)].Portfolio;
            t.Token         = tCH[rCH.Index(v)].Token;
            t.Quantity      = tCH[rCH.Index(v)].Qty;
            t.HoldingQty    = tCH[rCH.Index(v)].Qty;
            t.Price         = tCH[rCH.Index(v)].Price;
            t.TransDate     = DateTime.Now;
            NewTransaction_Load(t, TransactionType.BUY);
        }

        private  void SellConsHoldStripMenuItem_Click(object sender, EventArgs e)
        {
            int v = tblConsHoldings.SelectedRowIndex;

            if (v < 0 || v >= tCH.Count)
            {
                Empty_NewTransaction_Load(TransactionType.SELL);
                return;
            }

            var t = new Transaction();
            t.Portfolio   = tCH[rCH.Index(v)].Portfolio;
            t.Token       = tCH[rCH.Index(v)].Token;
            t.Quantity    = tCH[rCH.Index(v)].Qty;
            t.HoldingQty  = tCH[rCH.Index(v)].Qty;
            t.Price       = tCH[rCH.Index(v)].Price;
            t.TransDate   = DateTime.Now;
            NewTransaction_Load(t, TransactionType.SELL);
        }

        /// <summary>
        /// Prefills from the selected holding transaction, keeping its separate Quantity and
        /// HoldingQty. With no selection it opens an empty form.
        /// </summary>
        private  void BuyTransHoldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int v = tblTransHoldings.SelectedRowIndex;
            if (v < 0 || v >= tTH.Count)
            {
                Empty_NewTransaction_Load(TransactionType.BUY);
                return;
            }

            var t = new Transaction();
            t.Portfolio   = tTH[rTH.Index(v)].Portfolio;
            t.Token       = tTH[rTH.Index(v)].Token;
            t.Quantity    = tTH[rTH.Index(v)].Quantity;
            t.HoldingQty  = tTH[rTH.Index(v)].HoldingQty;
            t.Price       = tTH[rTH.Index(v)].Price;
            t.TransDate   = DateTime.Now;
            NewTransaction_Load(t, TransactionType.BUY);
        }

        private  void SellTransHoldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int v = tblTransHoldings.SelectedRowIndex;
            if (v < 0 || v >= tTH.Count)
            {
                Empty_NewTransaction_Load(TransactionType.SELL);
                return;
            }

            var t = new Transaction();
            t.Portfolio   = tTH[rTH.Index(v)].Portfolio;
            t.Token       = tTH[rTH.Index(v)].Token;
            t.Quantity    = tTH[rTH.Index(v)].Quantity;
            t.HoldingQty = tTH[rTH.Index(v)].HoldingQty;
            t.Price       = tTH[rTH.Index(v)].Price;
            t.TransDate   = DateTime.Now;
            NewTransaction_Load(t, TransactionType.SELL);
        }

        /// <summary>
        /// Prefills from the buy side of the selected profit and loss entry. The sell handler below
        /// uses the sell side.
        /// </summary>
        private  void BuyPLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int v = tblPL.SelectedRowIndex;
            if (v < 0 || v >= tPL.Count)
            {
                Empty_NewTransaction_Load(TransactionType.BUY);
                return;
            }

            var t = new Transaction();
            t.Portfolio = tPL[rPL.Index(v)].BuyTrans.Portfolio;
            t.Token     = tPL[rPL.Index(v)].BuyTrans.Token;
            t.Quantity  = tPL[rPL.Index(v)].BuyTrans.Quantity;
            t.HoldingQty = tPL[rPL.Index(v)].BuyTrans.HoldingQty;
            t.Price     = tPL[rPL.Index(v)].BuyTrans.Price;
            t.TransDate = DateTime.Now;
            NewTransaction_Load(t, TransactionType.BUY);
        }

        private  void SellPLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int v = tblPL.SelectedRowIndex;
            if (v < 0 || v >= tPL.Count)
            {
                Empty_NewTransaction_Load(TransactionType.SELL);
                return;
            }

            var t = new Transaction();

            t.Portfolio = tPL[rPL.Index(v)].SellTrans.Portfolio;
            t.Token     = tPL[rPL.Index(v)].SellTrans.Token;
            t.Quantity  = tPL[rPL.Index(v)].SellTrans.Quantity;
            t.HoldingQty = tPL[rPL.Index(v)].SellTrans.HoldingQty;
            t.Price     = tPL[rPL.Index(v)].SellTrans.Price;
            t.TransDate = DateTime.Now;
            NewTransaction_Load(t, TransactionType.SELL);
        }

        /// <summary>
        /// Calculate receives the dialog's NewTransaction only when the user confirms with OK. A
        /// cancelled dialog changes nothing here.
        /// </summary>
        private  void NewTransaction_Load(Transaction t, TransactionType tt)
        {
            var newTran = new FrmTransaction(t, tt);

            if (newTran.ShowDialog() == DialogResult.OK)
            {
                Calculate(newTran.NewTransaction);
            }
        }

        private  void Empty_NewTransaction_Load(TransactionType tt)
        {
            var newTran = new FrmTransaction(tt);

            if (newTran.ShowDialog() == DialogResult.OK)
            {
                Calculate(newTran.NewTransaction);
            }
        }

        /// <summary>
        /// Portfolio actions are enabled only on tab 0 and disabled on every other tab.
        /// </summary>
        private void tabControlView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // View Control

            if (tabControlView.SelectedIndex == 0) ShowHideIcon(true);
            else ShowHideIcon(false);
        }

        /// <summary>
        /// With no portfolios the method returns early, leaving the six buttons and menu items in
        /// whatever enabled state they already had.
        /// </summary>
        private void ShowHideIcon(bool isVisible)
        {
            if (PortfolioManagement.portfolios.Count == 0)
                return;

            depositWithdrawCashToolStripButton.Enabled = depositWithdrawCashToolStripMenuItem.Enabled
            = editPortfolioToolStripButton.Enabled
            = editPortfolioToolStripMenuItem.Enabled
            = deletePortfolioToolStripButton.Enabled
            = deletePortfolioToolStripMenuItem.Enabled
            = isVisible;
        }

        /// <summary>
        /// Blocks new entries when no portfolio exists, or when there are 250 or more transactions.
        /// This button is the only path in this file that checks the 250 limit; the row-based buy
        /// and sell handlers call the form without it.
        /// </summary>
        private  void AddTransactionToolStripButton_Click(object sender, EventArgs e)
        {
            if (PortfolioManagement.portfolios.Count <= 0)
            {
                ConfirmBox.Show("Please create portfolio", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                return;
            }
            if (PortfolioManagement.Transactions.Count >= 250)
            {
                ConfirmBox.Show("You have exceeded maximun number of transactions", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                return;
            }

            var newTran = new FrmTransaction();

            if (newTran.ShowDialog() == DialogResult.OK)
            {
                Calculate(newTran.NewTransaction);
            }
        }

        /// <summary>
        /// The grids are refreshed even when the dialog is cancelled. The profit and loss totals
        /// are computed before the profit and loss grid is rebuilt, and UpdateTotal runs last.
        /// </summary>
        private  void SelectPortfolioToolStripButton_Click(object sender, EventArgs e)
        {
            var pv = new FrmPortfolioList(PortfolioManagement.tport);

            if (pv.ShowDialog() == DialogResult.OK)
            {
                // Replaces the selected portfolio list with the dialog's result. Every later
                // Update* call filters by this list.
                PortfolioManagement.tport = pv.portfolios;
            }

            UpdateTransaction();
            UpdateProfitAndLossTotal();
            UpdateProfitAndLoss();
            UpdateTotal();
        }

        /// <summary>
        /// Requires at least one portfolio. It then asks the workspace manager to create
        /// FrmPFAlertManager, passing WindowsBound.Get's result for that same name.
        /// </summary>
        private  void PortfolioAlertToolStripButton_Click(object sender, EventArgs e)
        {
            if (PortfolioManagement.portfolios.Count <= 0)
            {
                ConfirmBox.Show("Please create portfolio", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                return;
            }
            WorkSpace.Manager.Create("Controls", "FrmPFAlertManager", null, WindowsBound.Get("FrmPFAlertManager"));
        }

        private void setAlertPortfolioToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With no valid selection a blank alert dialog opens. Otherwise the dialog opens with the
        /// selected transaction's token and portfolio name. The other alert handlers follow the
        /// same pattern for their grids.
        /// </summary>
        private void setAlertTransToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int v = tblTrans.SelectedRowIndex;

            if (v < 0 || v >= tT.Count)
            {
                pfa = new FrmPFAlert();
                pfa.ShowDialog();
                return;
            }

            pfa = new FrmPFAlert(tT[rtT.Index(v)].Token, tT[rtT.Index(v)].Portfolio.Name);
            pfa.ShowDialog();
        }

        private void setAlertTransHoldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int v = tblTransHoldings.SelectedRowIndex;
            if (v < 0 || v >= tTH.Count)
            {
                pfa = new FrmPFAlert();
                pfa.ShowDialog();
                return;
            }

            pfa = new FrmPFAlert(tTH[rTH.Index(v)].Token, tTH[rTH.Index(v)].Portfolio.Name);
            pfa.ShowDialog();
        }

        private void setAlerConsHoldtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int v = tblConsHoldings.SelectedRowIndex;
            if (v < 0 || v >= tCH.Count)
            {
                pfa = new FrmPFAlert();
                pfa.ShowDialog();
                return;
            }

            pfa = new FrmPFAlert(tCH[rCH.Index(v)].Token, tCH[rCH.Index(v)].Portfolio.Name);
            pfa.ShowDialog();
        }

        private void setAlertPLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int v = tblPL.SelectedRowIndex;
            if (v < 0 || v >= tPL.Count)
            {
                pfa = new FrmPFAlert();
                pfa.ShowDialog();
                return;
            }

            // Profit and loss alerts take the token and portfolio from the sell-side transaction.
            pfa = new FrmPFAlert(tPL[rPL.Index(v)].SellTrans.Token, tPL[rPL.Index(v)].SellTrans.Portfolio.Name);
            pfa.ShowDialog();
        }

        #region Export to Excel
        /// <summary>
        /// Delegates the copy to OnCopyExcel.
        /// </summary>
        private void CopyxltoolStripButton1_Click(object sender, EventArgs e)
        {
            OnCopyExcel();
        }

        #endregion // Export to Excel
        #endregion Private Methods
    }
}
