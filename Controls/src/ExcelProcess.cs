/*
 * Builds Excel exports of the rows and columns a user picks in a table, either as clipboard text
 * whose cells are Excel DDE link formulas (LinkToExcel) or as a file of computed values
 * (CopyToExcel). Both first call ItemsChooser.Show to get row tokens and column indexes. They
 * write a tab-separated header of captions from Strings, then one tab-separated line per row, and
 * both skip the same display-only and feature-gated columns so headers and cells line up. The
 * private and public helpers compute implied volatility, the market name and combined futures open
 * interest for single cells. Each export ends with a Logs.WriteFeatureCount call.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Data;
using Core.Table;
using Core;
using Strings;
using AppLogs;
using Symbols;


namespace Controls
{
    public class ExcelProcess
    {
        /// <summary>
        /// Puts a header line plus one line per chosen row on the clipboard. Identity and computed
        /// columns hold literal values, and every other column holds a DDE formula that Excel
        /// evaluates to a live value. In sector mode each row is an index, and the Exchange column
        /// is left out of both the header and the cells.
        /// </summary>
        public static void LinkToExcel(Core.Table.Table tbl, RowVector rowVector, bool isSector)
        {
            int[] tokens; int[] colIndexes;
            bool accepted = true;
            // A null tokens or colIndexes array from the chooser means nothing was chosen, and the
            // method returns before touching the clipboard or the feature log. The accepted flag
            // picks which formula syntax is used.
            ItemsChooser.Show("LINKTOEXCEL", rowVector, tbl, isSector, out tokens, out colIndexes, out accepted);
            if (tokens == null || colIndexes == null) return;
            string s = "";
            StringBuilder clipText = new StringBuilder();
            string format;
            // Tick, flag and alert columns are display-only, so they never get a header caption.
            foreach (int i in colIndexes.Where((t)=>tbl.ColumnsList[t].ID != "SYMBOL_TICK" && tbl.ColumnsList[t].ID != "FLAG" && tbl.ColumnsList[t].ID != "SYMBOL_ALERT"))
            {
                // Sector mode drops Exchange here, and the cell loop drops it at the link step, so
                // the header and rows keep the same column count.
                if ((isSector && tbl.ColumnsList[i].ID != "Exchange") || !isSector)
                {
                    // These four columns get a caption only when their feature is enabled, which
                    // is the same test that decides whether the cell loop writes a cell for them.
                    if (!(tbl.ColumnsList[i].ID == "CombinedFutOIChg" || tbl.ColumnsList[i].ID == "CombinedFutOIChgPer" || tbl.ColumnsList[i].ID == "COMBINEDFUTOICHGPER" || tbl.ColumnsList[i].ID == "PerAvgVol"))
                    {
                        s += Strings.Strings.Get(tbl.ColumnsList[i].ID) + "\t";
                    }
                    else if ((tbl.ColumnsList[i].ID == "CombinedFutOIChg" && FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOI")) || (tbl.ColumnsList[i].ID == "CombinedFutOIChgPer" && FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOIPER")) || (tbl.ColumnsList[i].ID == "COMBINEDFUTOICHGPER" && FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOIPER")) || (tbl.ColumnsList[i].ID == "PerAvgVol" && FeatureMaster.AcceptedSilent("PERAVGVOL")))
                    {
                        s += Strings.Strings.Get(tbl.ColumnsList[i].ID) + "\t";
                    }
                }
            }
            // accepted true gives the pipe form of a DDE link. Otherwise the DDE() function form
            // with semicolon-separated arguments is used. IsSec is replaced first, so a stock
            // token 1234 later gives =DARTSCRDE|COL!'1234_0', and for column CombinedFutOI the
            // cell becomes =DARTSCRDE|CombinedFutOI!'1234_0'.
            format =  accepted? "=DARTSCRDE|COL!'ROW_IsSec'": "=DDE(\"DARTSCRDE\";\"COL\";\"ROW_IsSec\")";
            format = format.Replace("IsSec", isSector ? "1" : "0");
            for (int j = 0; j < tokens.Length; j++)
            {
                // Stock rows are keyed by token number and sector rows by index name. In sector
                // mode tokens[j] holds the index position of the chosen row.
                string extoken = !isSector ? format.Replace("ROW", tokens[j] + "") : format.Replace("ROW", Data.Index.IndexName(tokens[j]) ?? "");
                string sym;
                // The end-of-day lookup key is ticker plus series for ExType "C" and name plus
                // series for any other type. With the market ID it fetches the record whose low
                // and high feed BLBRPLOW and SBLBRPHIGH.
                if (Symbols.Symbols.ExType(tokens[j]) == "C")
                {
                    sym = Symbols.Symbols.Ticker(tokens[j]) + " " + Symbols.Symbols.Series(tokens[j]);
                }
                else
                {
                    sym = Symbols.Symbols.Name(tokens[j]) + " " + Symbols.Symbols.Series(tokens[j]);
                }
                ExData.rsdata rsd = ExData.EODDatas.Get(Symbols.Symbols.MarketID(tokens[j]), sym);
                foreach (int i in colIndexes)
                {
                    string col = tbl.ColumnsList[i].ID;
                    string strVal = "";
            
                    // Tick, flag and alert columns produce no cell, which matches the header
                    // filter above. The cases that follow write literal values and continue, so
                    // they never reach the link step.
                    switch (col)
                    {
                        case "SYMBOL_ALERT":
                            continue;
                        case "SYMBOL_TICK":
                            continue;
                        case "FLAG":
                            continue;
                        case "Name":
                        case "Ticker":
                        case "Token":
                        case "Series":
                            // Text identity columns are copied as values. In sector mode they are
                            // read from the index table at the chosen row's index position.
                            string tmp = isSector ? Data.Index.Value(tokens[j], col) : Data.Symbol.Value(tokens[j], col);
                            clipText.Append(tmp);
                            clipText.Append("\t");
                            continue;
                        case "ONE_YER_RET":
                        case "DAY_FIVE_RET":
                        case "MON_ONE_RET":
                        case "YER_TODATE_RET":
                        case "BLBRPLOW":
                        case "SBLBRPHIGH":
                        case "SYMBOL_ISINNUM":
                        case "OPTIONTYPE":
                        case "SYMBOL_POPEN":
                        case "5Days_Avg_Vol":
                        case "PerAvgVol":
                            // Each of these columns is computed here rather than linked, and after
                            // the inner switch the value is appended as one tab-terminated cell.
                            switch (col)
                            {
                                case "ONE_YER_RET":
                                    strVal = ExData.LiveScannerData.GetOYReturn(tokens[j]);
                                    break;
                                case "DAY_FIVE_RET":
                                    strVal = ExData.LiveScannerData.GetD5Return(tokens[j]);
                                    break;
                                case "MON_ONE_RET":
                                    strVal = ExData.LiveScannerData.GetMonth1Return(tokens[j]);
                                    break;
                                case "YER_TODATE_RET":
                                    strVal = ExData.LiveScannerData.GetYTDReturn(tokens[j]);
                                    break;

                                case "BLBRPLOW":
                                    // Low and high come from the end-of-day record fetched for
                                    // this row and are formatted with the symbol's own price
                                    // format string.
                                    strVal = rsd.low.ToString(Symbols.Symbols.PriceFormatString(tokens[j]));
                                    break;
                                case "SBLBRPHIGH":
                                    strVal = rsd.high.ToString(Symbols.Symbols.PriceFormatString(tokens[j]));
                                    break;
                                case "SYMBOL_ISINNUM":
                                    int id = Symbols.Symbols.MarketID(tokens[j]);
                                    string tk = Symbols.Symbols.Ticker(tokens[j]);
                                    strVal = Symbols.Groups.GetIsinNumber(id, tk);
                                    break;
                                case "OPTIONTYPE":
                                    strVal = Symbols.Symbols.OPType(tokens[j]);
                                    break;
                                case "SYMBOL_POPEN":
                                    double val;
                                    string sot = Symbols.Symbols.OPType(tokens[j]);
                                    string se = Symbols.Symbols.Series(tokens[j]);
                                    // An option type and series of both "XX" are looked up by
                                    // name, CE or PE options are looked up by name through the
                                    // option lookup, and everything else is looked up by token.
                                    if (sot == "XX" && se == "XX")
                                    {
                                        val = ExData.EODDatas.GetPDayOpen(Symbols.Symbols.Name(tokens[j]));
                                    }
                                    else if (sot.ToUpper() == "CE" || sot.ToUpper() == "PE")
                                    {
                                        val = ExData.EODDatas.GetOptPDayOpen(Symbols.Symbols.Name(tokens[j]));
                                    }
                                    else
                                    {
                                        val = ExData.EODDatas.GetPDayOpen(tokens[j]);
                                    }
                                    strVal = val.ToString(Symbols.Symbols.PriceFormatString(tokens[j]));
                                    break;
                                case "5Days_Avg_Vol":
                                    // N0 prints the five-day average as a whole number with group
                                    // separators, so 1234567 becomes 1,234,567 under an en-US
                                    // culture.
                                    strVal = ExData.LiveScannerData.GetAvgDailyVol5(tokens[j]).ToString("N0");
                                    break;
                                case "PerAvgVol":
                                    // Without the PERAVGVOL feature no cell is written, which
                                    // matches the header, so the columns stay aligned.
                                    if (FeatureMaster.AcceptedSilent("PERAVGVOL"))
                                    {
                                        int five_day_avg = ExData.LiveScannerData.GetAvgDailyVol5(tokens[j]);
                                        double volume = 0;
                                        string type = Symbols.Symbols.OPType(tokens[j]);
                                        // For option types CA, CE, PA and PE, volume is the traded
                                        // value (average price plus strike) times total volume.
                                        // Any of the three strings that fails to parse counts as
                                        // 0. Example: average 12.5, strike 100 and volume 40 give
                                        // 112.5 × 40 = 4500.
                                        if (type == "CA" || type == "CE" || type == "PA" || type == "PE")
                                        {
                                            double optionAvgPrice;
                                            double.TryParse(Data.Symbol.Value(tokens[j], "SYMBOL_AVG"), out optionAvgPrice);
                                            float strikePrice;
                                            float optionTotVol;
                                            float.TryParse(Data.Symbol.Value(tokens[j], "SYMBOL_TOTVOL"), out optionTotVol);
                                            float.TryParse(Symbols.Symbols.StrikePrice(tokens[j]), out strikePrice);
                                            volume = double.Parse(((optionAvgPrice + strikePrice) * (optionTotVol)).ToString());
                                        }
                                        else
                                        {
                                            // For other instruments the raw total volume string is
                                            // parsed directly, and text that does not parse throws
                                            // out of the method.
                                            volume = double.Parse(Data.Symbol.Value(tokens[j], "SYMBOL_TOTVOL").ToString());
                                        }
                                        
                                        // The percentage is today's volume over the five-day
                                        // average. Volume 4500 against an average of 9000 gives
                                        // 50. Because volume is a double, a zero average gives
                                        // Infinity, or NaN when volume is also 0, rather than
                                        // throwing.
                                        var per = (volume / five_day_avg) * 100;
                                        strVal = per.ToString(Symbols.Symbols.PriceFormatString(tokens[j]));
                                    }
                                    else
                                        continue;

                                    break;
                            }
                            clipText.Append(strVal);
                            clipText.Append("\t");
                            continue;
                    }
                    // Gated combined-OI columns get no link cell without their feature, which matches the header.
                    if ((col == "CombinedFutOIChg" && !FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOI")) || ((col == "CombinedFutOIChgPer" || col == "COMBINEDFUTOICHGPER") && !FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOIPER")))
                        continue;
                    // Every column that reaches this point becomes a link formula, with COL
                    // replaced by the column ID in the row's link.
                    if (!isSector || (isSector && col != "Exchange"))
                    {
                        clipText.Append(extoken.Replace("COL", col));
                        clipText.Append("\t");
                    }
                }
                // Each row line keeps a trailing tab before its CRLF. The header loses its own
                // trailing tab through Trim below.
                clipText.Append("\r\n");
            }
            // The header comes first, then the row lines, so Excel pastes captions above the data.
            string stext = s.Trim() + "\r\n" + clipText;
            try
            {
                // The clipboard is cleared before it is set. Any clipboard exception is logged and
                // dropped, and the feature count is still written afterwards.
                Clipboard.Clear();
                Clipboard.SetText(stext);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }

            Logs.WriteFeatureCount("LINKTOEXCEL");
        }

        /// <summary>
        /// Returns the implied volatility of option token t from the current price of its
        /// underlying. It returns 0 when there is no underlying token or when any step throws. The
        /// caller shows 0 as "-".
        /// </summary>
        private static double GetIv(int t)
        {
            try
            {
                string spot;
                string underToken = Symbols.Symbols.UnderLyingToken(t);
                if (string.IsNullOrWhiteSpace(underToken))
                    return 0;
                // int.Parse throws on a non-numeric underlying token, and the catch below turns
                // that into 0.
                int utoken = int.Parse(underToken);
                if (ExData.IndexTokenList.IsIndexAvailable(utoken))
                {
                    // An index underlying uses the index table's current value, read at the
                    // index's position rather than by its token.
                    spot = Data.Index.Value(ExData.IndexTokenList.GetIndexPosition(utoken), "INDEX_CURRENTVALUE");
                }
                else if (Symbols.Symbols.AssetClass(utoken) == "CUR")
                {
                    // For currency underlyings a spot price stored in RBIRate.CurSpotPrice is used
                    // when present. Otherwise the symbol's trade price is used, the same as for
                    // any other asset class.
                    spot = RBIRate.CurSpotPrice.ContainsKey(utoken) ? RBIRate.CurSpotPrice[utoken] : Data.Symbol.Value(utoken, "SYMBOL_TPRICE");
                }
                else
                {
                    spot = Data.Symbol.Value(utoken, "SYMBOL_TPRICE");
                }
                return Data.OptionVolatility.GetOptionVolatity(t, spot);
            }
            catch (Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// Asks for rows, columns and a file path, then writes a header and one line per row of
        /// computed values, with no link formulas. Cancelling the chooser or the dialog, or giving
        /// a blank path, returns without writing or logging.
        /// </summary>
        public static void CopyToExcel(Core.Table.Table tbl, RowVector rowVector, bool isSector)
        {
            int[] tokens; int[] colIndexes;

            ItemsChooser.Show("COPYTOEXCEL", rowVector, tbl, isSector, out tokens, out colIndexes);
            if (tokens == null || colIndexes == null) return;

            SaveFileDialog sf = new SaveFileDialog();
            sf.RestoreDirectory = true;
            sf.AddExtension = true;
            // Whichever extension is picked, the content is tab-separated text.
            sf.Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt";
            if (sf.ShowDialog() != DialogResult.OK) return;
            string path = sf.FileName;
            if (path.Trim() == "") return;

            string s = "";
            StringBuilder clipText = new StringBuilder();
            string newVal = "";
           

            // The header skips display-only columns and keeps the four gated columns only when
            // their features are on. Exchange stays in, even in sector mode, because every row
            // writes an Exchange cell here.
            for (int i = 0; i < colIndexes.Length; i++)
            {
                if (tbl.ColumnsList[colIndexes[i]].ID == "SYMBOL_TICK" || tbl.ColumnsList[colIndexes[i]].ID == "FLAG" || tbl.ColumnsList[colIndexes[i]].ID == "SYMBOL_ALERT") continue;
                if ((tbl.ColumnsList[colIndexes[i]].ID == "CombinedFutOIChg" || tbl.ColumnsList[colIndexes[i]].ID == "CombinedFutOIChgPer" || tbl.ColumnsList[colIndexes[i]].ID == "COMBINEDFUTOICHGPER" || tbl.ColumnsList[colIndexes[i]].ID == "PerAvgVol"))
                {

                    if ((tbl.ColumnsList[colIndexes[i]].ID == "CombinedFutOIChg" && FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOI")) || (tbl.ColumnsList[colIndexes[i]].ID == "CombinedFutOIChgPer" && FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOIPER")) || (tbl.ColumnsList[colIndexes[i]].ID == "COMBINEDFUTOICHGPER" && FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOIPER")) || (tbl.ColumnsList[colIndexes[i]].ID == "PerAvgVol" && FeatureMaster.AcceptedSilent("PERAVGVOL")))
                        s += Strings.Strings.Get(tbl.ColumnsList[colIndexes[i]].ID) + "\t";
                }
                else
                {
                    s += Strings.Strings.Get(tbl.ColumnsList[colIndexes[i]].ID) + "\t";
                }
            }
            for (int i = 0; i < tokens.Length; i++)
            {
                string sym;
                if (Symbols.Symbols.ExType(tokens[i]) == "C")
                {
                    sym = Symbols.Symbols.Ticker(tokens[i]) + " " + Symbols.Symbols.Series(tokens[i]);
                }
                else
                {
                    sym = Symbols.Symbols.Name(tokens[i]) + " " + Symbols.Symbols.Series(tokens[i]);
                }
                // Same lookup key as in LinkToExcel: ticker plus series for ExType "C", otherwise
                // name plus series.
                ExData.rsdata rsd = ExData.EODDatas.Get(Symbols.Symbols.MarketID(tokens[i]), sym);
                for (int j = 0; j < colIndexes.Length; j++)
                {
                    string col = tbl.ColumnsList[colIndexes[j]].ID;
                    // Each case that breaks assigns newVal before the shared append below, so no
                    // value carries over from an earlier cell. The skip cases and the default case
                    // continue past that append.
                    switch (col)
                    {
                        case "SYMBOL_ALERT":
                            continue;
                        case "SYMBOL_TICK":
                            continue;
                        case "FLAG":
                            continue;
                        case "ONE_YER_RET":
                            newVal = ExData.LiveScannerData.GetOYReturn(tokens[i]);
                            break;
                        case "Exchange":
                            if (isSector)
                            {
                                // In sector mode the row's index name is upper-cased and trimmed,
                                // mapped to a market ID by SIMap, and turned into a name by
                                // getmarketname.
                                newVal = getmarketname(SIMap.IndexMarketID(Data.Index.IndexName(tokens[i]).ToUpper().Trim()));
                            }
                            else
                            {
                                newVal = Symbols.Symbols.MarketName(tokens[i]);
                            }
                            break;
                        case "DAY_FIVE_RET":
                            newVal = ExData.LiveScannerData.GetD5Return(tokens[i]);
                            break;
                        case "MON_ONE_RET":
                            newVal = ExData.LiveScannerData.GetMonth1Return(tokens[i]);
                            break;
                        case "YER_TODATE_RET":
                            newVal = ExData.LiveScannerData.GetYTDReturn(tokens[i]);
                            break;
                        case "BLBRPLOW":
                            newVal = rsd.low.ToString(Symbols.Symbols.PriceFormatString(tokens[i]));
                            break;
                        case "SBLBRPHIGH":
                            newVal = rsd.high.ToString(Symbols.Symbols.PriceFormatString(tokens[i]));
                            break;
                        case "SYMBOL_ISINNUM":
                            int id = Symbols.Symbols.MarketID(tokens[i]);
                            string tk = Symbols.Symbols.Ticker(tokens[i]);
                            newVal = Symbols.Groups.GetIsinNumber(id, tk);
                            break;
                        case "OPTIONTYPE":
                            newVal = Symbols.Symbols.OPType(tokens[i]);
                            break;
                        case "IMPVOL":
                            // Only option types starting with C or P get a volatility.
                            // Non-options, or a disabled IMPVOL feature, give "NA". A result of 0
                            // or less prints as "-". The column keeps its header either way.
                            if (Symbols.Symbols.OPType(tokens[i]).StartsWith("C") || Symbols.Symbols.OPType(tokens[i]).StartsWith("P"))
                            {
                                if (FeatureMaster.AcceptedSilent("IMPVOL"))
                                {
                                    var iv = GetIv(tokens[i]);
                                    newVal = iv > 0 ? iv.ToString("N2") : "-";
                                }
                                else
                                {
                                    newVal = "NA";
                                }  
                            }
                            else
                            {
                                newVal = "NA";
                            }
                            break;
                        case "SYMBOL_POPEN":
                            // The token lookup is the fallback. It is replaced for "XX"/"XX"
                            // instruments and for CE/PE options, which gives the same choice as in
                            // LinkToExcel.
                            double val = ExData.EODDatas.GetPDayOpen(tokens[i]);
                            string otype = Symbols.Symbols.OPType(tokens[i]);
                            string series = Symbols.Symbols.Series(tokens[i]);
                            Int32 marketId = Symbols.Symbols.MarketID(tokens[i]);
                            if (otype == "XX" && series == "XX")
                            {
                                val = ExData.EODDatas.GetPDayOpen(Symbols.Symbols.Name(tokens[i]));
                            }
                            else if (otype.ToUpper() == "CE" || otype.ToUpper() == "PE")
                            {
                                val = ExData.EODDatas.GetOptPDayOpen(Symbols.Symbols.Name(tokens[i]));
                            }
                            newVal = val.ToString(Symbols.Symbols.PriceFormatString(tokens[i]));
                            break;
                        case "5Days_Avg_Vol":
                            newVal = ExData.LiveScannerData.GetAvgDailyVol5(tokens[i]).ToString("N0");
                            break;
                        case "CombinedFutOI":
                            // In sector mode the row's index position is turned into an index
                            // token through the index name, so the futures are found for the index
                            // itself.
                            int tok = tokens[i];
                            if (isSector) {
                                tok = ExData.IndexTokenList.GetIdxToken(Data.Index.IndexName(tokens[i]).ToUpper().Trim());
                            }
                            // Only tokens that have underlying futures get a summed figure. Others
                            // print "NA".
                            if (Symbols.Symbols.IsUnderlyingFutures(tok))
                            {
                                var value = GetTotalTradeOI(tok);
                                newVal = value.ToString("N2");
                            }
                            else {
                                newVal = "NA";
                            } 
                            
                            break;
                        case "CombinedFutOIChg":
                            // Without the feature no cell is written, which matches the header.
                            if (!FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOI"))
                            {
                                // Skipping without writing a cell matches the header, which also
                                // leaves this column out when the feature is off.
                                continue;
                            }
                            int token = tokens[i];
                            if (isSector)
                            {
                                token = ExData.IndexTokenList.GetIdxToken(Data.Index.IndexName(tokens[i]).ToUpper().Trim());
                            }
                            var val3 = GetCombinedOiChg(token);
                            newVal = val3.ToString("N2");
                            break;
                        case "CombinedFutOIChgPer":
                        case "COMBINEDFUTOICHGPER":
                            // Both spellings of the column ID are gated by the same feature as in
                            // the header.
                            if (!FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOIPER"))
                                continue;
                            int oityoken = tokens[i];
                            if (isSector)
                            {
                                oityoken = ExData.IndexTokenList.GetIdxToken(Data.Index.IndexName(tokens[i]).ToUpper().Trim());
                            }
                            var val2 = GetCombinedOiChgPer(oityoken);
                            newVal = val2.ToString("N2");
                            break;
                        case "PerAvgVol":
                            if (FeatureMaster.AcceptedSilent("PERAVGVOL"))
                            {

                            
                                int five_day_avg = ExData.LiveScannerData.GetAvgDailyVol5(tokens[i]);
                                double volume = 0;
                                string type = Symbols.Symbols.OPType(tokens[i]);
                                if (type == "CA" || type == "CE" || type == "PA" || type == "PE")
                                {
                                    double optionAvgPrice;
                                    double.TryParse(Data.Symbol.Value(tokens[i], "SYMBOL_AVG"), out optionAvgPrice);
                                    float strikePrice;
                                    float optionTotVol;
                                    float.TryParse(Data.Symbol.Value(tokens[i], "SYMBOL_TOTVOL"), out optionTotVol);
                                    float.TryParse(Symbols.Symbols.StrikePrice(tokens[i]), out strikePrice);
                                    var totVol = (optionAvgPrice + strikePrice) * (optionTotVol);
                                    volume = double.Parse(totVol.ToString());
                                }
                                else
                                {
                                    volume = double.Parse(Data.Symbol.Value(tokens[i], "SYMBOL_TOTVOL").ToString());
                                }
                                // Same formula as in LinkToExcel: 4500 against a five-day average
                                // of 9000 gives 50, formatted with the symbol's price format.
                                var per = (volume / five_day_avg * 100);
                                newVal = per.ToString(Symbols.Symbols.PriceFormatString(tokens[i]));
                            }
                            else
                                continue;

                            break;
                        default:
                            // Any column without its own case is copied as raw text, from the
                            // index table in sector mode and from the symbol table otherwise.
                            string tmp = isSector ? Data.Index.Value(tokens[i], col) : Data.Symbol.Value(tokens[i], col);
                            clipText.Append(tmp);
                            clipText.Append("\t");
                            continue;
                    }
                    clipText.Append(newVal);
                    clipText.Append("\t");
                }
                clipText.Append("\r\n");
            }
            // Trim removes the header's trailing tab, and the header goes above the row lines.
            string stext = s.Trim() + "\r\n" + clipText;
            try
            {
                // FileMode.Create replaces any existing file. Encoding.Unicode writes UTF-16 text
                // with a byte-order mark. Open or write errors are logged and dropped, and the
                // feature count is still written.
                StreamWriter sw = new StreamWriter(new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite), Encoding.Unicode);
                using (sw)
                {
                    sw.Write(stext);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }

            Logs.WriteFeatureCount("COPYTOEXCEL");
        }
        /// <summary>
        /// Maps 1 to NSE, 2 to BSE and 3 to MCX. Any other ID, including 0 or a negative one, gives
        /// NSE.
        /// </summary>
        private static string getmarketname(int idxmkid)
        {
            string mktname = "NSE";
            switch (idxmkid)
            {
                case 1:
                    mktname = "NSE";
                    break;
                case 2:
                    mktname = "BSE";
                    break;
                case 3:
                    mktname = "MCX";
                    break;
                default:
                    mktname = "NSE";
                    break;
            }
            return mktname;
        }

        /// <summary>
        /// Sums SYMBOL_OI over every futures token listed for the underlying tok. A null list gives
        /// 0. double.Parse throws on an OI value that does not parse, and nothing here catches it.
        /// </summary>
        public static double GetTotalTradeOI(int tok)
        {
            double totoi = 0;
            var futures = Symbols.Symbols.UnderlyingFutures(tok);
            if (futures != null)
            {
                foreach (var fut in futures)
                {
                    totoi += double.Parse(Data.Symbol.Value(fut, "SYMBOL_OI"));
                }
            }
            return totoi;
        }
        /// <summary>
        /// Change in combined open interest is the summed live futures OI minus the figure from
        /// ExData.EODDatas.GetOpenint for tok. Both terms are 0 when tok has no underlying futures.
        /// Example: futures OI of 1200 and 800 against 1500 gives 2000 − 1500 = 500.
        /// </summary>
        public static double GetCombinedOiChg(int tok)
        {
            double tradoi = Symbols.Symbols.IsUnderlyingFutures(tok) ? GetTotalTradeOI(tok) : 0;
            double oi = Symbols.Symbols.IsUnderlyingFutures(tok) ? ExData.EODDatas.GetOpenint(tok) : 0;
            double chg = (tradoi - oi);
            return chg;
        }
        /// <summary>
        /// Expresses the change as a percentage of the GetOpenint figure, so the example's 500 over
        /// 1500 gives 33.33. When that figure is 0 or less, including tokens without futures, the
        /// result is 0 instead of a division.
        /// </summary>
        public static double GetCombinedOiChgPer(int tok)
        {
            double oi = Symbols.Symbols.IsUnderlyingFutures(tok) ? ExData.EODDatas.GetOpenint(tok) : 0;
            double chg = GetCombinedOiChg(tok);
            if (oi > 0)
                return (chg / oi) * 100;
            return 0;
        }
    }
}
