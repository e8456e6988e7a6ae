/*
 * Builds the portfolio manager's export, import, clear, backup/restore and transaction-filter
 * behaviour on top of the shared PortfolioManagement state and the form's per-tab lists. Export
 * takes the selected tab and rebuilds each grid row from its list through an index mapper (rCH,
 * rtT, rTH, rPL). It reproduces the grid's layout of data rows, a blank separator row and a totals
 * row, then writes the result as tab-separated text. Import reads the file location, target
 * portfolio name (portnam) and clear flag set by the import dialog, then checks each
 * comma-separated line. Each accepted transaction is handed to Calculate, and the portfolio is
 * cleared just before the first accepted line. The filter handlers only arm the filter button, and
 * clicking it switches between applying and removing the filter, which sets each transaction's
 * IsVisible and recounts the transaction table rows.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Core;
using Core.Table;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.IO;
using static Core.WorkSpace;
using System.Diagnostics;
using System.Globalization;


namespace Controls
{
    public partial class FrmPortfolioManager : Core.WSForm
    {
        #region  EXPORT
        /// <summary>
        /// Writes the table of the selected tab (0 to 4) to a user-chosen file. For any other tab
        /// index strToWrite stays empty, so the file is still created but left empty.
        /// </summary>
        private void OnCopyExcel()
        {
            // Returns silently when the COPYTOEXCEL feature is not accepted, before any dialog is
            // shown.
            if (!FeatureMaster.Accepted("COPYTOEXCEL"))
                return;
            
            string FilePath = "";            
            SaveFileDialog ofdialog = new SaveFileDialog();
            ofdialog.AddExtension = true;
            // Both filter choices get the same tab-separated content; the chosen extension only
            // changes the file name.
            ofdialog.Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt";
            if (ofdialog.ShowDialog() != DialogResult.OK)
                return;

            FilePath = ofdialog.FileName;
            if (FilePath.Trim() == "")
                return;

            // colvalue collects the header line (each caption followed by a tab, so it ends with a
            // trailing tab) and rowvalue collects the body lines.
            string rowvalue = "";
            string colvalue = "";
            string strToWrite = "";
            // Net worth tab: one line per portfolio, then a blank line, then the totals line.
            if (tabControlView.SelectedIndex == 0)
            {
                for (int i = 0; i < tblNetWorthCol.Length; i++)
                {
                    colvalue += Strings.Strings.Get(tblNetWorthCol[i].ID) + "\t";
                }
                string column0 = "";
                string column1 = "";
                string column2 = "";
                string column3 = "";
                string column4 = "";
                for (int row = 0; row < tblNetWorth.RowCount; row++)
                {
                    // The grid holds two rows beyond the data: the second to last is a blank
                    // separator and the last is the totals row. For example, 3 portfolios give
                    // RowCount 5: rows 0 to 2 are data, row 3 is blank and row 4 is the total,
                    // matching RowCount = portfolios.Count + 2 set elsewhere in this form.
                    if (row == tblNetWorth.RowCount - 2)
                    {
                        rowvalue += "\r\n";
                    }
                    else if (row < tblNetWorth.RowCount - 2)
                    {
                       // An empty portfolio list returns before anything is written, so no file is
                       // created.
                       if (PortfolioManagement.portfolios == null || PortfolioManagement.portfolios.Count <= 0)
                          return;
    
                          column0 = PortfolioManagement.portfolios[row].Name;
                          // Net worth = NetAmount + current holding value + total sells - total
                          // buys - commission. For example, 1000 + 500 + 200 - 600 - 10 = 1090.00.
                          double amt = PortfolioManagement.portfolios[row].NetAmount + PortfolioManagement.getTotalCHV[column0] + PortfolioManagement.getTotalSellValue(column0) - PortfolioManagement.getTotalBuyValue(column0) - PortfolioManagement.getTotalCommPaid(column0);
                          column1 = amt.ToString("N2");

                          // allamt is the net worth of all portfolios, recomputed for each row.
                          // The row's share is its own net worth over that sum, so 1090 out of
                          // 4360 gives 25.00%.
                          double allamt = 0;
                          foreach (Portfolio portfolio in PortfolioManagement.portfolios)
                          {
                              allamt += portfolio.NetAmount + PortfolioManagement.getTotalCHV[portfolio.Name] + PortfolioManagement.getTotalSellValue(portfolio.Name) - PortfolioManagement.getTotalBuyValue(portfolio.Name) - PortfolioManagement.getTotalCommPaid(portfolio.Name);
                          }
                          double percent = ((PortfolioManagement.portfolios[row].NetAmount + PortfolioManagement.getTotalCHV[column0] + PortfolioManagement.getTotalSellValue(column0) - PortfolioManagement.getTotalBuyValue(column0) - PortfolioManagement.getTotalCommPaid(column0)) / allamt) * 100;
                          column2 = String.Format("{0:N2}%", percent);

                          // Cash is net worth without the holding value, so column1 always equals
                          // column3 plus column4 before rounding.
                          double cash =PortfolioManagement.portfolios[row].NetAmount + PortfolioManagement.getTotalSellValue(column0) - PortfolioManagement.getTotalBuyValue(column0) - PortfolioManagement.getTotalCommPaid(column0);
                          column3 = cash.ToString("N2");
                          double holdingvalue = PortfolioManagement.getTotalCHV[column0];
                          column4 = holdingvalue.ToString("N2");
                          rowvalue +=column0+ "\t" + column1 + "\t" + column2 + "\t" + column3 + "\t" + column4 +"\r\n";
                    }
                    else
                    {
                        // The totals line is recomputed from every portfolio instead of being read
                        // from the grid, and its share is fixed at 100%.
                        column0 = Strings.Strings.Get("TOTAL");
                        double totalnetworth = 0; double totalholdingvalue = 0; double totalcash = 0;
                        foreach (Portfolio portfolio in PortfolioManagement.portfolios)
                        {
                            totalnetworth += portfolio.NetAmount + PortfolioManagement.getTotalCHV[portfolio.Name] + PortfolioManagement.getTotalSellValue(portfolio.Name) - PortfolioManagement.getTotalBuyValue(portfolio.Name) - PortfolioManagement.getTotalCommPaid(portfolio.Name);
                        }
                        column1 = totalnetworth.ToString("N2");
                        column2 = String.Format("{0:N2}%", 100);
                        foreach (Portfolio portfolio in PortfolioManagement.portfolios)
                        {
                            totalcash += portfolio.NetAmount + PortfolioManagement.getTotalSellValue(portfolio.Name) - PortfolioManagement.getTotalBuyValue(portfolio.Name) - PortfolioManagement.getTotalCommPaid(portfolio.Name);
                        }
                        column3 = totalcash.ToString("N2");
                        foreach (Portfolio portfolio in PortfolioManagement.portfolios)
                        {
                            totalholdingvalue += PortfolioManagement.getTotalCHV[portfolio.Name];
                        }
                        column4 = totalholdingvalue.ToString("N2");
                        rowvalue += "\r\n" +column0 + "\t" + column1 + "\t" + column2 + "\t" + column3 + "\t" + column4 + "\r\n";

                    }
                }
                // The file content is the header, a line break, then the body.
                strToWrite = colvalue + "\r\n" + rowvalue;
            }
            // Consolidated holdings tab: rCH.Index(row) turns a displayed row number into the
            // position in tCH, so the export follows the grid's current order.
            if (tabControlView.SelectedIndex == 1)
            {
                for (int i = 0; i < ConsHoldingsCol.Length; i++)
                {
                    colvalue += Strings.Strings.Get(ConsHoldingsCol[i].ID) + "\t";
                }
             
             string column0 = "";
             string column1 = "";
             string column2 = "";
             string column3 = "";
             string column4 = "";
             string column5 = "";
             string column6 = "";
             string column7 = "";
             string column8 = "";
             string column9 = "";
             string column10 = "";
             string column11 = "";
             string column12 = "";
             // An empty holdings list returns before anything is written.
             if (tCH == null||tCH.Count<=0)
                return;
    
             for (int row = 0; row < tblConsHoldings.RowCount; row++)
             {
    					if (row == tblConsHoldings.RowCount - 2)
    					{
    						rowvalue += "\r\n";
    					}
    					else if (row < tblConsHoldings.RowCount - 2)
    					{
                     column0 = tCH[rCH.Index(row)].Portfolio.Name;
                     column1 = Symbols.Symbols.Name(tCH[rCH.Index(row)].Token);
                     column2 = Symbols.Symbols.Series(tCH[rCH.Index(row)].Token);
                     column3 = Symbols.Symbols.MarketName(tCH[rCH.Index(row)].Token);
                     column4 = tCH[rCH.Index(row)].Price.ToString("N2");
                     // The SYMBOL_TPRICE value is taken exactly as the returned string and is not
                     // reformatted.
                     column5 = Data.Symbol.Value(tCH[rCH.Index(row)].Token, "SYMBOL_TPRICE");
                     column6 = tCH[rCH.Index(row)].Qty.ToString();
                     column7 = String.Format("{0:N2}", tCH[rCH.Index(row)].BuyValue);
                     column8 = String.Format("{0:N2}", tCH[rCH.Index(row)].MarketValue);
                     string gl = Data.Symbol.Value(tCH[rCH.Index(row)].Token, "SYMBOL_TPRICE");
                     double amount = 0;
                     // When that price string is exactly "0.00", gain/loss, gain/loss percent and
                     // weight are shown as "NA", and today's gain is still printed.
                     if (gl == "0.00")
                         column9 = "NA";
                     else
                     {
                         amount = (tCH[rCH.Index(row)].GainLoss);
                         column9 = amount.ToString("N2");
                     }
                     string percent = Data.Symbol.Value(tCH[rCH.Index(row)].Token, "SYMBOL_TPRICE");
                     double perval = 0;
                     if (percent == "0.00")
                         column10 = "NA";
                     else
                     {
                         perval = (tCH[rCH.Index(row)].GainLossPC);
                         column10 = perval.ToString("N2")+ "%";
                     }
                     double todaysgain = (tCH[rCH.Index(row)].TodaysGain);
                     column11 = todaysgain.ToString("N2");
                     if (Data.Symbol.Value(tCH[rCH.Index(row)].Token, "SYMBOL_TPRICE") == "0.00")
                        column12 = "NA";
                     else
                     {
                        // Weight = this holding's buy value / the selected portfolio's total buy
                        // value * 100, so 2500 of 10000 gives 25.00%. A 0/0 result (NaN) is shown
                        // as 0.
                        double tvalue = tCH[rCH.Index(row)].BuyValue / PortfolioManagement.selectPFBuyValue * 100;
                        if (double.IsNaN(tvalue))
                             tvalue = 0;
                        column12 = string.Format("{0:N2}%", tvalue);
                     }  
                        rowvalue += column0 + "\t" + column1 + "\t" + column2 + "\t" + column3 + "\t" + column4 + "\t" + column5 + "\t" + column6 + "\t" + column7 + "\t" + column8 + "\t" + column9 + "\t" + column10 + "\t" + column11 + "\t" + column12 + "\r\n";
    						}
    					else
    					{
                     // The totals line puts six empty cells first, so "TOTAL" lands in the seventh
                     // cell (the quantity column), and the buy, market, gain, percent, today's
                     // gain and weight totals follow it.
                     column0 = Strings.Strings.Get("TOTAL");
                     column7 = PortfolioManagement.selectPFBuyValue.ToString("N2");
                     column8 = PortfolioManagement.selectPFMarketValue.ToString("N2");
                     double pcposval = (PortfolioManagement.selectPFGainLoss);
                     column9 = pcposval.ToString("N2");
                     double perval1 = (PortfolioManagement.selectPFGainLossPC);
                     column10 = perval1.ToString("N2")+"%";
                     double todaysgain = (PortfolioManagement.selectPFTodayGain);
                     column11 = todaysgain.ToString("N2");
                     column12 = "100.00%";
                     rowvalue += "\r\n" + "" + "\t" + "" + "\t" + "" + "\t" + "" + "\t" + ""+ "\t" + "" + "\t" + column0 + "\t" + column7 + "\t" + column8 + "\t" + column9 + "\t" + column10 + "\t" + column11 + "\t" + column12 + "\r\n";
    						}
    					// Assigned on every iteration; the value from the final row is the one
    					// written.
    					strToWrite = colvalue + "\r\n" + rowvalue;
             }
            }
            // Transactions tab: this table has no separator or totals rows. Its RowCount is the
            // number of visible transactions, as set by ApplyFilters and RemoveFilters.
            if(tabControlView.SelectedIndex == 2)
            {
                for (int i = 0; i <TransCol.Length; i++)
                {
                    colvalue += Strings.Strings.Get(TransCol[i].ID) + "\t";
                }
                string column0 = "";
                string column1 = "";
                string column2 = "";
                string column3 = "";
                string column4 = "";
                string column5 = "";
                string column6 = "";
                string column7 = "";
                string column8 = "";
                string column9 = "";
                string column10 = "";
                string column11 = "";
                if (tCH == null || tCH.Count <= 0)
                    return;
    
                for (int row = 0; row < tblTrans.RowCount; row++)
                 {   
                    // Stops the export when the displayed row has no matching transaction.
                    if (tT == null || tT.Count <= 0 || row >= tT.Count)
                        return;
                    // Finds the row-th visible transaction by stepping urow forward once per
                    // displayed row and skipping hidden entries. With visibility [shown, hidden,
                    // shown], row 1 steps to index 0, then to 1, which is hidden, so it moves on
                    // to 2. The skipping stops at the last index even if that entry is hidden.
                    int urow = -1;
                    for (int i = 0; i <= row; i++)
                    {
                        urow++;
                        while (!tT[rtT.Index(urow)].IsVisible && urow < tT.Count - 1)
                            urow++;
                    }
                    // Dates use the "d MMM yy" pattern with the current culture's month
                    // abbreviations.
                    column1 = tT[rtT.Index(urow)].TransDate.ToString("d MMM yy");
                    column2 = Symbols.Symbols.Name(tT[rtT.Index(urow)].Token);
                    column3 = Symbols.Symbols.Series(tT[rtT.Index(urow)].Token);
                    column4 = Symbols.Symbols.MarketName(tT[rtT.Index(urow)].Token);
                    column5 = Strings.Strings.Get(tT[rtT.Index(urow)].TransType.ToString());
                    column6 = tT[rtT.Index(urow)].Price.ToString("N2");
                    column7 = tT[rtT.Index(urow)].Quantity.ToString();
                    column8 = (tT[rtT.Index(urow)].CommPaid).ToString("N2");
                    column9 = (tT[rtT.Index(urow)].CommAdjPrice).ToString("N2");
                    // Trade value = price * quantity.
                    column10 = string.Format("{0:N2}", (tT[rtT.Index(urow)].Price * tT[rtT.Index(urow)].Quantity));
                    column0 = tT[rtT.Index(urow)].Portfolio.Name;
                    column11 = tT[rtT.Index(urow)].Note;
                    // The written order differs from the variable numbering. Trade value
                    // (column10) goes after quantity and before commission and commission-adjusted
                    // price, with portfolio first and note last.
                    rowvalue += column0 + "\t" + column1 + "\t" + column2 + "\t" + column3 + "\t" + column4 + "\t" + column5 + "\t" + column6 + "\t" + column7 + "\t" + column10 + "\t" + column8 + "\t" + column9 + "\t" + column11 +"\r\n";
                }
    					strToWrite = colvalue + "\r\n" + rowvalue;
                
            }
            // Holdings-by-transaction tab. It uses the same data, blank and totals row layout as
            // the net worth tab, but has no empty-list check.
            if (tabControlView.SelectedIndex == 3)
            {

                for (int i = 0; i < TransHoldingsCol.Length; i++)
                {
                    colvalue += Strings.Strings.Get(TransHoldingsCol[i].ID) + "\t";
                }
                string column0 = "";
                string column1 = "";
                string column2 = "";
                string column3 = "";
                string column4 = "";
                string column5 = "";
                string column6 = "";
                string column7 = "";
                string column8 = "";
                string column9 = "";
                string column10 = "";
                string column11 = "";
                string column12 = "";
                string column13 = "";
             
                for (int row = 0; row < tblTransHoldings.RowCount; row++)
                {   
                    if (row == tblTransHoldings.RowCount - 2)
                    {
                        rowvalue += "\r\n";
                    }                   
                    else if (row < tblTransHoldings.RowCount - 2)
                    {
                        // Same mapping as the transactions tab, but it skips lots whose HoldingQty
                        // is below 1, that is, lots that have been fully sold.
                        int uRow = -1;
                        for (int i = 0; i <= row; i++)
                        {
                            uRow++;
                            while (tTH[rTH.Index(uRow)].HoldingQty < 1 && uRow < tTH.Count - 1)
                                uRow++;
                        }
                        column0 = tTH[rTH.Index(uRow)].Portfolio.Name;
                        column1 = Symbols.Symbols.Name(tTH[rTH.Index(uRow)].Token);
                        column2 = Symbols.Symbols.Series(tTH[rTH.Index(uRow)].Token);
                        column3 = Symbols.Symbols.MarketName(tTH[rTH.Index(uRow)].Token);
                        column4 = tTH[rTH.Index(uRow)].TransDate.ToString("d MMM yy");
                        column5 = tTH[rTH.Index(uRow)].Price.ToString("N2");
                        column6 = Data.Symbol.Value(tTH[rTH.Index(uRow)].Token, "SYMBOL_TPRICE");
                        column7 = tTH[rTH.Index(uRow)].HoldingQty.ToString();
                        // Buy value of what is still held = purchase price * remaining HoldingQty.
                        column8 = (String.Format("{0:N2}", tTH[rTH.Index(uRow)].Price * tTH[rTH.Index(uRow)].HoldingQty));
                        column9 = tTH[rTH.Index(uRow)].MarketValueofHoldings.ToString("N2");
                        string gl = Data.Symbol.Value(tTH[rTH.Index(uRow)].Token, "SYMBOL_TPRICE");
                        double amount=0;
                        // A "0.00" SYMBOL_TPRICE string shows gain/loss and percent as "NA".
                        // perval then stays 0.
                        if (gl == "0.00")
                            column10 = "NA";
                        else
                        {
                           amount = tTH[rTH.Index(uRow)].GainLossofHoldings; ;
                            column10 = amount.ToString("N2");
                        }   
                        string percent = Data.Symbol.Value(tTH[rTH.Index(uRow)].Token, "SYMBOL_TPRICE");
                        double perval= 0;
                        if (percent == "0.00")
                            column11 = "NA";
                        else
                        {
                            perval = tTH[rTH.Index(uRow)].GainLossPC; ;
                            // An infinite percentage, whose text form is compared with "Infinity",
                            // is shown as "NA".
                            if (perval.ToString() == "Infinity") 
                                 column11 = "NA"; 
                            else
                                column11 = perval.ToString("N2") + "%";
                        }

                        // Holding days = whole days between the login's current date and the
                        // transaction date, plus one, so a lot bought on the current date counts
                        // as 1 day.
                        TimeSpan difference = (Core.LoginManager.CurrentDate) - tTH[rTH.Index(uRow)].TransDate;
                        column13 = (difference.Days+1).ToString();
                        TimeSpan difference1 = (Core.LoginManager.CurrentDate) - tTH[rTH.Index(uRow)].TransDate;
                        double t;
                        // The day count goes through a string and back into a double; t ends up
                        // equal to days + 1.
                        double.TryParse((difference1.Days+1).ToString(), out t);
                        // Annualised return is given only for lots held more than 90 days: percent
                        // * 365 / days. For example, 20% over 180 days gives 20 * 365 / 180 =
                        // 40.56. When the price string was "0.00", perval is 0, so this prints
                        // 0.00.
                        if (t <= 90)
                            column12 = "NA";
                        else
                        {
                            double ARR = perval * 365 / t;
                            column12 = ARR.ToString("N2");
                        }
                      
                        // Holding days (column13) is written last, after the annualised return.
                        rowvalue += column0 + "\t" + column1  + "\t" + column2 + "\t" + column3 + "\t" + column4 + "\t" + column5 + "\t" + column6 + "\t" + column7 + "\t" + column8 + "\t" + column9 + "\t" + column10 + "\t" + column11 + "\t" + column12 + "\t" + column13 + "\r\n";
                    }
                    else { 
                        // The totals line has seven empty cells, so "TOTAL" sits under the
                        // quantity column. It has no cells for annualised return or holding days.
                        column7 = Strings.Strings.Get("TOTAL");
                        column8 = string.Format("{0:N2}", PortfolioManagement.totalBuyValueofHT);
                        column9 = string.Format("{0:N2}", PortfolioManagement.totalMarketValueofHT);
                        double loss = PortfolioManagement.totalGainLossofHT;
                        column10 = string.Format("{0:N2}", loss);
                        column11 = (PortfolioManagement.totalGainLossPCofHT).ToString("N2") + "%";
                        rowvalue += "" + "\t"  + "" + "\t" + "" + "\t" + "" + "\t" + "" + "\t" + ""+ "\t" + "" + "\t" + column7 + "\t" + column8 + "\t" + column9 + "\t" + column10 + "\t" + column11 + "\r\n";
                    }                                          
                }
                strToWrite = colvalue + "\r\n" + rowvalue;
            }
            // Profit and loss tab: each entry pairs a sell with a buy, and AdjQty is the quantity
            // matched between them.
            if (tabControlView.SelectedIndex == 4)
            {

                for (int i = 0; i < PLCol.Length; i++)
                {
                    colvalue += Strings.Strings.Get(PLCol[i].ID) + "\t";
                }
                string column0 = "";
                string column1 = "";
                string column2 = "";
                string column3 = "";
                string column4 = "";
                string column5 = "";
                string column6 = "";
                string column7 = "";
                string column8 = "";
                string column9 = "";
                string column10 = "";
                string column11 = "";
                string column12 = "";
                if(tPL == null || tPL.Count <= 0)
                    return;
                for (int row = 0; row < tblPL.RowCount; row++)
                {
                    if (row == tblPL.RowCount - 2)
                    {
                        rowvalue += "\r\n";
                    }
                    else if (row < tblPL.RowCount - 2)
                    {
                        column1 = tPL[rPL.Index(row)].SellTrans.TransDate.ToString("d MMM yy");
                        column0 = tPL[rPL.Index(row)].SellTrans.Portfolio.Name;
                        column2 = Symbols.Symbols.Name(tPL[rPL.Index(row)].SellTrans.Token);
                        column3 = Symbols.Symbols.Series(tPL[rPL.Index(row)].SellTrans.Token);
                        column4 = Symbols.Symbols.MarketName(tPL[rPL.Index(row)].SellTrans.Token);
                        column10 = tPL[rPL.Index(row)].BuyTrans.TransDate.ToString("d MMM yy");
                        column8 = (tPL[rPL.Index(row)].BuyTrans.CommAdjPrice).ToString("N2");
                        // Buy value = buy's commission-adjusted price * matched quantity.
                        column9 =String.Format("{0:N2}",(tPL[rPL.Index(row)].BuyTrans.CommAdjPrice * tPL[rPL.Index(row)].AdjQty));
                        column5 = (tPL[rPL.Index(row)].AdjQty).ToString();
                        // "N" without a precision uses the culture's default number of decimals,
                        // unlike the "N2" used elsewhere.
                        column6 = (tPL[rPL.Index(row)].SellTrans.CommAdjPrice).ToString("N");
                        column7 = String.Format("{0:N2}",(tPL[rPL.Index(row)].SellTrans.CommAdjPrice * tPL[rPL.Index(row)].AdjQty));
                        double amount = 0;
                        // Profit = (sell adjusted price - buy adjusted price) * AdjQty. Selling at
                        // 120 against a buy at 100 for 10 shares gives 200.00.
                        amount= (tPL[rPL.Index(row)].SellTrans.CommAdjPrice * tPL[rPL.Index(row)].AdjQty) - (tPL[rPL.Index(row)].BuyTrans.CommAdjPrice * tPL[rPL.Index(row)].AdjQty);
                        column11 = amount.ToString("N2");
                        double per = 0;
                        // Percent = sell/buy * 100 - 100, so 120 against 100 gives 20.00. This tab
                        // writes no % sign.
                        per = (tPL[rPL.Index(row)].SellTrans.CommAdjPrice / tPL[rPL.Index(row)].BuyTrans.CommAdjPrice) * 100 -100;
                        column12 = per.ToString("N2");
                        rowvalue += column0 + "\t" + column1 + "\t" + column2 + "\t" + column3 + "\t" + column4 + "\t" + column5 + "\t" + column6 + "\t" + column7 + "\t" + column8 + "\t" + column9 + "\t" + column10 + "\t" + column11 + "\t" + column12 + "\r\n";

                    }
                    else
                    {
                        // In the totals line the label sits under the sell price column, with sell
                        // value, buy price, buy value, profit and percent after it.
                        column6 = Strings.Strings.Get("TOTAL");
                        column9 = PortfolioManagement.totalBuyValueofPL.ToString("N2");
                        column7 = PortfolioManagement.totalSellValueofPL.ToString("N2");
                        double proval = 0;
                        proval = PortfolioManagement.totalProfitLossofPL;
                        column11 = proval.ToString("N2");
                        double per = 0;
                        per = PortfolioManagement.totalProfitLossPCofPL;
                        column12 = per.ToString("N2");
                        rowvalue += "" + "\t" + "" + "\t" + "" + "\t" + "" + "\t" + "" + "\t" + "" + "\t"+ column6 + "\t" + column7 + "\t" + column8 + "\t" + column9 + "\t" + ""+ "\t" + column11 + "\t" + column12 + "\r\n";
                    }
                }
                strToWrite = colvalue + "\r\n" + rowvalue;
            }
            // FileMode.Create replaces any existing file. Encoding.Unicode writes UTF-16 with a
            // byte-order mark. A failure is only logged, and the user sees no message.
            try
            {
                StreamWriter sw = new StreamWriter(new FileStream(FilePath, FileMode.Create, FileAccess.ReadWrite), Encoding.Unicode);
                using (sw)
                {
                    sw.Write(strToWrite);
                }
            }
            catch (Exception e)
            {
                AppLogs.Logs.Write(e);
            }
        }
        #endregion
        #region Import
        /// <summary>
        /// Sums the remaining HoldingQty of every transaction in the import's target portfolio
        /// (portnam) for the given token. The import compares this with a sell's quantity.
        /// </summary>
        private uint getAvailbleQty(int tok)
        {
            uint tQty = 0;          
            foreach (Transaction t in PortfolioManagement.Transactions)
            {
                if (t.Portfolio != null && t.Portfolio.Name == PortfolioManagement.portnam && t.Token == tok )
                {
                    if (t.HoldingQty > 0)
                    {
                        tQty += t.HoldingQty;
                    }
                }
            }
            return tQty;
        } 
        /// <summary>
        /// The dialog's OK result means PortfolioManagement.filelocation, portnam and portclr have
        /// been set. Nothing happens if the file is missing or empty.
        /// </summary>
        void toolStripimport_Click(object sender, EventArgs e)
        {
            Frmimport frmimport = new Frmimport();
            bool isClear = false;
            if (frmimport.ShowDialog() == DialogResult.OK)
            {
                // Clearing is postponed until a line passes every check, so a file with no valid
                // lines leaves the portfolio untouched.
                if (PortfolioManagement.portclr == true)
                    isClear = true;
                
                if (!File.Exists(PortfolioManagement.filelocation))
                    return;
                
                string[] getdataline = File.ReadAllLines(PortfolioManagement.filelocation);
                if (getdataline.Length <1)
                    return;
                int k = 0;
                bool tickererr = false;
                for (int i = 0; i < getdataline.Length; i++)
                {                    
                    // The first line is treated as a header and skipped.
                    if (i == 0)
                        continue;
                    Transaction tarans = new Transaction();
                    DateTime tdt = new DateTime();
                    // Expected field order: date, ticker, exchange, BUY/SELL, price, quantity,
                    // commission. Empty fields are dropped before the count is checked, and a line
                    // with fewer than seven fields is logged and skipped.
                    string[] data = getdataline[i].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    if (data.Length < 7)
                    {                        
                        AppLogs.Logs.Write(i + ": Portfolio import: File not in correct format check sample file");
                        continue;                        
                    }                          
                    // The target portfolio is looked up by the trimmed portnam on every line. If
                    // it is not found, the whole import stops without the summary.
                    foreach (Portfolio portfolio in PortfolioManagement.portfolios)
                    {
                        if (portfolio.Name.Equals(PortfolioManagement.portnam.Trim()))
                        {
                            tarans.Portfolio = portfolio;
                            break;
                        }
                    }
                    if (tarans.Portfolio == null)
                    {
                        AppLogs.Logs.Write("Portfolio import: Please create portfolio first");
                        return;
                    }
                    string istrans = data[3].ToString();
                    // Lines whose type is neither BUY nor SELL (in any letter case) are skipped
                    // without a log entry.
                    if (istrans.ToUpper() != "BUY" && istrans.ToUpper() != "SELL")
                        continue;                
                    string Exchange = data[2].ToUpper().ToString();                    
                    string ticker = data[1].ToUpper().ToString();                    
                    string trandate = data[0].Trim().ToString();  
                    string[] dateformat = new string[] {"dd/MM/yyyy", "d/M/yyyy", "dd/M/yyyy", "dd-MM-yyyy", "d-M-yyyy", "dd-M-yyyy" };
                    // Only day-first dates with slashes or dashes are accepted. A failed parse
                    // leaves tdt at DateTime.MinValue, which the next check treats as an error.
                    DateTime.TryParseExact(trandate, dateformat, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out tdt);                    
                    if (tdt == DateTime.MinValue)
                    {
                        AppLogs.Logs.Write(i + ".Portfolio import: Date for this Ticker " + ticker + " not in correct format");
                        tickererr = true;
                        continue;
                    }
                    tarans.TransDate = tdt;                    
                    // Every imported symbol is resolved in the "EQ" series. An exchange whose
                    // market ID is not positive, or an empty ticker, rejects the line.
                    string tseries = "EQ";
                    int tmarket = Core.UC.GetMarketID(Exchange);
                    if (tmarket <= 0 || ticker =="")
                    {
                        AppLogs.Logs.Write(i + ".Portfolio import: check Ticker or exchange information");
                        tickererr = true;
                        continue;
                    }
                    int ttoken = Symbols.Symbols.Token(tmarket, ticker, tseries);
                    if (ttoken == 0)
                    {
                        AppLogs.Logs.Write(i + ".Portfolio import: Token for this Ticker " + ticker + " not found");
                        tickererr = true;
                        continue;
                    }  
                    // A failed parse leaves 0, so zero, negative or unreadable prices, and
                    // quantities that are not positive whole numbers, are skipped silently.
                    double tprice; double.TryParse(data[4], out tprice);
                    uint tquantity;
                    uint.TryParse(data[5], out tquantity);
                    if (tprice <= 0 || tquantity <= 0)
                        continue;                   
                    // A BUY starts with its full quantity still held. A SELL leaves HoldingQty at
                    // its default.
                    if (istrans.ToUpper() == "BUY")
                        tarans.HoldingQty = tquantity;
                    if (istrans.ToUpper() == "SELL")
                    {
                        bool istscrip = false;
                        // A sell is accepted only if the portfolio already has a consolidated
                        // holding for that token.
                        foreach (ConsolidatedHoldings holdings in PortfolioManagement.ConsHoldings)
                        {
                            if (holdings.Portfolio.Name == tarans.Portfolio.Name && holdings.Token == ttoken)
                            {
                                istscrip = true;
                            }
                        }
                        if (!istscrip)
                        {
                            AppLogs.Logs.Write(i + ".Portfolio import: Selected scrip " + ticker + " not in portfolio " + tarans.Portfolio.Name);
                            tickererr = true;
                            continue;
                        }
                        
                        // The sell quantity must not exceed the quantity still held across the
                        // portfolio's buy lots.
                        if (getAvailbleQty(ttoken) < tquantity)
                        {
                            AppLogs.Logs.Write(i + ".Portfolio import: Enter valid Quantity for this " + ticker);                           
                            tickererr = true;
                            continue;
                        }
                    }
                    double tcomm;
                    // An unreadable commission becomes 0 rather than rejecting the line.
                    double.TryParse(data[6], out tcomm);

                    tarans.Token = ttoken;
                    tarans.Quantity = tquantity;
                    tarans.CommPaid = tcomm;
                    tarans.Price = tprice;
                    tarans.TransType = istrans.ToUpper()=="BUY"? TransactionType.BUY: TransactionType.SELL;

                    // Runs once, just before the first accepted transaction, then the flag is
                    // reset so later lines add to the cleared portfolio.
                    if (isClear == true)
                    {
                        Clearportfolio();
                        isClear = false;
                    }
                    Calculate(tarans);                   
                    // k counts only the transactions passed to Calculate.
                    k = k + 1;                    

                }
                // The summary is shown even when k is 0.
                ConfirmBox.Show(k + " transactions added to portfolio " + PortfolioManagement.portnam);
                // Only ticker, date, exchange, missing-holding and sell-quantity failures set
                // tickererr. Lines skipped for format, type, price or quantity do not open the
                // log.
                if (tickererr == true)
                {
                    // The trace file name uses today's day, month and year without zero padding.
                    // The file is opened with its default program only if it exists.
                    string logfilename = LoginManager.AllUsersPath + "\\Trace-" + DateTime.Now.Day + "-" + DateTime.Now.Month + "-" + DateTime.Now.Year + ".txt";                   
                    if (File.Exists(logfilename))
                        Process.Start(logfilename);
                }
            }
        }
        /// <summary>
        /// Empties the portfolio named by portnam. It removes its transactions and profit/loss
        /// entries, rebuilds the consolidated holdings from what remains, zeroes deposits and
        /// withdrawals, refreshes the tables and saves. The portfolio itself is kept.
        /// </summary>
        void Clearportfolio()
        {
            int index = -1;
            for (int i = 0; i < PortfolioManagement.portfolios.Count; i++)
            {
                if (PortfolioManagement.portfolios[i].Name == PortfolioManagement.portnam)
                {
                    index = i; break;
                }
            }
            // The index must fall among the net worth grid's data rows, that is, below the
            // separator and totals rows.
            if (index < 0 || index >= tblNetWorth.RowCount - 2)
                return;
            // Removes matching transactions by reference to the portfolio object. The a--
            // re-checks the element that moved into the removed slot.
            for (int a = 0; a < PortfolioManagement.Transactions.Count; a++)
            {
                if (PortfolioManagement.Transactions[a].Portfolio == PortfolioManagement.portfolios[index])
                {
                    PortfolioManagement.Transactions.RemoveAt(a);
                    a--;
                }
            }
            tblTrans.RowCount = PortfolioManagement.Transactions.Count;
            // Consolidated holdings for all portfolios are rebuilt by replaying every remaining
            // transaction through updateConsHoldings.
            PortfolioManagement.ConsHoldings.Clear();
            if (PortfolioManagement.Transactions.Count == 0)
            {
                // With no transactions left, the view's holdings list and its index are emptied.
                // The row count then becomes 0, because the two extra rows are added only when
                // there is data.
                tCH.Clear(); rCH.ClearIndex();
                tblConsHoldings.RowCount = tCH.Count == 0 ? 0 : tCH.Count + 2;
            }
            for (int i = 0; i < PortfolioManagement.Transactions.Count; i++)
            {
                PortfolioManagement.updateConsHoldings(PortfolioManagement.Transactions[i]);
            }
            UpdateConsolidateHolding();
            updateTblTransHoldingsRows();
            // Profit/loss entries are removed when their buy side belongs to the cleared
            // portfolio.
            for (int a = 0; a < PortfolioManagement.PandLs.Count; a++)
            {
                if (PortfolioManagement.PandLs[a].BuyTrans.Portfolio == PortfolioManagement.portfolios[index])
                {
                    PortfolioManagement.PandLs.RemoveAt(a);
                    a--;
                }
            }
            UpdateProfitAndLoss();
            PortfolioManagement.portfolios[index].TotalDeposit = 0;
            PortfolioManagement.portfolios[index].TotalWithdraw = 0;
            if (PortfolioManagement.portfolios.Count == 0)
            {
                ShowHideIcon(false);
                tblNetWorth.RowCount = 0;
            }
            else
            {
                // Data rows plus the separator and totals rows.
                tblNetWorth.RowCount = PortfolioManagement.portfolios.Count + 2;
            }
            UpdateTotal();
            // The cleared state is persisted right away.
            PortfolioManagement.SavePortfolios();
        }
       #endregion
        void toolStripinvest_Click(object sender, EventArgs e)
        {
            // Opens the investment form through the window manager with its saved bounds.
            Manager.Create("Controls", "FrmStkinvest", null, WindowsBound.Get("FrmStkinvest"));
        }
        private void toolStripBackup_Click(object sender, EventArgs e)
        {
            if (ConfirmBox.Show("Do you want to backup Portfolio data...", Core.ConfirmBox.Buttons.YesNo, Core.ConfirmBox.Icons.Question) != DialogResult.Yes)
                return;
            // Alerts are saved before the portfolio backup is taken.
            PFAlertManagement.SaveAlerts();
            Core.UserData.BackUpPortfolio();            
        }

        private void toolStripRestore_Click(object sender, EventArgs e)
        {
            if (ConfirmBox.Show("Are you sure do you want to restore the portfolio data...", Core.ConfirmBox.Buttons.YesNo, Core.ConfirmBox.Icons.Question) != DialogResult.Yes)
                return;
            // After the restore, portfolios are reloaded and the net worth grid is resized: 0 rows
            // when empty, otherwise count + 2. Totals are then recomputed.
            Core.UserData.RestorePortfolio();
            PortfolioManagement.LoadPortfolios();
            tblNetWorth.RowCount = (PortfolioManagement.portfolios.Count == 0) ? PortfolioManagement.portfolios.Count : PortfolioManagement.portfolios.Count + 2;
            UpdateProfitAndLossTotal();
            UpdateProfitAndLoss();
            UpdateTotal();
            ConfirmBox.Show("Restore Portfolio data completed...", Core.ConfirmBox.Buttons.Ok, Core.ConfirmBox.Icons.Information);
        }
        /// <summary>
        /// Changing any filter control only arms the filter button; the filter itself runs when the
        /// button is clicked.
        /// </summary>
        void filterSymbolCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            Applyfilter();
        }
        void filterTypeCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            Applyfilter();
        }
        void filterFromdateTime_ValueChanged(object sender, EventArgs e)
        {
            Applyfilter();
        }
        void filterToDateTime_ValueChanged(object sender, EventArgs e)
        {
            Applyfilter();
        }
        /// <summary>
        /// Sets the button back to its apply caption and marks that the next click should apply.
        /// </summary>
        void Applyfilter()
        {
            filterButton.Text = Strings.Strings.Get("APPLYFILTER");
            isApplyFilt = true;
        }
        /// <summary>
        /// isApplyFilt true means the next click applies the filters and the button then offers
        /// removal; otherwise the click removes them and re-arms apply.
        /// </summary>
        void filterButton_Click(object sender, EventArgs e)
        {
            if (isApplyFilt)
            {
                isApplyFilt = false;
                ApplyFilters();
            }
            else
            {
                isApplyFilt = true;
                RemoveFilters();
            }
        }
        /// <summary>
        /// Makes every transaction that has a portfolio visible and counts the visible ones into
        /// the table's row count. Entries without a portfolio keep their current visibility.
        /// </summary>
        void RemoveFilters()
        {
            tblTrans.RowCount = 0;
            filterButton.Text = Strings.Strings.Get("APPLYFILTER");
            foreach (Transaction item in tT)
            {
                if(item.Portfolio != null)
                item.IsVisible = true;
                if (item.IsVisible)
                    tblTrans.RowCount++;
            }
        }
        /// <summary>
        /// Hides every transaction, then re-shows those whose portfolio name is in tport and which
        /// pass the type and date filters. The symbol filter also applies when symbol text is
        /// entered. Entries without a portfolio stay hidden and are not counted.
        /// </summary>
        void ApplyFilters()
        {
            filterButton.Text = Strings.Strings.Get("REMOVEFILTER");
            tblTrans.RowCount = 0;
            foreach (Transaction item in tT)
            {
                item.IsVisible = false;

                if (item.Portfolio != null)
                {
                    for (int i = 0; i < PortfolioManagement.tport.Count; i++)
                    {
                        if (item.Portfolio.Name == PortfolioManagement.tport[i])
                        {
                            // A blank symbol box means the symbol is not checked at all.
                            if (txtsymbol.Text.Trim() == "" && chkFilterType(item) && chkFilterDate(item))
                            {
                                item.IsVisible = true;
                                break;
                            }
                            if (chkFilterType(item) && chkFilterSymbol(item) && chkFilterDate(item))
                            {
                                item.IsVisible = true;
                                break;
                            }
                        }
                    }
                    if (item.IsVisible)
                        tblTrans.RowCount++;
                }
                
            }
           
        }
        /// <summary>
        /// Inclusive on both ends and compares dates only, so times of day are ignored.
        /// </summary>
        bool chkFilterDate(Transaction t)
        {
            if (t.TransDate.Date >= filterFromdateTime.Value.Date)
            {
                if (t.TransDate.Date <= filterToDateTime.Value.Date)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// symtoken is resolved lazily through ApplyToken while it is not positive, and a
        /// transaction matches only on the exact token.
        /// </summary>
        bool chkFilterSymbol(Transaction t)
        {
            if (symtoken <= 0)
                ApplyToken();
            if (t.Token == symtoken)
            {
                return true;
            }
            return false;
        }
        bool chkFilterType(Transaction t)
        {
            // Selection index 0 accepts every transaction, 1 only buys, 2 only sells. Any other
            // index, including no selection, rejects every transaction.
            switch (filterTypeCB.SelectedIndex)
            {
                case 0://All
                    return true;
                case 1://Buy
                    if (t.TransType == TransactionType.BUY)
                        return true;
                    break;
                case 2://Sell
                    if (t.TransType == TransactionType.SELL)
                        return true;
                    break;
            }
            return false;
        }
    }
}
