/*
 * Shows the shared token list SList.ScripList as a grid, one row per token by index, with cell
 * text fetched from Data.Symbol at paint time. Sorting reorders that shared list in place through
 * Compare, keyed by _sc and _so. The UpdateSymbol and UpdateScripList events, registered in OnLoad
 * and removed in OnHandleDestroyed, reset the row count and parent title and may re-sort.
 * Selection raises SymbolChanged and double-click opens a detailed quote.
 */
using Core;
using Core.Table;
using Data;
using WL;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Symbols;
using Strings;

namespace Controls
{
	public class ScripList : UserControl
	{
		public ScripList()
		{
			InitializeComponent();
            TableCreation();
            if (LoginManager.IsOnDemandSubscribe)
            {
                DataParseSnap.AddOnDemandFnOTokens(SList.ScripList);
            }
		}

		#region Variables
        private System.ComponentModel.IContainer components;

        private readonly SymCMenu _cMenuSym = new SymCMenu();

        /// <summary>
        /// Column ids double as the keys Compare switches on and the e.ID that tbl_PaintCell
        /// receives; the ids HIGH, LOW and OPEN are mapped to the SYMBOL_HIGH, SYMBOL_LOW and
        /// SYMBOL_OPEN fields in both.
        /// </summary>
        private readonly TableColumn[] _col = new TableColumn[]
        {
         new TableColumn ("Ticker", 100, 0, true, false),
         new TableColumn ("SYMBOL_TPRICE", 65, 1, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
         new TableColumn ("SYMBOL_CHANGEPC", 60, 2, true, true),
         new TableColumn ("OPEN", 70, 3, true, true),
         new TableColumn ("HIGH", 70, 4, true, true),
         new TableColumn ("LOW", 70, 5, true, true),
         new TableColumn ("SYMBOL_CLOSE", 65, 6, true, true),
         new TableColumn ("SYMBOL_AVG", 65, 7, true, true),
         new TableColumn ("SYMBOL_TOTVAL", 115, 8, true, true)
        };
        
		private Table _tbl;
		private TableManager _tm;
        /// <summary>
        /// True only from TableCreation to the first sort, so that sort keeps the default key and
        /// order in _sc and _so instead of reading the table.
        /// </summary>
        private bool defaultSortChgPer;
		#endregion

		#region Table Related Functions
		private void TableCreation()
		{
			// Create the view
			_tm = TableManagers.Get();
			_tbl = new Table(_tm, _col);
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
			_tbl.SortColumn += tbl_SortColumn;
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
			Controls.Add(_tbl.Grid);
			defaultSortChgPer=true;
			tbl_SortColumn();
		}

		private string _sc = "SYMBOL_CHANGEPC";
		private int _so = 1;
		private string _sec = ""; 
	    private string _type = "";
		private void tbl_SortColumn()
		{
			Sorter sortr = new Sorter();
			if (defaultSortChgPer)
			{
				sortr.InsertionSort(SList.ScripList, Compare);
				defaultSortChgPer = false;
			}
			else
			{
				// A null id means no column is chosen, and the list is left in its current order.
				string sc = _tbl.SortColumnId;
                if (sc == null)
                {
                    return;
                }
				_sc = sc;
				_so = _tbl.SortOrderColumn;
				sortr.InsertionSort(SList.ScripList, Compare);
			}
		}

		/// <summary>
		/// Compares the tokens' field values for the key in _sc. With _so = 1, first = 2.5 and
		/// second = -1.0, second.CompareTo(first) gives -1, the reverse of the plain order. A key
		/// matching no case leaves both values 0, so every pair compares equal.
		/// </summary>
		int Compare(int x, int y)
		{
			double first = 0;
			double second = 0;
			switch (_sc)
			{
				case "Ticker":
					string tickerC1 = Symbols.Symbols.Ticker(x);
					string tickerC2 = Symbols.Symbols.Ticker(y);
					if (_so > 0)
						return string.Compare(tickerC2, tickerC1, StringComparison.Ordinal);
					return string.Compare(tickerC1, tickerC2, StringComparison.Ordinal);
				case "SYMBOL_TPRICE":
					// Each value is read as numeric text in the current culture; text that does
					// not parse counts as 0.
					first = ParseSortValue(Symbol.Value(x, "SYMBOL_TPRICE"));
					second = ParseSortValue(Symbol.Value(y, "SYMBOL_TPRICE"));
					break;
				case "SYMBOL_CHANGEPC":
					first = ParseSortValue(Symbol.Value(x, "SYMBOL_CHANGEPC"));
					second = ParseSortValue(Symbol.Value(y, "SYMBOL_CHANGEPC"));
					break;
				case "HIGH":
					first = ParseSortValue(Symbol.Value(x, "SYMBOL_HIGH"));
					second = ParseSortValue(Symbol.Value(y, "SYMBOL_HIGH"));
					break;
				case "LOW":
					first = ParseSortValue(Symbol.Value(x, "SYMBOL_LOW"));
					second = ParseSortValue(Symbol.Value(y, "SYMBOL_LOW"));
					break;
				case "OPEN":
					first = ParseSortValue(Symbol.Value(x, "SYMBOL_OPEN"));
					second = ParseSortValue(Symbol.Value(y, "SYMBOL_OPEN"));
					break;
				case "SYMBOL_TOTVAL":
					first = ParseSortValue(Symbol.Value(x, "SYMBOL_TOTVAL"));
					second = ParseSortValue(Symbol.Value(y, "SYMBOL_TOTVAL"));
					break;
				case "SYMBOL_CLOSE":
					first = ParseSortValue(Symbol.Value(x, "SYMBOL_CLOSE"));
					second = ParseSortValue(Symbol.Value(y, "SYMBOL_CLOSE"));
					break;
                case "SYMBOL_AVG":
                    first = ParseSortValue(Symbol.Value(x, "SYMBOL_AVG"));
                    second = ParseSortValue(Symbol.Value(y, "SYMBOL_AVG"));
                    break;
			}
			if (_so > 0)
				return (second.CompareTo(first));
		   
			return (first.CompareTo(second));
		}

		/// <summary>
		/// float.TryParse sets v to 0 when parsing fails, including for null; the value is parsed
		/// as float before widening, so digits beyond float precision are lost.
		/// </summary>
		private static double ParseSortValue(string s)
		{
			float v;
			float.TryParse(s, out v);
			return v;
		}

		private void tbl_RowSelectionChanged(int rowIndex)
		{
			// The list is shared and can change size, so an index outside it is ignored rather
			// than thrown on.
			if (rowIndex < 0 || SList.ScripList == null || SList.ScripList.Count <= 0 || rowIndex >= SList.ScripList.Count)
				return;
			int token = SList.ScripList[rowIndex];
            if (token > 0)
            {
                _cMenuSym.selectedToken = token;
                EventManager.Invoke("SymbolChanged", token);
            }
		}

		private void tbl_DoubleClick(int rowIndex)
		{
			if (rowIndex < 0 || SList.ScripList == null || SList.ScripList.Count <= 0 || rowIndex >= SList.ScripList.Count)
				return;
		    int token = SList.ScripList[rowIndex];
            ShowDetailQuote(token);
		}

	    private void ShowDetailQuote(int t)
	    {
	        if (!FeatureMaster.Accepted("DETAILEDQUOTE")) return;
	        WorkSpace.Manager.Create("FrmCTXDetailedView", t,WindowsBound.Get("FrmCTXDetailedView"));
	    }
		#endregion

		#region Event Management
        protected override void OnLoad(EventArgs e)
		{
            base.OnLoad(e);
			EventManager.Add("UpdateSymbol", UpdateScripList);
			EventManager.Add("UpdateScripList", UpdateScripList);
		}

		private void UpdateScripList(object obj)
		{
			string[] arguments = obj as string[];
		    // Any argument other than a two-element string array keeps the previous sector and
		    // type, so the title and the Dec check reuse them.
		    if (arguments != null && arguments.Length == 2)
		    {
		        _sec = arguments[0];
		        _type = arguments[1];
		    }
            // Invoke runs the call on the thread that owns the control's handle and waits for it
            // to finish.
            this.Invoke(new MethodInvoker(() => { TableInvalidate(); }));
			// Only the type string " - Dec" triggers a re-sort here; other updates only repaint.
			if(_type==" - Dec")
			{
				this.Invoke(new MethodInvoker(() => { sortforDec(_type); }));
			}
	    }

	    /// <summary>
	    /// Static because it reads only the shared list; an empty list shows a message, and a
	    /// dialog that is cancelled or returns an empty name stops before SymbolsSelection opens.
	    /// </summary>
	    public static void addtowatch()
	    {	
			List<int> ss = SList.ScripList;
		if(ss.Count <= 0)
			{
				ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
				return;
			}
	        SelectWatchListDialog wld = new SelectWatchListDialog(true);

            if (wld.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string slectedWlName = wld.SelectedWLName;
                if (slectedWlName == "")
                    return;
                SymbolsSelection SS = new SymbolsSelection(ss, slectedWlName);
                SS.ShowDialog();
            }
		}

	    private void sortforDec(string type)
	    {
	        Sorter sortr = new Sorter();
            if(_type == " - Dec")
            {
                // _so keeps this value, so later sorts through Compare stay in the non-reversed
                // order until the table supplies a new order.
                _so=-1;
            }
             sortr.InsertionSort(SList.ScripList, Compare);
			
		}

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Handlers are removed here, pairing the registration in OnLoad, so the event manager
            // no longer calls into a control without a handle.
            EventManager.Remove("UpdateSymbol", UpdateScripList);
            EventManager.Remove("UpdateScripList", UpdateScripList);
            if (LoginManager.IsOnDemandSubscribe)
            {
                BList.RemoveTradeFnOToken(SList.ScripList);
            }
            base.OnHandleDestroyed(e);
        }
		
