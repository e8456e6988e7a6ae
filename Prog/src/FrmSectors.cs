/*
 * Displays market indices in a sortable grid with value, change, range, close and combined futures
 * open interest columns. Init builds the table, reads an index-to-exchange map and subscribes to
 * UpdateIndex and ThemeChanged, which OnHandleDestroyed removes. _rowVector maps each displayed
 * row to an index number in Index, and tbl_PaintCell reads each cell from Index on demand through
 * that mapping. Updates are marshalled to the UI thread, grow the rows when new indices appear,
 * re-sort and repaint. Selecting a row stores its index number in _selectedRow, which the menu,
 * chart and double-click actions use.
 */
using System;
using System.Collections.Generic;
using Core;
using System.Windows.Forms;
using Core.Table;
using Controls;
using Data;
using AppLogs;
using ExData;
using Symbols;
using System.Linq;

namespace Prog
{
    /// <summary>
    /// WndFrame for Sectors
    /// </summary>
    public class FrmSectors : WndFrame
    {
        /// <summary>
        /// Exchange id per index name, filled by LoadIndexExchangeInfo. tbl_PaintCell looks names
        /// up upper-cased and trimmed, so only keys stored in that form match.
        /// </summary>
        private Dictionary<string, int> _indexXch = new Dictionary<string, int>();
        private SecCmenu _cMenuInd = new SecCmenu();
        private SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Passed to the table's FillLastColumn; constructors that take a colfill flag override the
        /// default of true.
        /// </summary>
        private bool _colfill = true;
        /// <summary>
        /// When true, each row selection broadcasts IndicesChanged with the upper-cased name of the
        /// selected index.
        /// </summary>
        private bool _fireIndexChange;
        /// <summary>
        /// Each column id is also the field name read through Index.Value. tbl_PaintCell replaces
        /// that value with its own text for Exchange, CombinedFutOI and COMBINEDFUTOICHGPER.
        /// </summary>
        private TableColumn[] _col = {
			                             new TableColumn("Exchange", 15, 0, true, false),
			                             new TableColumn("INDEX_NAME", 100, 1, true, false),
			                             new TableColumn("INDEX_CURRENTVALUE", 75, 2, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
			                             new TableColumn("INDEX_CHANGE", 65, 3, true, true),
                                         new TableColumn("INDEX_CHANGE_PERCENT", 55, 4, true, true), 
			                             new TableColumn("INDEX_INITIALVALUE", 75, 5, true, true),
			                             new TableColumn("INDEX_HIGH", 75, 6, true, true),
			                             new TableColumn("INDEX_LOW", 75, 7, true, true),
			                             new TableColumn("INDEX_LASTCLOSE", 75, 8, true, true),
										 new TableColumn("CombinedFutOI", 75, 9, true, true),
										 new TableColumn("COMBINEDFUTOICHGPER", 45, 10, true, true),
		                             };
        private CPanel _panel1;
        private RowVector _rowVector;
        /// <summary>
        /// Holds an index number (a token from _rowVector), not a display row; it stays 0 until a
        /// row is selected.
        /// </summary>
        private int _selectedRow = 0;
        private Table _tbl;
        private TableManager _tm;


        /// <summary>
        /// Contructor1
        /// </summary>
        public FrmSectors()
        {
            Init();
        }

        /// <summary>
        /// Contructor1
        /// </summary>
        /// <param name="colfill">bool</param>
        public FrmSectors(bool colfill)
        {
            _colfill = colfill;
            Init();
        }

        /// <summary>
        /// Contructor3
        /// </summary>
        /// <param name="fireIndexChange">bool</param>
        public FrmSectors(bool fireIndexChange, bool col1)
        {
            _fireIndexChange = fireIndexChange;
            _colfill = col1;
            // Only this constructor sets the caption.
            this.CaptionText = Strings.Strings.Get("SECTORS");
            Init();
        }

        /// <summary>
        /// Contructor4
        /// </summary>
        /// <param name="marketId">int</param>
        public FrmSectors(int marketId)
        {
            Init();
        }

        private void Init()
        {
            InitializeComponent();
            InitializeTable();
            LoadIndexExchangeInfo();
            // OnHandleDestroyed removes these subscriptions, so the form stops receiving updates
            // once its handle is gone.
            EventManager.Add("UpdateIndex", UpdateIndex);
            EventManager.Add("ThemeChanged", ThemeChanged);
            Logs.WriteFeatureCount("SECTORS");
        }

        private void LoadIndexExchangeInfo()
        {
            // Each entry is read as "exchangeId,indexName"; for example, "2, NIFTY" maps NIFTY to
            // 2. Entries with fewer than two parts, a non-numeric or non-positive id, or a name
            // already present are skipped, so the first entry for a name wins.
            string[] indexDesc = SIMap.IndicesExchange();
            if (indexDesc == null)
                return;
            foreach (string str in indexDesc)
            {
                string[] desc = str.Split(',');
                if (desc.Length >= 2)
                {
                    if (!_indexXch.ContainsKey(desc[1].Trim()))
                    {
                        int xchId;
                        int.TryParse(desc[0].Trim(), out xchId);
                        if (xchId > 0)
                        {
                            _indexXch.Add(desc[1].Trim(), xchId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// OnHandleDestroyed
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateIndex", UpdateIndex);
            EventManager.Remove("ThemeChanged", ThemeChanged);
            base.OnHandleDestroyed(e);
        }

        private void ThemeChanged(object obj)
        {
            ToolBarBackcolor = Themes.Color1;
        }

        private void InitializeTable()
        {
            _rowVector = new RowVector();
            _tm = TableManagers.Get();
            _tbl = new Table(_tm, _col);
            _tbl.IsDragDropEnable = true;
            _tbl.FillLastColumn = _colfill;
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.SortColumn += tbl_SortColumn;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.ContextMenuStripRow = _cMenuInd.MkMenu();
            _panel1.Controls.Add(_tbl.Grid);
            AddToolBarItems(MkToolBar());

            _tbl.ContextMenuStripRow = _cMenuInd.MkMenu();
            _rowVector.IsSector = true;
            // Row tokens are simply positions 0 to Count-1 in Index; sorting later reorders these
            // tokens without changing Index.
            for (int i = 0; i < Index.Count(); i++)
                _rowVector.Add(i);
            _tbl.RowCount = _rowVector.Count;
        }

        private void tbl_RowSelectionChanged(int rowIndex)
        {
            // Converts the display row to its index number, which stays valid after a re-sort
            // reorders the rows.
            _selectedRow = _rowVector.Token(rowIndex);
            _cMenuInd.selectedToken = _selectedRow;
            _cMenuInd.idxname = Index.Value(Index.IndexPosition(_selectedRow), "INDEX_NAME");
            SecCmenu.IdxName = _cMenuInd.idxname;
            
            LoginManager.LastTokenSelected = 0;
            if (_fireIndexChange)
            {
                EventManager.Invoke("IndicesChanged", Index.Value(Index.IndexPosition(_selectedRow), "INDEX_NAME").ToUpper());
            }
        }

        private ToolStripItem[] MkToolBar()
        {
            List<ToolStripItem> list = new List<ToolStripItem>();
            CToolButton item;

            // Each button checks its feature permission with FeatureMaster.Accepted when it is
            // clicked, not when the toolbar is built.
            item = new CToolButton("CUSTOMIZE", "CUSTOMIZE", NullEventSource.Source);
            item.Click += OnCustomizeClick;
            list.Add(item);

            list.Add(new ToolStripSeparator());
            item = new CToolButton("TBSRSLEVELS", "RSISECTOR", NullEventSource.Source);
            item.Click += OnSRSLevelsClick;
            list.Add(item);

            item = new CToolButton("CHART", "CHART", NullEventSource.Source);
            item.Click += OnChartClick;
            list.Add(item);

            item = new CToolButton("COPYTOEXCEL", "COPYTOEXCEL", NullEventSource.Source);
            item.Click += OnCopyExcel;
            list.Add(item);

            item = new CToolButton("LINKTOEXCEL", "LINKTOEXCEL", NullEventSource.Source);
            item.Click += OnLinkExcel;
            list.Add(item);

            item = new CToolButton("IDXHIS", "IDXHIS", NullEventSource.Source);
            item.Click += OnidxHis;
            list.Add(item);

            return list.ToArray();
        }

        private void UpdateIndex(object obj)
        {
            // When the event is raised on a thread other than the UI thread, Invoke runs UpdateIdx
            // synchronously on the UI thread, because UpdateIdx changes the grid.
            if (this.InvokeRequired)
            {
                Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    UpdateIdx();
                }));
            }
            else
            {
                UpdateIdx();
            }
        }

        private void UpdateIdx()
        {
            // Rows are rebuilt only when Index has grown. The new token list is in Index order,
            // and the sort that follows restores the user's chosen column order.
            if (Index.Count() > _tbl.RowCount)
            {
                _rowVector.ClearTokens();
                for (int i = 0; i < Index.Count(); i++)
                    _rowVector.Add(i);
                _tbl.RowCount = _rowVector.Count;
            }
            // Values change on every update, so the current sort is applied again before the
            // repaint.
            tbl_SortColumn();
            _tbl.InvalidateTable();
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            // e.Row is the display row; its token gives the Index position used for every lookup
            // in this cell.
            int idx = _rowVector.Token(e.Row);
            e.Selected = (_selectedRow == idx);
            string txt = Index.Value(Index.IndexPosition(idx), e.ID);
            int token = IndexTokenList.GetIdxToken(Index.Name(idx).ToUpper().Trim());

			
            if (e.ID == "Exchange")  // Exchange
            {
                if (_indexXch == null)
                    return;
                
                // Exchange text comes from the map through UC.GetMarketName. When that gives no
                // name, NIFTY SERVICE falls back to NSE and every other name to BSE. An exception
                // inside the block is ignored, and the cell keeps whatever text was set up to that
                // point.
                txt = "";

                try
                {
                    string id = Index.Name(idx).ToUpper().Trim();
                    if (_indexXch.ContainsKey(id))
                    {
                        txt = UC.GetMarketName(_indexXch[id]);
                    }

                    if (string.IsNullOrEmpty(txt))
                    {
                        switch (id)
                        {
                            case "NIFTY SERVICE":
                                txt = "NSE";
                                break;
                            case "SHA50":
                                txt = "BSE";
                                break;
                            default:
                                txt = "BSE";
                                break;
                        }

                    }
                }
                catch
                {

                }
            }
            else if (e.ID.StartsWith("INDEX_CHANGE"))
            {
				// This branch matches both INDEX_CHANGE and INDEX_CHANGE_PERCENT. A current value
				// that is zero, negative or unparsable (TryParse yields 0) shows 0.00 in the
				// default color. Otherwise a leading minus gets the down color and any other
				// non-zero value gets the up color.
				float val;
                float.TryParse(Index.Value(Index.IndexPosition(idx), "INDEX_CURRENTVALUE"), out val);
                if (val <= 0)
                {
                    txt = "0.00";
                }
                if (txt.StartsWith("-"))
                    e.TextColor = TableDefaults.ChangeDownColor;
                else if (!txt.StartsWith("0.00"))
                    e.TextColor = TableDefaults.ChangeUpColor;
            }
			else if(e.ID == "CombinedFutOI")
			{
				// Shows NA for indices without underlying futures; otherwise it shows the summed
				// open interest, so 1234567 appears as 1,234,567.
				txt = Symbols.Symbols.IsUnderlyingFutures(token) ? GetTotalTradeOI(token).ToString("N0") : "NA";
			}
			else if(e.ID == "COMBINEDFUTOICHGPER")
			{
				// Percent change of combined futures open interest against EOD open interest. With
				// toi 1200 and coi 1000, (1200 - 1000) / 1000 * 100 gives 20.00. A coi of zero,
				// which includes every index without underlying futures, shows NA and avoids
				// dividing by zero.
				double toi = Symbols.Symbols.IsUnderlyingFutures(token) ? GetTotalTradeOI(token) : 0;
				double coi = Symbols.Symbols.IsUnderlyingFutures(token) ? EODDatas.GetOpenint(token) : 0;
				double changeOI = toi - coi;
				if(coi > 0)
				{
					txt = (changeOI/coi*100).ToString("N2");
				}
				else
				{
					txt = "NA";
				}
			}
            e.CellValue = txt;
        }

	    private double GetTotalTradeOI(int tok)
	    {
			double sum = 0;
			// Adds SYMBOL_OI over every futures token of the underlying. Each value goes through
			// double.Parse, so a non-numeric value throws an exception out of the paint handler.
			foreach(int t in Symbols.Symbols.UnderlyingFutures(tok))
			{
				sum += double.Parse(Data.Symbol.Value(t, "SYMBOL_OI"));
			}
			return sum;
	    }

        private void tbl_SortColumn()
        {
            // Runs on the table's SortColumn event and after each update. Nothing is sorted when
            // there is no sort column, or when the sort column is Exchange, whose text is
            // computed.
            string id = _tbl.SortColumnId;
            if (id == null)
                return;

            if (id == "Exchange")
                return;

            int order = _tbl.SortOrderColumn;
            // INDEX_NAME uses ASort; every other column uses NSort, both in the table's current
            // sort order.
            if (id == "INDEX_NAME")
                _rowVector.ASort(id, order);
            else
                _rowVector.NSort(id, order);
        }

        private void OnCustomizeClick(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("CUSTOMIZATION"))
                _tbl.Customize(_tm.CustomizeTable());
        }

        private void OnSRSLevelsClick(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("SRSLEVELS"))
            {
                WorkSpace.Manager.Create("FrmSRSLevels", null, WindowsBound.Get("FrmSRSLevels"));
            }
        }

        private void OnChartClick(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("MAINCHART"))
                return;
            // An empty table has nothing to chart. Otherwise _selectedRow is used, which is index
            // 0 if no row has been selected yet.
            if (_tbl.RowCount <= 0)
                return;
            string name = Index.Value(Index.IndexPosition(_selectedRow), "INDEX_NAME");
            EventManager.Invoke("MAINCHART", new ChartSelection(name.ToUpper()));
        }


