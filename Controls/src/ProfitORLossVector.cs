/*
 * Keeps a display order for a list of profit-and-loss rows as a list of positions into that list.
 * NSort or ASort builds one string key per row from the chosen field, pairs it with the row's
 * position, sorts the pairs with Sorter through Compare, and stores the resulting positions.
 * Index(r) then maps display row r back to a source row. Sort sets SortOrder and IsNumber and
 * Compare reads them, so they must be assigned before the sort runs.
 */
using System;
using System.Collections.Generic;
using Core;
using Symbols;

namespace Controls
{
	class ProfitORLossVector
	{
		private List<int> index = new List<int>(500);
		private Sorter st = new Sorter();
		int SortOrder = -1;
		bool IsNumber = false;

		/// <summary>
		/// Keys are compared as numbers, and a key that fails to parse counts as 0.
		/// </summary>
		public void NSort(List<ProfitAndLoss> pl, string fieldId, int sortOrder)
		{
			Sort(pl, fieldId, sortOrder, true);
		}
		public void ASort(List<ProfitAndLoss> pl, string fieldId, int sortOrder)
		{
			Sort(pl, fieldId, sortOrder, false);
		}
		private void Sort(List<ProfitAndLoss> pl, string fieldId, int sortOrder, bool isNum)
		{
			SortOrder = sortOrder;
			IsNumber = isNum;

			List<PItems> itm = new List<PItems>(500);
			for(int c = 0; c < pl.Count; c++)
			{
				string sbr = "";
				switch (fieldId)
				{
					case "SELLDATE":
						sbr = pl[c].SellTrans.TransDate.ToString("yyyyMMdd");
						break;
					case "PORTFOLIO":
						sbr = pl[c].SellTrans.Portfolio.Name;
						break;
					case "SYMBOL_LDESC":
						sbr = Symbols.Symbols.Name(pl[c].SellTrans.Token);
						break;
					case "Series":
						sbr = Symbols.Symbols.Series(pl[c].SellTrans.Token);
						break;
					case "Exchange":
						sbr = Symbols.Symbols.MarketName(pl[c].SellTrans.Token);
						break;
					case "BUYDATE":
						sbr = pl[c].BuyTrans.TransDate.ToString("yyyyMMdd");
						break;
					case "BUYPRICE":
						sbr = pl[c].BuyTrans.CommAdjPrice.ToString("N2");
						break;
					case "BUYVAL":
						sbr = string.Format("{0:N2}", (pl[c].BuyTrans.CommAdjPrice * pl[c].AdjQty));
						break;
					case "QTY":
						ProfitAndLoss p = pl[c];
						sbr = p.AdjQty.ToString();
						break;
					case "SELLPRICE":
						sbr = pl[c].SellTrans.CommAdjPrice.ToString("N2");
						break;
					case "SELLVAL":
						sbr = string.Format("{0:N2}", (pl[c].SellTrans.CommAdjPrice * pl[c].AdjQty));
						break;
					case "PROFITLOSS":
						double d = 0;
						// Profit is sell value minus buy value at the same adjusted quantity, e.g.
						// (12 - 10) * 5 = 10.00.
						d = (pl[c].SellTrans.CommAdjPrice * pl[c].AdjQty) - (pl[c].BuyTrans.CommAdjPrice * pl[c].AdjQty);
						sbr = d.ToString("N2");
						break;
					case "PROFITLOSSPER":
						double e = 0;
						// The percentage is the sell price over the buy price as a percent, minus
						// 100, e.g. 110 / 100 * 100 - 100 = 10.00.
						e = ((pl[c].SellTrans.CommAdjPrice / pl[c].BuyTrans.CommAdjPrice) * 100) - 100;
						sbr = e.ToString("N2");
						break;
				}
				// An unmatched fieldId leaves the key empty, so every row compares equal.
				itm.Add(new PItems(c, sbr));
			}
			st.InsertionSort(itm, Compare);
			index = itm.ConvertAll(w => w.Index);
		}
		private int Compare(PItems x, PItems y)
		{
			if (IsNumber)
			{
				double d1;
				double.TryParse(x.Val, out d1);
				double d2;
				double.TryParse(y.Val, out d2);

				// Negating both values flips the order. With SortOrder -1, x = 2 and y = 5 become
				// -2 and -5, and -5.CompareTo(-2) is negative, so x comes first (ascending). With
				// 1 the order is descending. N2 keys such as "1,234.50" still parse because the
				// default style allows thousands separators.
				d1 *= SortOrder;
				d2 *= SortOrder;

				return d2.CompareTo(d1);
			}
			else
			{
				// Text sorts use the culture-aware string compare; dates are keyed year first,
				// so they order by date.
				if (SortOrder < 0)
					return x.Val.CompareTo(y.Val);
				else
					return y.Val.CompareTo(x.Val);
			}
		}
		
	
		public void Add(int idx)
		{
			// Duplicates are skipped, so each position appears at most once.
			if(!index.Contains(idx))
				index.Add(idx);
		}
		
		public void Remove(int idx)
		{
			if(index.Contains(idx))
				index.Remove(idx);
		}
		
		public int Index(int r)
		{
			// A negative r or an empty index gives 0, while an r at or past Count throws.
			if (r > -1 && index.Count > 0)
				return index[r];
			return 0;
		}
		
		public List<int> Index()
		{
			// Returns the stored list itself, so caller changes alter the order. An empty index
			// gives null rather than an empty list.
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
			get
			{
				return index.Count;
			}
		}
		
		public void ClearIndex()
		{
			index.Clear();
		}
		
	}
}
