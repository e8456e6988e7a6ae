/*
 * Shows two grids of symbols that have moved past their first pivot level: the upper grid keeps
 * symbols whose last price is at or above resistance level 1, and the lower grid keeps symbols
 * below support level 1. Levels are daily, weekly or monthly, chosen by the period combo. The GO
 * button sets the period letter, and LoadingData builds the token list from a market index or a
 * watchlist. FetchRsData then rebuilds both row vectors and the level dictionaries, UpdateResData
 * and UpdateSupData drop rows that fail their test, and TableInvalidate resizes the grids. Live
 * "UpdateSTS" events re-run the same steps for one token. Painting pulls every level through
 * GetNetCompValue and GetValue, keyed by the period letter.
 */
#region NameSpaces ...
using AppLogs;
using Controls;
using Core;
using Core.Table;
using Data;
using ExData;
using Strings;
using Symbols;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
#endregion

namespace Prog
{
    public partial class SymCrossRSLevels : Core.WndFrame
    {
        #region private Variable
        /// <summary>
        /// Daily levels keyed by token, rebuilt by FetchRsData when the period combo is at index 0
        /// and read by GetValue for period 'D'.
        /// </summary>
        private Dictionary<int, MRSData> _outData;
        /// <summary>
        /// Row order of the upper (resistance) grid; row n of the grid paints the token at position
        /// n of this vector.
        /// </summary>
        private RowVector _restoken;
        /// <summary>
        /// Row order of the lower (support) grid; it gets the same tokens as the upper vector and
        /// is then pruned by UpdateSupData.
        /// </summary>
        private RowVector _suptoken;
        /// <summary>
        /// Market ID of the selected broker market, or 0 when tokens come from a watchlist.
        /// </summary>
        private int _mid;
        /// <summary>
        /// Market and index positions of the last successful load; LoadingData restores the index
        /// position from here when a new list is too large.
        /// </summary>
        private int _oldselInd, _oldselXch;
        private int _selInd, _selXch;
        private Table _tbl1, _tbl2;
        private List<int> _tks;
        private List<int> _oldTokens;
        private TableManager _tm;
        private Dictionary<int, RslData> _rslDatas;
        private readonly SecCmenu _cMenuInd = new SecCmenu();
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        private string _selIndName = "";
        private string _selXchName = "";
        /// <summary>
        /// Period letter 'D', 'W' or 'M', set only in btnGo_Click; until GO runs it holds '\0', and
        /// GetValue then returns 0 for every level.
        /// </summary>
        private char _selprd;
        #region | Columns |

