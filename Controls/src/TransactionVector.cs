/*
 * Keeps a display order for a list of transactions as positions into that list, in the same way as
 * the profit-and-loss vector. Sort turns the chosen field of each transaction into a string key,
 * drawing some keys from symbol data, localized strings or the login's current date. It then sorts
 * position-key pairs through Compare and keeps only the positions. SortOrder and IsNumber hold the
 * mode of the latest sort for Compare to read.
 */
using System;
using System.Collections.Generic;
using Core;
using Symbols;

namespace Controls
{
	class TransactionVector
	{
		private List<int> index = new List<int>(500);
		private Sorter st    = new Sorter();
		int SortOrder = -1;
		bool IsNumber = false;
		
		public void NSort(List<Transaction> tT, string fieldId, int sortOrder)
		{
			Sort(tT, fieldId, sortOrder, true);
		}
		public void ASort(List<Transaction> tT, string fieldId, int sortOrder)
		{
			Sort(tT, fieldId, sortOrder, false);
		}
		
		private void Sort(List<Transaction> tT, string fieldId, int sortOrder, bool isNum)
		{
			SortOrder = sortOrder;
			IsNumber  = isNum;
			
			List<PItems> itm = new List<PItems>(500);
			for(int c=0;c<tT.Count;c++)
			{
				string sbr = "";
				
				switch(fieldId){
					
					case "TRANSDATE":
						sbr = tT[c].TransDate.ToString("yyyyMMdd");
						break;
					
					// INVDATE uses the same transaction date key as TRANSDATE.
					case "INVDATE":
						sbr = tT[c].TransDate.ToString("yyyyMMdd");
						break;
						
					case "SYMBOL_LDESC":
						sbr = Symbols.Symbols.Name(tT[c].Token);
						break;
					
					case "Series":
							sbr = Symbols.Symbols.Series(tT[c].Token);
							break;
						
					case "Exchange":
							sbr = Symbols.Symbols.MarketName(tT[c].Token);
							break;
						
					case "TRANSTYPE":
						TransactionType t = tT[c].TransType;
						// The key is the localized text for the enum name, so a text sort follows
						// the displayed words rather than the enum values.
						sbr = Strings.Strings.Get(t.ToString());	
				        break;
						
					case "SYM_PRICE":	
						double d = tT[c].Price;
						sbr = d.ToString("N2");
						break;

					case "BUYPRICE":
						double y = tT[c].Price;
						sbr = y.ToString("N2");
						break;
						
					case "MARKETPRICE":
						sbr = Data.Symbol.Value(tT[c].Token,"SYMBOL_TPRICE");
						break;
						
					case "QTY":
						uint q = tT[c].Quantity;
						sbr = q.ToString();
						break;
						

					case "COMMISSION":
						double c1 = tT[c].CommPaid;
						sbr = c1.ToString("N2");
						break;
						
					case "COMMADJPRICE":
						double c2 = tT[c].CommAdjPrice;
						sbr = c2.ToString("N2");
						break;
						
						
					case "VALUE":
						sbr = string.Format("{0:N2}", (tT[c].Price*tT[c].Quantity));
						break;

					case "BUYVAL":
						// BUYVAL uses the held quantity, while VALUE uses the traded quantity.
						sbr = string.Format("{0:N2}", (tT[c].Price * tT[c].HoldingQty));
						break;
						
					case "PORTFOLIO":
						sbr = tT[c].Portfolio.Name;
						break;
						
					case "NOTES":
						sbr = tT[c].Note ;
						break;
						
					case "MARKETVAL":
						double m = tT[c].MarketValueofHoldings;
						sbr = m.ToString("N2");
						break;
						
					case "GAINLOSS":
						// A market price of "0.00" makes the key NA, which parses to 0 in a
						// numeric sort.
						if (Data.Symbol.Value(tT[c].Token, "SYMBOL_TPRICE") == "0.00")
							sbr = "NA";
						else {
							double s = tT[c].GainLossofHoldings;
							sbr = s.ToString("N2");
						}
						break;
						
					case "GAINLOSSPERC":
						if (Data.Symbol.Value(tT[c].Token, "SYMBOL_TPRICE") == "0.00")
							sbr = "NA";
						else {
							double gainperc = tT[c].GainLossPC;
							sbr = gainperc.ToString("N2");
						}
						break;	
						
					case "NOOFDAYS":
						System.TimeSpan span = Core.LoginManager.CurrentDate - tT[c].TransDate;
						// Adding one counts the transaction day itself, so a transaction on the
						// 8th with a current date of the 10th gives 3.
						int days = span.Days + 1;
						sbr = days.ToString();
						break;
						
					case "ARR":
						double gain = tT[c].GainLossPC;
						// A percentage whose text is "Infinity" is not annualized and gets NA.
						if (gain.ToString() == "Infinity")
							sbr = "NA";
						else {
							System.TimeSpan span1 = Core.LoginManager.CurrentDate - tT[c].TransDate;
							double d1;
							double arr = 0;
							int days1 = span1.Days + 1;
							double.TryParse(days1.ToString(), out d1);
							// days1 is zero or less only when the transaction date lies at least a
							// full day after the current date. This check also keeps the division
							// below from dividing by zero.
							if (d1 <= 0)
								sbr = "NA";
							else {
								// The annualized return scales the percentage to a year, e.g. 10
								// over 73 days gives 10 * 365 / 73 = 50.00.
								arr = (gain * 365) / d1;
								sbr = arr.ToString("N2");
							}
						}
						break;
		
				}
				
				itm.Add(new PItems(c, sbr));
			}
			
			st.InsertionSort(itm, Compare);
			index = itm.ConvertAll(w => w.Index);
		}
		private int Compare(PItems x, PItems y)
		{
			if(IsNumber)
			{
				double d1;
				double.TryParse(x.Val, out d1);
				double d2;
				double.TryParse(y.Val, out d2);
					
				// As in the profit-and-loss vector, SortOrder -1 sorts ascending and 1 descending.
				// Unparsable keys such as NA count as 0.
				d1 *= SortOrder;
				d2 *= SortOrder;
				
				return d2.CompareTo(d1);
			}
			else
			{
				if(SortOrder < 0)
					return x.Val.CompareTo(y.Val);
				else
					return y.Val.CompareTo(x.Val);
			}
		}
		
	
		public void Add(int idx)
		{
			// Duplicates are skipped. Add and Remove let the caller edit the order without sorting
			// again.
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
			if(r>-1 && index.Count >0)
				return index[r];
			return 0;
		}
		
		public List<int> Index()
		{
			// Returns the stored list itself, or null when it is empty, so callers must check for
			// null.
			if(index.Count > 0)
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
