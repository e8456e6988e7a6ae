/*
 * One virtual table, with rows fetched per exchange. Choosing an exchange clears the rows, resets
 * the sort to Avg Chg descending and requests that market's heat map; a timer repeats the request
 * every minute while _mid is nonzero. LoadSectors turns the reply into IndicesPerfData rows in
 * _rows, sorts them with the current column and order, and sets the row count. The table then asks
 * tbl_PaintCell for each visible cell by row index. Clicks subscribe the sector's tokens on
 * demand, and _oldTokens holds them until the next click or until the handle is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Table;
using Prog;
using Symbols;
using WL;

namespace Controls
{
    /// <summary>
    /// The sectors of an exchange as the analytics service's heat map reports them (the same
    /// reply HeatMap lays out as rectangles), one row a sector: scrip count, advances, declines,
    /// unchanged, average % change and the advance/decline ratio. Only sectors that the symbol
    /// master maps to scrips of the exchange are shown. The rows are fetched again every minute;
    /// a click on a count opens those scrips, a double-click the sector's scrip list.
    /// </summary>
    public class SectorMap : UserControl
    {
        /// <summary>
        /// {0} takes the market name in upper case; GetSectorDatafromServer fills it in.
        /// </summary>
        private readonly string HeatmapStaticUrl = LoginManager.HttpProtocal + LoginManager.AnalyticsIP + "/api/HeatMap/{0}";
        /// <summary>
        /// These column IDs are the strings that tbl_PaintCell, SortMember and tbl_CellClick switch
        /// on, so renaming one means changing those cases too.
        /// </summary>
        private readonly TableColumn[] _col =
        {
            new TableColumn("Exchange", 25, 0, true, false),
            new TableColumn("SECTORS", 140, 1, true, false),
            new TableColumn("SCRIPS", 50, 2, true, true),
            new TableColumn("Adv", 50, 3, true, true),
            new TableColumn("Dec", 50, 4, true, true),
            new TableColumn("Uch", 50, 5, true, true),
            new TableColumn("Avg Chg", 60, 6, true, true),
            new TableColumn("ADVDECRATIO", 60, 7, true, true)
        };
        /// <summary>
        /// Passed to the table as FillLastColumn.
        /// </summary>
        private readonly bool _colfill;
        /// <summary>
        /// Rows in display order; the sort reorders this list.
        /// </summary>
        private readonly List<IndicesPerfData> _rows = new List<IndicesPerfData>();
        private readonly Sorter _st = new Sorter();
        private TableManager _tm;
        private Table _tbl;
        /// <summary>
        /// 0 means no active market is chosen, and refresh_Tick then skips the fetch.
        /// </summary>
        private int _mid;
        /// <summary>
        /// The first load sorts by average change, highest first, as IndicesMap does.
        /// </summary>
        private string _sc = "Avg Chg";
        /// <summary>
        /// The sort order as the table reports it; SortMember sorts descending for 0 or above and
        /// ascending below 0.
        /// </summary>
        private int _so = 1;
        /// <summary>
        /// Tokens subscribed for the last clicked sector; they are released by the next Subscribe
        /// or by OnHandleDestroyed.
        /// </summary>
        private List<int> _oldTokens = new List<int>();
        private System.ComponentModel.IContainer components;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private ComboBox cboXch;
        private Core.CPanel pnlResult;
        private Core.CLabel lblNote;
        private Timer _refresh;

        public SectorMap() : this(true)
        {
        }

        public SectorMap(bool colfill)
        {
            _colfill = colfill;
            InitializeComponent();
            // The table manager is keyed by the class name.
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, _col) { FillLastColumn = _colfill, AllowRowSelect = true };
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.CellClick += tbl_CellClick;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.SortColumn += tbl_SortColumn;
            pnlResult.Controls.Add(_tbl.Grid);

            int count = UC.GetBrokerMktCount();
            // As in IndicesMap: with three broker markets, the third (commodities) has no sectors.
            if (count == 3) count--;
            // Entry i maps back to its market through UC.GetBrokerMktID(i) in
            // cboXch_SelectedIndexChanged, so the list must keep broker market order.
            for (int i = 0; i < count; i++)
                cboXch.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Selecting the exchange loads its sectors.
            if (cboXch.Items.Count > 0)
                cboXch.SelectedIndex = cboXch.Items.Count > LoginManager.SetDefaultExchangeID ? LoginManager.SetDefaultExchangeID : 0;
            // The timer starts after the first fetch has begun, so its first tick comes one minute
            // later.
            _refresh.Start();
            Logs.WriteFeatureCount("SECTORMAP");
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            _refresh.Stop();
            if (_tbl != null) _tbl.RemoveTableList(_tbl);
            if (_oldTokens.Count > 0) BList.RemoveTradeFnOToken(_oldTokens);
            base.OnHandleDestroyed(e);
        }

        private void cboXch_SelectedIndexChanged(object sender, EventArgs e)
        {
            _mid = UC.GetBrokerMktID(cboXch.SelectedIndex);
            // For a market that is not subscribed, a message is shown and _mid goes back to 0,
            // which stops the minute refresh.
            if (!UC.IsActiveMarket(_mid))
            {
                ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + UC.GetMarketName(_mid) + " " + Strings.Strings.Get("XCH"));
                _mid = 0;
                return;
            }
            // The old market's rows are cleared before the request, and the sort returns to the
            // first-load default.
            _rows.Clear();
            TableInvalidate();
            _sc = "Avg Chg";
            _so = 1;
            GetSectorDatafromServer();
        }

        private void refresh_Tick(object sender, EventArgs e)
        {
            if (_mid != 0) GetSectorDatafromServer();
        }

        /// <summary>
        /// async void on the UI thread: the rows are rebuilt there when the reply arrives. A failed
        /// request (null) keeps the rows shown.
        /// </summary>
        private async void GetSectorDatafromServer()
        {
            try
            {
                // The market is captured before the await. If another exchange is chosen while the
                // request runs, mid != _mid and the late reply is dropped; a closed control is
                // skipped too.
                int mid = _mid;
                var result = await EndPointService.GetApiDataAsync<HeatMapResponse>(string.Format(HeatmapStaticUrl, UC.GetMarketName(mid).ToUpper()));
                if (result == null || result.data == null || mid != _mid || IsDisposed) return;
                LoadSectors(mid, result.data);
            }
            catch (Exception ex)
            {
                // Exceptions are logged here, because an async void method has no caller to catch
                // them.
                Logs.Write(ex, "Sector map");
            }
        }

        private void LoadSectors(int mid, List<HeatMapData> data)
        {
            // Each reply replaces every row.
            _rows.Clear();
            foreach (var d in data)
            {
                if (string.IsNullOrEmpty(d.SectorName)) continue;
                // Sectors that the symbol master maps to no tokens of this market get no row; a
                // reply of 12 sectors with 2 unmapped gives 10 rows. Advdecratio for 30 advances
                // and 10 declines is 3.0.
                var toks = SIMap.MappedTokensList(mid, d.SectorName);
                if (toks == null || toks.Count == 0) continue;
                var row = new IndicesPerfData(mid, d.SectorName)
                {
                    Scrips = d.NumberOfScripts,
                    Adv = d.Advances,
                    Dec = d.Declines,
                    Unchg = d.Unchanged,
                    Achgpc = d.AvgChange,
                    // 0 with no declines; the painter tells "ALL ADV" from a real 0 by the counts.
                    Advdecratio = d.Declines != 0 ? (double)d.Advances / d.Declines : 0,
                    ScripList = toks
                };
                _rows.Add(row);
            }
            // The sort uses the current _sc and _so, so a minute refresh keeps the column and
            // order the user chose.
            _st.InsertionSort(_rows, SortMember);
            TableInvalidate();
        }

        private void TableInvalidate()
        {
            // The table holds no data of its own; it calls tbl_PaintCell for each visible cell up
            // to this row count.
            _tbl.RowCount = _rows.Count;
            _tbl.InvalidateTable();
        }

        private void tbl_SortColumn()
        {
            // A null column ID leaves the order unchanged.
            if (_tbl.SortColumnId == null) return;
            _sc = _tbl.SortColumnId;
            _so = _tbl.SortOrderColumn;
            _st.InsertionSort(_rows, SortMember);
        }

        /// <summary>
        /// _so 0 or above sorts descending, as the other maps do.
        /// </summary>
        private int SortMember(IndicesPerfData x, IndicesPerfData y)
        {
            IComparable p, q;
            // Any other column ID, such as Exchange, makes every pair compare equal.
            switch (_sc)
            {
                case "SCRIPS": p = x.Scrips; q = y.Scrips; break;
                case "Adv": p = x.Adv; q = y.Adv; break;
                case "Dec": p = x.Dec; q = y.Dec; break;
                case "Uch": p = x.Unchg; q = y.Unchg; break;
                case "Avg Chg": p = x.Achgpc; q = y.Achgpc; break;
                case "ADVDECRATIO": p = x.Advdecratio; q = y.Advdecratio; break;
                case "SECTORS": p = x.Index; q = y.Index; break;
                default: return 0;
            }
            // Swapping the operands sorts descending; with _so 1, an Avg Chg of 1.5 comes before
            // -0.4.
            return _so >= 0 ? q.CompareTo(p) : p.CompareTo(q);
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            // Paint requests for rows outside _rows draw nothing.
            if (e.Row < 0 || e.Row >= _rows.Count) return;
            var r = _rows[e.Row];
            string val = "";
            switch (e.ID)
            {
                case "Exchange": val = UC.GetMarketName(r.Mid); break;
                case "SECTORS": val = r.Index; break;
                case "SCRIPS": val = r.Scrips.ToString(); break;
                case "Adv": val = r.Adv.ToString(); break;
                case "Dec": val = r.Dec.ToString(); break;
                case "Uch": val = r.Unchg.ToString(); break;
                case "Avg Chg":
                    // A positive change that rounds to 0.00, such as 0.004, keeps the default
                    // colour; any negative value is drawn in the down colour.
                    val = r.Achgpc.ToString("N2");
                    if (r.Achgpc < 0) e.TextColor = TableDefaults.ChangeDownColor;
                    else if (val != "0.00") e.TextColor = TableDefaults.ChangeUpColor;
                    break;
                case "ADVDECRATIO":
                    // Cases: no advances and no declines shows "0.00", no declines "ALL ADV", no
                    // advances "ALL DCL", and otherwise the ratio.
                    if (r.Dec == 0 && r.Adv == 0) val = "0.00";
                    else if (r.Dec == 0) val = "ALL ADV";
                    else if (r.Adv == 0) val = "ALL DCL";
                    else val = r.Advdecratio.ToString("N2");
                    // The up colour is used when every move is an advance or the ratio is at least
                    // 1, so 5 against 5 (1.00) is up. "0.00" and "ALL DCL" take the down colour.
                    e.TextColor = r.Dec == 0 && r.Adv > 0 || r.Advdecratio >= 1 ? TableDefaults.ChangeUpColor : TableDefaults.ChangeDownColor;
                    break;
            }
            e.CellValue = val;
        }

        /// <summary>
        /// A click on a count opens the sector's scrips of that kind in the scrip list, split by
        /// their live % change (so it can differ from the service's counts in the row).
        /// </summary>
        private void tbl_CellClick(int rowIndex, int columnIndex, string columnId)
        {
            if (rowIndex < 0 || rowIndex >= _rows.Count) return;
            var toks = _rows[rowIndex].ScripList;
            // A sector above the watch list limit is refused before any token is subscribed.
            if (toks.Count > FeatureMaster.TotalSymbol)
            {
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
                return;
            }
            Func<double, bool> keep;
            switch (columnId)
            {
                // SCRIPS keeps every token, and its caption suffix becomes "ALL".
                case "SCRIPS": keep = c => true; columnId = "ALL"; break;
                case "Adv": keep = c => c > 0; break;
                case "Dec": keep = c => c < 0; break;
                case "Uch": keep = c => c == 0; break;
                default: return;
            }
            Subscribe(toks);
            // Tokens of 0 or less are skipped, and a scrip whose change cannot be read counts as
            // 0, so it appears under Uch.
            var list = toks.Where(t => t > 0 && keep(ChangePc(t))).ToList();
            SList.DisplayScripList(list);
            WorkSpace.Manager.Create("Controls", "FrmScripList", null, WindowsBound.Get("FrmScripList"));
            // The window's caption receives the sector name and " - " with the kind, e.g. " -
            // Adv".
            EventManager.Invoke("UpdateScripList", new[] { _rows[rowIndex].Index, " - " + columnId });
        }

        private static double ChangePc(int token)
        {
            double c;
            // When TryParse fails, c stays 0.
            double.TryParse(Data.Symbol.Value(token, "SYMBOL_CHANGEPC"), out c);
            return c;
        }

        /// <summary>
        /// Under on-demand subscription the sector's scrips are subscribed, and the previous
        /// sector's released, before their prices are read.
        /// </summary>
        private void Subscribe(List<int> toks)
        {
            if (!LoginManager.IsOnDemandSubscribe) return;
            Data.DataParseSnap.AddOnDemandFnOTokens(toks);
            if (_oldTokens.Count > 0) BList.RemoveTradeFnOToken(_oldTokens);
            // A copy is kept, so later changes to the row's list do not change what is released.
            _oldTokens = toks.ToList();
        }

        /// <summary>
        /// Opens the sector's scrips in the heat map's scrip list window.
        /// </summary>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= _rows.Count) return;
            var r = _rows[rowIndex];
            Subscribe(r.ScripList);
            // The row's market, name, average change, tokens and counts go to the scrip list
            // window.
            var map = new TreeMap(r.Mid, 0, r.Index, 0, r.Achgpc, r.ScripList, r.Adv, r.Dec, r.Unchg);
            WorkSpace.Manager.Create("Controls", "FrmHMScripList", map, WindowsBound.Get("FrmScripList"));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The note says one minute because _refresh ticks every 60000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.cboXch = new System.Windows.Forms.ComboBox();
            this.pnlResult = new Core.CPanel();
            this.lblNote = new Core.CLabel();
            this._refresh = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.cboXch, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlResult, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblNote, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(490, 336);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cboXch
            // 
            this.cboXch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXch.Margin = new System.Windows.Forms.Padding(0);
            this.cboXch.Name = "cboXch";
            this.cboXch.Size = new System.Drawing.Size(70, 22);
            this.cboXch.TabIndex = 0;
            this.cboXch.SelectedIndexChanged += new System.EventHandler(this.cboXch_SelectedIndexChanged);
            // 
            // pnlResult
            // 
            this.pnlResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResult.Margin = new System.Windows.Forms.Padding(0);
            this.pnlResult.Name = "pnlResult";
            this.pnlResult.TabIndex = 1;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.ForeColor = System.Drawing.Color.Blue;
            this.lblNote.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblNote.Name = "lblNote";
            this.lblNote.TabIndex = 2;
            this.lblNote.Text = "* Updates every minute.";
            // 
            // _refresh
            // 
            this._refresh.Interval = 60000;
            this._refresh.Tick += new System.EventHandler(this.refresh_Tick);
            // 
            // SectorMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SectorMap";
            this.Size = new System.Drawing.Size(490, 336);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
