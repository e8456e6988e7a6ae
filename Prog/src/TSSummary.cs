/*
 * Shows a live time-and-sales summary for one symbol token: a strip of day values (open, close,
 * high, low, total volume, last price) and a grid with one row per traded price, its summed volume
 * and its latest time. Constructors register the token with Trades and subscribe UpdateSTS to
 * "TickQuery". A matching tick runs TSUpdate on the UI thread, which, under _locker, refreshes the
 * labels, rebuilds the table from Trades and sets the grid's row count. The grid pulls cell text
 * on paint through tbl_PaintCell under the same lock. ChangeSymbol swaps the registered token, and
 * OnHandleDestroyed unsubscribes and releases it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Core.Table;
using Data;
using TQData;
using Trades = TQData.Trades;
using AppLogs;
using SDlg;

namespace Prog
{
	/// <summary>
	/// Displays the T & S Summary
	/// </summary>
	public class TSSummary : WndFrame
	{		
		#region Private Variables
		/// <summary>
		/// Each TSSummary instance owns its table; GetTSSum returns the table most recently refilled.
		/// </summary>
		private DataTable _dtSymbol;
		/// <summary>
		/// Static, so shared by every instance; null until some instance first runs FillDT.
		/// </summary>
		private static DataTable _lastDtSymbol;
		/// <summary>
		/// DefaultView of _dtSymbol, sorted by price descending in FillDT; tbl_PaintCell indexes
		/// rows through it, so the grid lists the highest price first.
		/// </summary>
		private DataView _dv;
		private DataRow _ndr;

		public Table Tbl;
		public TableManager Tm;
		/// <summary>
		/// Zero means no symbol; UpdateSTS ignores ids of zero or below, and ChangeSymbol refuses
		/// them.
		/// </summary>
		public int Token;
		/// <summary>
		/// Null except from the three-argument constructor; OnSelectSymbol pushes its caption text
		/// here only when set.
		/// </summary>
		private readonly FrmCTXTSSummary _ftsForm;
		private readonly bool _colfill;

		private CLabel lblDLow;
		private CLabel lblLow;
		private CLabel lblDLTPrice;
		private CLabel lblDVol;
		private CLabel lblDHigh;
		private CLabel lblDClose;
		private CLabel lblDopen;
		private CLabel lblVol;
		private CLabel lblHigh;
		private CLabel lblClose;
		private CLabel lblOpen;
		private CTableLayoutPanel tlTop;
		private CPanel pnlTable;
		private CLabel lblLTPrice;
		private LinkLabel lblGraph;
		private IContainer components;

        /// <summary>
        /// Guards _dtSymbol and _dv between TSUpdate and tbl_PaintCell.
        /// </summary>
        private readonly object _locker = new object();
		/// <summary>
		/// Column ids match the DataTable column names, because tbl_PaintCell uses e.ID directly as
		/// the row key.
		/// </summary>
		private readonly TableColumn[] _col =
		{
			new TableColumn("SYMBOL_TPRICE", 80, 0, true, true,
			TableDefaults.PriceLight, TableDefaults.PriceDark),
			new TableColumn("SYMBOL_VOLUME", 100, 1, true, true),
			new TableColumn("SYMBOL_TIME", 100, 2, true, true)
		};		
		#endregion

		#region Constructors
		/// <summary>
		/// Token stays 0 here, so no trades are loaded until ChangeSymbol is called.
		/// </summary>
		public TSSummary()
		{
			InitializeComponent();			           
			ToolBarVisible = true;
			InitalizeTable();
		    CaptionText = Strings.Strings.Get("TSSUMMARY");
		}

        /// <summary>
        /// This leaves _colfill false and _ftsForm null.
        /// </summary>
        public TSSummary(int tok)
        {
            Init(tok);
        }

	    public TSSummary(int tok, FrmCTXTSSummary form, bool colfill)
	    {
	        // This is set before Init because InitalizeTable reads it into FillLastColumn.
	        _colfill = colfill;
	        Init(tok);
	        _ftsForm = form;
	    }

	    /// <summary>
	    /// InitializeComponent must run first because InitalizeTable writes to the designer labels
	    /// and pnlTable. Token must be set before InitalizeTable, which registers it with Trades.
	    /// </summary>
	    void Init(int tok)
		{
		    InitializeComponent();

            Token = tok;
			InitalizeTable();
			ToolBarVisible = true;
			// This fills the labels and grid at once instead of waiting for the first tick.
			TSUpdate();
		    // Series "XX" is captioned by name, and all others by ticker.
		    string id = Symbols.Symbols.Series(Token) == "XX" ? Symbols.Symbols.Name(Token) : Symbols.Symbols.Ticker(Token);
            CaptionText = "T & S SUMMARY - " + id;
		}


		#endregion

		#region Private Functions
        /// <summary>
        /// Each call adds another UpdateSTS subscription. OnHandleDestroyed removes it.
        /// </summary>
        private void InitalizeTable()
		{
			InitTexts();
			// The manager is looked up by the runtime type name, here "TSSummary".
			Tm = TableManagers.Get(GetType().Name);
			Tbl = new Table(Tm, _col);
			Tbl.PaintCell += tbl_PaintCell;
		    Tbl.FillLastColumn = _colfill;
			pnlTable.Controls.Add(Tbl.Grid);
			Dock = DockStyle.Fill;
            Trades.InitToken(Token);
            Trades.AddTqToken(Token + "");
		    EventManager.Add("TickQuery", UpdateSTS);
            AddToolBarItems(MkToolBar());
        
            Logs.WriteFeatureCount("TSSUMMARY");
        }

        /// <summary>
        /// All values come from Symbol.Value as display strings and are shown unparsed. High gets a
        /// green background and low a red one.
        /// </summary>
        private void SetValue()
        {
			lblDopen.Text = Symbol.Value(Token, "SYMBOL_OPEN");
		    lblDClose.Text = Symbol.Value(Token, "SYMBOL_CLOSE");
		    lblDHigh.Text = Symbol.Value(Token, "SYMBOL_HIGH");
		    lblDHigh.BackColor = Color.FromArgb(0, 221, 0);
		    lblDLow.Text = Symbol.Value(Token, "SYMBOL_LOW");
		    lblDLow.BackColor = Color.FromArgb(255, 62, 62);
		    lblDVol.Text = Symbol.Value(Token, "SYMBOL_TOTVOL");
		    lblDVol.BackColor = TableDefaults.VolumeDark;
		    lblDVol.ForeColor = Color.Blue;

		    string tprice = Symbol.Value(Token, "SYMBOL_TPRICE");
            // "+" and "-" get an arrow and colour. Any other tick value shows the bare price in
            // black.
            switch (Symbol.Value(Token, "SYMBOL_TICK"))
            {
                case "+":
                    lblDLTPrice.Text = @"▲ " + tprice;
                    lblDLTPrice.ForeColor = Color.Green;
                    break;
                case "-":
                    lblDLTPrice.Text = @"▼ " + tprice;
                    lblDLTPrice.ForeColor = Color.Red;
                    break;
                default:
                    lblDLTPrice.Text = Symbol.Value(Token, "SYMBOL_TPRICE");
                    lblDLTPrice.ForeColor = Color.Black;
                    break;
            }
            lblDLTPrice.BackColor = TableDefaults.PriceDark;
        }

        private void InitTexts()
        {
        	lblOpen.Text = Strings.Strings.Get("OPEN");
        	lblClose.Text = Strings.Strings.Get("CLOSE");
        	lblHigh.Text = Strings.Strings.Get("HIGH");
        	lblLow.Text = Strings.Strings.Get("LOW");
        	lblVol.Text = Strings.Strings.Get("SYMBOL_TOTVOL");
            lblLTPrice.Text = Strings.Strings.Get("SYM_LTPRICE");
            lblGraph.Text = Strings.Strings.Get("VIEWGRAPH");
        }

		/// <summary>
		/// Returns early until the first FillDT has created the table.
		/// </summary>
		private void tbl_PaintCell(PaintCellArgs e)
		{
            if(_dtSymbol == null)return;
			// This takes the same lock as TSUpdate, so a cell is never read while the table is
			// cleared and refilled.
			lock (_locker)
			{

			    switch (e.ID)
			    {
			        case "SYMBOL_TPRICE":
			            // The stored Single is turned into text and reparsed as Double before the
			            // symbol's price format is applied. For example, a format of "0.00" would
			            // show 101.5 as "101.50".
			            e.CellValue = Double.Parse(_dv[e.Row][e.ID] + "").ToString(Symbols.Symbols.PriceFormatString(Token));
			            break;
			        case "SYMBOL_VOLUME":
			            e.CellValue = _dv[e.Row][e.ID].ToString();
			            break;
			        default:
			            e.CellValue = _dv[e.Row][e.ID].ToString();
			            break;
			    }
			}
		}

        /// <summary>
        /// Tick events for every symbol arrive here. Text that does not parse leaves id at 0 and is
        /// ignored, as is any other token.
        /// </summary>
        void UpdateSTS(object obj)
        {
            // Invoke blocks the event thread until TSUpdate has finished on the UI thread.
            int id;
			int.TryParse(obj.ToString(), out id);

            if (Token != id || id <= 0) return;

            // Events can come from another thread, and labels and grid may only be touched on the
            // UI thread.
            if (InvokeRequired)
                Invoke(new MethodInvoker(delegate
                                             {
                                                 TSUpdate();
                                             })
                    );
            else
                TSUpdate();
        }

        /// <summary>
        /// Any exception is logged and swallowed; the window then keeps what it last painted.
        /// </summary>
        void TSUpdate()
        {
            try
            {
				lock (_locker)
				{
					SetValue();
					FillDT();
					// RowCount is set inside the lock so the grid never asks for a row index past
					// the refilled table.
					Tbl.RowCount = _dtSymbol.Rows.Count;
				}
				// The repaint runs later on the UI thread through tbl_PaintCell, which takes the
				// lock again, so invalidating outside the lock is enough.
				Tbl.Grid.Invalidate();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

		/// <summary>
		/// Rebuilds the per-price summary from every trade held for Token. Rows are cleared first,
		/// so repeated updates never double-count. Trades at the same price merge into one row:
		/// 101.5 x 200 and then 101.5 x 300 give one row of 500, with the second trade's time.
		/// </summary>
		void FillDT()
		{
            // The table is created lazily on the first fill, with columns from PopulateDT.
            if (_dtSymbol == null)
            {
                _dtSymbol = new DataTable();
                PopulateDT();
            }
		    _lastDtSymbol = _dtSymbol;
		    _dtSymbol.Rows.Clear();

		    // Trades are read by index from 0 to Count minus 1, so each call rescans the token's
		    // whole history.
		    int nSize = Trades.Count(Token);
		    string price, vol, time;
		    for (int i = 0; i < nSize; i++)
		    {
		        // Commas are stripped from the price as well, so a value like "1,234.5" parses in
		        // Double.Parse.
		        price = Trades.Value(Token, i, "SYMBOL_TPRICE").Replace(",", "");
		        vol = Trades.Value(Token, i, "SYMBOL_VOLUME").Replace(",", "");
		        time = Trades.Value(Token, i, "SYMBOL_TIME").Replace(",", "");
		        try
		        {
		            _dv = _dtSymbol.DefaultView;
		            // Find searches on the sort key, so Sort must be set on SYMBOL_TPRICE before
		            // Find is called.
		            _dv.Sort = "SYMBOL_TPRICE DESC";
		            // Find returns the view index of the row whose sort key equals the price, or
		            // -1 if no row has it.
		            int index = _dv.Find(Double.Parse(price));
		            if (index != -1)
		            {
		                // Volume is stored as text and summed as Int64. Commas were stripped above
		                // so that a value like "1,200" converts.
		                _dv[index]["SYMBOL_VOLUME"] = Convert.ToString(Convert.ToInt64(_dv[index]["SYMBOL_VOLUME"]) + Convert.ToInt64(vol));
		                _dv[index]["SYMBOL_TIME"] = time;
		                // This commits the edit so the view's Find index reflects the new values
		                // before the next trade is matched.
		                _dtSymbol.AcceptChanges();
		            }
		            else
		            {
		                _ndr = _dtSymbol.NewRow();
		                _ndr["SYMBOL_TPRICE"] = price;
		                _ndr["SYMBOL_VOLUME"] = vol;
		                _ndr["SYMBOL_TIME"] = time;
		                _dtSymbol.Rows.Add(_ndr);
		            }
		        }
		        catch (Exception ex)
		        {
		            // A trade that fails to parse or convert is logged and skipped, and the loop
		            // goes on with the next one.
		            Logs.Write(ex);
		        }
		    }
		}

        /// <summary>
        /// Only the price is typed; volume and time are text. Because of this, the price sort is
        /// numeric, while volume is summed by converting it each time.
        /// </summary>
        private void PopulateDT()
		{
			// The price column is Single, and Find compares the parsed price against this column.
			DataColumn dcTPrice = new DataColumn("SYMBOL_TPRICE", Type.GetType("System.Single"));
			DataColumn dcVol = new DataColumn("SYMBOL_VOLUME", Type.GetType("System.String"));
			DataColumn dcTime = new DataColumn("SYMBOL_TIME", Type.GetType("System.String"));
			_dtSymbol.Columns.AddRange(new[] { dcTPrice, dcVol, dcTime});
		}

		#endregion

		#region Public Functions

		/// <summary>
		/// Change the symbol to be displayed in this window
		/// </summary>
        public void ChangeSymbol(int tok)
        {
            // A non-positive token or the current one is ignored, so the feed is not
            // re-registered.
            if (tok <= 0 || tok == Token) return;
            // The old token is released before switching so its trades stop being tracked.
            Trades.RemoveToken(Token);
            Token = tok;
			Trades.InitToken(Token);
            Trades.AddTqToken(Token + "");
            TSUpdate();
            Tbl.InvalidateTable();
        }

        /// <summary>
        /// "BARCHT" opens the chart through SelectSymbol; "PICKER" opens the symbol dialog through
        /// OnSelectSymbol.
        /// </summary>
        ToolStripItem[] MkToolBar()
		{
			List<ToolStripItem> ltItem = new List<ToolStripItem>();
			CToolButton btn = new CToolButton("BARCHT", "TIMESUMMARY", NullEventSource.Source);
			btn.Click += SelectSymbol;
			ltItem.Add(btn);
			
			btn = new CToolButton("PICKER", "SYMBOLSELECTOR", NullEventSource.Source);
			btn.Click += OnSelectSymbol;
			ltItem.Add(btn);
			
			return ltItem.ToArray();
		}

		/// <summary>
		/// After the parameterless constructor, _dtSymbol stays null until ChangeSymbol runs a
		/// first fill.
		/// </summary>
		void SelectSymbol(object sender, EventArgs e)
		{
            // The chart is passed this window's own table together with the current token.
            WorkSpace.Manager.Create("TSSummaryChart", new object[] { _dtSymbol, Token }, WindowsBound.Get("FrmTsscharting"));
		}

		/// <summary>
		/// Captions are refreshed even when the dialog is cancelled. The host form's text adds the
		/// market name and uses the name for series "XX".
		/// </summary>
		void OnSelectSymbol(object sender, EventArgs e)
		{
			SymbolsSelectionDialog selectSymbolDlg = SymbolsSelectionDialog.Instance(true);
			if (selectSymbolDlg.ShowDialog() == DialogResult.OK)
			{
				ChangeSymbol(selectSymbolDlg.Token);
			}
            string id = Symbols.Symbols.Series(Token) == "XX" ? Symbols.Symbols.Name(Token) : Symbols.Symbols.Ticker(Token);
		    string text = Strings.Strings.Get("TSSUMMARY") + " - " + Symbols.Symbols.MarketName(Token) + "." + id;
			if(_ftsForm != null) _ftsForm.Settext = text;
		    SetCaption();
		}

	    /// <summary>
	    /// May return null if no instance has filled a table yet.
	    /// </summary>
	    public static DataTable GetTSSum()
        {
            return _lastDtSymbol;
        }

	    /// <summary>
	    /// Uses the ticker for every series, unlike Init, which uses the name for series "XX".
	    /// </summary>
	    void SetCaption()
	    {
			string text = Strings.Strings.Get("TSSUMMARY") + " - " + Symbols.Symbols.Ticker(Token);
	    	CaptionText = text;
	    }
		protected override void OnHandleDestroyed(EventArgs e)
		{
            // The handler is unsubscribed so later ticks do not Invoke on a destroyed handle.
            EventManager.Remove("TickQuery", UpdateSTS);
            // Releases the token so Trades stops tracking it for this window.
            Trades.RemoveToken(Token);
			base.OnHandleDestroyed(e);
		}

        #endregion

		#region Designer

		/// <summary>
		/// tlTop docks at the bottom with six columns that alternate fixed-width captions and
		/// percent-width values, and rows of 17, 17 and 1 pixels. The last row holds the hidden
		/// lblGraph. pnlTable fills the remaining space and hosts the grid.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.lblDLow = new CLabel();
			this.lblLow = new CLabel();
			this.lblDLTPrice = new CLabel();
			this.lblDVol = new CLabel();
			this.lblDHigh = new CLabel();
			this.lblDClose = new CLabel();
			this.lblDopen = new CLabel();
			this.lblLTPrice = new CLabel();
			this.lblVol = new CLabel();
			this.lblHigh = new CLabel();
			this.lblClose = new CLabel();
			this.lblOpen = new CLabel();
			this.tlTop = new CTableLayoutPanel(this.components);
			this.lblGraph = new LinkLabel();
			this.pnlTable = new CPanel();
			this.tlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// ToolBarContainer
			// 
			this.ToolBarContainer.Size = new Size(314, 30);
			// 
			// TableContainer
			// 
			this.TableContainer.Location = new Point(0, 30);
			this.TableContainer.Size = new Size(314, 351);
			// 
			// lblDLow
			// 
			this.lblDLow.AutoSize = true;
			this.lblDLow.Dock = DockStyle.Fill;
			this.lblDLow.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblDLow.Location = new Point(138, 21);
			this.lblDLow.Margin = new Padding(0);
			this.lblDLow.Name = "lblDLow";
			this.lblDLow.Size = new Size(55, 17);
			this.lblDLow.TabIndex = 45;
			this.lblDLow.Text = "0";
			this.lblDLow.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblLow
			// 
			this.lblLow.Anchor = AnchorStyles.Right;
			this.lblLow.AutoSize = true;
			this.lblLow.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblLow.Location = new Point(105, 22);
			this.lblLow.Margin = new Padding(0);
			this.lblLow.Name = "lblLow";
			this.lblLow.Size = new Size(31, 14);
			this.lblLow.TabIndex = 39;
			this.lblLow.Text = "Low";
			this.lblLow.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblDLTPrice
			// 
			this.lblDLTPrice.AutoSize = true;
			this.lblDLTPrice.Dock = DockStyle.Fill;
			this.lblDLTPrice.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblDLTPrice.Location = new Point(257, 2);
			this.lblDLTPrice.Margin = new Padding(0);
			this.lblDLTPrice.Name = "lblDLTPrice";
			this.lblDLTPrice.Size = new Size(55, 17);
			this.lblDLTPrice.TabIndex = 47;
			this.lblDLTPrice.Text = "0";
			this.lblDLTPrice.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblDVol
			// 
			this.lblDVol.AutoSize = true;
			this.lblDVol.Dock = DockStyle.Fill;
			this.lblDVol.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblDVol.Location = new Point(257, 21);
			this.lblDVol.Margin = new Padding(0);
			this.lblDVol.Name = "lblDVol";
			this.lblDVol.Size = new Size(55, 17);
			this.lblDVol.TabIndex = 46;
			this.lblDVol.Text = "0";
			this.lblDVol.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblDHigh
			// 
			this.lblDHigh.AutoSize = true;
			this.lblDHigh.Dock = DockStyle.Fill;
			this.lblDHigh.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblDHigh.Location = new Point(138, 2);
			this.lblDHigh.Margin = new Padding(0);
			this.lblDHigh.Name = "lblDHigh";
			this.lblDHigh.Size = new Size(55, 17);
			this.lblDHigh.TabIndex = 44;
			this.lblDHigh.Text = "0";
			this.lblDHigh.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblDClose
			// 
			this.lblDClose.AutoSize = true;
			this.lblDClose.Dock = DockStyle.Fill;
			this.lblDClose.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblDClose.Location = new Point(44, 21);
			this.lblDClose.Margin = new Padding(0);
			this.lblDClose.Name = "lblDClose";
			this.lblDClose.Size = new Size(55, 17);
			this.lblDClose.TabIndex = 43;
			this.lblDClose.Text = "0";
			this.lblDClose.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblDopen
			// 
			this.lblDopen.AutoSize = true;
			this.lblDopen.Dock = DockStyle.Fill;
			this.lblDopen.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblDopen.Location = new Point(44, 2);
			this.lblDopen.Margin = new Padding(0);
			this.lblDopen.Name = "lblDopen";
			this.lblDopen.Size = new Size(55, 17);
			this.lblDopen.TabIndex = 42;
			this.lblDopen.Text = "0";
			this.lblDopen.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblLTPrice
			// 
			this.lblLTPrice.Anchor = AnchorStyles.Right;
			this.lblLTPrice.AutoSize = true;
			this.lblLTPrice.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblLTPrice.Location = new Point(200, 3);
			this.lblLTPrice.Margin = new Padding(0);
			this.lblLTPrice.Name = "lblLTPrice";
			this.lblLTPrice.Size = new Size(55, 14);
			this.lblLTPrice.TabIndex = 41;
			this.lblLTPrice.Text = "L T Price";
			this.lblLTPrice.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblVol
			// 
			this.lblVol.Anchor = AnchorStyles.Right;
			this.lblVol.AutoSize = true;
			this.lblVol.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblVol.Location = new Point(197, 22);
			this.lblVol.Margin = new Padding(0);
			this.lblVol.Name = "lblVol";
			this.lblVol.Size = new Size(58, 14);
			this.lblVol.TabIndex = 40;
			this.lblVol.Text = "T.Volume";
			this.lblVol.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblHigh
			// 
			this.lblHigh.Anchor = AnchorStyles.Right;
			this.lblHigh.AutoSize = true;
			this.lblHigh.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblHigh.Location = new Point(105, 3);
			this.lblHigh.Margin = new Padding(0);
			this.lblHigh.Name = "lblHigh";
			this.lblHigh.Size = new Size(31, 14);
			this.lblHigh.TabIndex = 38;
			this.lblHigh.Text = "High";
			this.lblHigh.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblClose
			// 
			this.lblClose.Anchor = AnchorStyles.Right;
			this.lblClose.AutoSize = true;
			this.lblClose.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblClose.Location = new Point(3, 22);
			this.lblClose.Margin = new Padding(0);
			this.lblClose.Name = "lblClose";
			this.lblClose.Size = new Size(39, 14);
			this.lblClose.TabIndex = 37;
			this.lblClose.Text = "Close";
			this.lblClose.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblOpen
			// 
			this.lblOpen.Anchor = AnchorStyles.Right;
			this.lblOpen.AutoSize = true;
			this.lblOpen.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblOpen.Location = new Point(6, 3);
			this.lblOpen.Margin = new Padding(0);
			this.lblOpen.Name = "lblOpen";
			this.lblOpen.Size = new Size(36, 14);
			this.lblOpen.TabIndex = 36;
			this.lblOpen.Text = "Open";
			this.lblOpen.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// tlTop
			// 
			this.tlTop.CellBorderStyle = TableLayoutPanelCellBorderStyle.Outset;
			this.tlTop.ColumnCount = 6;
			this.tlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
			this.tlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
			this.tlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35F));
			this.tlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
			this.tlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
			this.tlTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
			this.tlTop.Controls.Add(this.lblOpen, 0, 0);
			this.tlTop.Controls.Add(this.lblClose, 0, 1);
			this.tlTop.Controls.Add(this.lblLow, 2, 1);
			this.tlTop.Controls.Add(this.lblDClose, 1, 1);
			this.tlTop.Controls.Add(this.lblDLow, 3, 1);
			this.tlTop.Controls.Add(this.lblDopen, 1, 0);
			this.tlTop.Controls.Add(this.lblHigh, 2, 0);
			this.tlTop.Controls.Add(this.lblDHigh, 3, 0);
			this.tlTop.Controls.Add(this.lblGraph, 0, 2);
			this.tlTop.Controls.Add(this.lblLTPrice, 4, 0);
			this.tlTop.Controls.Add(this.lblVol, 4, 1);
			this.tlTop.Controls.Add(this.lblDVol, 5, 1);
			this.tlTop.Controls.Add(this.lblDLTPrice, 5, 0);
			this.tlTop.Dock = DockStyle.Bottom;
			this.tlTop.Location = new Point(0, 342);
			this.tlTop.Margin = new Padding(0);
			// Mono scales the strip's height by AutoScaleDimensions (39 to 33 px) but not its absolute
			// rows, which cut the second; Windows scales both alike, where 39 is the height it has.
			this.tlTop.MinimumSize = new Size(0, 39);
			this.tlTop.Name = "tlTop";
			this.tlTop.RowCount = 3;
			this.tlTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 17F));
			this.tlTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 17F));
			this.tlTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
			this.tlTop.Size = new Size(314, 39);
			this.tlTop.TabIndex = 2;
			// 
			// lblGraph
			// 
			this.lblGraph.Anchor = AnchorStyles.Left;
			this.lblGraph.AutoSize = true;
			this.tlTop.SetColumnSpan(this.lblGraph, 6);
			this.lblGraph.Location = new Point(2, 40);
			this.lblGraph.Margin = new Padding(0);
			this.lblGraph.Name = "lblGraph";
			this.lblGraph.Size = new Size(81, 1);
			this.lblGraph.TabIndex = 48;
			this.lblGraph.TabStop = true;
			this.lblGraph.Text = "View as Graph";
			this.lblGraph.Visible = false;
			// 
			// pnlTable
			// 
			this.pnlTable.AutoSize = true;
			this.pnlTable.BorderStyle = BorderStyle.FixedSingle;
			this.pnlTable.Dock = DockStyle.Fill;
			this.pnlTable.Location = new Point(0, 30);
			this.pnlTable.Margin = new Padding(0);
			this.pnlTable.Name = "pnlTable";
			this.pnlTable.Size = new Size(314, 312);
			this.pnlTable.TabIndex = 3;
			// 
			// TSSummary
			// 
			this.AutoScaleDimensions = new SizeF(6F, 14F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.pnlTable);
			this.Controls.Add(this.tlTop);
			this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new Padding(0);
			this.Name = "TSSummary";
			this.Size = new Size(314, 381);
			this.Controls.SetChildIndex(this.ToolBarContainer, 0);
			this.Controls.SetChildIndex(this.TableContainer, 0);
			this.Controls.SetChildIndex(this.tlTop, 0);
			this.Controls.SetChildIndex(this.pnlTable, 0);
			this.tlTop.ResumeLayout(false);
			this.tlTop.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
    }
}