        /// <summary>
        /// The column IDs double as lookup keys: GetNetCompValue computes PP and LEVEL1 to LEVEL3
        /// from the level data and reads every other ID straight from Symbol.Value.
        /// </summary>
        private readonly TableColumn[] _col =
        {
            new TableColumn("Exchange", 15, 0, true, false),
            new TableColumn("Ticker", 145, 1, true, false),
            new TableColumn("SYMBOL_TPRICE", 65, 2, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_TICK", 20, 3, true, true),
            new TableColumn("SYMBOL_CHANGE", 60, 4, true, true),
            new TableColumn("SYMBOL_CHANGEPC", 60, 5, true, true),
            new TableColumn("PP", 80, 6, true, true),
            new TableColumn("LEVEL1", 80, 7, true, true),
            new TableColumn("LEVEL2", 80, 8, true, true),
            new TableColumn("LEVEL3", 80, 9, true, true),
            new TableColumn("SYMBOL_TOTVOL", 85, 10, true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark)
        };

        #endregion |Ends|

        #endregion

        #region constructor
        /// <summary>
        /// Both constructors run the same steps: InitializeComponent must come first because
        /// InitTable adds rows to the combos and places grids in the designer panels; this one
        /// leaves _iscolfill at false.
        /// </summary>
        public SymCrossRSLevels()
        {
            InitializeComponent();
            _tks = new List<int>();
            _oldTokens = new List<int>();
            _restoken = new RowVector();
            _suptoken = new RowVector();
            CaptionText = Strings.Strings.Get("SCRSLEVELS");
            ToolBarVisible = true;
            InitTable();
        }

        /// <summary>
        /// Set before InitTable runs, because InitTable copies it into FillLastColumn on both
        /// tables.
        /// </summary>
        private readonly bool _iscolfill;
        public SymCrossRSLevels(bool colfill)
        {
            _iscolfill = colfill;
            InitializeComponent();
            _tks = new List<int>();
            _oldTokens = new List<int>();
            _restoken = new RowVector();
            _suptoken = new RowVector();
            CaptionText = Strings.Strings.Get("SCRSLEVELS");
            ToolBarVisible = true;
            InitTable();
        }

        #endregion

        #region private Methods
        //to first validate the series in order to startup updation
        private static bool CheckSeries(int t)
        {
            return Symbol.Value(t, "series") != "XX";
        }

        /// <summary>
        /// Builds the combos, both tables and their handlers, and the toolbar strips. Broker
        /// markets are listed first and the watchlist entry is always last, so a market index at or
        /// above GetBrokerMktCount means "watchlist". Users at or below the UserDiamond entitlement
        /// get only the watchlist entry.
        /// </summary>
        private void InitTable()
        {
            cbmarket.Items.Clear();
            if (LoginManager.Entitlement > FeatureMaster.UserDiamond)
            {
                for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                {
                    cbmarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
                }
            }
            cbmarket.Items.Add(Strings.Strings.Get("WATCHLIST"));

            // LoadComboPeriod sets the period index, which fires cboPeriod_SelectedIndexChanged
            // before the tables exist; tbl_gotfocus returns early on the null tables.
            LoadComboPeriod();

            _tm = TableManagers.Get(GetType().Name);
            _tbl1 = new Table(_tm, _col) { IsDragDropEnable = true };

            _tbl2 = new Table(_tm, _col) { IsDragDropEnable = true };
            // Row selection is switched on only for the upper table here; tbl_gotfocus also sets
            // it before selecting that table's first row.
            _tbl1.AllowRowSelect = true;

            _tbl1.FillLastColumn = _tbl2.FillLastColumn = _iscolfill;
            _tbl1.PaintCell += tbl1_PaintCell;
            _tbl2.PaintCell += tbl2_PaintCell;

            _tbl1.DoubleClick += tbl1_DoubleClick;
            _tbl2.DoubleClick += tbl2_DoubleClick;

            _tbl1.SortColumn += tbl1_SortColumn;
            _tbl2.SortColumn += tbl2_SortColumn;

            _tbl1.Grid.GotFocus += tbl_gotfocus;
            _tbl2.Grid.GotFocus += tbl_gotfocus;

            _tbl1.Grid.Click += tbl1_Click;
            _tbl2.Grid.Click += tbl2_Click;

            _tbl1.RowSelectionChanged += tbl1_RowSelectionChanged;
            _tbl2.RowSelectionChanged += tbl2_RowSelectionChanged;

            _tbl1.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _tbl2.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            // These three subscriptions are removed in OnHandleDestroyed; adding another here
            // needs a matching removal there.
            EventManager.Add("UpdateSTS", UpdateSTS);
            EventManager.Add("UpdateSymbol", UpdateSymbol);
            EventManager.Add("GlobalFontChanged", CustFontChanged);
            pnlResistance.Controls.Add(_tbl1.Grid);
            pnlSupport.Controls.Add(_tbl2.Grid);
            // The lower grid hides its header while both panels show, so the columns line up under
            // the upper grid's header; PanelFull shows it when the lower grid stands alone.
            _tbl2.HeaderVisible = false;
            LoadUpDownToolbar();

            var tstrip = new ToolStrip();
            var tsbtn1 = new ToolStripButton(Images.Images.Get("HELP")) { ToolTipText = Strings.Strings.Get("HELP") };
            tsbtn1.Click += tb_Click;
            tstrip.Items.Add(tsbtn1);
            tstrip.BackColor = Color.Transparent;
            tstrip.GripStyle = ToolStripGripStyle.Hidden;
            tstrip.Cursor = Cursors.Hand;
            pnlhelp.Controls.Add(tstrip);

            tstrip.Anchor = AnchorStyles.Right;

        }

        /// <summary>
        /// Clicking the lower grid re-selects its remembered row. With no valid remembered row it
        /// clears the table selection and resets the global and table selected token to 0.
        /// </summary>
        private void tbl2_Click(object sender, EventArgs e)
        {
            if (rowindex2 >= 0 && _tbl2.Grid.Rows.Count > rowindex2)
            {
                _tbl2.Grid.Rows[rowindex2].Selected = true;
            }
            else
            {
                Table.ClearSelection();
                LoginManager.LastTokenSelected = 0;
                _tbl2.selectedToken = 0;
            }

        }

        /// <summary>
        /// Same as tbl2_Click, for the upper grid and its remembered row.
        /// </summary>
        private void tbl1_Click(object sender, EventArgs e)
        {
            if (rowindex1 >= 0 && _tbl1.Grid.Rows.Count > rowindex1)
            {
                _tbl1.Grid.Rows[rowindex1].Selected = true;
            }
            else
            {
                Table.ClearSelection();
                LoginManager.LastTokenSelected = 0;
                _tbl1.selectedToken = 0;
            }
        }

        /// <summary>
        /// Remembered row in each grid; -1 means that grid holds no selection. Each
        /// RowSelectionChanged handler sets the other grid's value to -1, so a selection lives in
        /// one grid at a time.
        /// </summary>
        int rowindex1 = 0;
        int rowindex2 = -1;
        /// <summary>
        /// Token of the most recently selected row in either grid, checked against the row vectors
        /// to decide whether the remembered row is still valid.
        /// </summary>
        int selectedtoken;

        /// <summary>
        /// Restores a visible selection when a grid gets focus or a combo changes. If the
        /// remembered grid still lists the remembered token and has enough rows, its remembered row
        /// is selected. Otherwise the first row of the other grid is used, or the first row of
        /// whichever grid has rows. It returns at once before InitTable has created both tables.
        /// </summary>
        public void tbl_gotfocus(object sender, EventArgs e)
        {
            if (_tbl1 == null || _tbl2 == null)
                return;

            if (rowindex1 == 0 && rowindex2 == 0)
            {
                if (_restoken.Tokens.Count > 0 && _restoken.Tokens.Contains(selectedtoken) &&
                    _tbl1.Grid.Rows.Count > 0)
                {
                    _tbl1.Grid.Rows[0].Selected = true;
                    
                }
                else if (_suptoken.Tokens.Count > 0 && _suptoken.Tokens.Contains(selectedtoken) &&
                    _tbl2.Grid.Rows.Count > 0)
                {
                    _tbl2.Grid.Rows[0].Selected = true;
                }
                else if (_restoken.Tokens.Count > 0 &&
                    _tbl1.Grid.Rows.Count > 0)
                {
                    _tbl1.AllowRowSelect = true;
                    _tbl1.Grid.Rows[0].Selected = true;
                }
                else if (_suptoken.Tokens.Count > 0 &&
                    _tbl2.Grid.Rows.Count > 0)
                {
                    _tbl2.Grid.Rows[0].Selected = true;
                }

            }
            else
            {
                // A remembered lower-grid row takes priority; if its token has left the support
                // list, selection falls back to the upper grid's first row.
                if (rowindex2 >= 0 && _suptoken.Tokens.Count > 0)
                {
                    if (_suptoken.Tokens.Contains(selectedtoken) &&
                    _tbl2.Grid.Rows.Count > rowindex2)
                    {
                        _tbl2.Grid.Rows[rowindex2].Selected = true;
                    }
                    else if (_tbl1.Grid.Rows.Count > 0)
                    {
                        _tbl1.Grid.Rows[0].Selected = true;
                    }
                }
                else if (rowindex1 >= 0 && _restoken.Tokens.Count > 0)
                {
                    if (_restoken.Tokens.Contains(selectedtoken) &&
                     _tbl1.Grid.Rows.Count > rowindex1)
                    {
                        _tbl1.Grid.Rows[rowindex1].Selected = true;
                    }
                    else if (_tbl2.Grid.Rows.Count > 0)
                    {
                        _tbl2.Grid.Rows[0].Selected = true;
                    }
                }
                else
                {
                    if (_tbl1.Grid.Rows.Count > 0)
                        _tbl1.Grid.Rows[0].Selected = true;
                    else if (_tbl2.Grid.Rows.Count > 0)
                        _tbl2.Grid.Rows[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Opens the link stored under "RSS" in FeatureMaster.MenuLinks with the system handler; it
        /// does nothing if the key is missing or the link is empty.
        /// </summary>
        private void tb_Click(object sender, EventArgs e)
        {
            if (FeatureMaster.MenuLinks.ContainsKey("RSS"))
            {
                var url = FeatureMaster.MenuLinks["RSS"];
                if (url == "")
                    return;
                System.Diagnostics.Process.Start(url);
            }
        }

        /// <summary>
        /// Re-applies the table manager settings to both grids when the global font changes.
        /// </summary>
        private void CustFontChanged(object obj)
        {
            _tbl1.Customize(_tm);
            _tbl2.Customize(_tm);
        }

        /// <summary>
        /// The order of the three items matters: btnGo_Click maps index 0, 1 and 2 to 'D', 'W' and
        /// 'M', and FetchRsData treats index 0 as daily.
        /// </summary>
        private void LoadComboPeriod()
        {
            cboindex.Items.Clear();
            cboPeriod.Items.Add("Daily");
            cboPeriod.Items.Add("Weekly");
            cboPeriod.Items.Add("Monthly");
            cboPeriod.SelectedIndex = 0;
        }

        /// <summary>
        /// Adds the expand/collapse button whose clicks PanelFull handles.
        /// </summary>
        private void LoadUpDownToolbar()
        {
            var strip = new ToolStrip();
            var btn = new ToolStripButton(Images.Images.Get("CROSSUPDOWN")) { ToolTipText = @"Expand/Collapse", BackColor = Color.White };
            btn.Click += PanelFull;
            btn.Margin = new Padding(0);
            strip.Items.Add(btn);
            strip.BackColor = Color.Transparent;
            strip.GripStyle = ToolStripGripStyle.Hidden;
            strip.Cursor = Cursors.Hand;
            pnlExpand.Controls.Add(strip);


        }
        /// <summary>
        /// Names the grid(s) on view: "ALL", "RES" or "SUP". btnAddtoWatchlist_Click picks its
        /// token list from this value. The field is static, so every instance of this window shares
        /// it.
        /// </summary>
        static string tblselected="ALL";

        /// <summary>
        /// Each click advances the view one step in a cycle: both panels, then resistance only,
        /// then support only, then both again. If neither case matches, for example both panels are
        /// collapsed, the click changes nothing.
        /// </summary>
        private void PanelFull(object sender, EventArgs e)
        {
            if (!splitContainer1.Panel1Collapsed && !splitContainer1.Panel2Collapsed)
            {
                splitContainer1.Panel2Collapsed = true;
                splitContainer1.Panel1Collapsed = false;
                tblselected = "RES";
            }
            else if (!splitContainer1.Panel1Collapsed && splitContainer1.Panel2Collapsed)
            {
                splitContainer1.Panel1Collapsed = true;
                splitContainer1.Panel2Collapsed = false;
                tblselected = "SUP";
                _tbl2.HeaderVisible = true;
            }
            else if (splitContainer1.Panel1Collapsed && !splitContainer1.Panel2Collapsed)
            {
                splitContainer1.Panel1Collapsed = false;
                splitContainer1.Panel2Collapsed = false;
                tblselected = "ALL";
                _tbl2.HeaderVisible = false;

            }

        }

        /// <summary>
        /// Records the chosen upper-grid row and its token and forgets any lower-grid row. It
        /// passes the token to the context menu and the login manager, then broadcasts
        /// "SymbolChanged" so other windows can follow the selection.
        /// </summary>
        private void tbl1_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0) return;
            var tok = _restoken.Token(rowIndex);
            rowindex1 = rowIndex;
            rowindex2 = -1;
            selectedtoken = tok;
            _cMenuSym.selectedToken = tok;
            if (rowIndex >= 0)
            {
                _tbl1.ClearSelection(_tbl1);
            }
            LoginManager.LastTokenSelected = tok;
            _tbl1.selectedToken = tok;
            Core.EventManager.Invoke("SymbolChanged", tok);
        }

        /// <summary>
        /// Mirror of tbl1_RowSelectionChanged for the lower grid; it sets rowindex1 to -1 so
        /// tbl_gotfocus restores this grid's row.
        /// </summary>
        private void tbl2_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0) return;

            var tok = _suptoken.Token(rowIndex);
            rowindex1 = -1;
            rowindex2 = rowIndex;
            selectedtoken = tok;
            _cMenuSym.selectedToken = tok;
            if (rowIndex >= 0)
            {
                _tbl2.ClearSelection(_tbl2);
            }
            LoginManager.LastTokenSelected = tok;
            _tbl2.selectedToken = tok;
            Core.EventManager.Invoke("SymbolChanged", tok);
        }


        /// <summary>
        /// Marshals the refresh onto the control's own thread with Invoke, because TableInvalidate
        /// touches the grids.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            Invoke(new MethodInvoker(() => TableInvalidate()));
        }

