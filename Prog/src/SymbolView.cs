/*
 * Shows a symbol's peer group as a live table inside a WndFrame window. A constructor builds the
 * columns, subscribes to EventManager events and calls LoadSymbol, which fills _rowVector with the
 * peer tokens of the given token. The table holds no data of its own: tbl_PaintCell looks up each
 * cell's value and colours by row token every time it is repainted. Event handlers can arrive on
 * other threads, so they hop to the UI thread with Invoke before touching the table. In peer mode,
 * selecting a row broadcasts SymbolViewChanged, and every subscribed view, this one included,
 * reloads for that token. OnHandleDestroyed removes the same four subscriptions that InitProcess
 * adds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Controls;
using Core;
using Core.Table;
using System.ComponentModel;
using AppLogs;
using Data;
using ExData;
using Symbols;
using WL;

#pragma warning disable 1591

namespace Prog
{
	public class SymbolView : WndFrame
	{
		/// <summary>
		/// Set only by the two-argument constructor. When true, row selections are broadcast as
		/// SymbolViewChanged.
		/// </summary>
		private readonly bool ISPEERVIEW;
		/// <summary>
		/// Used only to ask whether a token has unusual volume when the total-volume cell is
		/// painted.
		/// </summary>
		private readonly SecCmenu _cMenuInd = new SecCmenu();
        private readonly SymCMenu _cMenuSym = new SymCMenu();

        /// <summary>
        /// Last painted price per token. The next paint of the price cell compares against it to
        /// choose the tick up or tick down colour.
        /// </summary>
        private readonly Dictionary<int, float> _pprice = new Dictionary<int, float>();
		
        /// <summary>
        /// Ordered list of tokens shown in the table. A table row index maps to a token through
        /// Token(rowIndex), and sorting reorders this list.
        /// </summary>
        private readonly RowVector _rowVector = new RowVector();
	    /// <summary>
	    /// Stays false until the form's Load event, so selection changes raised while the grid is
	    /// being built are ignored.
	    /// </summary>
	    private bool _isLoaded;
	    private Table _tbl;
		private TableManager _tm;
		/// <summary>
		/// Starts at 0, so LoadSymbol with a token that parses to 0 returns at once and leaves the
		/// table empty.
		/// </summary>
		private int _token;
	    /// <summary>
	    /// Sort column and order reapplied after each reload. They are overwritten whenever the
	    /// user clicks a column header.
	    /// </summary>
	    private string _scId = "ONE_YER_RET";
        private int _so = 1;


	    /// <summary>
	    /// Builds the compact six-column table. ISPEERVIEW stays false and no initial sort is
	    /// applied.
	    /// </summary>
	    public SymbolView(int t)
		{
           
			InitializeComponent();

			InitalizeTable2();
			InitProcess();
			LoadSymbol(t);
		}



        /// <summary>
        /// Builds the full peer table, loads the token, then applies the stored sort. The sort must
        /// come after LoadSymbol, because before that _rowVector is empty.
        /// </summary>
        public SymbolView(bool isSymView, int t)
		{
            
			ISPEERVIEW = isSymView;
			InitializeComponent();

			InitalizeTable();
			InitProcess();
			LoadSymbol(t);
        Inittbl_SortColumn();
		}

       /// <summary>
       /// Same wiring as InitalizeTable, but with fewer columns and without turning off
       /// FillLastColumn.
       /// </summary>
       private void InitalizeTable2()
		{
            var cols = new[]
						   {
							   new TableColumn("Ticker", 120, 0, true, false),
								new TableColumn("Series", 30, 1, true, false),
							   new TableColumn("Exchange", 15, 2, true, false),
							   new TableColumn("SYMBOL_TPRICE", 65, 3, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
							   new TableColumn("SYMBOL_TICK", 30, 4, true),
                               new TableColumn("SYMBOL_CHANGEPC", 65, 5, true, true)
                           };


			_tm = TableManagers.Get();
            _tbl = new Table(_tm, cols);
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.SortColumn += tbl_SortColumn;

            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _tbl.AllowRowSelect = true;
            AddTableControl(_tbl.Grid);
		}


        private void SymbolView_Load(object sender, EventArgs e)
        {
            _isLoaded = true;
        }


        /// <summary>
        /// Runs for both SymbolViewChanged and DetWspaceSymbolViewChanged. It always reapplies the
        /// stored sort with the numeric sort, whatever the stored column is.
        /// </summary>
        private void SymbolViewChanged(object obj)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SymbolViewChanged(obj)));
                return;
            }
            LoadSymbol(obj);
			Inittbl_SortColumn();
        }
		
		/// <summary>
		/// HighLightColor only triggers a repaint, because colours are worked out on every paint.
		/// </summary>
		private void InitProcess()
		{
			EventManager.Add("UpdateSymbol", UpdateSymbol);
			EventManager.Add("SymbolViewChanged", SymbolViewChanged);
			EventManager.Add("HighLightColor", UpdateSymbol);
            EventManager.Add("DetWspaceSymbolViewChanged", SymbolViewChanged);
		}
		
        private void InitalizeTable()
		{
			var cols = new[]
						 {
							 new TableColumn("Ticker", 100, 0, true, false),
							 new TableColumn("Token", 65, 1, false, false),
							 new TableColumn("Name", 150, 2, false, false),
							 new TableColumn("Series", 30, 3, true, false),
							 new TableColumn("Exchange", 15, 4, true, false),
							 new TableColumn("SYMBOL_TPRICE", 65, 5, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
							 new TableColumn("SYMBOL_VOLUME", 65, 6, true),
							 new TableColumn("SYMBOL_TICK", 30, 7, true),
							 new TableColumn("SYMBOL_CHANGE", 65, 8, true, true),
							 new TableColumn("SYMBOL_CHANGEPC", 65, 9, true, true),
							 new TableColumn("ONE_YER_RET", 65, 10, true, true),
							 new TableColumn("YER_TODATE_RET", 65, 11, true),
							 new TableColumn("MON_ONE_RET", 65, 12, true, true),
							 new TableColumn("DAY_FIVE_RET", 65, 13, true, true),
							 new TableColumn("SYM_PERATIO", 65, 14, true, true),
							 new TableColumn("SYMBOL_52HIGH", 65, 15, true, true),
							 new TableColumn("SYMBOL_52LOW", 65, 16, true, true),
							 new TableColumn("SYMBOL_AVG", 65, 17, true, true),
							 new TableColumn("SYMBOL_TOTVOL", 70, 18, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark)
						 };


			_tm = TableManagers.Get();
			_tbl = new Table(_tm, cols);
		    _tbl.PaintCell += tbl_PaintCell;
			_tbl.DoubleClick += tbl_DoubleClick;
            _tbl.SortColumn += tbl_SortColumn;
            
			_tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
			_tbl.FillLastColumn = false;
            _tbl.AllowRowSelect = true;

			AddTableControl(_tbl.Grid);
		}

        /// <summary>
        /// Stores the selected token on both the context menu and the table, so that menu commands
        /// act on that row.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (!_isLoaded)
            { return; }
            if (rowIndex < 0)
                return;

            var tokenSelected = _rowVector.Token(rowIndex);

            _cMenuSym.selectedToken = tokenSelected;
            _tbl.selectedToken = tokenSelected;
            if (ISPEERVIEW)
            {
                EventManager.Invoke("SymbolViewChanged", tokenSelected);
            }
        }

        /// <summary>
        /// Text columns use ASort and all others use NSort. If the column id is empty, _scId is
        /// still overwritten with it, so later calls to Inittbl_SortColumn skip sorting until a
        /// real column is clicked.
        /// </summary>
        private void tbl_SortColumn()
        {
            _scId = _tbl.SortColumnId;
            if (_scId == null || _scId.Trim() == "")
            {
                return;
            }
            _so = _tbl.SortOrderColumn;
            if (_scId == "Ticker"
                || _scId == "Name"
                || _scId == "Series"
                || _scId == "Exchange")
            {
                _rowVector.ASort(_scId, _so);
            }
            else
            {
                _rowVector.NSort(_scId, _so);
            }
           
        }

        /// <summary>
        /// Nothing happens when no sort column is stored. Otherwise the rows are reordered and a
        /// repaint is forced so the new order shows.
        /// </summary>
        private void Inittbl_SortColumn()
        {
            if (_scId == null || _scId.Trim() == "")
            {
                return;
            }
            _rowVector.NSort(_scId, _so);
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Passes the row's token to the context menu's double-click action. Clicks are ignored on
        /// empty tables and negative rows.
        /// </summary>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _rowVector == null || _rowVector.Count == 0)
                return;

        	var token = _rowVector.Token(rowIndex);
            
            _cMenuSym.DoubleClickEvent(token);
        }

		/// <summary>
		/// Both paths only invalidate the table. New values are read in tbl_PaintCell.
		/// </summary>
		private void UpdateSymbol(object obj)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() =>
							   {
								   _tbl.InvalidateTable();
							   }));
				return;
			}
			
			_tbl.InvalidateTable();
		}
		


		/// <summary>
		/// Reloads the view for a new token. Text that does not parse becomes 0. A token equal to
		/// the current one returns without reloading, so repeated broadcasts of the same token cost
		/// nothing. Otherwise the old rows are cleared, the market id and peer group are looked up,
		/// and the peer list is registered for data before the table is resized.
		/// </summary>
		private void LoadSymbol(object tt)
		{
			try
			{
				var ttoken = 0;
				int.TryParse(tt.ToString(), out ttoken);
	            if (_token == ttoken)
	            {
					return;
	            }
				
	            _token = ttoken;

				_rowVector.ClearTokens();


				var marketId = Symbols.Symbols.MarketID(_token);
				var peerGroupId = Symbols.Symbols.PeerGroupId(marketId, _token);
				var tokens = Symbols.Symbols.PeerGroupList(marketId, peerGroupId);
				// The caption combines the market name and symbol name of the requested token, not
				// of the peers.
				CaptionText = "Peer Group for - " + Symbols.Symbols.MarketName(_token) + "." + Symbols.Symbols.Name(_token);

				DataParseSnap.AddOnDemandFnOTokens(tokens);
				DataParseSnap.BestAddTokens(tokens);

				// An empty or missing peer list still resizes the table to the now-cleared row
				// vector, so the rows from the previous token disappear.
				if (tokens == null
					|| tokens.Count == 0)
				{
					if (InvokeRequired)
					{
						Invoke(new MethodInvoker(() =>
						{
							_tbl.RowCount = _rowVector.Count;
							_tbl.InvalidateTable();
						}));

						return;
					}

				    _tbl.RowCount = _rowVector.Count;
				    _tbl.InvalidateTable();
					return;
				}


				foreach (var t in tokens)
				{
					// Zero tokens in the peer list are skipped.
					if (t == 0)
						continue;

					_rowVector.Add(t);
				}

				if (InvokeRequired)
				{
					Invoke(new MethodInvoker(() =>
					{
						_tbl.RowCount = _rowVector.Count;
						_tbl.InvalidateTable();
					}));

					return;
				}

			    _tbl.RowCount = _rowVector.Count;
			    _tbl.InvalidateTable();
			}
			catch (Exception ex)
			{
				Logs.Write(ex, "Symbol View");
			}
		}
		
        /// <summary>
        /// Computes the text and colours for one cell from the row's token. It is called on every
        /// repaint, so it must stay cheap.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
		{
			if (_rowVector == null
				|| _rowVector.Count == 0)
			{
				return;
			}
			
			var symbolToken = _rowVector.Token(e.Row);
			float _changePer;
			float.TryParse(Symbol.Value(symbolToken, "SYMBOL_CHANGEPC"), out _changePer);

			if (e.ID == "Ticker"
				|| e.ID == "Name")
			{
				// Threshold colouring applies only to EQ series with a nonzero change other than
				// -100. The highs are tested before the lows. For example, with ChgPerHigh 5 and
				// ChgPerHigh2 2, a change of 3 gets ChgHighColor2 and a change of 6 gets
				// ChgHighColor.
				if (_changePer != 0 && _changePer != -100 && Symbol.Value(symbolToken,"series")=="EQ")
				{
					if (_changePer >= double.Parse(LoginManager.ChgPerHigh))
					{
						e.FillColor = LoginManager.ChgHighColor;
					}
					else if (_changePer >= double.Parse(LoginManager.ChgPerHigh2))
					{
						e.FillColor = LoginManager.ChgHighColor2;
					}
					else if (_changePer <= double.Parse(LoginManager.ChgPerLow2))
					{
						e.FillColor = LoginManager.ChgLowColor2;
					}
					else if (_changePer <= double.Parse(LoginManager.ChgPerLow))
					{
						e.FillColor = LoginManager.ChgLowColor;
					}
				}
				

                // The price band overrides the threshold colour. With a band of "5", a change of
                // 5.2 paints LightGreen and -5.2 paints Salmon. A band of "-" or an empty band is
                // ignored.
                string _priceBand = LiveScannerData.GetPriceBand(symbolToken);
                if (_priceBand != "-" && _priceBand != "")
                {
                    if (_changePer >= double.Parse(_priceBand))
					{
                        e.FillColor = Color.LightGreen;
					}
                    else if (_changePer <= -(double.Parse(_priceBand)))
					{
                        e.FillColor = Color.Salmon;
					}
				}
			}

            // The return columns format the parsed value with two decimals and a percent sign. A
            // value that does not parse shows as 0.00%.
            float value = 0;
            string cellValue;
			switch (e.ID)
			{
                case "ONE_YER_RET":
                    float.TryParse(LiveScannerData.GetOYReturn(symbolToken), out value);
                    cellValue = value.ToString("N2") + "%";
                    break;
                case "DAY_FIVE_RET":
                    float.TryParse(LiveScannerData.GetD5Return(symbolToken), out value);
                    cellValue = value.ToString("N2") + "%";
                    break;
                case "MON_ONE_RET":
                    float.TryParse(LiveScannerData.GetMonth1Return(symbolToken), out value);
                    cellValue = value.ToString("N2") + "%";
                    break;
                case "YER_TODATE_RET":
                    float.TryParse(LiveScannerData.GetYTDReturn(symbolToken), out value);
                    cellValue = value.ToString("N2") + "%";
                    break;
                case "SYMBOL_52HIGH":
                    cellValue = LiveScannerData.GetW52High(symbolToken);
					if (cellValue == "-")
					{
                        cellValue = "NA";
					}
                    break;
                case "SYMBOL_52LOW":
                    cellValue = LiveScannerData.GetW52Low(symbolToken);
					if (cellValue == "-")
					{
						cellValue = "NA";
					}
                    break;
                case "SYM_PERATIO":
				    // A P/E ratio is shown only when EPS parses to a nonzero number. Otherwise the
				    // cell shows NA.
				    double _eps;
					double.TryParse(LiveScannerData.GetEPSValue(symbolToken), out _eps);
				    if (_eps != 0)
				    {
				        var peRatio = LiveScannerData.GetPERatio(symbolToken);
				        cellValue = peRatio == "-" ? "NA" : peRatio;
				    }
				    else
				    {
				        cellValue = "NA";
				    }
				    break;
                // Unusual volume turns the text blue. Any value other than NA is reformatted with
                // digit grouping, and a value that does not parse shows as 0.
                case "SYMBOL_TOTVOL":
                    {
                        cellValue =Symbol.Value(symbolToken, e.ID);
                        if (_cMenuInd.isunusual(symbolToken))
                            e.TextColor = Color.Blue;
                        if (cellValue != "NA")
                        {
                            long nVol;
                            long.TryParse(cellValue, out nVol);
                            cellValue = nVol.ToString("N0");
                        }
                    }
                    break;
                default:
                    cellValue = Symbol.Value(symbolToken, e.ID);
                    break;
			}
          // If the symbol's price is zero or below, these columns are forced to 0.00. Text
          // starting with a minus sign gets the down colour. Text such as 0.00% or NA keeps the
          // default colour.
          if (e.ID.StartsWith("SYMBOL_CHANGE")
              || e.ID == "ONE_YER_RET"
              || e.ID == "YER_TODATE_RET"
              || e.ID == "DAY_FIVE_RET"
              || e.ID == "MON_ONE_RET")
          {
              float sval;float.TryParse(Symbol.Value(symbolToken, "SYMBOL_TPRICE"), out sval);
              if (sval <= 0)
                  cellValue = "0.00";
              if (cellValue.StartsWith("-"))
                  e.TextColor = TableDefaults.ChangeDownColor;
              else if (!cellValue.StartsWith("0.00") && !cellValue.StartsWith("NA"))
                  e.TextColor = TableDefaults.ChangeUpColor;
           }
          // The first paint of a token stores its price against a previous value of 0, so any
          // positive price shows as a tick up. A later repaint with an unchanged price sets no
          // colour. For example, a price of 100.5 followed by 101 paints TickUp.
          if (e.ID == "SYMBOL_TPRICE")
            {
                float cValue;
                var pValue = 0f;
                float.TryParse(cellValue, out cValue);
                if (_pprice.ContainsKey(symbolToken))
                {
                    pValue = _pprice[symbolToken];
                    _pprice[symbolToken] = cValue;
                }
                else
                {
                    _pprice.Add(symbolToken, cValue);
                }
                
                if (cValue > pValue)
                {
                    e.FillColor = TableDefaults.TickUp;
                    e.TextColor = Color.White;
                }
                else if (cValue < pValue)
                {
                    e.FillColor = TableDefaults.TickDown;
                    e.TextColor = Color.White;
                }
            }
			e.CellValue = cellValue;
		}

        /// <summary>
        /// Releases the table's tokens from BList and removes every subscription added in
        /// InitProcess. Without this, destroyed views would keep receiving events.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            BList.RemoveTradeFnOToken(_rowVector.Tokens);
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            EventManager.Remove("SymbolViewChanged", SymbolViewChanged);
            EventManager.Remove("HighLightColor", UpdateSymbol);
            EventManager.Remove("DetWspaceSymbolViewChanged", SymbolViewChanged);
            base.OnHandleDestroyed(e);
        }
		
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		
		#region Windows Form Designer generated code

        private IContainer components;

	    /// <summary>
	    ///Required method for Designer support - do not modify
	    ///the contents of this method with the code editor
	    ///</summary>
	    private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // SymbolView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SymbolView";
            this.Load += new System.EventHandler(this.SymbolView_Load);
            this.ResumeLayout(false);

		}

		#endregion
	}



    /// <summary>
    /// Pairs a colour with a font. The default constructor gives white with no font.
    /// </summary>
    internal class ColorFont
    {
        public Color color;
        public Font font;

        public ColorFont()
        {
            font = null;
            color = Color.White;
        }

        public ColorFont(Font f, Color c)
        {
            font = f;
            color = c;
        }
    }

    /// <summary>
    /// Wraps a single symbol id.
    /// </summary>
    public struct RowItem
    {
        public int SymbolId;

        public RowItem(int symbolId)
        {
            SymbolId = symbolId;
        }
    }
}
