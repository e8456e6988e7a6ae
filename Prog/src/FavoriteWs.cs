/*
 * Lists favourite workspace names in a headerless two-column table: an icon column and a localized
 * caption. Names come from FavouriteList. When that returns null, a default set is built from the
 * enabled features and saved to Store under "FAVWS" as a comma-joined string. Clicking a row loads
 * the matching system workspace if its feature is accepted, then checks the custom workspace names
 * for prefix matches. The ADD button opens a SelectFavWspace form, and the list is reloaded
 * whenever "FavoriteWsChanged" is raised.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;
using Images;
using Prog.WorkSpaces;
using WL;
using NLog;

namespace Prog {
    public class FavoriteWS : WndFrame {
        /// <summary>
        /// Static, so all instances share it; each GetSelectWs call replaces it.
        /// </summary>
        private static List<string> _wsList = new List<string>();
        private readonly TableColumn[] _col = {
            new TableColumn("FLAG", 30, 0, true), new TableColumn("Workspace", 50, 1, true, false)
        };

        private Table _tbl;
        private TableManager _tm;
        /// <summary>
        /// Custom workspace names, read once in InitTable and then used only by tbl_CellClick.
        /// </summary>
        private string[] _cws;
        private IContainer components;

        public FavoriteWS() {
            InitializeComponent();
            InitTable();
            AddToolBarItems(MkToolBarRight());
            CaptionText = "Favorite Workspaces";
            EventManager.Add("GlobalFontChanged", CustFontChanged);
            EventManager.Add("FavoriteWsChanged", WspaceSelChanged);
        }

        private void WspaceSelChanged(object obj)
        {
            GetSelectWs();
        }

        private void InitTable() {
            _tm = TableManagers.Get();
            _tbl = new Table(_tm, _col) {
                ItemsFont = new Font(TableDefaults.ItemsFont.Name, 8.25f, TableDefaults.ItemsFont.Style),
                HeaderVisible = false,
                RowHeight = 20,
            };
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.CellClick += tbl_CellClick;
            _tbl.MouseEntered += tbl_MouseEntered;
            _tbl.MouseLeaved += tbl_MouseLeaved;
            _tbl.AllowRowSelect = true;
            AddTableControl(_tbl.Grid);
            GetCws();
            GetSelectWs();
        }

        private void GetCws() {
            _cws = WorkSpaceManager.GetCustomWorkSpaceList();
        }

        private void GetSelectWs()
        {
            _wsList = FavouriteList.GetFavWsList();
            // Only a null result builds defaults; an empty list stays empty and shows four blank
            // rows.
            if (_wsList == null)
            {
                _wsList = new List<string>();
                if(FeatureMaster.AcceptedSilent("LinkedChart"))
                    _wsList.Add("STANDARDWITHCHARTS");
                if (FeatureMaster.AcceptedSilent("StandardAndFO"))
                    _wsList.Add("STANDARDWITHFO");
                if (FeatureMaster.AcceptedSilent("MultiCharts2")) 
                    _wsList.Add("MULTICHARTS2");
                if (FeatureMaster.AcceptedSilent("AdvChartWorkspace"))
                    _wsList.Add("ADVCHARTWORKSPACE");
                // Joins the names with a trailing comma, e.g.
                // ["STANDARDWITHCHARTS","MULTICHARTS2"] becomes
                // "STANDARDWITHCHARTS,MULTICHARTS2,".
                var wsNamer = _wsList.Aggregate("", (current, k) => current + k + ",");
                Store.Insert("FAVWS",wsNamer);

            }
            RefreshTable();
        }

        private void CustFontChanged(object obj) {
            _tbl.Customize(_tm);
            _tbl.ItemsFont = new Font(TableDefaults.ItemsFont.Name, 8.25f, TableDefaults.ItemsFont.Style);
            _tbl.InvalidateTable();
        }

        protected override void OnHandleDestroyed(System.EventArgs e) {
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            EventManager.Remove("FavoriteWsChanged", WspaceSelChanged);
            base.OnHandleDestroyed(e);
        }

        private void RefreshTable() {
            // Shows at least four rows: 2 names give 4 rows, 6 give 6.
            _tbl.RowCount = (_wsList == null) ? 0 : ((_wsList.Count >= 4) ? _wsList.Count : 4);
            _tbl.InvalidateTable();
        }

        private ToolStripItem[] MkToolBarRight() {
            var items = new List<ToolStripItem>();
            var tb = new CToolButton("ADD", "ADD", NullEventSource.Source);
            tb.Click += PopupWindow;
            items.Add(tb);
            return items.ToArray();
        }

        private void PopupWindow(object sender, System.EventArgs e) {
            var frm = new SelectFavWspace();
            // The form is shown without blocking; this window picks up changes only when
            // "FavoriteWsChanged" is raised.
            frm.Show();
        }

        private void tbl_PaintCell(PaintCellArgs e) {
            if (_wsList == null || _wsList.Count <= 0 || _wsList.Count <= e.Row) return;
            var wsName = _wsList[e.Row];
            switch (e.ID) {
                case "FLAG":
                    // Some workspace names are drawn with a different image key; all other names
                    // are used as their own icon key.
                    if (wsName == "MULTICHARTS")
                        wsName = "OHLWATCH";
                    if (wsName == "MULTICHARTS4")
                        wsName = "WS8";
                    if (wsName == "MULTICHARTS2")
                        wsName = "WS7";
                    if (wsName == "ADVCHARTWORKSPACE")
                        wsName = "TIMESUMMARY";
                    e.DrawMenuImage = wsName;
                    e.DrawFavoriteImage = true;
                    break;
                case "Workspace":
                    e.CellValue = Strings.Strings.Get(wsName);
                    // Names with no localized string are shown as they are.
                    if (e.CellValue == "")
                        e.CellValue = wsName;
                    break;
            }
        }

        private void tbl_MouseEntered(int rowIndex, int colIndex) {
            if (_wsList == null || _wsList.Count <= 0 || _wsList.Count <= rowIndex) return;
            // The hand cursor appears only over the caption column at index 1; both enter and
            // leave apply the same rule.
            _tbl.Grid.Cursor = colIndex == 1 ? Cursors.Hand : Cursors.Default;
        }

        private void tbl_MouseLeaved(int rowIndex, int colIndex) {
            if (_wsList == null || _wsList.Count <= 0 || _wsList.Count <= rowIndex) return;
            _tbl.Grid.Cursor = colIndex == 1 ? Cursors.Hand : Cursors.Default;
        }

        private void tbl_CellClick(int rowIndex, int columnIndex, string columnId) {
            if (_wsList == null || _wsList.Count <= 0 || _wsList.Count <= rowIndex) return;
            var wsName = _wsList[rowIndex];
            // Each known name maps to a system workspace ID, loaded only if FeatureMaster.Accepted
            // allows it. Names not listed here load no system workspace.
            switch (wsName) {
                case "STANDARD":
                    if (FeatureMaster.Accepted("Standard"))
                        WorkSpaceManager.LoadSystemWS("Standard");
                    break;
                case "SMART":
                    if (FeatureMaster.Accepted("Smart"))
                        WorkSpaceManager.LoadSystemWS("Smart");
                    break;
                case "STANDARDANDTRADES":
                    if (FeatureMaster.Accepted("StandardAndTrades"))
                        WorkSpaceManager.LoadSystemWS("StandardAndTrades");
                    break;
                case "STANDARDWITHCHARTS":
                    if (FeatureMaster.Accepted("LinkedChart"))
                        WorkSpaceManager.LoadSystemWS("LinkedChart");
                    break;
                case "STANDARDWITHFO":
                    if (FeatureMaster.Accepted("StandardAndFO"))
                        WorkSpaceManager.LoadSystemWS("StandardAndFO");
                    break;
                case "STANDARDWITHNEWS":
                    if (FeatureMaster.Accepted("StandardAndNews"))
                        WorkSpaceManager.LoadSystemWS("StandardAndNews");
                    break;
                case "STANDARDWITHSCAN":
                    if (FeatureMaster.Accepted("StandardAndScanner"))
                        WorkSpaceManager.LoadSystemWS("StandardAndScanner");
                    break;
                case "SCANANDCHART":
                    if (FeatureMaster.Accepted("ScanAndChart"))
                        WorkSpaceManager.LoadSystemWS("ScanAndChart");
                    break;
                case "MARKETOVERVIEW":
                    if (FeatureMaster.Accepted("MarketOverview"))
                        WorkSpaceManager.LoadSystemWS("MarketOverview");
                    break;
                case "TRADER":
                    if (FeatureMaster.Accepted("Trader"))
                        WorkSpaceManager.LoadSystemWS("Trader");
                    break;
                case "MULTIWATCH2":
                    if (FeatureMaster.Accepted("MultiWatch2"))
                        WorkSpaceManager.LoadSystemWS("MultiWatch2");
                    break;
                case "MULTIWATCH4":
                    if (FeatureMaster.Accepted("MultiWatch4"))
                        WorkSpaceManager.LoadSystemWS("MultiWatch4");
                    break;
                case "ADVCHARTWORKSPACE":
                    if (FeatureMaster.Accepted("AdvChartWorkspace"))
                        WorkSpaceManager.LoadSystemWS("AdvChartWorkspace");
                    break;
                case "MULTICHARTS2":
                    if (FeatureMaster.Accepted("MultiCharts2"))
                        WorkSpaceManager.LoadSystemWS("MultiCharts2");
                    break;
                case "MULTICHARTS4":
                    if (FeatureMaster.Accepted("MultiCharts4"))
                        WorkSpaceManager.LoadSystemWS("MultiCharts4");
                    break;
                case "MULTICHARTS":
                    if (FeatureMaster.Accepted("MultiCharts"))
                        WorkSpaceManager.LoadSystemWS("MultiCharts");
                    break;
                case "CHARTING":
                    if (FeatureMaster.Accepted("Charting"))
                        WorkSpaceManager.LoadSystemWS("Charting");
                    break;
                case "OPPFINWKS":
                    if (FeatureMaster.Accepted("Opportunitywks"))
                        WorkSpaceManager.LoadSystemWS("Opportunitywks");
                    break;
                case "FOCORNER":
                    if (FeatureMaster.Accepted("FOCorner"))
                        WorkSpaceManager.LoadSystemWS("FOCorner");
                    break;
            }

            // When CUSTOMWORKSPACE is accepted, wsName is loaded as a custom workspace once for
            // each custom name that starts with it; with no prefix match, nothing loads here.
            if (_cws.Length >= 0)
                foreach (
                    var custWsName in
                        _cws.Where(v => v.StartsWith(wsName)).Where(v => FeatureMaster.AcceptedSilent("CUSTOMWORKSPACE")))
                    WorkSpaceManager.LoadCustomWS(wsName);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