        /// <summary>
        /// Row counts must be set from the vectors before repainting, because PaintCell maps each
        /// grid row straight to a vector position.
        /// </summary>
        private void TableInvalidate()
        {
            _tbl1.RowCount = _restoken.Count;
            _tbl1.InvalidateTable();

            _tbl2.RowCount = _suptoken.Count;
            _tbl2.InvalidateTable();
        }

        /// <summary>
        /// Recomputes one token from a live update. The token must be positive and in the current
        /// list, and its series must not be "XX". Daily levels go through CalculateMrsLevels and
        /// the others through CalculateRsLevels, which may add the token back to both vectors. The
        /// two Update methods then prune it again by its new price.
        /// </summary>
        private void UpdateSTS(object obj)
        {
            int.TryParse(obj.ToString(), out var tk);
            if (tk <= 0 || !_tks.Contains(tk)) return;
            if (!CheckSeries(tk))
                return;
            if (_selprd == 'D')
            {
                CalculateMrsLevels(tk);
            }
            else
            {
                CalculateRsLevels(tk);
            }

            UpdateResData(tk);
            UpdateSupData(tk);
        }

        //For resistance SubGrid count
        private void UpdateResData(int t)
        {
            try
            {
                var ltp = Convert.ToSingle(Symbol.Value(t, "SYMBOL_TPRICE"));
                if (ltp <= 0)
                    return;
                var val = GetValue(t, "LEVEL1", 'R', _selprd);
                if (ltp >= val)
                {
                    if (!tokcount.Contains(t))
                        tokcount.Add(t);

                }

                else
                {
                    _restoken.Remove(t);

                }

            }
            catch (Exception e)
            {
                Logs.Write(e);
            }
        }
        //For Support SubGrid count
        private void UpdateSupData(int t)
        {
            try
            {
                var ltp = Convert.ToSingle(Symbol.Value(t, "SYMBOL_TPRICE"));
                if (ltp <= 0)
                    return;
                var val = GetValue(t, "LEVEL1", 'S', _selprd);
                if (ltp < val)
                {
                    if (!tokcount.Contains(t))
                        tokcount.Add(t);

                }

                else
                {
                    _suptoken.Remove(t);
                    return;
                }

            }
            catch (Exception e)
            {
                Logs.Write(e);
            }
        }