        private void OnLinkExcel(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("LINKTOEXCEL"))
                ExcelProcess.LinkToExcel(_tbl, _rowVector, true);
        }
        private void OnidxHis(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("IDXPERF"))
                WorkSpace.Manager.Create("Controls", "FrmIdxHis", null, WindowsBound.Get("FrmIdxHis"));
        }
        private void OnCopyExcel(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("COPYTOEXCEL"))
                ExcelProcess.CopyToExcel(_tbl, _rowVector, true);
        }

        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0)
                return;
            // The name comes from _selectedRow, which the selection handler sets, rather than from
            // rowIndex; rowIndex is only checked for being non-negative. An empty name stops here.
            string v = Index.Value(Index.IndexPosition(_selectedRow), "INDEX_NAME");
            if (v == "")
                return;
            _cMenuSym.DoubleClickEventIndex(v);
        }

        private void InitializeComponent()
        {
            this._panel1 = new CPanel();
            this.TableContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableContainer
            // 
            this.TableContainer.Controls.Add(this._panel1);
            // 
            // _panel1
            // 
            this._panel1.Dock = DockStyle.Fill;
            this._panel1.Location = new System.Drawing.Point(2, 2);
            this._panel1.Name = "_panel1";
            this._panel1.Size = new System.Drawing.Size(146, 124);
            this._panel1.TabIndex = 1;
            // 
            // FrmSectors
            // 
            this.Name = "FrmSectors";
            this.TableContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
