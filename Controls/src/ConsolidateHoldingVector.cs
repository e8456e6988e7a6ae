/*
 * Sorts the rows of a consolidated-holdings list for display without moving them, producing a list
 * of row positions in sorted order. Sort turns each row's chosen field into a string key and pairs
 * it with the row's position. It sorts the pairs through Sorter.InsertionSort with Compare and
 * keeps only the positions. Compare reads SortOrder and IsNumber, so Sort stores both before
 * sorting. Index(r) then maps display row r to a position in the caller's list, and Add and Remove
 * edit that mapping directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Controls;
using Core;
using Data;


namespace Controls
{
    public class ConsolidateHoldingVector
    {
        /// <summary>
        /// Display order: entry k holds the position in the caller's list that is shown at row k.
        /// It starts empty, and each Sort replaces it with a new list.
        /// </summary>
        private List<int> index = new List<int>(500);
        private Sorter st = new Sorter();
        /// <summary>
        /// Only the sign matters: negative sorts ascending and positive sorts descending. For
        /// numeric keys, zero makes every pair compare equal.
        /// </summary>
        private int SortOrder = -1;
        private bool IsNumber;

        /// <summary>
        /// Keys are parsed as doubles before comparing. A key that fails to parse, such as "NA",
        /// counts as 0.
        /// </summary>
        public void NSort(List<ConsolidatedHoldings> ch, string fieldId, int sortOrder)
        {
            Sort(ch, fieldId, sortOrder, true);
        }

        /// <summary>
        /// Keys compare as strings, so "10.00" sorts before "9.00" in ascending order.
        /// </summary>
        public void ASort(List<ConsolidatedHoldings> ch, string fieldId, int sortOrder)
        {
            Sort(ch, fieldId, sortOrder, false);
        }



        /// <summary>
        /// An unknown fieldId leaves every key empty, so all keys compare equal.
        /// </summary>
        private void Sort(List<ConsolidatedHoldings> ch, string fieldId, int sortOrder, bool isNum)
        {
            SortOrder = sortOrder;
            IsNumber = isNum;
            List<PItems> list = new List<PItems>(500);
            for (int i = 0; i < ch.Count; i++)
            {
                string data = "";
                switch (fieldId)
                {
                    case "PORTFOLIO":
                        data = ch[i].Portfolio.Name;
                        break;
                    case "SYMBOL_LDESC":
                        data = Symbols.Symbols.Name(ch[i].Token);
                        break;
                    case "Series":
                        data = Symbols.Symbols.Series(ch[i].Token);
                        break;
                    case "Exchange":
                        data = Symbols.Symbols.MarketName(ch[i].Token);
                        break;
                    case "BUYPRICE":
                        // Numeric fields are rounded to two decimals here, so values that differ
                        // only beyond that compare equal.
                        data = ((ch[i]).Price).ToString("N2");
                        break;
                    case "MARKETPRICE":
                        data = (Symbol.Value(ch[i].Token, "SYMBOL_TPRICE"));
                        break;
                    case "QTY":

                        data = ((ch[i]).Qty).ToString();
                        break;
                    case "BUYVAL":
                        string ss = "{0:N2}";
                        data = string.Format(ss, ch[i].BuyValue);
                        break;
                    case "MARKETVAL":
                        string mm = "{0:N2}";
                        data = string.Format(mm, ch[i].MarketValue);
                        break;
                    case "GAINLOSS":
                        string tstrgl = Symbol.Value(ch[i].Token, "SYMBOL_TPRICE");
                        double d = 0;
                        // A market price text of exactly "0.00" forces the key to 0, whatever
                        // GainLoss holds.
                        if (tstrgl == "0.00")
                            d = 0;
                        else
                        {
                            d = (ch[i].GainLoss);
                        }
                        data = (d).ToString("N2");
                        break;
                    case "GAINLOSSPERC":
                        string tstrglp = Symbol.Value(ch[i].Token, "SYMBOL_TPRICE");
                        double dp = 0;
                        if (tstrglp == "0.00")
                            dp = 0;
                        else
                        {
                            dp = (ch[i].GainLossPC);
                        }

                        data = (dp).ToString("N2");
                        break;
                    case "TODAYSGAIN":
                        double dt = (ch[i].TodaysGain);
                        data = (dt).ToString("N2");
                        break;
                    case "PERCHOLDING":
                        string strhld = Symbol.Value(ch[i].Token, "SYMBOL_TPRICE");
                        // Example: a buy value of 2,500 against a totalBuyValueofCH of 10,000
                        // gives "25.00". When the market price text is "0.00" the key is "NA",
                        // which a numeric sort reads as 0. A total of 0 makes the division
                        // non-finite.
                        if (strhld == "0.00")
                            data = "NA";
                        else
                            data = ((ch[i].BuyValue / PortfolioManagement.totalBuyValueofCH) * 100).ToString("N2");

                        break;
                }
                // i is the row's position in ch, carried through the sort so it can be recovered
                // afterwards.
                list.Add(new PItems(i, data));
            }
            st.InsertionSort(list, Compare);
            // After sorting only the positions are kept, so index no longer refers to the keys.
            index = list.ConvertAll<int>(delegate(PItems w)
            {
                return w.Index;
            });
        }

        /// <summary>
        /// Returns a negative value when x should come first. With SortOrder -1, x=5 and y=10 give
        /// d1=-5 and d2=-10. (-10).CompareTo(-5) is negative, so 5 comes first (ascending). With
        /// SortOrder 1 the signs flip and 10 comes first.
        /// </summary>
        private int Compare(PItems x, PItems y)
        {
            if (IsNumber)
            {
                double d1, d2;
                double.TryParse(x.Val, out d1);
                double.TryParse(y.Val, out d2);
                d1 = d1 * SortOrder;
                d2 = d2 * SortOrder;
                return d2.CompareTo(d1);
            }
            else
            {
                // A negative SortOrder keeps the natural string order (ascending); otherwise the
                // operands swap to give descending order.
                if (SortOrder < 0)
                    return x.Val.CompareTo(y.Val);
                else
                    return y.Val.CompareTo(x.Val);
            }
        }

        /// <summary>
        /// Appends idx to the end of the display order unless it is already present, so no position
        /// appears twice.
        /// </summary>
        public void Add(int idx)
        {
            if (!index.Contains(idx))
                index.Add(idx);
        }

        public void Remove(int idx)
        {
            if (index.Contains(idx))
                index.Remove(idx);
        }
        /// <summary>
        /// Returns the position behind display row r. A negative r or an empty mapping gives 0,
        /// which cannot be told apart from a real position 0.
        /// </summary>
        public int Index(int r)
        {
            if (r > -1 && index.Count > 0)
                return index[r];
            return 0;
        }
        /// <summary>
        /// Returns the live list itself, so a caller's changes alter the display order. An empty
        /// mapping returns null rather than an empty list.
        /// </summary>
        public List<int> Index()
        {
            if (index.Count > 0)
                return index;
            return null;
        }

        public int IndexCount()
        {
            return index.Count;
        }

        public int Count
        {
            get { return index.Count; }
        }

        public void ClearIndex()
        {
            index.Clear();
        }
    }
}