        /// <summary>
        /// Formats each upper-grid cell. A zero level shown next to a positive price appears as
        /// "--". A level at or below the current price is filled green, a lighter green for LEVEL1.
        /// Example: price 105, LEVEL2 100 gives a green cell. Change columns are coloured by sign,
        /// and volume is shown with thousands separators.
        /// </summary>
        private void tbl1_PaintCell(PaintCellArgs e)
        {
            if (_restoken == null || _restoken.Count <= 0 || e.Row >= _restoken.Count) return;

            float ltp;

            var collid = e.ID;

            var row = e.Row;

            // An empty price is treated as 0.0 so Convert.ToSingle does not throw on a blank
            // value.
            var price = GetNetCompValue(row, "SYMBOL_TPRICE", 'R');

            if (price == "") price = "0.0";

            var tpr = Convert.ToSingle(price);

            var val = GetNetCompValue(row, collid, 'R');
            switch (collid)
            {
                case "LEVEL1":

                    if (val == "") val = "0.0";
                    ltp = Convert.ToSingle(val);
                    if (ltp == 0 && tpr > 0)
                    {
                        val = @"--";
                    }
                    else
                    {
                        if (tpr >= ltp)
                        {
                            e.FillColor = Color.FromArgb(0, 192, 0);
                            e.TextColor = Color.White;
                        }
                    }
                    break;
                case "LEVEL2":
                    if (val == "") val = "0.0";
                    ltp = Convert.ToSingle(val);
                    if (ltp == 0 && tpr > 0)
                    {
                        val = @"--";
                    }
                    else
                    {
                        if (tpr >= ltp)
                        {
                            e.FillColor = Color.Green;
                            e.TextColor = Color.White;
                        }
                    }
                    break;
                case "LEVEL3":
                    if (val == "") val = "0.0";
                    ltp = Convert.ToSingle(val);
                    if (ltp == 0 && tpr > 0)
                    {
                        val = @"--";
                    }
                    else
                    {
                        if (tpr >= ltp)
                        {
                            e.FillColor = Color.Green;
                            e.TextColor = Color.White;
                        }
                    }
                    break;
                case "PP":
                    if (val == "") val = "--";

                    break;
                default:
                    // A value starting with "-" gets the down colour; one starting with "0.00"
                    // keeps the default colour; every other value gets the up colour.
                    if (collid.StartsWith("SYMBOL_CHANGE"))
                    {
                        if (val.StartsWith("-"))
                        {
                            e.TextColor = TableDefaults.ChangeDownColor;
                            break;
                        }
                        if (val.StartsWith("0.00"))
                        {
                            break;
                        }

                        e.TextColor = TableDefaults.ChangeUpColor;

                    }
                    else if (collid == "SYMBOL_TOTVOL")
                    {
                        //Gettting volume and convert into valid format to display
                        long.TryParse(val, out var vol);
                        val = vol.ToString("N0");
                        var tok = _restoken.Token(row);
                        // Volume text is recoloured, with a colour that depends on the light or
                        // dark theme, when the index menu reports the token as unusual.
                        if (_cMenuInd.isunusual(tok))
                            e.TextColor = Themes.CurrentThemeId() == ThemeId.Light ? Color.Blue : Color.FromArgb(0, 175, 240);
                    }
                    break;
            }
            e.CellValue = val;
        }

