/*
 * Turns instrument tokens and UI selections into display strings and short codes. Instrument
 * details come from Symbols.Symbols by token. The Symbols.Instrument enum name of the instrument
 * type decides whether option, future or equity fields are filled. Expiry dates are reformatted
 * from yyyyMMdd to dd-MM-yyyy. GetFiltervalue joins the chosen exchange, segment, product, status
 * and other selections into one filter expression of column comparisons joined with "and".
 */
using System;

namespace MeltaLor
    {
        public static class GetValues
        {
            /// <summary>
            /// Returns "" for a type of zero or less. A positive value with no matching enum member
            /// gives null from Enum.GetName.
            /// </summary>
            public static string GetInstrumentName(int token)
            {
                var instype = Symbols.Symbols.InstrumentType(token);
                if (instype <= 0) return "";
                    return Enum.GetName(typeof (Symbols.Instrument), instype);

            }
            /// <summary>
            /// Maps product display names to short codes by exact, case-sensitive match, for
            /// example "Delivery" to "CNC". Any other text yields an empty string.
            /// </summary>
            public static string GetProductName(string prod)
            {
                var product = string.Empty;
                switch (prod)
                {
                    case "Normal":
                        product = "NRML";
                        break;
                    case "Delivery":
                        product = "CNC";
                        break;
                    case "Margin Trading":
                        product = "MIS";
                        break;
                    case "Arbitrage":
                        product = "ARB";
                        break;
                    case "Cover Order":
                        product = "CO";
                        break;
                    case "Bracket Order":
                        product = "BO";
                        break;
                }
                return product;
            }

            /// <summary>
            /// Upper-cases the input first, so "equity" and "Equity" both give "E". Unknown
            /// segments give "".
            /// </summary>
            public static string GetSegment(string seg)
            {
                string segment = "";
                switch (seg.ToUpper())
                {
                    case "EQUITY":
                        segment = "E";
                        break;
                    case "DERIVATIVE":
                        segment = "D";
                        break;
                    case "CURRENCY":
                        segment = "C";
                        break;
                    case "COMMODITY":
                        segment = "M";
                        break;
                }
                return segment;
            }

            /// <summary>
            /// Returns five strings in fixed order: option type, expiry, strike price, name or
            /// ticker, and instrument type. isvalue chooses "NA" instead of "" for fields that do
            /// not apply. For example, an equity token with isvalue true gives "NA" for option type
            /// and expiry, a blank strike and its ticker. An instrument type outside the listed
            /// cases, including null, leaves the first four entries empty.
            /// </summary>
            public static string[] MPopulateFOvalues(int tok, bool isvalue)
            {
                string optType = string.Empty;
                string strikePrice = string.Empty;
                string expDate = string.Empty;
                string opType = String.Empty;
                var insttype = GetInstrumentName(tok);
                switch (insttype)
                {
                    case "OPTSTK":
                    case "OPTIDX":
                    case "OPTCUR":
                    case "OPTFUT":
                    case "OPTCOM":
                        strikePrice = Symbols.Symbols.StrikePrice(tok);
                        expDate = Symbols.Symbols.ExpDate(tok);
                        optType = Symbols.Symbols.OPType(tok);
                        expDate = Expdate(expDate);
                        // Any option-type text starting with "P" becomes "Put", and everything
                        // else, including an empty value, becomes "Call".
                        optType = optType.StartsWith("P") ? "Put" : "Call";
                        opType = Symbols.Symbols.Name(tok);
                        break;
                    case "FUTSTK":
                    case "FUTIDX":
                    case "FUTCUR":
                    case "FUTIRD":
                    case "FUTCOM":
                        expDate = Symbols.Symbols.ExpDate(tok);
                        expDate = Expdate(expDate);
                        optType = isvalue ? "NA" : "";
                        strikePrice = "";
                        opType = Symbols.Symbols.Name(tok);
                        break;
                    case "EQUITY":
                        expDate = isvalue ? "NA" : "";
                        optType = isvalue ? "NA" : "";
                        strikePrice = "";
                        // Equities report the ticker, while options and futures report the name
                        // from Symbols.Symbols.
                        opType = Symbols.Symbols.Ticker(tok);
                        break;
                }
                return new[] { optType, expDate, strikePrice,opType ,insttype};

            }

            /// <summary>
            /// Follows the same rules as MPopulateFOvalues but returns only three entries: option
            /// type, expiry and instrument type, with no strike price or name.
            /// </summary>
            public static string[] PopulateFOvalues(int tok, bool isvalue)
            {
                string optType = string.Empty;
                string expDate = string.Empty;
                var insttype = GetInstrumentName(tok);
                switch (insttype)
                {
                    case "OPTSTK":
                    case "OPTIDX":
                    case "OPTCUR":
                    case "OPTFUT":
                    case "OPTCOM":
                        expDate = Symbols.Symbols.ExpDate(tok);
                        optType = Symbols.Symbols.OPType(tok);
                        expDate = Expdate(expDate);
                        optType = optType.StartsWith("P") ? "Put" : "Call";
                        break;
                    case "FUTSTK":
                    case "FUTIDX":
                    case "FUTCUR":
                    case "FUTIRD":
                    case "FUTCOM":
                        expDate = Symbols.Symbols.ExpDate(tok);
                        expDate = Expdate(expDate);
                        optType = isvalue ? "NA" : "";
                        break;
                    case "EQUITY":
                        expDate = isvalue ? "NA" : "";
                        optType = isvalue ? "NA" : "";
                        break;
                }
                return new[] { optType, expDate, insttype };

            }
            private static string Expdate(string expdate)
            {
                var cf = System.Globalization.CultureInfo.InvariantCulture;
                // ParseExact with the invariant culture accepts only eight digits in yyyyMMdd
                // order and throws FormatException for anything else.
                expdate = DateTime.ParseExact(expdate, "yyyyMMdd", cf).ToString("dd-MM-yyyy");
                return expdate;
            }

            /// <summary>
            /// Each non-empty selection that does not contain "All" adds " and Column='value'", and
            /// a leading " and" is removed at the end. For example, exchange "NSE", segment "E" and
            /// every other selection "All" or "" gives "(exchange like '%N%' or exchange='CDS') and
            /// Segment='E'".
            /// </summary>
            public static string GetFiltervalue(string selItemExg, string selItemSeg, string selItemProduct,
                string selItemInst, string selItemOrdersts, string textSymbol,
                string selItemOptionType, string selItemExpiry, string txtclientcode,
                string posistionType, string orderType)
            {
                var filtVal = string.Empty;
                #region StringMore

                // Only the first letter of the exchange is matched with like. A selection of one
                // character or null gives the pattern '%%'.
                var filex = selItemExg?.Length > 1 ? selItemExg.Substring(0, 1) : "";
                var exch = "(exchange like '%" + filex + "%'";

                if (selItemExg == "NSE")
                {
                    exch += " or exchange='CDS')";
                }
                else
                {
                    exch += ")";
                }

                if (selItemExg != "" && !selItemExg.Contains("All"))
                    filtVal += exch;

                var evaltoempty = "0";

                if (selItemSeg != "" && !selItemSeg.Contains("All"))
                    filtVal += " and Segment='" + selItemSeg + "'";

                if (selItemProduct != "" && !selItemProduct.Contains("All"))
                    filtVal += " and product='" + selItemProduct + "'";

                if (selItemInst != "" && !selItemInst.Contains("All"))
                    filtVal += " and Instrument='" + selItemInst + "'";

                // "amo" filters on the is_amo flag instead of status. The group labels "Pend/Mod"
                // and "Can/Rejected" skip this branch and are expanded further down into lists of
                // statuses.
                if (selItemOrdersts == "amo")
                    filtVal += " and is_amo='" + bool.TrueString + "'";
                else if (selItemOrdersts != "" && !selItemOrdersts.Contains("all")
                    && !selItemOrdersts.Contains("Pend/Mod") && !selItemOrdersts.Contains("Can/Rejected"))
                    filtVal += " and status='" + selItemOrdersts + "'";

                if (textSymbol != "" || !textSymbol.Contains(""))
                      filtVal += " and tradingsymbol='" + textSymbol + "'";

                if (selItemOptionType != "" && !selItemOptionType.Contains("All"))
                    filtVal +=" and OptionType='" + selItemOptionType + "'";

                if (selItemExpiry != "" && !selItemExpiry.Contains("All"))
                    filtVal += " and ExpiryDate='" + selItemExpiry + "'";

                // posistionType is tested separately for the letters D, O and C, so a value
                // containing several letters adds several conditions. D also admits PositionType
                // 'N', O requires dNetQty above '0', and C requires it to equal '0'.
                if (posistionType != "" && posistionType.Contains("D"))
                {
                    filtVal += " and (PositionType='" + posistionType + "'";
                    filtVal += " or PositionType='N')";
                }

                if (posistionType != "" && posistionType.Contains("O"))
                    filtVal += " and dNetQty>'" + evaltoempty + "'";

                if (posistionType != "" && posistionType.Contains("C"))
                    filtVal += " and dNetQty='" + evaltoempty + "'";

                if (orderType != "" && !orderType.Contains("All"))
                    filtVal += " and order_type='" + orderType + "'";

                if (selItemOrdersts != "" && selItemOrdersts.Contains("Pend/Mod"))
                    filtVal += " and  (status='open'  or status='open pending' or status='trigger pending' or status='validation pending' or  status='modify val pend' or status='open' or status='after market order req received' or status='trigger pending' or status='validation pending' or  status='modify after market order req received ')";

                if (selItemOrdersts != "" && selItemOrdersts.Contains("Can/Rejected"))
                    filtVal += " and  (status='complete' or status='rejected' or status='triggered' or status='cancelled' or status='complete' or status='rejected' or status='triggered' or status='cancelled' or status='cancelled after market order') ";


                // Remove(0, 4) drops only " and", so when the exchange was not filtered the result
                // starts with a space, as in " Segment='E'".
                if (filtVal.StartsWith(" and"))
                    filtVal = filtVal.Remove(0, 4);

                #endregion string.More
                return filtVal;
            }

        }
    }
