/*
 * Keeps an ordered list of instrument tokens for a grid and lets it be re-sorted by any field,
 * plus per-row counters that drive cell flashing. Sort asks the symbol, index, end-of-day, scanner
 * or spread data sources for a string value per token, sorts those pairs with Sorter using
 * Compare, then rebuilds Tokens in the new order. Compare depends on _isNumber and _sortOrder,
 * which Sort sets before sorting. Flash counters are set to 4 by Add and UpdateFlash and counted
 * down by DecrementFlash; they are looked up by the index a token has in Tokens.
 */
using System;
using System.Collections.Generic;
using Core;
using Data;
using ExData;
using Symbols;

namespace Controls
{
    /// <summary>
    /// Pairs a token with the string it is sorted by; numeric parsing is left to Compare.
    /// </summary>
    internal class WLItems
    {
        public readonly int Token;
        public readonly string Val;

        public WLItems(int tk, string val)
        {
            Token = tk;
            Val = val;
        }
    }

    public class RowVector
    {
        /// <summary>
        /// Parallel counters: _flash for general changes, _highflash and _lowflash for high or low
        /// changes; a value above 0 means still flashing.
        /// </summary>
        private readonly List<int> _flash = new List<int>(500);
        private readonly List<int> _highflash = new List<int>(500);
        private readonly List<int> _lowflash = new List<int>(500);
        private readonly Sorter _st = new Sorter();
        private bool _isNumber;
        private bool _isSector;
        /// <summary>
        /// Non-negative means the order Compare treats as positive; -1 until the first Sort.
        /// </summary>
        private int _sortOrder = -1;

        public RowVector()
        {
            Tokens = new List<int>(100);
        }

        public bool IsSector
        {
            get { return _isSector; }
            set { _isSector = value; }
        }

        public List<int> Tokens { get; set; }

        #region Property

        public int Count
        {
            get { return Tokens.Count; }
        }

        #endregion

        public void NSort(string fieldId, int sortOrder)
        {
            Sort(fieldId, sortOrder, true);
        }

        public void ASort(string fieldId, int sortOrder)
        {
            Sort(fieldId, sortOrder, false);
        }

        /// <summary>
        /// Each field value is fetched once per token before sorting, and Compare parses numbers on
        /// every comparison. Unknown field ids fall to the default branch.
        /// </summary>
        private void Sort(string fieldId, int sortOrder, bool isNum)
        {
            _sortOrder = sortOrder;
            _isNumber = isNum;
            List<WLItems> sitem = new List<WLItems>(500);
            Tokens.ForEach(d =>
            {
                WLItems item;
                switch (fieldId)
                {
                    case "ONE_YER_RET":
                    case "YER_TODATE_RET":
                    case "SYM_PERATIO":
                    case "SYMBOL_52HIGH":
                    case "SYMBOL_52LOW":
                    case "DAY_FIVE_RET":
                    case "MON_ONE_RET":
                        item = new WLItems(d, LiveScannerData.LSData(d, fieldId));
                        break;
                    case "RL1":
                    case "RL2":
                    case "PP":
                    case "SL1":
                    case "SL2":
                        var ins = Symbols.Symbols.Ticker(d) + Symbols.Symbols.Series(d);
                        item = new WLItems(d, EODDatas.GetRSValues(Symbols.Symbols.MarketID(d), ins, fieldId, 'D', d).ToString());
                        break;
                    // Parse failures leave zeros, e.g. average 12.5, strike 100 and volume 200
                    // give (12.5 + 100) * 200 = 22500, while a missing volume gives 0.
                    case "SYMBOL_TOTVALOP":
                        double atp, value;
                        double.TryParse(Symbol.Value(d, "SYMBOL_AVG"), out atp);
                        int tvol, strik;
                        int.TryParse(Symbol.Value(d, "SYMBOL_TOTVOL"), out tvol);
                        int.TryParse(Symbols.Symbols.StrikePrice(d), out strik);
                        value = (atp + strik) * tvol;
                        item = new WLItems(d, value.ToString());
                        break;

                    case "TickerSpreadWatch":
                    case "NameSpreadWatch":
                        var symName = Symbols.Symbols.SpreadSymbolData(d).SymbolName;
                        item = new WLItems(d, symName);
                        break;
                    // The token-based previous-day value is replaced by a name-based one when both
                    // option type and series are XX, or by the option lookup when the type is CE
                    // or PE in any case, then formatted with the symbol's price format.
                    case "SYMBOL_POPEN":
                        var popen = EODDatas.GetPDayOpen(d);
                        var opStype = Symbols.Symbols.OPType(d);
                        var series = Symbols.Symbols.Series(d);
                        var marketid = Symbols.Symbols.MarketID(d);
                        if (opStype == "XX" && series == "XX")
                        {
                            popen = EODDatas.GetPDayOpen(Symbols.Symbols.Name(d));
                        }
                        else if (opStype.ToUpper() == "CE" || opStype.ToUpper() == "PE")
                        {
                            popen = EODDatas.GetOptPDayOpen(Symbols.Symbols.Name(d));
                        }
                        var popstr = popen.ToString(Symbols.Symbols.PriceFormatString(d));
                        item = new WLItems(d, popstr);
                        break;
                     case "SBLBRPHIGH":
                        var phigh = EODDatas.GetPDayHigh(d);
                        var opStyp = Symbols.Symbols.OPType(d);
                        var seres = Symbols.Symbols.Series(d);
                        var mark = Symbols.Symbols.MarketID(d);
                        if (opStyp == "XX" && seres == "XX")
                        {
                            phigh = EODDatas.GetPDayHigh(Symbols.Symbols.Name(d));
                        }
                        else if (opStyp.ToUpper() == "CE" || opStyp.ToUpper() == "PE")
                        {
                            phigh = EODDatas.GetOptPDayHigh(Symbols.Symbols.Name(d));
                        }
                        var phygh = phigh.ToString(Symbols.Symbols.PriceFormatString(d));
                        item = new WLItems(d, phygh);
                        break;
                     case "BLBRPLOW":
                        var plow = EODDatas.GetPDayLow(d);
                        var opStypl = Symbols.Symbols.OPType(d);
                        var serls = Symbols.Symbols.Series(d);
                        var markl = Symbols.Symbols.MarketID(d);
                        if (opStypl == "XX" && serls == "XX")
                        {
                            plow = EODDatas.GetPDayLow(Symbols.Symbols.Name(d));
                        }
                        else if (opStypl.ToUpper() == "CE" || opStypl.ToUpper() == "PE")
                        {
                            plow = EODDatas.GetOptPDayLow(Symbols.Symbols.Name(d));
                        }
                        var plowstr = plow.ToString(Symbols.Symbols.PriceFormatString(d));
                        item = new WLItems(d, plowstr);
                        break;

                    // In sector mode the token is looked up as an index position rather than a
                    // symbol.
                    default:
                        item = _isSector
                            ? new WLItems(d, Index.Value(Index.IndexPosition(d), fieldId))
                            : new WLItems(d, Symbol.Value(d, fieldId));
                        break;
                }
                sitem.Add(item);
            });

            // Tokens is replaced by a new list, so callers holding the old list keep the old
            // order.
            _st.InsertionSort(sitem, Compare);
            Tokens = sitem.ConvertAll(w => w.Token);
        }

