/*
 * Shows the bulk and block deals of one market in a grid, or, when built with a symbol token, the
 * recent deals of that one symbol. The current view of a market is read from a compressed file per
 * market by LoadFile. History ranges and the symbol view are fetched from the data service by
 * LoadSymInfo on a BackgroundWorker. Both loaders refill the same shared state: deals keyed by
 * source line index, key lists that set the display order and are reordered by sorting, and lists
 * of distinct tokens used for watch-list export. The grid gets only a row count, and each cell is
 * filled on demand through the PaintCell event, which maps the row through the key list of the
 * deals shown. The market, deal type and history choices are saved to Store when the handle is
 * destroyed and restored on load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;
using Core.Table;
using Images;
using X.Pack;
using Strings;
using Symbols;
using Grid = System.Windows.Forms.DataGridView;

namespace Prog
{
    public class BulkBlockDeals:WndFrame
    {
        /// <summary>
        /// Context menu for deal rows; its selectedToken is set on row selection and its
        /// DoubleClickEvent receives the token of a double-clicked deal.
        /// </summary>
        readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Whether the last grid column stretches to fill the width; the symbol-view constructor
        /// turns it off.
        /// </summary>
        readonly bool _filcol = true;
        /// <summary>
        /// Folder where LoadFile looks for the "&lt;market id&gt;.bb.txt" file of the current
        /// market.
        /// </summary>
        readonly string _path = LoginManager.AllUsersPath + "\\Data\\"; 
        /// <summary>
        /// Display order of block deals: each entry is a key into _block, and sorting reorders this
        /// list, not the dictionary.
        /// </summary>
        private readonly List<int> _blo;
        /// <summary>
        /// Block deals keyed by their line index in the loaded source, so keys can have gaps where
        /// lines were skipped.
        /// </summary>
        readonly Dictionary<int, BulkBlock> _block;
        /// <summary>
        /// Display order of bulk deals as keys into _bulk; in symbol view every deal of the symbol
        /// is listed here.
        /// </summary>
        readonly List<int> _bul;
        readonly Dictionary<int, BulkBlock> _bulk;
        /// <summary>
        /// Distinct tokens of bulk-deal tickers that resolved to a token above 0, offered by Add to
        /// Watchlist.
        /// </summary>
        readonly List<int> _bulktoks;
        /// <summary>
        /// Distinct tokens of block-deal tickers, filled the same way as _bulktoks.
        /// </summary>
        readonly List<int> _blocktoks;
        /// <summary>
        /// Runs LoadSymInfo off the UI thread; only the symbol-view constructor attaches the
        /// completion handler that replays a queued load.
        /// </summary>
        private readonly BackgroundWorker _bw;
        /// <summary>
        /// Copies of the bulk deals whose count bounds row selection; LoadSymInfo keys them 0, 1,
        /// 2… in load order, LoadFile by line index like _bulk.
        /// </summary>
        readonly Dictionary<int, BulkBlock> _detail;
        /// <summary>
        /// Copies of the block deals, keyed the same way as _detail.
        /// </summary>
        readonly Dictionary<int, BulkBlock> _detail1;
        /// <summary>
        /// Set when Get starts a history request and cleared when History is unchecked; it picks
        /// the branches used on row selection and double click, and whether a market change reloads
        /// the file.
        /// </summary>
        bool _ishistory;
        /// <summary>
        /// True only for the symbol-view constructor; it stops SaveControls from storing settings.
        /// </summary>
        readonly bool _issymview;
        /// <summary>
        /// Start of the history range as yyyyMMdd, sent as the frm query value; _todate is sent as
        /// to.
        /// </summary>
        string _fromdate = "";
        /// <summary>
        /// Last trading date reported by the server; it caps both date pickers and sets their
        /// defaults.
        /// </summary>
        DateTime _ltddate;
        /// <summary>
        /// Market id chosen in cbMarket; used in the file name, the request URL and every token
        /// lookup by market.
        /// </summary>
        private int _mid;
        /// <summary>
        /// Column id of the active sort, read by SortNumber and SortNum.
        /// </summary>
        private string _sc = "";
        /// <summary>
        /// Sort order of that column; when it is 0 or more the comparers swap their operands, which
        /// reverses the order.
        /// </summary>
        private int _so;
        /// <summary>
        /// The IDs here are the keys matched in PaintValue and in the sort comparers, and they are
        /// looked up in Strings for the copied header row.
        /// </summary>
        private readonly TableColumn[] _col =
		{
			new TableColumn("Exchange", 15, 0,true),
			new TableColumn("DATE", 80, 1,true),
			new TableColumn("Ticker", 70, 2,true),
			new TableColumn("CLIENT", 200,3,true),
			new TableColumn("DEALTYPE", 40, 4,true),
			new TableColumn("QTYTRADED", 70, 5,true,true),
			new TableColumn("TRADEPRICE", 50, 6,true, true)
		};
        private string _todate = "";
        private Table _tbl;
        private TableManager _tm;
        /// <summary>
        /// Symbol token; a value above 0 puts painting, row counting and loading into single-symbol
        /// mode.
        /// </summary>
        private int _token;
        /// <summary>
        /// Set when a symbol change arrives during a load, so one more load runs once the current
        /// one completes.
        /// </summary>
        private bool _rerun;
        /// <summary>
        /// Last selected grid row, restored when the grid regains focus; -1 means none.
        /// </summary>
        private int blockrowindex = -1;

        private System.ComponentModel.IContainer components;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CPanel panel1;
        private System.Windows.Forms.ComboBox cbDeals;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private Core.CLabel label2;
        private Core.CCheckBox checkBox1;
        private System.Windows.Forms.Button button1;
        private Core.CPanel pnlImage;
        private System.Windows.Forms.Button btnAToWatchList;
        private Core.CPanel cPanel1;
        private Core.CPanel pnlhelp;
        private System.Windows.Forms.ComboBox cbMarket;

        /// <summary>
        /// Market-list constructor. Steps follow a fixed order: InitializeComponent must run first
        /// because TableCreation adds the grid to panel1, and LoadCmb fills the combos before
        /// OnLoad selects from them. The date pickers and Get stay disabled until History is
        /// checked.
        /// </summary>
        public BulkBlockDeals()
		{
            InitializeComponent();
            _issymview = false;
            _bulk = new Dictionary<int, BulkBlock>();//session
            _block = new Dictionary<int, BulkBlock>();//session
            _detail = new Dictionary<int, BulkBlock>();//session
            _detail1 = new Dictionary<int, BulkBlock>();//session
            _bul = new List<int>();
            _blo = new List<int>();
            _bulktoks = new List<int>();
            _blocktoks = new List<int>();
            ToolBarContainer.Visible = false;
            TableCreation();
            LoadCmb();
            LoadXl();
            dateTimePicker1.Enabled = false;
            _ltddate = new DateTime();
            _ltddate = DateTime.Now;
            dateTimePicker2.Value = _ltddate;
            dateTimePicker2.Enabled = false;
            button1.Enabled = false;
            _bw = new BackgroundWorker();
            _bw.DoWork += bw_DoWork;
        }

        /// <summary>
        /// Symbol-view constructor: _token picks the symbol, the toolbar strip is collapsed to a
        /// height of 1, and LoadCmb is not called, so cbMarket stays empty. The two symbol-view
        /// events subscribed here are removed in OnHandleDestroyed.
        /// </summary>
        public BulkBlockDeals(int t)
		{
            _issymview = true;
            _token = t;
            InitializeComponent();
            _bulk = new Dictionary<int, BulkBlock>();
            _block = new Dictionary<int, BulkBlock>();
            _detail = new Dictionary<int, BulkBlock>();
            _detail1 = new Dictionary<int, BulkBlock>();
            _bul = new List<int>();
            _blo = new List<int>();
            _bulktoks = new List<int>();
            _blocktoks = new List<int>();
            _filcol = false;
            TableCreation();
            tableLayoutPanel1.Height = 1;
            EventManager.Add("SymbolViewChanged", SymbolViewChanged);
            EventManager.Add("DetWspaceSymbolViewChanged", SymbolViewChanged);
            _bw = new BackgroundWorker();
            _bw.DoWork += bw_DoWork;
            _bw.RunWorkerCompleted += bw_RunWorkerCompleted;
        }

        /// <summary>
        /// Runs on the worker thread; LoadSymInfo marshals its own list and grid updates to the UI
        /// thread.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            LoadSymInfo();
        }

        /// <summary>
        /// Replays a single queued load, so several symbol changes during one load collapse into
        /// one reload that uses the latest _token.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!_rerun) return;
            _rerun = false;
            _bw.RunWorkerAsync();
        }
        /// <summary>
        /// Handler for both symbol-view events; the event argument carries the new token.
        /// </summary>
        private void SymbolViewChanged(object obj)
        {
            // A value that does not parse leaves _token at 0. A change that arrives while a load
            // is still running is loaded once that load completes.
            int.TryParse(obj.ToString(), out _token);
            if (!_bw.IsBusy) _bw.RunWorkerAsync();
            else _rerun = true;
        }

        /// <summary>
        /// Builds the grid table. The TableManager is taken by class name, so every instance of
        /// this window shares one manager. Paint, sort, selection, double-click and focus events
        /// are wired before the grid is added to panel1.
        /// </summary>
        private void TableCreation()
        {
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, _col) {FillLastColumn = _filcol};
		    _tbl.AllowRowSelect = true;
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.SortColumn += tbl_SortColumn;
			_tbl.DoubleClick += tbl_DoubleClick;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.Grid.GotFocus += Bb_GotFocus;
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            panel1.Controls.Add(_tbl.Grid);
            _tbl.Grid.Focus();
        }

       /// <summary>
       /// Restores the highlight to the last selected row, or to row 0 when that index is out of
       /// range, for example after a reload with fewer rows. An empty grid clears the selected
       /// token both on the table and globally.
       /// </summary>
       void Bb_GotFocus(object sender, EventArgs e)
       {
           _tbl.ClearSelection(_tbl);
           if (_tbl.Grid.Rows.Count > 0)
           {
               if (blockrowindex >= 0 && blockrowindex < _tbl.Grid.Rows.Count)
               {
                   _tbl.Grid.Rows[blockrowindex].Selected = true;
               }
               else
               {
                   _tbl.Grid.Rows[0].Selected = true;
               }
           }
           else
           {
               _tbl.selectedToken = 0;
               LoginManager.LastTokenSelected = 0;
           }
       }

        /// <summary>
        /// Opens the help link stored under "BBD" in the feature menu links; a missing key or an
        /// empty link does nothing.
        /// </summary>
        void tb_Click(object sender, EventArgs e)
        {
            if (FeatureMaster.MenuLinks.ContainsKey("BBD"))
            {
                string link = FeatureMaster.MenuLinks["BBD"];
                if (link == "") return;
                Process.Start(link);
            }
        }
        /// <summary>
        /// Turns the selected grid row into a symbol token. The row is mapped through _bul or _blo
        /// to a dictionary key, and then each series of the deal's market is tried. On NSE the
        /// lookup key is ticker + series + market; on BSE it is always ticker + "EQ" + market. The
        /// history BULK branch raises SymbolChanged for every series that resolves; the other
        /// branches stop at the first token above 0 without raising it.
        /// </summary>
        void tbl_RowSelectionChanged(int rowIndex)
        {
            int tok = 0;
            bool isblock = cbDeals.SelectedIndex == 1;
            // Rows beyond the deals of the chosen type are ignored, which also covers stale rows
            // after the lists are cleared.
            if (rowIndex < 0 || (isblock ? _detail1 : _detail).Count <= rowIndex) return;
            // The grid row is turned into a dictionary key through the key list of the deals shown.
            int index = isblock ? _blo[rowIndex] : _bul[rowIndex];
            // Example: with _blo = [7, 3, 5], row 2 gives key 5 and reads _block[5].
            blockrowindex = rowIndex;
            // The market name decides whether series are tried (NSE) or "EQ" is used alone (BSE);
            // any other market leaves tok at 0.
            string mktname = UC.GetMarketName(_mid);
            // Series are taken from the deal's own market name, not from _mid.
            List<string> series = Symbols.Symbols.AllSeries((isblock ? _block : _bulk)[index].MID);
            if (_ishistory)
            {
                if (cbDeals.SelectedIndex == 0)
                {
                    if (rowIndex < 0 || _detail.Count <= rowIndex) return;
                    Grid g = _tbl.Grid;
                    foreach (string s in series)
                    {
                        if (mktname == "NSE")
                        {
                            tok = Symbols.Symbols.Token((_bulk[index].Ticker + s + _bulk[index].MID));
                        }
                        else if (mktname == "BSE")
                        {
                            string eq = "EQ";
                            tok = Symbols.Symbols.Token((_bulk[index].Ticker + eq + _bulk[index].MID));
                        }
                        if (tok > 0)
                        {
                            _cMenuSym.selectedToken = tok;
                            _tbl.selectedToken = tok;
                            LoginManager.LastTokenSelected = tok;
                            EventManager.Invoke("SymbolChanged", tok);
                        }
                    }
                }
                if (cbDeals.SelectedIndex == 1)
                {
                    if (rowIndex < 0 || _detail1.Count <= rowIndex) return;
                    Grid g = _tbl.Grid;
                    foreach (string s in series)
                    {
                        if (mktname == "NSE")
                        {
                            tok = Symbols.Symbols.Token((_block[index].Ticker + s + _block[index].MID));
                        }
                        else if (mktname == "BSE")
                        {
                            string eq = "EQ";
                            tok = Symbols.Symbols.Token((_block[index].Ticker + eq + _block[index].MID));
                        }
                        if (tok > 0)
                        {
                            _cMenuSym.selectedToken = tok;
                            _tbl.selectedToken = tok;
                            if (rowIndex > 0)
                            {
                                _tbl.ClearSelection(_tbl);
                            }
                            LoginManager.LastTokenSelected = tok;
                            return;
                        }
                    }
                }
            }
            else
            {
                if (cbDeals.SelectedIndex == 0)
                {
                    if (rowIndex < 0 || _bulk.Count <= rowIndex) return;
                    foreach (string s in series)
                    {
                        if (mktname == "NSE")
                        {
                            // In the file-loaded view _detail shares _bulk's line-index keys, so
                            // index reaches the same deal in both dictionaries.
                            tok = Symbols.Symbols.Token((_bulk[index].Ticker + s + _detail[index].MID));
                        }
                        else if (mktname == "BSE")
                        {
                            string eq = "EQ";
                            tok = Symbols.Symbols.Token((_bulk[index].Ticker + eq + _detail[index].MID));
                        }
                        if (tok > 0)
                        {
                            _cMenuSym.selectedToken = tok;
                            _tbl.selectedToken = tok;
                            if (rowIndex > 0)
                            {
                                _tbl.ClearSelection(_tbl );
                            }
                            LoginManager.LastTokenSelected = tok;
                            return;
                        }
                    }
                }
                if (cbDeals.SelectedIndex == 1)
                {
                    if (rowIndex < 0 || _block.Count <= rowIndex) return;
                    foreach (string s in series)
                    {
                        if (mktname == "NSE")
                        {
                            tok = Symbols.Symbols.Token((_block[index].Ticker + s + _block[index].MID));
                        }
                        else if (mktname == "BSE")
                        {
                            string eq = "EQ";
                            tok = Symbols.Symbols.Token((_block[index].Ticker + eq + _block[index].MID));
                        }
                        if (tok > 0)
                        {
                            _cMenuSym.selectedToken = tok;
                            _tbl.selectedToken = tok;
                            if (rowIndex > 0)
                            {
                                _tbl.ClearSelection(_tbl );
                            }
                            LoginManager.LastTokenSelected = tok;
                            return;
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Passes the token of the double-clicked deal to the symbol context menu. The token is
		/// looked up by market id and ticker in the "EQ" series in every mode. If no deal type is
		/// selected, tok stays 0.
		/// </summary>
		void tbl_DoubleClick(int rowIndex)
        {
            int tok = 0;
		    if (_ishistory)
		    {
                if (cbDeals.SelectedIndex == 0)
                {
                    if (rowIndex < 0 || _detail.Count <= rowIndex) return;
                    // The grid row is mapped through the sorted key list to the line-index key of
                    // _bulk and _block; _detail and _detail1 are keyed from 0 in load order.
                    tok = Symbols.Symbols.Token(_mid, _bulk[_bul[rowIndex]].Ticker, "EQ");
                }
                if (cbDeals.SelectedIndex == 1)
                {
                    if (rowIndex < 0 || _detail1.Count <= rowIndex) return;
                    tok = Symbols.Symbols.Token(_mid, _block[_blo[rowIndex]].Ticker, "EQ");
                }
		    }
		    else
		    {
                if (cbDeals.SelectedIndex == 0)
                {
                    if (rowIndex < 0 || _bulk.Count <= rowIndex) return;
                    tok = Symbols.Symbols.Token(_mid, _bulk[_bul[rowIndex]].Ticker, "EQ");
                }
		        if (cbDeals.SelectedIndex == 1)
                {
                    if (rowIndex < 0 ||_block.Count <= rowIndex) return;
                    tok = Symbols.Symbols.Token(_mid, _block[_blo[rowIndex]].Ticker, "EQ");
                }
		    }
			_cMenuSym.DoubleClickEvent(tok);
        }
        /// <summary>
        /// Fills the market combo with the broker's market names and removes MCX in either case.
        /// The deal combo gets BULK at index 0 and BLOCK at index 1, the indexes every handler
        /// tests.
        /// </summary>
        void LoadCmb()
        {
            cbMarket.Items.Clear();
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                cbMarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }
            if (cbMarket.Items.Contains("MCX") || cbMarket.Items.Contains("mcx"))
            {
                cbMarket.Items.Remove("MCX");
                cbMarket.Items.Remove("mcx");
            }
            cbDeals.Items.Clear();
            cbDeals.Items.Add("BULK");
            cbDeals.Items.Add("BLOCK");
        }

        /// <summary>
        /// Builds the small toolbar in pnlImage with the copy-to-Excel and help buttons.
        /// </summary>
        void LoadXl()
        {
            var ts = new ToolStrip();
            var tsb = new ToolStripButton(Images.Images.Get("COPYTOEXCEL")) { ToolTipText = Strings.Strings.Get("COPYTOEXCEL") };
            tsb.Click += OnCopyExcel;
            ts.Items.Add(tsb);
            ts.BackColor = Color.Transparent;
            ts.GripStyle = ToolStripGripStyle.Hidden;
            ts.Cursor = Cursors.Hand;

            CToolStrip ts1 = new CToolStrip();
            var tsb2 = new ToolStripButton(Images.Images.Get("HELP"));
            tsb2.ToolTipText = Strings.Strings.Get("HELP");
            tsb2.Click += tb_Click;
            // The help button goes onto the same strip as the copy button, so both appear in
            // pnlImage.
            ts.Items.Add(tsb2);
            ts1.BackColor = Color.Transparent;
            ts1.GripStyle = ToolStripGripStyle.Hidden;
            ts1.Cursor = Cursors.Hand;
            ts1.Anchor = AnchorStyles.Right;
            pnlImage.Controls.Add(ts);
        }
        /// <summary>
        /// Exports the deal type shown as tab-separated text, whichever file extension is chosen.
        /// It does nothing unless the COPYTOEXCEL feature is accepted. A cancelled dialog or a
        /// blank file name also stops it.
        /// </summary>
        void OnCopyExcel(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("COPYTOEXCEL")) return;
            var sfd = new SaveFileDialog
                          {
                              AddExtension = true,
                              Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt"
                          };
            var dr = sfd.ShowDialog();
            if (dr != DialogResult.OK) return;
            string fileName = sfd.FileName;
            if (fileName.Trim() == "") return;
            string listrows = "";
            string headerrow = "";
            // Localized header of the seven columns, each followed by a tab, so the header line
            // ends in a tab.
            headerrow = _col.Aggregate(headerrow, (current, t) => current + (Strings.Strings.Get(t.ID) + "\t"));
            switch (cbDeals.SelectedIndex)
            {
                case 0:
                    // Rows follow _bul, so the file keeps the grid's current sort order; values
                    // are raw, without the N0 and F2 formats used on screen.
                    listrows = _bul.Aggregate(listrows, (current, t) => current + (_bulk[t].MID + "\t" + _bulk[t].BBDate + "\t" + _bulk[t].Ticker + "\t" + _bulk[t].Client + "\t" + _bulk[t].Dealtype + "\t" + _bulk[t].Qty + "\t" + _bulk[t].Price + "\r\n"));
                    break;
                case 1:
                    listrows = _blo.Aggregate(listrows, (current, t) => current + (_block[t].MID + "\t" + _block[t].BBDate + "\t" + _block[t].Ticker + "\t" + _block[t].Client + "\t" + _block[t].Dealtype + "\t" + _block[t].Qty + "\t" +_block[t].Price + "\r\n"));
                    break;
            }
            var allrows = headerrow + "\r\n" + listrows;
            try
            {
                // FileMode.Create overwrites an existing file. The text is written as UTF-16, and
                // a write error is shown to the user.
                using (var writer = new StreamWriter(new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite), Encoding.Unicode))
                    writer.Write(allrows);
            }
            catch (Exception ex)
            {
                ConfirmBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// In symbol view only the bulk lists are painted, since LoadSymInfo puts every deal of the
        /// symbol there; otherwise the deal combo picks the lists.
        /// </summary>
        void tbl_PaintCell(PaintCellArgs e)
        {
            if (_token > 0)
            {
                if(_bul !=null && _bul.Count > 0 && (e.Row < _bul.Count))PaintValue(e, _bul, _bulk);
            }
            else
            {
                switch (cbDeals.SelectedIndex)
                {
                    case 0:
                        if (_bul != null && _bul.Count > 0 && (e.Row < _bul.Count)) PaintValue(e, _bul, _bulk);
                        break;
                    case 1:
                        if (_blo != null && _blo.Count > 0 && (e.Row < _blo.Count)) PaintValue(e, _blo, _block);
                        break;
                }
            }
        }

        /// <summary>
        /// Stores the column and order read by the comparers, then reorders the key lists in place;
        /// the grid repaints through PaintValue. With no sort column nothing changes. _blo is
        /// sorted on every call, _bul only while BULK is shown.
        /// </summary>
        void tbl_SortColumn()
        {
            var sorter = new Sorter();
            _sc = _tbl.SortColumnId;
            if (_sc == null) return;
            _so = _tbl.SortOrderColumn;
            if (cbDeals.SelectedIndex == 0)
            {
                sorter.InsertionSort(_bul, SortNumber);
            }
            sorter.InsertionSort(_blo, SortNum);
        }

        /// <summary>
        /// Compares two _bulk keys for the sort. Price and quantity compare as doubles. Ticker,
        /// deal type, client and date compare as strings with CompareTo. Exchange, or any other id,
        /// leaves both strings empty, so every pair compares equal and the order stays as it is.
        /// </summary>
        int SortNumber(int x, int y)
        {
            double val1, val2;
            string str1 = "";
            string str2 = "";
            switch (_sc)
            {
                case "TRADEPRICE":
                    val1 = _bulk[x].Price;
                    val2 = _bulk[y].Price;
                    if (_so >= 0)
                    {
                        return val2.CompareTo(val1);
                    }
                    else
                    {
                        return val1.CompareTo(val2);
                    }
                case "QTYTRADED":
                    val1 = _bulk[x].Qty;
                    val2 = _bulk[y].Qty;
                    if (_so >= 0)
                    {
                        return val2.CompareTo(val1);
                    }
                    else
                    {
                        return val1.CompareTo(val2);
                    }
                case "Ticker":
                    str1 = _bulk[x].Ticker;
                    str2 = _bulk[y].Ticker;
                    break;
                case "DEALTYPE":
                    str1 = _bulk[x].Dealtype;
                    str2 = _bulk[y].Dealtype;
                    break;
                case "DATE":
                    // Separators are removed and dd MM yyyy is reordered to yyyyMMdd, so string
                    // order matches date order; this needs at least 4 characters left after the
                    // separators are removed.
                    string x1 = _bulk[x].BBDate.Replace("/", "").Replace("-", "");
                    string y1 = _bulk[y].BBDate.Replace("/", "").Replace("-", "");
                    str1 = x1.Substring(4) + x1.Substring(2, 2) + x1.Substring(0, 2);
                    str2 = y1.Substring(4) + y1.Substring(2, 2) + y1.Substring(0, 2);
                    break;
                case "CLIENT":
                    str1 = _bulk[x].Client;
                    str2 = _bulk[y].Client;
                    break;
            }
            if (_so >= 0)
            {
                return str2.CompareTo(str1);
            }
            else
            {
                return str1.CompareTo(str2);
            }
        }

        /// <summary>
        /// Block counterpart of SortNumber over _block keys; the date case and the text cases sit
        /// in two switches but give the same results.
        /// </summary>
        int SortNum(int x, int y)
        {
            double val1, val2;
            string str1 = "";
            string str2 = "";
            switch (_sc)
            {
                case "TRADEPRICE":
                    val1 = _block[x].Price;
                    val2 = _block[y].Price;
                    if (_so >= 0)
                    {
                        return val2.CompareTo(val1);
                    }
                    else
                    {
                        return val1.CompareTo(val2);
                    }
                case "QTYTRADED":
                    val1 = _block[x].Qty;
                    val2 = _block[y].Qty;
                    if (_so >= 0)
                    {
                        return val2.CompareTo(val1);
                    }
                    else
                    {
                        return val1.CompareTo(val2);
                    }
                case "DATE":
                    string x1 = _block[x].BBDate.Replace("/", "").Replace("-", "");
                    string y1 = _block[y].BBDate.Replace("/", "").Replace("-", "");
                    str1 = x1.Substring(4) + x1.Substring(2, 2) + x1.Substring(0, 2);
                    str2 = y1.Substring(4) + y1.Substring(2, 2) + y1.Substring(0, 2);
                    break;
            }
            switch (_sc)
            {
                case "Ticker":
                    str1 = _block[x].Ticker;
                    str2 = _block[y].Ticker;
                    break;
                case "DEALTYPE":
                    str1 = _block[x].Dealtype;
                    str2 = _block[y].Dealtype;
                    break;
                case "CLIENT":
                    str1 = _block[x].Client;
                    str2 = _block[y].Client;
                    break;
            }
            if (_so >= 0)
            {
                return str2.CompareTo(str1);
            }
            else
            {
                return str1.CompareTo(str2);
            }

        }
        /// <summary>
        /// Writes the text of one cell. The grid row is mapped through oiList to a key of bb, and
        /// rows past either collection are left blank. Quantity uses N0 and price uses F2, so in an
        /// en-US culture 1500000 shows as "1,500,000" and 12.5 as "12.50".
        /// </summary>
        void PaintValue(PaintCellArgs e, List<int> oiList, Dictionary<int, BulkBlock> bb)
        {
            if (bb == null || bb.Count <= 0 || (e.Row >= bb.Count) || oiList==null || oiList.Count<=0 || e.Row >=oiList.Count) return;
            string strValue = "";
            int index = oiList[e.Row];
            switch (e.ID)
            {
                case "Exchange":
                    strValue = bb[index].MID;
                    break;
                case "DATE":
                    strValue = bb[index].BBDate;
                    break;
                case "Ticker":
                    strValue = bb[index].Ticker;
                    break;
                case "CLIENT":
                    strValue = bb[index].Client;
                    break;
                case "DEALTYPE":
                    strValue = bb[index].Dealtype;
                    break;
                case "QTYTRADED":
                    strValue = bb[index].Qty.ToString("N0");
                    break;
                case "TRADEPRICE":
                    strValue = bb[index].Price.ToString("F2");
                    break;
            }
            e.CellValue = strValue;
        }

        /// <summary>
        /// Symbol view starts a load at once. Otherwise the default exchange index is used when
        /// cbMarket has that many entries, else 0. Setting the index fires
        /// cbMarket_SelectedIndexChanged, which loads the file. The saved settings are applied
        /// next, and cbDeals is then set to BULK.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Logs.WriteFeatureCount("BULKBLOCKDEALS");
            if (_token > 0){
                if (!_bw.IsBusy) _bw.RunWorkerAsync();
            }
            else
            {
                if (cbMarket == null || cbMarket.Items.Count <= 0) return;
                if (cbMarket.Items.Count > LoginManager.SetDefaultExchangeID)
                {
                    cbMarket.SelectedIndex = LoginManager.SetDefaultExchangeID;
                }else
                {
                    cbMarket.SelectedIndex = 0;
                }
                SetControls();
                cbDeals.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Restores "market,deal type,history" from Store; a value with fewer than three parts is
        /// ignored. Each assignment fires its change handler, so checking the box fetches the
        /// server date and enables the pickers. bool.Parse throws on anything but a boolean text.
        /// </summary>
        private void SetControls()
        {
            string str = Core.Store.Get("Bulk Block Deals");
            if (string.IsNullOrEmpty(str)) return;
            string[] sa = str.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (sa.Length < 3) return;
            cbMarket.SelectedItem = sa[0];
            cbDeals.SelectedItem = sa[1];
            checkBox1.Checked =bool.Parse( sa[2]);
        }

        /// <summary>
        /// Removes the table from its manager and drops the symbol-view subscriptions before the
        /// settings are saved.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_tbl != null) _tbl.RemoveTableList(_tbl);
            EventManager.Remove("SymbolViewChanged", SymbolViewChanged);
            EventManager.Remove("DetWspaceSymbolViewChanged", SymbolViewChanged);
            SaveControls();
            base.OnHandleDestroyed(e);
        }

        private void SaveControls()
        {
            // Stored as, for example, "NSE,BULK,False"; the symbol view never stores because its
            // combos are empty.
            if (!_issymview) Core.Store.Insert("Bulk Block Deals", cbMarket.SelectedItem + "," + cbDeals.SelectedItem + "," + checkBox1.Checked);
        }

        /// <summary>
        /// Fetches deals from the data service and rebuilds the lists. Symbol mode asks for the
        /// last 10 deals of the ticker, with '&amp;' in the ticker sent as '^'. Market mode asks
        /// for the range in _fromdate.._todate. A failed download becomes an empty response: the
        /// lists are cleared and the method returns before the row count is refreshed, so
        /// PaintValue blanks the old rows.
        /// </summary>
        void LoadSymInfo()
        {
            string URL;
            string tik = Symbols.Symbols.Ticker(_token);
            if (_token > 0)
            {
                string symname = tik.Replace('&', '^');
                URL = "https://" + LoginManager.DataServerIP + "/dataservice/imservice.aspx?cmd=bb&m=" + Symbols.Symbols.MarketID(_token) + "&t=" + symname + "&n=10";
            }
            else
            {
                URL = "https://" + LoginManager.DataServerIP + "/dataservice/imservice.aspx?cmd=bb&m=" + _mid + "&frm=" + _fromdate + "&to=" + _todate;
            }
            CWC wc = new CWC();
		    string response;
            try
            {
                response = wc.DownloadString(URL);
            }
            catch
            {
                response = "";
            }
            MethodInvoker fill = delegate
            {
            _bulk.Clear();
            _block.Clear();
            _bul.Clear();
            _blo.Clear();
            _detail.Clear();
            _detail1.Clear();
            _bulktoks.Clear();
            _blocktoks.Clear();
            if (response == "") return;
            CaptionText = Strings.Strings.Get("BULKBLOCKDEALS") + " - " + Symbols.Symbols.MarketName(_token) + "." + Symbols.Symbols.Name(_token);
            // Each line holds tab-separated fields and starts with a server time that GetTime
            // turns into a dd-MM-yyyy date.
            string[] lines = response.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            int j = 0;
            int k = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                string[] items = lines[i].Split('\t');
                if (items.Length >= 5)
                {
                    string dt = LoginManager.GetTime(items[0].Trim()).ToString("dd-MM-yyyy");
                    // Symbol mode expects time, client, deal type, quantity and price; the ticker
                    // comes from _token, and every deal is stored as bulk.
                    if (_token > 0)
                    {
                        _bul.Add(i);
                        _bulk.Add(i, new BulkBlock(Symbols.Symbols.MarketName(_token), dt, tik, items[1], items[2], int.Parse(items[3]), float.Parse(items[4])));
                    }
                    else
                    {
                        // Market mode expects time, ticker, client, deal type, quantity, price and
                        // a type flag: 1 is bulk, 2 is block, and any other value or an unparsable
                        // flag skips the line.
                        if (items.Length >= 7)
                        {
                            int bulkblock;
                            int.TryParse(items[6], out bulkblock);
                            if (bulkblock == 1)
                            {
                                int tok = Symbols.Symbols.Token(_mid, items[1].Trim(), "EQ");
                                if (tok > 0 && !_bulktoks.Contains(tok))
                                {
                                    _bulktoks.Add(tok);
                                }
                                _bul.Add(i);
                                // _bulk is keyed by line index i, while _detail uses the running
                                // count j, so the two share keys only when no line was skipped.
                                _bulk.Add(i, new BulkBlock(UC.GetMarketName(_mid), dt, items[1], items[2], items[3], int.Parse(items[4]), float.Parse(items[5])));
                                _detail.Add(j, new BulkBlock(UC.GetMarketName(_mid), dt, items[1], items[2], items[3], int.Parse(items[4]), float.Parse(items[5])));
                                j = j + 1;
                            }
                            else if (bulkblock == 2)
                            {
                                int tok = Symbols.Symbols.Token(_mid, items[1].Trim(), "EQ");
                                if (tok > 0 && !_blocktoks.Contains(tok))
                                {
                                    _blocktoks.Add(tok);
                                }
                                _blo.Add(i);
                                _block.Add(i, new BulkBlock(UC.GetMarketName(_mid), dt, items[1], items[2], items[3], int.Parse(items[4]), float.Parse(items[5])));
                                _detail1.Add(k, new BulkBlock(UC.GetMarketName(_mid), dt, items[1], items[2], items[3], int.Parse(items[4]), float.Parse(items[5])));
                                k = k + 1;
                            }
                        }
                    }
                }
            }
			// When called off the UI thread, the grid update is marshalled to the UI
			// thread.
			if (InvokeRequired) {
				Invoke(new MethodInvoker(Refreshtable));
			}
			else {
				Refreshtable();
			}
            };
            // This runs on the BackgroundWorker thread, so filling the lists and the grid update
            // are marshalled to the UI thread, where painting and selection read them.
            if (InvokeRequired) Invoke(fill); else fill();
        }

        /// <summary>
        /// Reads the current deals of _mid from "&lt;mid&gt;.bb.txt" in _path. The decompressed
        /// text holds two sections separated by "||": bulk deals first, then block deals. Each line
        /// carries date, ticker, client, deal type, quantity and price separated by tabs. A missing
        /// file clears the grid. Empty content or a single section returns with the lists cleared
        /// but without a refresh. Parse errors are logged.
        /// </summary>
        void LoadFile()
        {
            try
            {
                string bbfile = _path + _mid + ".bb.txt";
                _bulk.Clear();
                _block.Clear();
                _bul.Clear();
                _blo.Clear();
                _bulktoks.Clear();
                _blocktoks.Clear();
                _detail.Clear();
                _detail1.Clear();
                if (!File.Exists(bbfile)) {
					Refreshtable();
					return;
				}
                string content = Compression.Decompress(File.ReadAllBytes(bbfile));
                if (content == null || content.Trim() == "") return;
                string[] blot = content.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                if (blot.Length < 2)
                {
                    return;
                }
                string mktname = UC.GetMarketName(_mid);
                string[] bulks = blot[0].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < bulks.Length; i++)
                {
                    string[] items = bulks[i].Split('\t');
                    if (items.Length >= 6)
                    {
                        int tok = Symbols.Symbols.Token(_mid, items[1].Trim(), "EQ");
                        if (tok > 0 && !_bulktoks.Contains(tok))
                        {
                            _bulktoks.Add(tok);
                        }
                        _bul.Add(i);
                        // Here _bulk and _detail share the line-index key i, which the non-history
                        // selection branch relies on.
                        _bulk.Add(i, new BulkBlock(mktname, items[0], items[1], items[2], items[3], int.Parse(items[4]), float.Parse(items[5])));
                        _detail.Add(i, new BulkBlock(mktname, items[0], items[1], items[2], items[3], int.Parse(items[4]), float.Parse(items[5])));
                    }
                }

                string[] blocks = blot[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < blocks.Length; i++)
                {
                    string[] items = blocks[i].Split('\t');
                    if (items.Length >= 6)
                    {

                        int tok = Symbols.Symbols.Token(_mid, items[1].Trim(), "EQ");
                        if (tok > 0 && !_blocktoks.Contains(tok))
                        {
                            _blocktoks.Add(tok);
                        }
                        _blo.Add(i);
                        _block.Add(i, new BulkBlock(mktname, items[0], items[1], items[2], items[3], int.Parse(items[4]), float.Parse(items[5])));
                        _detail1.Add(i, new BulkBlock(mktname, items[0], items[1], items[2], items[3], int.Parse(items[4]), float.Parse(items[5])));
                    }
                }
                Refreshtable();
                _tbl.Grid.Focus();
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Bulk Block Deals");
            }
        }

        /// <summary>
        /// Sets the row count from the key list shown and repaints; in symbol view that is always
        /// _bul.
        /// </summary>
        void Refreshtable()
        {
            if (_token > 0)
            {
                _tbl.RowCount = _bul.Count;
            }
            else
            {
                _tbl.RowCount = cbDeals.SelectedIndex == 0 ? _bul.Count : _blo.Count;
            }
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Switches market: _mid is updated and every list is cleared before anything is loaded, so
        /// no rows of the old market can be painted. An unsubscribed market shows a message and
        /// stays empty. In history mode nothing is loaded until Get is pressed.
        /// </summary>
        private void cbMarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbMarket.SelectedIndex < 0) return;
            _mid = UC.GetBrokerMktID(cbMarket.SelectedIndex);
            string mktname = UC.GetMarketName(_mid);
            _bul.Clear();
            _blo.Clear();
            _block.Clear();
            _bulk.Clear();
            _detail.Clear();
            _detail1.Clear();
            _bulktoks.Clear();
            _blocktoks.Clear();
            Refreshtable();
            if (!UC.IsActiveMarket(_mid))
            {
                _bul.Clear();
                _blo.Clear();
                _block.Clear();
                _bulk.Clear();
                ConfirmBox.Show(String.Format("{0} {1} {2}", Strings.Strings.Get("XCHNOSUBSC"), mktname, Strings.Strings.Get("XCH")));
                Refreshtable();
                return;
            }
            if (!_ishistory)
            {
                LoadFile();
            }
        }

        /// <summary>
        /// Shows the other deal type, publishes the token of its first row, and restores the row
        /// highlight.
        /// </summary>
        private void cbDeals_SelectedIndexChanged(object sender, EventArgs e)
        {
            Refreshtable();
            tbl_RowSelectionChanged(0);
            Bb_GotFocus(null, null);
            _tbl.Grid.Focus();
        }

        /// <summary>
        /// Requests history for the picked range. Ranges over 6 days are rejected: from day 1 to
        /// day 8 gives 7 and is refused, while day 1 to day 7 gives 6 and is accepted. A click
        /// while a load is running is dropped.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            TimeSpan span = (dateTimePicker2.Value - dateTimePicker1.Value);
            _todate = dateTimePicker2.Value.ToString("yyyyMMdd");
            _fromdate = dateTimePicker1.Value.ToString("yyyyMMdd");
            if (span.Days > 6)
            {
                ConfirmBox.Show("Maximum Date range permissible is one week");
                return;
            }
            _ishistory = true;
            if (!_bw.IsBusy) _bw.RunWorkerAsync();
        }

        /// <summary>
        /// Checking sets To to the day before the server's last trading date and From to seven days
        /// before it, a 6-day span that Get accepts. Unchecking leaves history mode, reloads the
        /// file of the current market and disables the range controls.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                dateTimePicker1.Enabled = true;
                dateTimePicker2.Enabled = true;
                _ltddate = LoginManager.GetLTDateFromServer(_mid);
                dateTimePicker2.MaxDate = _ltddate;
                dateTimePicker2.Value = _ltddate.AddDays(-1);
                dateTimePicker1.Value = _ltddate.AddDays(-7);
                dateTimePicker1.MaxDate = _ltddate;
                button1.Enabled = true;
            }
            else
            {
                _ishistory = false;
                LoadFile();
                _ltddate = LoginManager.GetLTDateFromServer(_mid);
                dateTimePicker2.MaxDate = _ltddate;
                dateTimePicker2.Value = _ltddate.AddDays(-1);
                dateTimePicker1.Value = _ltddate.AddDays(-7);
                dateTimePicker1.MaxDate = _ltddate;
                dateTimePicker1.Enabled = false;
                dateTimePicker2.Enabled = false;
                button1.Enabled = false;
            }
        }

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {

        }

        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends the distinct tokens of the deal type shown to a chosen watch list. An empty list
        /// shows a message, and a cancelled dialog or a blank list name stops it.
        /// </summary>
        void btnAToWatchList_Click(object sender, EventArgs e)
        {
            List<int> symToks = cbDeals.SelectedIndex == 0 ? _bulktoks : _blocktoks;
            if (symToks.Count <= 0)
            {
                ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                return;
            }
            SelectWatchListDialog wlDialog = new SelectWatchListDialog(true);
            if (wlDialog.ShowDialog() != DialogResult.OK) return;
            string wlName = wlDialog.SelectedWLName;
            if (wlName == "") return;
            SymbolsSelection dlgToks = new SymbolsSelection(symToks, wlName);
            dlgToks.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a single 24-pixel row of 16 columns docked at the top holds the
        /// market and deal combos, the History box, both date pickers, Get, Add to Watchlist and
        /// the toolbar panel. panel1 fills the rest and hosts the grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.cPanel1 = new Core.CPanel();
            this.btnAToWatchList = new System.Windows.Forms.Button();
            this.checkBox1 = new Core.CCheckBox();
            this.cbMarket = new System.Windows.Forms.ComboBox();
            this.label2 = new Core.CLabel();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.cbDeals = new System.Windows.Forms.ComboBox();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.button1 = new System.Windows.Forms.Button();
            this.pnlImage = new Core.CPanel();
            this.pnlhelp = new Core.CPanel();
            this.panel1 = new Core.CPanel();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Margin = new System.Windows.Forms.Padding(0);
            this.ToolBarContainer.Size = new System.Drawing.Size(709, 24);
            // 
            // TableContainer
            // 
            this.TableContainer.Controls.Add(this.panel1);
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TableContainer.Location = new System.Drawing.Point(0, 24);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Padding = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(709, 286);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tableLayoutPanel1.ColumnCount = 16;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.cPanel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnAToWatchList, 10, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBox1, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbMarket, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.dateTimePicker1, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbDeals, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.dateTimePicker2, 8, 0);
            this.tableLayoutPanel1.Controls.Add(this.button1, 9, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlImage, 11, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlhelp, 12, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(709, 23);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // cPanel1
            // 
            this.cPanel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.cPanel1.Location = new System.Drawing.Point(59, 0);
            this.cPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(8, 24);
            this.cPanel1.TabIndex = 13;
            // 
            // btnAToWatchList
            // 
            this.btnAToWatchList.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnAToWatchList.FlatAppearance.BorderColor = System.Drawing.Color.Green;
            this.btnAToWatchList.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Green;
            this.btnAToWatchList.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.btnAToWatchList.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAToWatchList.Location = new System.Drawing.Point(504, 0);
            this.btnAToWatchList.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnAToWatchList.Name = "btnAToWatchList";
            this.btnAToWatchList.Size = new System.Drawing.Size(105, 23);
            this.btnAToWatchList.TabIndex = 12;
            this.btnAToWatchList.Text = "Add to Watchlist";
            this.btnAToWatchList.UseVisualStyleBackColor = true;
            this.btnAToWatchList.Click += new System.EventHandler(this.btnAToWatchList_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.checkBox1.ForeColor = System.Drawing.Color.Black;
            this.checkBox1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox1.Location = new System.Drawing.Point(141, 3);
            this.checkBox1.Margin = new System.Windows.Forms.Padding(0);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(87, 18);
            this.checkBox1.TabIndex = 11;
            this.checkBox1.Text = "History From";
            this.checkBox1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // cbMarket
            // 
            this.cbMarket.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbMarket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMarket.FormattingEnabled = true;
            this.cbMarket.Location = new System.Drawing.Point(0, 1);
            this.cbMarket.Margin = new System.Windows.Forms.Padding(0);
            this.cbMarket.Name = "cbMarket";
            this.cbMarket.Size = new System.Drawing.Size(59, 22);
            this.cbMarket.TabIndex = 2;
            this.cbMarket.SelectedIndexChanged += new System.EventHandler(this.cbMarket_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(326, 5);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 14);
            this.label2.TabIndex = 9;
            this.label2.Text = "To";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dateTimePicker1.CustomFormat = "dd MMM yyyy";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(234, 2);
            this.dateTimePicker1.Margin = new System.Windows.Forms.Padding(0);
            this.dateTimePicker1.MinDate = new System.DateTime(2009, 11, 13, 0, 0, 0, 0);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(88, 20);
            this.dateTimePicker1.TabIndex = 6;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // cbDeals
            // 
            this.cbDeals.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbDeals.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDeals.FormattingEnabled = true;
            this.cbDeals.Location = new System.Drawing.Point(67, 1);
            this.cbDeals.Margin = new System.Windows.Forms.Padding(0);
            this.cbDeals.Name = "cbDeals";
            this.cbDeals.Size = new System.Drawing.Size(59, 22);
            this.cbDeals.TabIndex = 3;
            this.cbDeals.SelectedIndexChanged += new System.EventHandler(this.cbDeals_SelectedIndexChanged);
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dateTimePicker2.CustomFormat = "dd MMM yyyy";
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Location = new System.Drawing.Point(350, 2);
            this.dateTimePicker2.Margin = new System.Windows.Forms.Padding(0);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(88, 20);
            this.dateTimePicker2.TabIndex = 7;
            this.dateTimePicker2.Value = new System.DateTime(2024, 6, 19, 0, 0, 0, 0);
            this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(451, 1);
            this.button1.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(48, 21);
            this.button1.TabIndex = 10;
            this.button1.Text = "Get";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // pnlImage
            // 
            this.pnlImage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pnlImage.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.pnlImage.Location = new System.Drawing.Point(609, 0);
            this.pnlImage.Margin = new System.Windows.Forms.Padding(0);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new System.Drawing.Size(57, 24);
            this.pnlImage.TabIndex = 5;
            // 
            // pnlhelp
            // 
            this.pnlhelp.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.pnlhelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlhelp.Location = new System.Drawing.Point(669, 3);
            this.pnlhelp.Name = "pnlhelp";
            this.pnlhelp.Size = new System.Drawing.Size(37, 18);
            this.pnlhelp.TabIndex = 14;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 23);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(709, 263);
            this.panel1.TabIndex = 4;
            // 
            // BulkBlockDeals
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BulkBlockDeals";
            this.Size = new System.Drawing.Size(709, 310);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
