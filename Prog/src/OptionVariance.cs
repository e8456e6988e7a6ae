/*
 * Lists the options of one underlying with a Black-Scholes theoretical price and the gap between
 * that price and the traded price. The constructor stores the underlying token, the candidate
 * option tokens and an expiry label. OnLoad builds the table, reads the volatility and runs
 * Process. Process rebuilds the parallel collections that PaintCell reads through _alltok[row].
 * The 15-second timer and the Calculate button run Process again. Sort column and order are
 * static, so all instances share them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Controls;
using Core;
using Core.Table;
using Data;
using ExData;

namespace Prog
{
	public partial class OptionVariance : UserControl
	{
		/// <summary>
		/// Sort order from the table. A value of 1 makes Compare return descending order.
		/// </summary>
		private static int _sc;
		private static string _si="";
		/// <summary>
		/// Priced option tokens in display order. Row r paints token _alltok[r].
		/// </summary>
		private readonly List<int> _alltok;
	    
        readonly DateTime _ltdate;
	    private readonly Sorter _sr;

		/// <summary>
		/// Token to theoretical call or put price from the latest Process run.
		/// </summary>
		private readonly Dictionary<int,double> _tokvalues= new Dictionary<int, double>();
		private readonly List<int> _tokens;
        private int _ultok;
        /// <summary>
        /// Only its count is used, as the table's row count. It has one entry per _alltok entry.
        /// </summary>
        private readonly List<double> _values;
		/// <summary>
		/// Token to traded price minus theoretical price.
		/// </summary>
		private readonly Dictionary<int,double> _varval;
		private double _gamma;
		/// <summary>
		/// Annual volatility as a percentage, divided by 100 before pricing.
		/// </summary>
		private static double _volatility;
		private double _rho;
		private double _rhop;
		private double _theta;
		private double _thetap;
		private double _vega;

		/// <summary>
		/// The column ids are the keys PaintCell switches on and the names Compare and DefaultSort
		/// test.
		/// </summary>
		private readonly TableColumn[] col = new[]
		{
			new TableColumn("Name", 160, 0, true),
			new TableColumn("StrikePrice", 45, 1, true),
			new TableColumn("ExpDate", 85, 2, true),
			new TableColumn("Time", 65, 3, true), 	
			new TableColumn("SYMBOL_TPRICE", 65, 4, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
			new TableColumn("Theoritcal", 65, 5, true),
			new TableColumn("Variance", 65, 6, true),
		};

		public OptionVariance()
		{
			InitializeComponent();
		}

		public OptionVariance(int t,List<int> t1,string expdt)
		{
			_tokvalues= new Dictionary<int, double>();
			col = new[]
					{
						new TableColumn("Name", 160, 0, true),
						new TableColumn("StrikePrice", 45, 1, true),
						new TableColumn("ExpDate", 85, 2, true),
						new TableColumn("Time", 65, 3, true), 	
						new TableColumn("SYMBOL_TPRICE", 65, 4, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
						new TableColumn("Theoritcal", 65, 5, true),
						new TableColumn("Variance", 65, 6, true),
					};
			InitializeComponent();
			FunctionsUtil utl = new FunctionsUtil();
			// Both date fields are passed by ref so the utility can fill them.
			utl.GetAllDate(ref _ltdate, ref _ltddate);
			_tokens = new List<int>();
			_values = new List<double>();
			_varval = new Dictionary<int, double>();
			_alltok = new List<int>();
			_allultoken = new List<int>();
			_sr = new Sorter();
			_si = @"Strike Price";
			_ultok = t;
			_allultoken = t1;
			_expiryDate = expdt;
			lblnote.Text = Strings.Strings.Get("UPDATES");

		}

		/// <summary>
		/// Gets the table manager keyed by this type's name. The paint and sort handlers are
		/// attached before the grid is placed in the panel.
		/// </summary>
		private void TableCreation()
		{
			_tm = TableManagers.Get(GetType().Name);
			_tblsell = new Table(_tm, col);
			var tt = new ToolTip();
			tt.SetToolTip(inputInterestRate1,@"Click to change the Volatility");
			_tblsell.PaintCell += tblsell_PaintCell;
			_tblsell.SortColumn += tblsell_SortColumn;
			pnl.Controls.Add(_tblsell.Grid);
			
		}
		/// <summary>
		/// For strike prices 100 and 200, c1.CompareTo(c2) gives -1, so ascending order puts 100
		/// first. With _sc 1 the arguments swap and 200 comes first. For Variance, a token missing
		/// from _varval leaves both values at 0, so the two compare as equal.
		/// </summary>
		int Compare(int x, int y)
		{
			var c1 = 0.0; var c2 = 0.0;
			if(_si =="StrikePrice" )
			{
				c1 = double.Parse(Symbols.Symbols.StrikePrice(x));
				c2 = double.Parse(Symbols.Symbols.StrikePrice(y));
			}
			else if(_si == "Variance")
			{
				if (_varval.ContainsKey(x) && _varval.ContainsKey(y))
				{
					c1 = _varval[x];
					c2 = _varval[y];
				}
			}

			else
			{
				double.TryParse(Symbol.Value(x, "SYMBOL_TOTVAL"), out c1);
				double.TryParse(Symbol.Value(y, "SYMBOL_TOTVAL"), out c2);
			}
			if (_sc == 1)
			{
				return int.Parse(c2.CompareTo(c1).ToString());
			}
			return int.Parse(c1.CompareTo(c2).ToString());
		}
		private double _call;
		private double _d1;

		private double _d2;
		private readonly DateTime _ltddate;
		
		private string _idxname;
		private double _put;

		private Table _tblsell;
		private TableManager _tm;

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Without a positive underlying token the table is never created, so Timer_Tick keeps
			// returning early.
			if (_ultok <= 0) return;
			TableCreation();
			GetVolatility();
			Process();
		}
		/// <summary>
		/// An index underlying is looked up by its upper-cased index name, any other by token. Text
		/// that fails to parse sets the volatility to 0.
		/// </summary>
		private void GetVolatility()
		{
			if(IndexTokenList.IsIndexAvailable(_ultok))
			{
				_idxname = Index.Value(IndexTokenList.GetIndexPosition(_ultok), "INDEX_NAME");
				double.TryParse(LiveScannerData.GetVolatility(_idxname.ToUpper()), out _volatility);
			}
			else
			{
				double.TryParse(LiveScannerData.GetVolatility(_ultok), out _volatility);
				 _idxname = Symbols.Symbols.Ticker(_ultok);
			}
			inputInterestRate1.Text = _volatility.ToString();
		}
		readonly List<int> _allultoken;
		private readonly string _expiryDate;
		private Button btnCal;

		InputInterestRate inputInterestRate1;
		void Process()
		{
			_tokens.Clear();_alltok.Clear();_values.Clear();_varval.Clear();_tokvalues.Clear();
			foreach (int t in _allultoken)
			{
				// Tokens whose SYMBOL_TOTVAL is missing, zero or negative get no row.
				double v;double.TryParse(Symbol.Value(t,"SYMBOL_TOTVAL"),out v);
				if (v > 0)
				{
					_tokens.Add(t);
				}
			}
			if (_tokens == null) return;
			// The control must have a parent here, because the parent's caption is set.
			Parent.Text = Strings.Strings.Get("OPTIONVARIANCE") + @"-" + _idxname + @": " + _expiryDate;
			var vol = _volatility / 100;
			foreach (var tok in _tokens)
			{
				// The maturity value is divided by 365, so 73 becomes 0.2.
				double sd;double.TryParse(ImpliedVolatilityCalc.TimetoMatured(tok),out sd);sd /=365;
				double underlyingprice;double strikeprice;
				if(!IndexTokenList.IsIndexAvailable(_ultok))
				{

					// For currency underlyings, the spot rate from RBIRate is used when present,
					// and the traded price otherwise.
					if (Symbols.Symbols.AssetClass(_ultok) == "CUR")
					{
						if (RBIRate.CurSpotPrice.ContainsKey(_ultok))
						{
							double.TryParse(RBIRate.CurSpotPrice[_ultok], out underlyingprice);
						}
						else
						{
							double.TryParse(Symbol.Value(_ultok, @"SYMBOL_TPRICE"), out underlyingprice);
						}
					}
					else
					{
						double.TryParse(Symbol.Value(_ultok, @"SYMBOL_TPRICE"), out underlyingprice);
					}
					
					double.TryParse(Symbols.Symbols.StrikePrice(tok),out strikeprice);
				}
				else
				{
					double.TryParse(Index.Value(IndexTokenList.GetIndexPosition(_ultok), "INDEX_CURRENTVALUE"),out underlyingprice);
					double.TryParse(Symbols.Symbols.StrikePrice(tok),out strikeprice);
				}
				// The results come back through ref fields. Only _call and _put are read
				// afterwards.
				BlackScholes.Black_Scholes(underlyingprice, strikeprice, sd, 0.10, vol, 0, ref _d1, ref _d2, ref _call, ref _put, ref _gamma, ref _theta, ref _thetap, ref _vega, ref _rho, ref _rhop);
				var opty = Symbols.Symbols.OPType(tok);
				var thprice = 0.0;double.TryParse(Symbol.Value(tok,"SYMBOL_TPRICE"),out thprice);
				// Types starting with neither C nor P add nothing, so _values and _alltok stay the
				// same length.
				if(opty.StartsWith("C"))
				{
					_values.Add(_call);
					_alltok.Add(tok);
					if (!_tokvalues.ContainsKey(tok))
					{
						_tokvalues.Add(tok, _call);
					}
					else
					{
						_tokvalues[tok] = _call;
					}
					// A traded price of 12.50 against a theoretical 10.00 gives 2.50, which paints
					// in the up colour.
					double vari = thprice - _tokvalues[tok];
						if (!_varval.ContainsKey(tok))
						{
							_varval.Add(tok, vari);
						}
						else
						{
							_varval[tok] = vari;
						}
				}
				else if(opty.StartsWith("P"))
				{
					_values.Add(_put);
					_alltok.Add(tok);
					if (!_tokvalues.ContainsKey(tok))
					{
						_tokvalues.Add(tok, _put);
					}
					else
					{
						_tokvalues[tok] = _put;
					}
					double vari1 = thprice - _tokvalues[tok];
					if (!_varval.ContainsKey(tok))
					{
						_varval.Add(tok, vari1);
					}
					else
					{
						_varval[tok] = vari1;
					}
				}
			}
			_tblsell.RowCount = _values.Count;
			_tblsell.InvalidateTable();
			DefaultSort();
		}
		void tblsell_SortColumn()
		{
			// Storing the id and order in the statics makes later Process runs re-sort the same
			// way.
			_si = _tblsell.SortColumnId;
			_sc = _tblsell.SortOrderColumn;
			DefaultSort();
		}

		void DefaultSort()
		{
			// For other columns, _alltok keeps processing order.
			if(_si =="StrikePrice" || _si == "Variance")
			{
				_sr.InsertionSort(_alltok, Compare);
			}
		}
		private void tblsell_PaintCell(PaintCellArgs e)
		{
			// The row is left unset when it lies past the priced rows.
			if (_values == null || _values.Count <= 0 || e.Row >= _values.Count) { return; }
			if (_varval == null || _varval.Count <= 0 || e.Row >= _varval.Count) { return; }
			string val = "";
			int i = _alltok[e.Row];
			switch (e.ID)
			{
				case "Theoritcal":val = _tokvalues[i].ToString("F2"); break;	
				case "StrikePrice":
					val = Symbols.Symbols.StrikePrice(i);
					break;
				case "Name":
					val = Symbol.Value(i, "Name");
					break;
				case "ExpDate":
					string exp = Symbols.Symbols.ExpDate(i);
					// The first four characters are read as the year, the next two as the month
					// and the next two as the day, and are shown as day-month-year. Shorter values
					// show "0".
					if (exp.Length > 7)
					{
						var yr = exp.Substring(0, 4);
						var mn = exp.Substring(4, 2);
						var dt = exp.Substring(6, 2);
						val = dt + @"-" + mn + @"-" + yr;
					}
					else
					{
						val = "0";
					}

					break;
				case "Time":
					val = Symbol.Value(i, "SYMBOL_TIME");
					break;
				case "SYMBOL_TPRICE":
					val = Symbol.Value(i, "SYMBOL_TPRICE");
					break;
				case "Variance":
					val = _varval[i].ToString("F2");
					break;
			}
			// Negative values take the down colour. Values starting with "0.00" keep the default
			// colour, and all others take the up colour.
			if (e.ID.StartsWith("Variance"))
			{
				if (val.StartsWith("-"))
				{
					e.TextColor = TableDefaults.ChangeDownColor;
				}
				else if (!val.StartsWith("0.00"))
				{
					e.TextColor = TableDefaults.ChangeUpColor;
				}
			}
			e.CellValue = val;
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			// The designer enables the timer at construction, so ticks can arrive before OnLoad
			// has built the table.
			if (_tblsell == null) return;
			Process();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void btnCal_Click(object sender, EventArgs e)
		{
			// Text that does not parse as a number is ignored. The value is static, so it
			// applies to every open panel. Timer refreshes keep it, because Process does not read
			// the scanner again.
			double vol;
			if (!double.TryParse(inputInterestRate1.Text, out vol)) return;
			_volatility = vol;
			Process();
		}
	}
}