        /// <summary>
        /// Same formatting as tbl1_PaintCell, but a support level at or above the current price is
        /// shaded red. Example: price 95, LEVEL1 98 gives a light-red cell, and LEVEL2 or LEVEL3
        /// give a darker red.
        /// </summary>
        private void tbl2_PaintCell(PaintCellArgs e)
        {
            if (_suptoken == null || _suptoken.Count <= 0 || e.Row >= _suptoken.Count) return;

            float ltp;

            var collid = e.ID;

            var row = e.Row;

            var price = GetNetCompValue(row, "SYMBOL_TPRICE", 'S');

            if (price == "") price = "0.0";

            var tpr = Convert.ToSingle(price);

            var val = GetNetCompValue(row, collid, 'S');
            switch (collid)
            {
                case "LEVEL1":

                    if (val == "") val = "0.0";
                    ltp = Convert.ToSingle(val);
                    if (ltp == 0 && tpr > 0)
                    {
                        val = @"--";
                    }
                    else
                    {
                        if (tpr <= ltp)
                        {
                            e.FillColor = Color.FromArgb(255, 128, 128);
                            e.TextColor = Color.White;
                        }
                    }


                    break;
                case "LEVEL2":
                    if (val == "") val = "0.0";
                    ltp = Convert.ToSingle(val);
                    if (ltp == 0 && tpr > 0)
                    {
                        val = @"--";
                    }
                    else
                    {
                        if (tpr <= ltp)
                        {
                            e.FillColor = Color.FromArgb(192, 0, 0);
                            e.TextColor = Color.White;
                        }
                    }
                    break;
                case "LEVEL3":
                    if (val == "") val = "0.0";
                    ltp = Convert.ToSingle(val);
                    if (ltp == 0 && tpr > 0)
                    {
                        val = @"--";
                    }
                    else
                    {
                        if (tpr <= ltp)
                        {
                            e.FillColor = Color.FromArgb(192, 0, 0);
                            e.TextColor = Color.White;
                        }
                    }
                    break;
                case "PP":
                    if (val == "") val = "--";
                    break;

                default:
                    if (collid.StartsWith("SYMBOL_CHANGE"))
                    {
                        if (val.StartsWith("-"))
                        {
                            e.TextColor = TableDefaults.ChangeDownColor;
                            break;
                        }
                        if (val.StartsWith("0.00"))
                        {
                            break;
                        }

                        e.TextColor = TableDefaults.ChangeUpColor;

                    }
                    if (collid == "SYMBOL_TOTVOL")
                    {
                        //Gettting volume and convert into valid format to display
                        long.TryParse(val, out var vol);
                        val = vol.ToString("N0");
                        var tok = _suptoken.Token(row);
                        if (_cMenuInd.isunusual(tok))
                            e.TextColor = Themes.CurrentThemeId() == ThemeId.Light ? Color.Blue : Color.FromArgb(0, 175, 240);
                    }
                    break;
            }

            e.CellValue = val;
        }