		#endregion
        
		#region Operating table
		//for changing color
		private void tbl_PaintCell(PaintCellArgs e)
		{
			if (e.Row < 0 || SList.ScripList == null || SList.ScripList.Count <= 0 || e.Row >= SList.ScripList.Count)
				return;
            int token = SList.ScripList[e.Row];
            string s = Data.Symbol.Value(SList.ScripList[e.Row], e.ID);
	       
			// Change values starting with - get the down colour; others get the up colour unless
			// they start with 0.00 or NA, and every change value gets a % suffix.
			if (e.ID.StartsWith("SYMBOL_CHANGE"))
			{
				if (s.StartsWith("-"))
					e.TextColor = TableDefaults.ChangeDownColor;
				else 
				{
                    if (!s.StartsWith("0.00") && !s.StartsWith("NA"))
					    e.TextColor = TableDefaults.ChangeUpColor;
				}
				s = s + "%";
			}
            else if (e.ID == "HIGH")
			{
                s = Data.Symbol.Value(token, "SYMBOL_HIGH");
			}
            else if (e.ID == "LOW")
			{
                s = Data.Symbol.Value(token, "SYMBOL_LOW");
			}
            else if (e.ID == "OPEN")
			{
                s = Data.Symbol.Value(token, "SYMBOL_OPEN");
			}

            if (e.ID.StartsWith("SYMBOL_LOW"))
            {
                s = Data.Symbol.Value(SList.ScripList[e.Row], "SYMBOL_LOW");
            }
            if (e.ID.StartsWith("SYMBOL_HIGH"))
            {
                s = Data.Symbol.Value(SList.ScripList[e.Row], "SYMBOL_HIGH");
            }
            if (e.ID.StartsWith("SYMBOL_OPEN"))
            {
                s = Data.Symbol.Value(SList.ScripList[e.Row], "SYMBOL_OPEN");
            }
            // TOTVAL is reformatted as a whole number with group separators, e.g. 1234567.8
            // becomes 1,234,568 under an English culture; text that fails to parse shows as 0.
            if (e.ID.StartsWith("SYMBOL_TOTVAL"))
            {
                s = Data.Symbol.Value(SList.ScripList[e.Row], "SYMBOL_TOTVAL");
                double temp;
                double.TryParse(s, out temp);
                s = temp.ToString("N0");
            }
            if (e.ID.StartsWith("SYMBOL_CLOSE"))
            {
                s = Data.Symbol.Value(SList.ScripList[e.Row], "SYMBOL_CLOSE");
            }
            if (e.ID.StartsWith("SYMBOL_AVG"))
            {
                s = Data.Symbol.Value(SList.ScripList[e.Row], "SYMBOL_AVG");
            }

			e.CellValue = s;
		}
		//function to manage table
		private void TableInvalidate()
		{
			if (_tbl == null)
				return;
		    // The parent's title becomes the sector text followed by the type, for example the
		    // sector followed by " - Dec".
		    this.Parent.Text = _sec +_type;
			_tbl.RowCount = SList.ScripList.Count;
			_tbl.InvalidateTable();
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}
	}
}