        /// <summary>
        /// Numeric mode: unparsable values count as 0 and both sides are multiplied by _sortOrder,
        /// so with order 1, x=5 and y=3 give 3.CompareTo(5) &lt; 0 and x ranks first, while order
        /// -1 reverses that and order 0 makes all values equal. Text mode uses string CompareTo,
        /// reversed when _sortOrder is 0 or more.
        /// </summary>
        private int Compare(WLItems x, WLItems y)
        {
            if (_isNumber)
            {
                double xv;

                double.TryParse(x.Val, out xv);

                double yv;
                double.TryParse(y.Val, out yv);

                xv *= _sortOrder;
                yv *= _sortOrder;

                return yv.CompareTo(xv);
            }
            else
            {
                if (_sortOrder >= 0)
                {
                    return y.Val.CompareTo(x.Val);
                }
                return x.Val.CompareTo(y.Val);
            }
        }

        /// <summary>
        /// Duplicate tokens are ignored; a new row starts flashing at 4 with no high or low flash.
        /// </summary>
        public void Add(int token)
        {
            if (Tokens.Contains(token))
                return;

            Tokens.Add(token);
            _flash.Add(4);
            _highflash.Add(0);
            _lowflash.Add(0);
        }

        public void Remove(int token)
        {
            if (Tokens.Contains(token))
            {
                Tokens.Remove(token);
            }
        }

        /// <summary>
        /// Each call lowers every positive counter by one, so a counter set to 4 reaches 0 after
        /// four calls.
        /// </summary>
        public void DecrementFlash()
        {
            for (int i = 0; i < _flash.Count; i++)
            {
                if (_flash[i] > 0)
                {
                    _flash[i] -= 1;
                }
            }
            for (int i = 0; i < _highflash.Count; i++)
            {
                if (_highflash[i] > 0)
                {
                    _highflash[i] -= 1;
                }
            }
            for (int i = 0; i < _lowflash.Count; i++)
            {
                if (_lowflash[i] > 0)
                {
                    _lowflash[i] -= 1;
                }
            }
        }

        public void UpdateFlash(int token)
        {
            try
            {
                // The token's position in Tokens selects the counter; unknown tokens are ignored.
                var p = Tokens.IndexOf(token);
                if (p < 0)
                    return;
                _flash[p] = 4;
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        public void UpdateFlash(int token, bool isHigh)
        {
            try
            {
                var p = Tokens.IndexOf(token);
                if (p < 0)
                    return;
                if (isHigh)
                {
                    _highflash[p] = 4;
                }
                else
                {
                    _lowflash[p] = 4;
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        /// <summary>
        /// An out-of-range row is logged and reported as 0, not flashing.
        /// </summary>
        public int Flash(int r)
        {
            int val = 0;
            try
            {
                val = _flash[r];
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
            return val;
        }

        public int HighLowFlash(int r, bool isHigh)
        {
            int val = 0;
            try
            {
                val = isHigh ? _highflash[r] : _lowflash[r];
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
            return val;
        }

        /// <summary>
        /// Out-of-range or negative rows return 0 instead of throwing.
        /// </summary>
        public int Token(int r)
        {
            if (r > -1 && Tokens.Count > 0 && r < Tokens.Count)
                return Tokens[r];

            return 0;
        }

        public int TokenCount()
        {
            return Tokens.Count;
        }

        /// <summary>
        /// Only Tokens and the general flash counters are emptied.
        /// </summary>
        public void ClearTokens()
        {
            Tokens.Clear();
            _flash.Clear();
        }
    }
}