        /// <summary>
        /// A double-click on a real row passes that row's token to the symbol menu's double-click
        /// action; out-of-range rows are ignored.
        /// </summary>
        private void tbl1_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _restoken.Count <= rowIndex) return;
            var tok = _restoken.Token(rowIndex);
            _cMenuSym.DoubleClickEvent(tok);
        }

        /// <summary>
        /// Ticker is sorted as text and every other column as a number. Because rows paint from the
        /// vector's order, re-ordering the vector is enough to re-order the grid.
        /// </summary>
        private void tbl1_SortColumn()
        {
            var collid = _tbl1.SortColumnId;
            if (collid == null) return;

            var type = _tbl1.SortOrderColumn;

            if (collid == "Ticker")
            {
                _restoken.ASort(collid, type);

                return;
            }
            _restoken.NSort(collid, type);
        }

        private void tbl2_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _suptoken.Count <= rowIndex) return;
            var tok = _suptoken.Token(rowIndex);
            _cMenuSym.DoubleClickEvent(tok);
        }

        private void tbl2_SortColumn()
        {
            var collid = _tbl2.SortColumnId;
            if (collid == null) return;
            var type = _tbl2.SortOrderColumn;
            if (collid == "Ticker")
            {
                _suptoken.ASort(collid, type);
                return;
            }
            _suptoken.NSort(collid, type);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Chooses the default exchange if that position exists, restores the saved combo
        /// selections, then runs GO so data shows as soon as the window loads.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (cbmarket.Items.Count > LoginManager.SetDefaultExchangeID)
            {
                cbmarket.SelectedIndex = LoginManager.SetDefaultExchangeID;
            }
            AppLogs.Logs.WriteFeatureCount("RSSYMCROSS");
            SetControls();
            btnGo_Click(null, null);
        }

        /// <summary>
        /// Reads the "market,index,period" string written by SaveControls and needs all three
        /// parts. The market is set first because its change handler refills the index combo, and
        /// the saved index is applied only if it is present in that new list.
        /// </summary>
        private void SetControls()
        {
            var ctrls = Store.Get("RS SymCross");
            if (string.IsNullOrEmpty(ctrls)) return;
            var vals = ctrls.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (vals.Length < 3) return;
            cbmarket.SelectedItem = vals[0];
            if (cboindex.Items.Contains(vals[1]))
            {
                cboindex.SelectedItem = vals[1];
            }
            cboPeriod.SelectedItem = vals[2];
        }
        /// <summary>
        /// Every token that passed either level test since the last GO. Entries are only added,
        /// never removed by later updates, and btnGo_Click clears the list.
        /// </summary>
        private List<int> tokcount = new List<int>();

        /// <summary>
        /// Picks the token list, then rebuilds and prunes both grids. It returns true only when a
        /// list was loaded. A broker market uses "All Markets" (derivatives for market 3, cash
        /// otherwise), the underlying FnO list, or an index map. The watchlist entry, or a disabled
        /// market combo, uses the named watchlist and sets _mid to 0.
        /// </summary>
        private bool LoadingData()
        {
            List<int> tks = new List<int>();

            if (cbmarket.Enabled)
            {
                //Markets
                if (_selXch < UC.GetBrokerMktCount())
                {
                    if (cboindex.Enabled)
                    {
                        if (_selInd == 0 && _selIndName == "All Markets")
                        {
                            tks = (_mid == 3) ? Symbols.Symbols.FODerivative(_mid) : Symbols.Symbols.CashTokens(_mid);
                        }
                        else if (_selIndName == "Underlying FnO Scrips")
                        {
                            tks = Symbols.Symbols.CashInFO(_mid);
                        }
                        else
                        {
                            // An index that maps to no tokens empties the list and both grids
                            // before returning false, so no rows from the previous load stay on
                            // screen.
                            tks = SIMap.MappedTokensList(_mid, _selIndName);
                            if (tks == null || tks.Count <= 0)
                            {
                                _tks.Clear();
                                _restoken.ClearTokens();
                                _suptoken.ClearTokens();
                                TableInvalidate();
                                return false;
                            }
                        }
                    }
                }
                //Watchlist
                else if (_selXch >= UC.GetBrokerMktCount())
                {
                    _mid = 0;
                    tks = WL.WList.GetWLItems(_selIndName);
                }
            }
            else
            {
                _mid = 0;
                tks = WL.WList.GetWLItems(_selIndName);
            }

            if (tks == null || tks.Count <= 0)
                return false;
            // Lists larger than FeatureMaster.TotalSymbol are refused; when the market has not
            // changed since the last good load, the index combo goes back to its previous item.
            if (tks.Count > FeatureMaster.TotalSymbol)
            {
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
                if (_selXch == _oldselXch)
                    cboindex.SelectedIndex = _oldselInd;
                return false;
            }
            // _tks gets a new list rather than the returned one. With on-demand subscription the
            // new tokens are subscribed, the previous set is released, and the new set is kept for
            // release next time or on close.
            var ts = tks.ToList();
            _tks = new List<int>();
            foreach (var d in ts)
            {
                _tks.Add(d);
            }
            if (LoginManager.IsOnDemandSubscribe)
            {
                DataParseSnap.AddOnDemandFnOTokens(_tks);

                if (_oldTokens.Count > 0)
                {
                    WL.BList.RemoveTradeFnOToken(_oldTokens);
                }
                _oldTokens = _tks;
            }
            FetchRsData();
            // Pruning walks the dictionary that FetchRsData just filled, which holds only tokens
            // that passed the volume, price and data checks.
            if (cboPeriod.SelectedIndex == 0)
            {
                foreach (var prdata in _outData.Keys)
                {
                    UpdateResData(prdata);
                    UpdateSupData(prdata);
                }
            }
            else
            {
                foreach (var prdata in _rslDatas.Keys)
                {
                    UpdateResData(prdata);
                    UpdateSupData(prdata);
                }
            }
            TableInvalidate();
            return true;
        }

        /// <summary>
        /// Method to fetch the RsData based on the selected timeperiod from UI and add to the token collection
        /// </summary>
        private void FetchRsData()
        {
            try
            {
                if (_tks == null) return;
                _restoken = new RowVector();
                _suptoken = new RowVector();

                if (cboPeriod.SelectedIndex == 0) //daily
                {
                    _outData = new Dictionary<int, MRSData>();
                    foreach (var tk in _tks)
                    {

                        CalculateMrsLevels(tk);


                    }
                }
                else //weekly or monthly
                {
                    _rslDatas = new Dictionary<int, RslData>();
                    foreach (var tk in _tks)
                    {

                        CalculateRsLevels(tk);


                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Weekly/monthly level loader. It skips tokens with volume under 100, a non-positive or
        /// non-numeric price, or no level data. Otherwise it stores the data once per token and
        /// adds the token to both grids, leaving the level tests to the Update methods.
        /// </summary>
        private void CalculateRsLevels(int tk)
        {
            // The dictionary is null until FetchRsData runs for a weekly or monthly period, so
            // live updates before then do nothing here.
            if (_rslDatas == null || _restoken == null || _suptoken == null)
                return;

            long.TryParse(Symbol.Value(tk, "SYMBOL_TOTVOL"), out var cvol);
            if (cvol < 100)
                return;
            float.TryParse(Symbol.Value(tk, "SYMBOL_TPRICE"), out var ltp);
            if (ltp <= 0)
                return;
            var data = EODDatas.GetWkMnRslData(tk);

            if (data == null) return;

            if (!_rslDatas.ContainsKey(tk))
            {
                _rslDatas.Add(tk, data);
            }

            _restoken.Add(tk);
            _suptoken.Add(tk);
        }

        /// <summary>
        /// Daily level loader, with the same volume and price checks as CalculateRsLevels. It looks
        /// levels up by market and a key made of the name (series "XX") or ticker, plus the series.
        /// Tokens whose pivot or first two resistance or support levels are null are skipped.
        /// </summary>
        private void CalculateMrsLevels(int tk)
        {
            long.TryParse(Symbol.Value(tk, "SYMBOL_TOTVOL"), out var cvol);
            if (cvol < 100)
                return;
            float.TryParse(Symbol.Value(tk, "SYMBOL_TPRICE"), out var ltp);
            if (ltp <= 0)
                return;
            var ltsymbol = (Symbols.Symbols.Series(tk) == "XX" ? Symbols.Symbols.Name(tk) : Symbols.Symbols.Ticker(tk)) + Symbols.Symbols.Series(tk);
            var data = EODDatas.GetMRSdata(Symbols.Symbols.MarketID(tk), ltsymbol);

            if (data.pp == null || data.rl1 == null || data.rl2 == null || data.sl1 == null || data.sl2 == null) return;

            if (!_outData.ContainsKey(tk))
            {
                _outData.Add(tk, data);
            }

            _restoken.Add(tk);
            _suptoken.Add(tk);
        }


        /// <summary>
        /// Returns the display text for a grid row. The row is mapped to a token through the
        /// resistance vector for 'R' or the support vector for 'S'. Level and pivot values come
        /// from GetValue, formatted with the token's price format; other columns are read from the
        /// symbol data as they are.
        /// </summary>
        private string GetNetCompValue(int row, string colId, char rs)
        {
            int tok = 0;
            switch (rs)
            {
                case 'R':
                    tok = _restoken.Token(row);
                    break;
                case 'S':
                    tok = _suptoken.Token(row);
                    break;
            }
            string data;
            switch (colId)
            {
                case "Exchange":
                    data = Symbols.Symbols.MarketName(tok);
                    break;
                case "Ticker":
                    data = Symbols.Symbols.Series(tok) == "XX" ? Symbols.Symbols.Name(tok) : Symbols.Symbols.Ticker(tok);
                    break;
                case "LEVEL1":
                case "LEVEL2":
                case "LEVEL3":
                case "PP":
                    data = GetValue(tok, colId, rs, _selprd).ToString(Symbols.Symbols.PriceFormatString(tok));
                    break;
                default:
                    data = Symbol.Value(tok, colId);
                    break;
            }
            return data;
        }

        /// <summary>
        /// Looks up a level for a token, column, side ('R' or 'S') and period. Daily data holds
        /// strings that are parsed, so unparseable text gives 0. Weekly and monthly data hold
        /// numbers read directly. Example: period 'D', column LEVEL1, side 'S' parses the sl1
        /// field. A missing token, an unknown column or an unknown period gives 0.
        /// </summary>
        private float GetValue(int tok, string colid, char rs, char prd)
        {
            float getvalue = 0;
            switch (prd)
            {
                case 'D': //daily
                    {
                        if (_outData == null || !_outData.ContainsKey(tok))
                            return 0;
                        var datO = _outData[tok];

                        switch (colid)
                        {
                            case "LEVEL1":
                                switch (rs)
                                {
                                    case 'R':
                                        float.TryParse(datO.rl1, out getvalue);
                                        break;
                                    case 'S':
                                        float.TryParse(datO.sl1, out getvalue);
                                        break;
                                }
                                break;
                            case "LEVEL2":
                                switch (rs)
                                {
                                    case 'R':
                                        float.TryParse(datO.rl2, out getvalue);
                                        break;
                                    case 'S':
                                        float.TryParse(datO.sl2, out getvalue);
                                        break;
                                }
                                break;
                            case "LEVEL3":
                                switch (rs)
                                {
                                    case 'R':
                                        float.TryParse(datO.rl3, out getvalue);
                                        break;
                                    case 'S':
                                        float.TryParse(datO.sl3, out getvalue);
                                        break;
                                }
                                break;
                            case "PP":
                                float.TryParse(datO.pp, out getvalue);
                                break;
                        }
                    }
                    break;
                case 'W': //weekly
                    {
                        if (_rslDatas == null || !_rslDatas.ContainsKey(tok))
                            return 0;
                        var datO = _rslDatas[tok];

                        switch (colid)
                        {
                            case "LEVEL1":
                                switch (rs)
                                {
                                    case 'R':
                                        getvalue = datO.Wrl1;
                                        break;
                                    case 'S':
                                        getvalue = datO.Wsl1;
                                        break;
                                }
                                break;
                            case "LEVEL2":
                                switch (rs)
                                {
                                    case 'R':
                                        getvalue = datO.Wrl2;
                                        break;
                                    case 'S':
                                        getvalue = datO.Wsl2;
                                        break;
                                }
                                break;
                            case "LEVEL3":
                                switch (rs)
                                {
                                    case 'R':
                                        getvalue = datO.Wrl3;
                                        break;
                                    case 'S':
                                        getvalue = datO.Wsl3;
                                        break;
                                }
                                break;
                            case "PP":
                                getvalue = datO.Wpp;
                                break;
                        }
                    }
                    break;
                case 'M': //monthly
                    {
                        if (_rslDatas == null || !_rslDatas.ContainsKey(tok))
                            return 0;
                        var datO = _rslDatas[tok];

                        switch (colid)
                        {
                            case "LEVEL1":
                                switch (rs)
                                {
                                    case 'R':
                                        getvalue = datO.Mrl1;
                                        break;
                                    case 'S':
                                        getvalue = datO.Msl1;
                                        break;
                                }
                                break;
                            case "LEVEL2":
                                switch (rs)
                                {
                                    case 'R':
                                        getvalue = datO.Mrl2;
                                        break;
                                    case 'S':
                                        getvalue = datO.Msl2;
                                        break;
                                }
                                break;
                            case "LEVEL3":
                                switch (rs)
                                {
                                    case 'R':
                                        getvalue = datO.Mrl3;
                                        break;
                                    case 'S':
                                        getvalue = datO.Msl3;
                                        break;
                                }
                                break;
                            case "PP":
                                getvalue = datO.Mpp;
                                break;
                        }
                    }
                    break;
            }
            return getvalue;

        }

        /// <summary>
        /// Cleanup before the handle goes: it releases on-demand tokens, unregisters both tables,
        /// removes the three event subscriptions and saves the combo selections.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_oldTokens.Count > 0)
            {
                WL.BList.RemoveTradeFnOToken(_oldTokens);
            }
            if (_tbl1 != null)
                _tbl1.RemoveTableList(_tbl1);
            if (_tbl2 != null)
                _tbl2.RemoveTableList(_tbl2);
            EventManager.Remove("UpdateSTS", UpdateSTS);
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            SaveControls();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Saves the three selections as one comma-joined string, the format SetControls splits
        /// back apart.
        /// </summary>
        private void SaveControls()
        {
            if (cboindex == null || cboPeriod == null || cbmarket == null) return;
            Store.Insert("RS SymCross", cbmarket.SelectedItem + "," + cboindex.SelectedItem + "," + cboPeriod.SelectedItem);
        }

        /// <summary>
        /// For users at or below the UserDiamond entitlement, the market combo is locked and the
        /// index combo lists watchlists. Otherwise a broker market fills the index combo with its
        /// sectors; for an inactive market the user is told, the index combo is emptied and
        /// disabled, and a reload runs. The watchlist entry lists watchlists instead.
        /// </summary>
        private void cbmarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selXch = cbmarket.SelectedIndex;
            _selXchName = cbmarket.SelectedItem.ToString();
            if (LoginManager.Entitlement <= FeatureMaster.UserDiamond)
            {
                cboindex.Items.Clear();
                cbmarket.Enabled = false;
                cboindex.Enabled = true;
                cboindex.Items.AddRange(WL.WList.GetWL());
                if (cboindex.Items.Count > 0)
                    cboindex.SelectedIndex = 0;
                return;
            }
            else
            {
                if (_selXch < UC.GetBrokerMktCount())
                {
                    _mid = UC.GetBrokerMktID(_selXch);
                    cboindex.Enabled = true;
                    PopulateSectors();
                    if (_mid <= 0)
                        return;
                    if (!UC.IsActiveMarket(_mid))
                    {
                        ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + @" " + _selXchName + @" " + Strings.Strings.Get("XCH"));
                        cboindex.Items.Clear();
                        cboindex.Enabled = false;
                        LoadingData();
                    }
                }
                else if (_selXch >= UC.GetBrokerMktCount())
                {
                    cboindex.Items.Clear();
                    cboindex.Enabled = true;
                    cboindex.Items.AddRange(WL.WList.GetWL());
                    if (cboindex.Items.Count > 0)
                        cboindex.SelectedIndex = 0;
                }

            }
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Builds the index combo for _mid. It can add "All Markets" (cash), each "M" index and
        /// "Underlying FnO Scrips", but only those within the symbol limit. For market 3, "All
        /// Markets" is moved to the top when the derivative list fits the limit, and removed
        /// otherwise. Sorted "SR" indices follow, after a separator line when more than one item is
        /// already listed.
        /// </summary>
        private void PopulateSectors()
        {
            if (cboindex == null) return;
            cboindex.Items.Clear();

            string[] _sis = SIMap.Indices(_mid, "M");
            var _siRef = SIMap.Indices(_mid, "SR");
            if (_sis != null && _sis.Length > 0)
            {
                var alltks = Symbols.Symbols.CashTokens(_mid);
                if (alltks != null && alltks.Count <= FeatureMaster.TotalSymbol)
                    cboindex.Items.Add("All Markets");
                foreach (var si in _sis)
                {
                    alltks = SIMap.MappedTokensList(_mid, si);
                    if (alltks != null && alltks.Count <= FeatureMaster.TotalSymbol)
                        cboindex.Items.Add(si);
                }
                alltks = Symbols.Symbols.CashInFO(_mid);
                if (alltks != null && alltks.Count <= FeatureMaster.TotalSymbol)
                    cboindex.Items.Add("Underlying FnO Scrips");
            }
            if (_mid == 3)
            {
                var alltks = Symbols.Symbols.FODerivative(_mid);
                if (alltks != null && alltks.Count <= FeatureMaster.TotalSymbol)
                {
                    cboindex.Items.Remove("All Markets");
                    cboindex.Items.Insert(0, "All Markets");
                }
                else
                    cboindex.Items.Remove("All Markets");
            }
            if (_siRef != null && _siRef.Length > 0)
            {
                Array.Sort(_siRef);
                if (cboindex.Items.Count > 1)
                {
                    cboindex.Items.Add("__________________________");
                }
                foreach (var si in _siRef)
                {
                    var alltks = SIMap.MappedTokensList(_mid, si);
                    if (alltks != null && alltks.Count <= FeatureMaster.TotalSymbol)
                        cboindex.Items.Add(si);
                }
            }

            // Default pick: market 1 prefers "Underlying FnO Scrips", market 2 looks for "SENSEX",
            // and all other markets take the first item.
            if (cboindex.Items.Count > 0)
            {
                switch (_mid)
                {
                    case 1:
                        cboindex.SelectedIndex = cboindex.Items.Contains("Underlying FnO Scrips") == true ? cboindex.Items.IndexOf("Underlying FnO Scrips") : 0;
                        break;
                    case 2:
                        cboindex.SelectedIndex = cboindex.Items.IndexOf("SENSEX");
                        break;
                    default:
                        cboindex.SelectedIndex = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Collects the tokens for the current view: the support grid alone, the resistance grid
        /// alone, or tokcount when both grids show. It warns and stops on an empty list, then asks
        /// for a target watchlist and opens the symbol selection dialog with those tokens.
        /// </summary>
        private void btnAddtoWatchlist_Click(object sender, EventArgs e)
        {
            List<int> tks = (tokcount.Count()) == 0 ? tokcount : tokcount;
            switch (tblselected)
            {
                case "SUP":
                    tks = _suptoken.Tokens;
                    
                    break;
                case "RES":
                    tks = _restoken.Tokens;
                    
                    break;
                case "ALL":
                    tks = tokcount.Count() != 0 ? tokcount : tokcount;
                    break;

            }

            if (tks.Count <= 0)
            {
                ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                //No Symbols/Filters to Add
                return;
            }
            var f = new SelectWatchListDialog(true);
            if (f.ShowDialog() != DialogResult.OK) return;
            var tboxtext = f.SelectedWLName;
            if (tboxtext == "") return;
            var f1 = new SymbolsSelection(tks, tboxtext);
            f1.ShowDialog(); ;

        }

        /// <summary>
        /// Picking the separator line moves the selection back one item. That change re-enters this
        /// handler, so the position and name are read again afterwards to match the final item.
        /// </summary>
        private void cboindex_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selInd = cboindex.SelectedIndex;
            _selIndName = cboindex.SelectedItem.ToString();
            if (_selIndName.StartsWith("____"))
            {
                cboindex.SelectedIndex = _selInd - 1;
            }
            _selInd = cboindex.SelectedIndex;
            _selIndName = cboindex.SelectedItem.ToString();
            tbl_gotfocus(null, null);
        }

        #endregion

        /// <summary>
        /// Clears tokcount, maps the period index to its letter, and reloads. The last good market
        /// and index are remembered only when the load succeeds. It then selects the upper grid's
        /// first row and restores focus highlighting.
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            tokcount.Clear();
            switch (cboPeriod.SelectedIndex)
            {
                case 0:
                    _selprd = 'D';
                    break;
                case 1:
                    _selprd = 'W';
                    break;
                case 2:
                    _selprd = 'M';
                    break;
            }
            if (LoadingData())
            {
                _oldselXch = _selXch;
                _oldselInd = _selInd;
            }
            tbl1_RowSelectionChanged(0);
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Changing the period only refreshes the selection; levels for the new period load when GO
        /// is pressed.
        /// </summary>
        private void cboPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            tbl_gotfocus(null, null);
        }
    }
}
