/*
 * Supplies the text and colours for the cells of the portfolio form's tables, and handles the
 * edits that change its transaction list. Each PaintCell handler gets a row and a column ID and
 * sets e.CellValue, e.FillColor or e.TextColor. It reads from tTH, tPL, tCH or tT, passing the
 * position through rTH, rPL, rCH or rtT.Index first. The two holdings tables and the P&L table
 * keep their last row for totals read from PortfolioManagement and leave the row above it blank. A
 * live price string of "0.00" is treated as no price and gives "NA". Calculate and the delete
 * handler change PortfolioManagement.Transactions, update or rebuild the holdings and P&L data,
 * refresh the tables and save.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Core;
using Core.Table;
using Controls;
using Control = System.Windows.Forms.Control;
using ComboBox = System.Windows.Forms.ComboBox;
using DataGridView = System.Windows.Forms.DataGridView;
using Label = System.Windows.Forms.Label;
using ListViewItem = System.Windows.Forms.ListViewItem;
using DateTimePicker = System.Windows.Forms.DateTimePicker;
using ListBox = System.Windows.Forms.ListBox;
using TextBox = System.Windows.Forms.TextBox;


namespace Controls
{
    public partial class FrmPortfolioManager : WSForm
    {
        /// <summary>
        /// Fills one cell of the transaction-holdings table. Data rows skip entries whose
        /// HoldingQty is below 1, so row n shows the n-th entry that still holds something. The
        /// last row carries the totals and the one before it stays empty.
        /// </summary>
        private void tblTransHoldings_PaintCell(PaintCellArgs e)
        {
            // The second-to-last row is a blank separator between the data and the totals row, so
            // nothing is drawn in it.
            if (e.Row == tblTransHoldings.RowCount - 2) return;
            if (e.Row < tblTransHoldings.RowCount - 2)
            {
                // Walks from row 0 to e.Row, stepping one position per row and then past every
                // entry whose HoldingQty is below 1. Example: with quantities 5, 0, 3 at positions
                // 0, 1, 2, row 0 lands on 0. Row 1 steps to 1, finds 0 there and moves on to 2.
                // The search stops at the last position even if that entry holds nothing, and it
                // reruns for every cell painted.
                int maxTransIndex = -1;
                for (int i = 0; i <= e.Row; i++)
                {
                    maxTransIndex++;
                    while ((tTH[rTH.Index(maxTransIndex)].HoldingQty < 1) && maxTransIndex < tTH.Count - 1)
                        maxTransIndex++;
                }


                switch (e.ID)
                {
                    case "PORTFOLIO": e.CellValue = tTH[rTH.Index(maxTransIndex)].Portfolio.Name;
                        break;

                    // Name, series and market name are looked up from the token each time the cell
                    // is painted.
                    case "SYMBOL_LDESC": e.CellValue = Symbols.Symbols.Name(tTH[rTH.Index(maxTransIndex)].Token);
                        break;

                    case "Series": e.CellValue = Symbols.Symbols.Series(tTH[rTH.Index(maxTransIndex)].Token);
                        break;

                    case "Exchange": e.CellValue = Symbols.Symbols.MarketName(tTH[rTH.Index(maxTransIndex)].Token);
                        break;

                    case "INVDATE": e.CellValue = tTH[rTH.Index(maxTransIndex)].TransDate.ToString("d MMM yy");
                        break;

                    case "BUYPRICE": e.CellValue = tTH[rTH.Index(maxTransIndex)].Price.ToString("N2");
                        e.FillColor = TableDefaults.BidDark;
                        break;

                    // The live price is shown exactly as the string Data.Symbol.Value returns,
                    // with no reformatting.
                    case "MARKETPRICE": e.CellValue = Data.Symbol.Value(tTH[rTH.Index(maxTransIndex)].Token, "SYMBOL_TPRICE");
                        break;

                    // The quantity shown is what is still held, not the amount first bought.
                    case "QTY": e.CellValue = tTH[rTH.Index(maxTransIndex)].HoldingQty.ToString();
                        break;

                    // Buy value is recomputed here as price times the quantity still held.
                    // Example: 120.50 × 40 gives 4,820.00.
                    case "BUYVAL": e.CellValue = string.Format("{0:N2}", tTH[rTH.Index(maxTransIndex)].Price * tTH[rTH.Index(maxTransIndex)].HoldingQty);
                        break;
                    case "MARKETVAL": e.CellValue = tTH[rTH.Index(maxTransIndex)].MarketValueofHoldings.ToString("N2");
                        break;

                    case "GAINLOSS":
                        string curr_cmp_price = Data.Symbol.Value(tTH[rTH.Index(maxTransIndex)].Token, "SYMBOL_TPRICE");
                        double colGainLoss = 0;
                        // A price string of "0.00" is taken as no price. The cell shows NA and
                        // colGainLoss stays 0, so the colour branch below keeps the default text
                        // colour.
                        if (curr_cmp_price == "0.00")
                            e.CellValue = "NA";
                        else
                        {
                            colGainLoss = tTH[rTH.Index(maxTransIndex)].GainLossofHoldings;
                            e.CellValue = colGainLoss.ToString("N2");
                        }

                        if (colGainLoss == 0) { }//retain defaults
                        else if (colGainLoss > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;

                    case "GAINLOSSPERC":
                        string curr_cmp_price1 = Data.Symbol.Value(tTH[rTH.Index(maxTransIndex)].Token, "SYMBOL_TPRICE");
                        double gainLossPerc = 0;
                        if (curr_cmp_price1 == "0.00")
                            e.CellValue = "NA";
                        else
                        {
                            gainLossPerc = tTH[rTH.Index(maxTransIndex)].GainLossPC;
                            // An infinite percentage, caught by comparing its text with
                            // "Infinity", is also shown as NA and left uncoloured by the check
                            // below.
                            if (gainLossPerc.ToString() == "Infinity")
                                e.CellValue = "NA";
                            else
                                e.CellValue = gainLossPerc.ToString("N2") + "%";
                        }
                        if (gainLossPerc == 0 || gainLossPerc.ToString() == "Infinity") { }
                        else if (gainLossPerc > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                    // Annualised return: the percentage gain divided by the days held and scaled
                    // to 365 days, shown only when held more than 90 days. A missing price or an
                    // infinite percentage returns early with NA.
                    case "ARR":
                        string curr_cmp_price12 = Data.Symbol.Value(tTH[rTH.Index(maxTransIndex)].Token, "SYMBOL_TPRICE");
                        double Arr = 0;
                        if (curr_cmp_price12 == "0.00")
                        {
                            e.CellValue = "NA";
                            return;
                        }
                        else
                        {
                            Arr = tTH[rTH.Index(maxTransIndex)].GainLossPC;
                            if (Arr.ToString() == "Infinity")
                            {
                                e.CellValue = "NA";
                                return;
                            }
                        }

                        DateTime date1 = LoginManager.CurrentDate;


                        TimeSpan diff5 = date1 - tTH[rTH.Index(maxTransIndex)].TransDate;

                        double days;

                        // Days held counts both ends, so a purchase made on
                        // LoginManager.CurrentDate counts as 1 day. TryParse only turns that
                        // integer into a double.
                        Double.TryParse((diff5.Days + 1).ToString(), out days);
                        if (days > 90)
                        {
                            double colnoOfDays = 0;
                            // Example: a 10% gain held 180 days gives 10 × 365 / 180 = 20.28%.
                            colnoOfDays = Arr * 365 / (double)((diff5.Days + 1));
                            e.CellValue = colnoOfDays.ToString("N2") + "%";

                            if (colnoOfDays == 0 || colnoOfDays.ToString() == "Infinity") { }
                            else if (colnoOfDays > 0) e.TextColor = TableDefaults.ChangeUpColor;
                            else e.TextColor = TableDefaults.ChangeDownColor;

                        }
                        else
                        {
                            // Holdings of 90 days or less show NA in place of an annualised
                            // figure.
                            e.CellValue = "NA";
                            return;
                        }
                        break;

                    // Days held, again counting both ends, with the fill graded by age: TickDown
                    // below 180, orange above 180 up to 270, pale yellow up to 335, green up to
                    // 365 and TickUp beyond 365.
                    case "NOOFDAYS":
                        DateTime date = LoginManager.CurrentDate;

                        TimeSpan diff = date - tTH[rTH.Index(maxTransIndex)].TransDate;
                        e.CellValue = ((diff.Days + 1).ToString());

                        if ((diff.Days + 1) < 180)
                        {
                            e.FillColor = TableDefaults.TickDown;
                        }

                        if (((diff.Days + 1) > 180) && ((diff.Days + 1) <= 270))
                        {
                            e.FillColor = Color.FromArgb(255, 155, 50);
                        }
                        else if (((diff.Days + 1) > 270) && ((diff.Days + 1) <= 335))
                        {
                            e.FillColor = Color.FromArgb(255, 255, 155);
                        }
                        else if (((diff.Days + 1) > 335) && ((diff.Days) < 365))
                        {
                            e.FillColor = Color.FromArgb(168, 255, 81);
                        }
                        else if ((diff.Days + 1) > 365)
                        {
                            e.FillColor = TableDefaults.TickUp;
                        }

                        break;
                }
            }
            else
            {
                // Totals row: text goes only into the quantity, value and gain columns, with the
                // quantity column holding the TOTAL label. Every cell in the row is then filled
                // light grey.
                switch (e.ID)
                {
                    case "QTY":
                        e.CellValue = Strings.Strings.Get("TOTAL");
                        break;
                    case "BUYVAL":
                        // Totals are read from PortfolioManagement fields; they are not summed
                        // here from the rows on screen.
                        e.CellValue = string.Format("{0:N2}", PortfolioManagement.totalBuyValueofHT);
                        break;
                    case "MARKETVAL":
                        e.CellValue = string.Format("{0:N2}", PortfolioManagement.totalMarketValueofHT);
                        break;
                    case "GAINLOSS":
                        // The total gain uses the same sign colouring as the data rows, with zero
                        // keeping the default colour.
                        double totalGainLossTotal = PortfolioManagement.totalGainLossofHT;
                        e.CellValue = string.Format("{0:N2}", totalGainLossTotal);
                        if (totalGainLossTotal == 0) { }//retain defaults
                        else if (totalGainLossTotal > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                    case "GAINLOSSPERC":
                        double totalPercentGainLossTotal = PortfolioManagement.totalGainLossPCofHT;
                        e.CellValue = totalPercentGainLossTotal.ToString("N2") + "%";
                        if (totalPercentGainLossTotal == 0) { }
                        else if (totalPercentGainLossTotal > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                }
                e.FillColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Sums an annualised return over every entry in tTH, in plain list order, without rTH and
        /// without the HoldingQty filter. It stores the sum in the totarr field and returns it with
        /// two decimals. Unlike the ARR column, it divides by whole days elapsed without adding 1
        /// and has no 90-day minimum. Example: 10% held 365 days adds 10, and 5% held 73 days adds
        /// 25, giving "35.00".
        /// </summary>
        private string Getttotarr()
        {
            // The field is reset first, so each call starts a fresh sum.
            totarr = 0;

            for (int i = 0; i < tTH.Count; i++)
            {
                string curr_cmp_price1 = Data.Symbol.Value(tTH[i].Token, "SYMBOL_TPRICE");
                double gainLossPerc = 0;
                if (curr_cmp_price1 == "0.00")
                {
                    // A transaction with no live price is skipped and adds nothing to the
                    // running total.
                    continue;
                }
                else
                {
                    gainLossPerc = tTH[i].GainLossPC;
                    // An infinite percentage is skipped, since adding it would make the whole sum
                    // infinite.
                    if (gainLossPerc.ToString() == "Infinity")
                    {
                        continue;
                    }
                    DateTime date1 = LoginManager.CurrentDate;


                    TimeSpan diff5 = date1 - tTH[i].TransDate;

                    double days;

                    Double.TryParse(diff5.Days.ToString(), out days);
                    // Zero days, meaning bought on the current date, would divide by zero, so it
                    // is skipped the same way.
                    if (days <= 0)
                    {
                        continue;
                    }
                    else
                    {
                        totarr = totarr + (gainLossPerc * 365 / (double)(diff5.Days));
                    }
                }
            }
            return totarr.ToString("N2");
        }

        /// <summary>
        /// Fills one cell of the realised profit-and-loss table. Rows map straight through
        /// rPL.Index with no filtering, and each entry is read through SellTrans, BuyTrans and
        /// AdjQty.
        /// </summary>
        private void tblPL_PaintCell(PaintCellArgs e)
        {
            // Nothing is drawn until tPL holds entries, so the totals row also stays empty for an
            // empty list.
            if (tPL == null || tPL.Count <= 0) return;
            if (e.Row == tblPL.RowCount - 2) return;
            if (e.Row < tblPL.RowCount - 2)
            {
                switch (e.ID)
                {
                    case "SELLDATE": e.CellValue = (tPL[rPL.Index(e.Row)].SellTrans.TransDate.ToString("d MMM yy"));
                        break;

                    case "PORTFOLIO": e.CellValue = tPL[rPL.Index(e.Row)].SellTrans.Portfolio.Name;
                        break;

                    case "SYMBOL_LDESC": e.CellValue = Symbols.Symbols.Name(tPL[rPL.Index(e.Row)].SellTrans.Token);
                        break;

                    case "Series": e.CellValue = Symbols.Symbols.Series(tPL[rPL.Index(e.Row)].SellTrans.Token);
                        break;

                    case "Exchange": e.CellValue = Symbols.Symbols.MarketName(tPL[rPL.Index(e.Row)].SellTrans.Token);
                        break;

                    case "BUYDATE": e.CellValue = (tPL[rPL.Index(e.Row)].BuyTrans.TransDate.ToString("d MMM yy"));
                        break;

                    // Buy and sell prices in this table are the commission-adjusted CommAdjPrice
                    // values, and every value and profit cell below uses them too.
                    case "BUYPRICE": e.CellValue = (tPL[rPL.Index(e.Row)].BuyTrans.CommAdjPrice.ToString("N2"));
                        e.FillColor = TableDefaults.BidDark;
                        break;

                    case "BUYVAL": e.CellValue = string.Format("{0:N2}", tPL[rPL.Index(e.Row)].BuyTrans.CommAdjPrice * tPL[rPL.Index(e.Row)].AdjQty);
                        break;

                    case "QTY": e.CellValue = (tPL[rPL.Index(e.Row)].AdjQty.ToString());
                        break;

                    // Format "N" uses the culture's default number of decimals rather than a fixed
                    // two.
                    case "SELLPRICE": e.CellValue = (tPL[rPL.Index(e.Row)].SellTrans.CommAdjPrice.ToString("N"));
                        e.FillColor = TableDefaults.AskDark;
                        break;

                    case "SELLVAL": e.CellValue = string.Format("{0:N2}", tPL[rPL.Index(e.Row)].SellTrans.CommAdjPrice * tPL[rPL.Index(e.Row)].AdjQty);
                        break;

                    case "PROFITLOSS":
                        double colProfitLoss = 0;
                        // Example: buy 200.00, sell 250.00 and quantity 10 give 2,500 − 2,000 =
                        // 500.00.
                        colProfitLoss = ((tPL[rPL.Index(e.Row)].SellTrans.CommAdjPrice * tPL[rPL.Index(e.Row)].AdjQty) -
                                         (tPL[rPL.Index(e.Row)].BuyTrans.CommAdjPrice * tPL[rPL.Index(e.Row)].AdjQty));
                        e.CellValue = colProfitLoss.ToString("N2");
                        if (colProfitLoss == 0) { }//retain defaults
                        else if (colProfitLoss > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;

                    case "PROFITLOSSPER":
                        double colProfitLossPer = 0;
                        // The percentage comes from the price ratio alone, so quantity drops out:
                        // 250 / 200 × 100 − 100 = 25.00. No % sign is appended in this table.
                        colProfitLossPer = ((tPL[rPL.Index(e.Row)].SellTrans.CommAdjPrice / tPL[rPL.Index(e.Row)].BuyTrans.CommAdjPrice) * 100) - 100;
                        e.CellValue = colProfitLossPer.ToString("N2");
                        if (colProfitLossPer == 0) { }
                        else if (colProfitLossPer > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                }
            }
            else
            {
                // The totals row is greyed before the switch, so columns without a total get the
                // fill too. SELLPRICE carries the TOTAL label.
                e.FillColor = Color.LightGray;
                switch (e.ID)
                {
                    case "SELLPRICE":
                        e.CellValue = Strings.Strings.Get("TOTAL");
                        break;
                    case "BUYVAL":
                        e.CellValue = PortfolioManagement.totalBuyValueofPL.ToString("N2");
                        break;
                    case "SELLVAL":
                        e.CellValue = PortfolioManagement.totalSellValueofPL.ToString("N2");
                        break;
                    case "PROFITLOSS":
                        double colProfitLoss = 0;
                        colProfitLoss = PortfolioManagement.totalProfitLossofPL;
                        e.CellValue = colProfitLoss.ToString("N2");
                        if (colProfitLoss == 0) { }//retain defaults
                        else if (colProfitLoss > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                    case "PROFITLOSSPER":
                        double colProfitLossPer = 0;
                        colProfitLossPer = PortfolioManagement.totalProfitLossPCofPL;
                        e.CellValue = colProfitLossPer.ToString("N2");
                        if (colProfitLossPer == 0) { }
                        else if (colProfitLossPer > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                }
            }
        }

        /// <summary>
        /// Fills one cell of the consolidated holdings table, one row per tCH entry through
        /// rCH.Index. It has the same blank row and totals row at the bottom as the
        /// transaction-holdings table.
        /// </summary>
        private void tblConsHoldings_PaintCell(PaintCellArgs e)
        {
            if (tCH == null || tCH.Count <= 0) return;
            if (e.Row == tblConsHoldings.RowCount - 2) return;
            if (e.Row < tblConsHoldings.RowCount - 2)
            {
                switch (e.ID)
                {
                    case "PORTFOLIO": e.CellValue = tCH[rCH.Index(e.Row)].Portfolio.Name;
                        break;

                    case "SYMBOL_LDESC": e.CellValue = Symbols.Symbols.Name(tCH[rCH.Index(e.Row)].Token);
                        break;

                    case "Series": e.CellValue = Symbols.Symbols.Series(tCH[rCH.Index(e.Row)].Token);
                        break;

                    case "Exchange": e.CellValue = Symbols.Symbols.MarketName(tCH[rCH.Index(e.Row)].Token);
                        break;

                    case "BUYPRICE": e.CellValue = tCH[rCH.Index(e.Row)].Price.ToString("N2");
                        e.FillColor = TableDefaults.BidDark;
                        break;

                    case "MARKETPRICE": e.CellValue = Data.Symbol.Value(tCH[rCH.Index(e.Row)].Token, "SYMBOL_TPRICE");
                        break;

                    case "QTY": e.CellValue = tCH[rCH.Index(e.Row)].Qty.ToString();
                        break;

                    // Buy and market values are read from the entry as stored, not computed here.
                    case "BUYVAL": e.CellValue = string.Format("{0:N2}", tCH[rCH.Index(e.Row)].BuyValue);
                        break;

                    case "MARKETVAL": e.CellValue = string.Format("{0:N2}", tCH[rCH.Index(e.Row)].MarketValue);
                        break;

                    case "GAINLOSS":
                        // As in the transaction-holdings table, a "0.00" price gives NA and leaves
                        // the gain at 0, so no colour is applied.
                        string curr_cmp_price = Data.Symbol.Value(tCH[rCH.Index(e.Row)].Token, "SYMBOL_TPRICE");
                        double gainLoss = 0;
                        if (curr_cmp_price == "0.00")
                            e.CellValue = "NA";
                        else
                        {
                            gainLoss = tCH[rCH.Index(e.Row)].GainLoss;
                            e.CellValue = gainLoss.ToString("N2");
                        }

                        if (gainLoss == 0) { }//retain defaults
                        else if (gainLoss > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;

                    case "GAINLOSSPERC":
                        string curr_cmp_price1 = Data.Symbol.Value(tCH[rCH.Index(e.Row)].Token, "SYMBOL_TPRICE");
                        double gainLossPerc = 0;
                        if (curr_cmp_price1 == "0.00")
                            e.CellValue = "NA";
                        else
                        {
                            gainLossPerc = tCH[rCH.Index(e.Row)].GainLossPC;
                            e.CellValue = gainLossPerc.ToString("N2") + "%";
                        }
                        if (gainLossPerc == 0) { }
                        else if (gainLossPerc > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                    // Today's gain has no price check and is shown even when the live price is
                    // "0.00".
                    case "TODAYSGAIN":
                        double todaysGain = tCH[rCH.Index(e.Row)].TodaysGain;
                        e.CellValue = todaysGain.ToString("N2");
                        if (todaysGain == 0) { }
                        else if (todaysGain > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;

                    case "PERCHOLDING":
                        if (Data.Symbol.Value(tCH[rCH.Index(e.Row)].Token, "SYMBOL_TPRICE") == "0.00")
                        {
                            e.CellValue = "NA";
                            break;
                        }
                        // This row's buy value as a percentage of
                        // PortfolioManagement.selectPFBuyValue. Example: 4,500 of 10,000 gives 45,
                        // filled orange. 50 or more uses the down colour, 20 up to 40 is yellow,
                        // and below 20 gets no fill.
                        double cent = tCH[rCH.Index(e.Row)].BuyValue / PortfolioManagement.selectPFBuyValue * 100;
                        if (cent >= 50) e.FillColor = TableDefaults.ChangeDownColor;
                        else if (cent >= 40) e.FillColor = Color.Orange;
                        else if (cent >= 20) e.FillColor = Color.Yellow;

                        // When the total is 0 and this row's value is 0, the division gives NaN.
                        // NaN fails every comparison above, so no fill is set, and it is shown as
                        // 0.00%.
                        if (Double.IsNaN(cent)) cent = 0;//if all PF has zero holdings
                        e.CellValue = string.Format("{0:N2}%", cent);
                        break;
                }
            }
            else
            {
                // Totals row: values come from the selectPF fields of PortfolioManagement, and the
                // holding share is fixed at 100.00% since every row is a share of the same total.
                switch (e.ID)
                {
                    case "QTY":
                        e.CellValue = Strings.Strings.Get("TOTAL");
                        break;

                    case "BUYVAL":
                        e.CellValue = PortfolioManagement.selectPFBuyValue.ToString("N2");
                        break;
                    case "MARKETVAL":
                        e.CellValue = PortfolioManagement.selectPFMarketValue.ToString("N2");
                        break;
                    case "GAINLOSS":
                        double totalGainLoss = PortfolioManagement.selectPFGainLoss;
                        e.CellValue = totalGainLoss.ToString("N2");
                        if (totalGainLoss == 0) { }
                        else if (totalGainLoss > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                    case "GAINLOSSPERC":
                        double totalPercentGainLoss = PortfolioManagement.selectPFGainLossPC;
                        e.CellValue = totalPercentGainLoss.ToString("N2") + "%";
                        if (totalPercentGainLoss == 0) { }
                        else if (totalPercentGainLoss > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                    case "TODAYSGAIN":
                        double totalTodaysGain = PortfolioManagement.selectPFTodayGain;
                        e.CellValue = totalTodaysGain.ToString("N2");
                        if (totalTodaysGain == 0) { }
                        else if (totalTodaysGain > 0) e.TextColor = TableDefaults.ChangeUpColor;
                        else e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                    case "PERCHOLDING":
                        e.CellValue = "100.00%";
                        break;
                }
                e.FillColor = Color.LightGray;
            }
        }

        /// <summary>
        /// The position in rtT of the transaction that a transactions-table row shows: rows count
        /// only the transactions marked IsVisible.
        /// </summary>
        private int TransIndexOfRow(int row)
        {
            int transIndex = -1;
            for (int i = 0; i <= row; i++)
            {
                transIndex++;
                // Stops at the last position even when that transaction is hidden.
                while (!(tT[rtT.Index(transIndex)].IsVisible) && transIndex < tT.Count - 1)
                    transIndex++;
            }
            return transIndex;
        }

        /// <summary>
        /// Fills one cell of the transactions table. This table has no blank or totals rows: rows
        /// at or beyond tT's count are ignored, and each other row is mapped to a visible
        /// transaction.
        /// </summary>
        private void tblTrans_PaintCell(PaintCellArgs e)
        {
            if (tT == null || tT.Count <= 0 || e.Row >= tT.Count) return;
            // The mapping walk reruns for every cell, so its cost grows with the row number.
            int maxTransIndex = TransIndexOfRow(e.Row);

            switch (e.ID)
            {
                case "TRANSDATE": e.CellValue = tT[rtT.Index(maxTransIndex)].TransDate.ToString("d MMM yy");
                    break;

                case "SYMBOL_LDESC": e.CellValue = Symbols.Symbols.Name(tT[rtT.Index(maxTransIndex)].Token);
                    break;

                case "Series": e.CellValue = Symbols.Symbols.Series(tT[rtT.Index(maxTransIndex)].Token);
                    break;

                case "Exchange": e.CellValue = Symbols.Symbols.MarketName(tT[rtT.Index(maxTransIndex)].Token);
                    break;

                // The enum name of the transaction type is the key passed to Strings.Strings.Get.
                case "TRANSTYPE": e.CellValue = Strings.Strings.Get(tT[rtT.Index(maxTransIndex)].TransType.ToString());
                    break;

                case "SYM_PRICE":
                    // The price cell's fill tells buys from sells: BidDark for BUY, AskDark for
                    // every other type.
                    if (tT[rtT.Index(maxTransIndex)].TransType == TransactionType.BUY)
                        e.FillColor = TableDefaults.BidDark;
                    else
                        e.FillColor = TableDefaults.AskDark;
                    e.CellValue = tT[rtT.Index(maxTransIndex)].Price.ToString("N2");
                    break;

                case "QTY": e.CellValue = tT[rtT.Index(maxTransIndex)].Quantity.ToString();
                    break;

                case "COMMISSION": e.CellValue = tT[rtT.Index(maxTransIndex)].CommPaid.ToString("N2");
                    break;
                case "COMMADJPRICE": e.CellValue = tT[rtT.Index(maxTransIndex)].CommAdjPrice.ToString("N2");
                    break;

                // Value uses the raw Price, not CommAdjPrice, times the full Quantity.
                case "VALUE": e.CellValue = string.Format("{0:N2}", tT[rtT.Index(maxTransIndex)].Price * tT[rtT.Index(maxTransIndex)].Quantity);
                    break;

                case "PORTFOLIO": e.CellValue = tT[rtT.Index(maxTransIndex)].Portfolio.Name;
                    break;

                case "NOTES": e.CellValue = tT[rtT.Index(maxTransIndex)].Note;
                    break;

            }
        }

        private void contextMenuStripTrans_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Records a new transaction and updates the derived data in place. Only a SELL touches the
        /// P&amp;L list and its views. Every type then updates the consolidated holdings and the
        /// totals. The transaction is in PortfolioManagement.Transactions before any of these
        /// updates run.
        /// </summary>
        private void Calculate(Transaction tFrm)
        {
            PortfolioManagement.Transactions.Add(tFrm);
            if (tFrm.TransType == TransactionType.SELL)
            {
                PortfolioManagement.updatePandLs(tFrm);
                UpdateProfitAndLossTotal();
                UpdateProfitAndLoss();
            }
            PortfolioManagement.updateConsHoldings(tFrm);
            UpdateTotal();

            // A transaction dated before the current period start moves PeriodFromDate back to its
            // date, and the from-date picker is set to match.
            if (PortfolioManagement.PeriodFromDate > tFrm.TransDate)
            {
                PortfolioManagement.PeriodFromDate = tFrm.TransDate;
                filterFromdateTime.Value = PortfolioManagement.PeriodFromDate;
            }

            // Saving comes last, after every in-memory list has been updated.
            PortfolioManagement.SavePortfolios();
        }

        private void updateTblTransHoldingsRows()
        {
            UpdateTransaction();
            UpdateTransactionHolding();
        }

        private void depositWithdrawCashToolStripButton_Click(object sender, EventArgs e)
        {
            // Needs a selected row that is a portfolio row. The last two rows are refused,
            // matching the separator and totals layout of the other tables.
            if (tblNetWorth.Grid.SelectedRows.Count == 0) return;
            if (tblNetWorth.SelectedRowIndex >= tblNetWorth.RowCount - 2) return;

            // The selected row index is used directly as the index into
            // PortfolioManagement.portfolios, so the table rows must stay in the same order as
            // that list.
            FrmDepositWithdraw tFrm = new FrmDepositWithdraw(PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex], null);
            if (tFrm.ShowDialog() == DialogResult.OK)
            {
                // On OK, the dialog's portfolio replaces the stored one and only columns 1 and 2
                // are repainted. Any other result leaves everything unchanged.
                PortfolioManagement.portfolios[tblNetWorth.SelectedRowIndex] = tFrm.portfolio;
                tblNetWorth.InvalidateColumn(1);
                tblNetWorth.InvalidateColumn(2);
            }
        }

        private void FrmPortfolioManager_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void deleteTransToolStripButton_Click(object sender, EventArgs e)
        {
            // The selected table row is mapped to its transaction the same way the table paints it.
            if (tT == null || tblTrans.Grid.SelectedRows.Count == 0) return;
            if (tblTrans.SelectedRowIndex < 0 || tblTrans.SelectedRowIndex >= tT.Count) return;
            // Deletes the selected transaction, then rebuilds every derived list from the
            // remaining ones rather than adjusting them in place.
            PortfolioManagement.Transactions.Remove(tT[rtT.Index(TransIndexOfRow(tblTrans.SelectedRowIndex))]);
            tblTrans.RowCount = 0;

            // Holdings and P&L are cleared along with their table rows, since the replay below
            // regenerates them.
            PortfolioManagement.ConsHoldings.Clear();
            tblConsHoldings.RowCount = 0;

            PortfolioManagement.PandLs.Clear();
            tblPL.RowCount = 0;

            // Each buy's HoldingQty is reset to its full Quantity, so the replay starts from
            // untouched purchases.
            foreach (Transaction tFrm in PortfolioManagement.Transactions)
                if (tFrm.TransType == TransactionType.BUY)
                    tFrm.HoldingQty = tFrm.Quantity;

            // Replays the remaining transactions in list order. Each sell goes through
            // updatePandLs before the holdings update, the same order Calculate uses for a single
            // new transaction.
            foreach (Transaction tFrm in PortfolioManagement.Transactions)
            {
                if (tFrm.TransType == TransactionType.SELL)
                    PortfolioManagement.updatePandLs(tFrm);
                PortfolioManagement.updateConsHoldings(tFrm);
            }
            // The views are refreshed only after the whole replay, and the result is saved last.
            UpdateProfitAndLossTotal();
            UpdateProfitAndLoss();
            UpdateTotal();
            updateTblTransHoldingsRows();
            PortfolioManagement.SavePortfolios();
        }

        /// <summary>
        /// On each tick, reruns the P&amp;L and totals refresh calls also used by Calculate and the
        /// delete handler, without saving.
        /// </summary>
        private void updateTimer_Tick(object sender, EventArgs e)
        {
            UpdateProfitAndLossTotal();
            UpdateProfitAndLoss();
            UpdateTotal();
        }
    }
}
