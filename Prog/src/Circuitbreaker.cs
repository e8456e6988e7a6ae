/*
 * Shows, in two tables, the symbols of a chosen market list or watchlist whose percentage change
 * has reached their price band upward or downward. Picking a market fills the second combo with
 * indices, sectors or watchlists. Picking an entry there loads its tokens into _ctok; ProcessData
 * then splits those tokens into the upper and lower RowVectors, and RefreshTable resizes and
 * repaints both grids. A background thread repeats this every 15 seconds through Invoke, so the
 * vectors are only touched on the UI thread, and it stops once the handle is destroyed. The combo
 * selections are saved on close and restored on load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Controls;
using Core;
using Core.Table;
using ExData;
namespace Prog
{
    public class Circuitbreaker : UserControl
    {
        /// <summary>
        /// One menu helper serves both tables, and row selection sets its selected token, so it
        /// acts on whichever table was clicked last.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Tokens of the current selection. LoadTokenList replaces them and ProcessData scans them
        /// on each pass.
        /// </summary>
        private readonly List<int> _ctok = new List<int>();
        /// <summary>
        /// Created in the constructor but started only in OnLoad, after the saved selection has
        /// been applied.
        /// </summary>
        private readonly Thread _thread;
        /// <summary>
        /// Both tables share this column set. Each ID is also the field key passed to
        /// Data.Symbol.Value, except "Exchange", which PaintValue resolves to a market name. The
        /// sort handlers sort "Exchange", "Name" and "Series" as text and every other column as
        /// numbers.
        /// </summary>
        private readonly TableColumn[] col =
        {
            new TableColumn("Exchange", 15, 0, true, false),
            new TableColumn("Name", 150, 1, true, false),
            new TableColumn("Series", 25, 2, true, false),
            new TableColumn("SYMBOL_TPRICE", 65, 3, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_TICK", 20, 4, true, true),
            new TableColumn("SYMBOL_CHANGE", 55, 5, true, true),
            new TableColumn("SYMBOL_CHANGEPC", 55, 6, true, true),
            new TableColumn("SYMBOL_TOTVOL", 80, 7, true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark),
            new TableColumn("SYMBOL_AVG", 60, 8, true, true)
        };
        /// <summary>
        /// Rows of the lower table; grid row n shows Token(n) of this vector.
        /// </summary>
        private RowVector _lowercktbreak;
        private int _mid;
        /// <summary>
        /// Market and index of the last selection that loaded without error; LoadTokenList returns
        /// to this index when a list is over the symbol limit.
        /// </summary>
        private int _oldselInd;
        private int _oldselXch;
        /// <summary>
        /// Loop flag for Start; after it is cleared, the loop exits when its current sleep ends,
        /// which can take up to 15 seconds.
        /// </summary>
        private bool _proceed = true;
        private int _selInd;
        private string _selIndName = "";
        private int _selXch;
        private string _selXchName = "";
        private Table _tbllower;
        private Table _tblupper;
        private TableManager _tm;
        /// <summary>
        /// Rows of the upper table, indexed the same way as _lowercktbreak.
        /// </summary>
        private RowVector _uppercktbreak;
        /// <summary>
        /// Tokens last passed to on-demand subscription; they are removed when a new list replaces
        /// them or when the handle is destroyed.
        /// </summary>
        private List<int> _oldTokens;

        private IContainer components;
        private CSplitContainer citcuitbreakersplitpanelmain;
        private CTableLayoutPanel tableLayoutPanelupper;
        private ComboBox cbmarket;
        private CLabel lblupperckt;
        private CPanel uppercktpanel;
        private CTableLayoutPanel tableLayoutPanelLower;
        private CLabel lbllowerckt;
        private CPanel lowercktpanel;
        private CLabel lblnote;
        private ComboBox cboindices;

        public Circuitbreaker()
        {
            // InitializeComponent must run first, because LoadCombox and TableCreation use the
            // controls it creates.
            InitializeComponent();
            LoadCombox();
            TableCreation();
            lblnote.Text = Strings.Strings.Get("UPDATES");

            _thread = new Thread(Start)
            {
                IsBackground = true,
                Name = "Circuit Breakers Thread"
            };
        }
        /// <summary>
        /// Adds one market combo item per broker market, in broker order, then the watchlist entry
        /// last. An index below GetBrokerMktCount therefore means a market, and an index equal to
        /// it means watchlists. Also creates the row vectors and _oldTokens before any selection
        /// event can use them.
        /// </summary>
        private void LoadCombox()
        {
            _oldTokens = new List<int>();
            _uppercktbreak = new RowVector();
            _lowercktbreak = new RowVector();
            cbmarket.Items.Clear();
            for (var i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                cbmarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }
            cbmarket.Items.Add(Strings.Strings.Get("WATCHLIST"));
        }
        private void TableCreation()
        {
            // The table manager is looked up by this class's name.
            _tm = TableManagers.Get(GetType().Name);
            _tblupper = new Table(_tm, col)
            {
                IsDragDropEnable = true
            };
            _tbllower = new Table(_tm, col)
            {
                IsDragDropEnable = true
            };
            _tblupper.PaintCell += tblupper_PaintCell;
            _tbllower.PaintCell += tbllower_Paintcell;
            _tblupper.DoubleClick += tblupper_DoubleClick;
            _tbllower.DoubleClick += tbllower_DoubleClick;
            _tblupper.SortColumn += tblupper_SortColumn;
            _tbllower.SortColumn += tbllower_SortColumn;
            _tblupper.RowSelectionChanged += tblupper_RowSelectionChanged;
            _tbllower.RowSelectionChanged += tbllower_RowSelectionChanged;
            _tblupper.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _tbllower.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            uppercktpanel.Controls.Add(_tblupper.Grid);
            lowercktpanel.Controls.Add(_tbllower.Grid);
        }
        private void Start()
        {
            // The first pass runs at once; later passes run every 15 seconds.
            while (_proceed)
            {
                Process();
                Thread.Sleep(15000);
            }
        }
        private void Process()
        {
            if (InvokeRequired)
            {
                // Invoke blocks the worker until Circuitbreak has finished on the UI thread.
                Invoke(new MethodInvoker(() => Circuitbreak()));
            }
            else
                Circuitbreak();
        }
        private void tblupper_RowSelectionChanged(int rowIndex)
        {
            // A negative index means no row is selected, so nothing is broadcast.
            if (rowIndex < 0) return;
            var token = _uppercktbreak.Token(rowIndex);
            _cMenuSym.selectedToken = token;
            _tblupper.selectedToken = token;
            LoginManager.LastTokenSelected = token;
            // Other views receive the token through the "SymbolChanged" event.
            EventManager.Invoke("SymbolChanged", token);
        }
        private void tbllower_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0) return;
            var token = _lowercktbreak.Token(rowIndex);
            _cMenuSym.selectedToken = token;
            _tbllower.selectedToken = token;
            LoginManager.LastTokenSelected = token;
            EventManager.Invoke("SymbolChanged", token);
        }
        private void tblupper_SortColumn()
        {
            var colid = _tblupper.SortColumnId;
            if (colid == null) return;
            var order = _tblupper.SortOrderColumn;
            // Text columns use ASort and all other columns use NSort.
            if (colid == "Name" || colid == "Exchange" || colid == "Series")
                _uppercktbreak.ASort(colid, order);
            else
                _uppercktbreak.NSort(colid, order);
        }
        private void tbllower_SortColumn()
        {
            var colid = _tbllower.SortColumnId;
            if (colid == null)
                return;
            var order = _tbllower.SortOrderColumn;
            if (colid == "Name" || colid == "Exchange" || colid == "Series")
                _lowercktbreak.ASort(colid, order);
            else
                _lowercktbreak.NSort(colid, order);
        }
        private void tblupper_DoubleClick(int rowIndex)
        {
            // The vector may have shrunk on a refresh since the grid last drew, so the index is
            // bounds-checked before reading a token.
            if (rowIndex < 0 || _uppercktbreak == null || _uppercktbreak.Count <= 0 || rowIndex >= _uppercktbreak.Count) return;
            var t = _uppercktbreak.Token(rowIndex);
            ShowDetailQuote(t);
        }
        private void tbllower_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _lowercktbreak == null || _lowercktbreak.Count <= 0 || rowIndex >= _lowercktbreak.Count) return;
            var t = _lowercktbreak.Token(rowIndex);
            ShowDetailQuote(t);
        }
        private void ShowDetailQuote(int t)
        {
            _cMenuSym.DoubleClickEvent(t);
        }
        /// <summary>
        /// Fills one cell from the token's live data and colours it. For the change columns,
        /// "-1.25" gets the down colour, "2.10" gets the up colour, and values starting "0.00" or
        /// "NA" keep the default colour.
        /// </summary>
        private static void PaintValue(PaintCellArgs e, int t)
        {
            var val = e.ID == "Exchange" ? Symbols.Symbols.MarketName(t) : Data.Symbol.Value(t, e.ID);
            if (e.ID.StartsWith("SYMBOL_CHANGE"))
            {
                if (val.StartsWith("-"))
                    e.TextColor = TableDefaults.ChangeDownColor;
                else if ((!val.StartsWith("0.00")) && (!val.StartsWith("NA")))
                    e.TextColor = TableDefaults.ChangeUpColor;
            }
            if (e.ID == "SYMBOL_TOTVOL")
            {
                // Unusual volume is shown in blue, in a shade that depends on whether the theme is
                // light or dark.
                if (CMenuInd.isunusual(t))
                {
                    if (Themes.CurrentThemeId() == ThemeId.Light)
                        e.TextColor = Color.Blue;
                    else
                        e.TextColor = Color.FromArgb(0, 175, 240);
                }
                // Volume is shown with group separators and no decimals, so "1234567" becomes
                // "1,234,567" in a culture that uses commas. Text that fails to parse shows as
                // "0".
                double.TryParse(val, out double v);
                val = v.ToString("N0");
            }
            e.CellValue = val;
        }
        private void tblupper_PaintCell(PaintCellArgs e)
        {
            // Skips paint requests for rows that no longer exist after the vector was rebuilt.
            if (_uppercktbreak == null || _uppercktbreak.Count <= 0 || e.Row >= _uppercktbreak.Count)
                return;
            PaintValue(e, _uppercktbreak.Token(e.Row));
        }
        private void tbllower_Paintcell(PaintCellArgs e)
        {
            if (_lowercktbreak == null || _lowercktbreak.Count <= 0 || e.Row >= _lowercktbreak.Count)
                return;
            PaintValue(e, _lowercktbreak.Token(e.Row));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The default exchange is applied only if it is a valid index. Setting it fires
            // cbmarket_SelectedIndexChanged, which fills the index combo and, through that combo's
            // selection, loads tokens.
            if (cbmarket.Items.Count > LoginManager.SetDefaultExchangeID)
                cbmarket.SelectedIndex = LoginManager.SetDefaultExchangeID;
            // The saved selection, if any, then overrides the default.
            SetControls();
            _thread.Start();
            AppLogs.Logs.WriteFeatureCount("CIRCUITBRKRS");
        }
        /// <summary>
        /// Restores the "market,index" pair written by SaveControls. The index part is applied only
        /// if the market change has put that entry in the list.
        /// </summary>
        private void SetControls()
        {
            var setControl = Store.Get("Circuit Brk");
            if (string.IsNullOrEmpty(setControl)) return;
            var strArray = setControl.Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries);
            if (strArray.Length < 2)
                return;
            cbmarket.SelectedItem = strArray[0];
            if (cboindices.Items.Contains(strArray[1]))
                cboindices.SelectedItem = strArray[1];
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Unsubscribes the on-demand tokens before stopping the loop.
            if (_oldTokens.Count > 0)
            {
                WL.BList.RemoveTradeFnOToken(_oldTokens);
            }
            _proceed = false;
            SaveControls();
            base.OnHandleDestroyed(e);
        }
        private void SaveControls()
        {
            // A combo with no selection gives an empty part in the saved "market,index" string.
            Store.Insert(("Circuit Brk"), cbmarket.SelectedItem + "," + cboindices.SelectedItem);
        }
        private void cbmarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbmarket.SelectedIndex < 0) return;
            _selXch = cbmarket.SelectedIndex;
            _selXchName = cbmarket.SelectedItem.ToString();
            cboindices.Enabled = true;
            if (_selXch < UC.GetBrokerMktCount())
            {
                _mid = UC.GetBrokerMktID(_selXch);
                // For a market without subscription, both tables are emptied and the method
                // returns before PopulateSectors, so the index combo keeps its previous items.
                if (!UC.IsActiveMarket(_mid))
                {
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + _selXchName + " " + Strings.Strings.Get("XCH"));
                    _ctok.Clear();
                    _uppercktbreak.ClearTokens();
                    _lowercktbreak.ClearTokens();
                    RefreshTable();
                    return;
                }
                PopulateSectors();
            }
            // For the watchlist entry, market id 0 is used and the index combo lists watchlist
            // names, with the first one selected.
            if (_selXch >= UC.GetBrokerMktCount())
            {
                _mid = 0;
                cboindices.Items.Clear();
                cboindices.Items.AddRange(WL.WList.GetWL());
                if (cboindices.Items.Count > 0)
                    cboindices.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Rebuilds the index combo in this order: "All Markets", the "M" indices, "Underlying FnO
        /// Scrips", a separator, then the sorted "SR" sectors. Each entry is added only if its
        /// token list is non-null and no longer than FeatureMaster.TotalSymbol.
        /// </summary>
        private void PopulateSectors()
        {
            cboindices.Items.Clear();
            var indices = Symbols.SIMap.Indices(_mid, "M");
            var sectors = Symbols.SIMap.Indices(_mid, "SR");
            if(indices != null && indices.Length != 0)
            {
                var tokens = Symbols.Symbols.CashTokens(_mid);
                if (tokens != null && tokens.Count <= FeatureMaster.TotalSymbol)
                    cboindices.Items.Add("All Markets");
                foreach (var t in indices)
                {
                    tokens = Symbols.SIMap.MappedTokensList(_mid, t);
                    if (tokens != null && tokens.Count <= FeatureMaster.TotalSymbol)
                        cboindices.Items.Add(t);
                }
                tokens = Symbols.Symbols.CashInFO(_mid);
                if (tokens != null && tokens.Count <= FeatureMaster.TotalSymbol)
                    cboindices.Items.Add("Underlying FnO Scrips");
            }
            // For market 3, "All Markets" depends on the derivative token list instead of the cash
            // tokens. It is removed and put back at the top only if that list fits the limit.
            if(_mid == 3)
            {
                var tokens = Symbols.Symbols.FODerivative(_mid);
                cboindices.Items.Remove("All Markets");
                if(tokens != null && tokens.Count <= FeatureMaster.TotalSymbol)
                    cboindices.Items.Insert(0, "All Markets");
            }
            if(sectors != null && sectors.Length != 0)
            {
                Array.Sort(sectors);
                // The separator is added only when more than one entry comes before it. Selecting
                // it is handled in cboindices_SelectedIndexChanged.
                if (cboindices.Items.Count > 1)
                    cboindices.Items.Add("__________________________");
                foreach(var s in sectors)
                {
                    var tokens = Symbols.SIMap.MappedTokensList(_mid, s);
                    if (tokens != null && tokens.Count <= FeatureMaster.TotalSymbol)
                        cboindices.Items.Add(s);
                }
            }
            if (cboindices.Items.Count <= 0) return;
            // Market 1 prefers "Underlying FnO Scrips", market 2 prefers "SENSEX", and other
            // markets select the first entry. Each choice fires cboindices_SelectedIndexChanged.
            switch (_mid)
            {
                case 1:
                    cboindices.SelectedIndex = cboindices.Items.Contains("Underlying FnO Scrips") ? cboindices.Items.IndexOf("Underlying FnO Scrips") : 0;
                    break;
                case 2:
                    cboindices.SelectedIndex = cboindices.Items.Contains("SENSEX") ? cboindices.Items.IndexOf("SENSEX") : 0;
                    break;
                default:
                    cboindices.SelectedIndex = 0;
                    break;
            }
        }
        private readonly static SecCmenu CMenuInd = new SecCmenu();
        private void Circuitbreak()
        {
            ProcessData();
            RefreshTable();
        }
        /// <summary>
        /// Maps the selected entry name to a token list and loads it. "All Markets" is honoured
        /// only at index 0, the position PopulateSectors gives it. Any exception is logged and
        /// reported as false, so the previous good selection is not updated.
        /// </summary>
        private bool InitTable()
        {
            try
            {
                List<int> sTok;
                if (_selXch < UC.GetBrokerMktCount())
                {
                    if (_selInd == 0 && _selIndName == "All Markets")
                    {
                        sTok = _mid == 3 ? Symbols.Symbols.FODerivative(_mid) : Symbols.Symbols.CashTokens(_mid);
                        return LoadTokenList(sTok);
                    }
                    if (_selIndName == "Underlying FnO Scrips")
                    {
                        sTok = Symbols.Symbols.CashInFO(_mid);
                        return LoadTokenList(sTok);
                    }
                    sTok = Symbols.SIMap.MappedTokensList(_mid, _selIndName);
                    return LoadTokenList(sTok);
                }
                if (_selXch >= UC.GetBrokerMktCount())
                {
                    _mid = 0;
                    sTok = WL.WList.GetWLItems(_selIndName);
                    return LoadTokenList(sTok);
                }
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex,"Circuit Breakers");
                return false;
            }
        }
        /// <summary>
        /// A null list empties the tables at once; Process runs directly because the caller is
        /// already on the UI thread. An over-limit list does the same and, if the market has not
        /// changed, reselects the last good index, which fires cboindices_SelectedIndexChanged
        /// again.
        /// </summary>
        private bool LoadTokenList(List<int> t)
        {
            if (t == null)
            {
                _ctok.Clear();
                Process();
                return false;
            }
            if (t.Count > FeatureMaster.TotalSymbol)
            {
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
                _ctok.Clear();
                Process();
                if (_selXch == _oldselXch)
                    cboindices.SelectedIndex = _oldselInd;
                return false;
            }
            _ctok.Clear();
            foreach (var i in t)
            {
                _ctok.Add(i);
            }
            // New tokens are subscribed before the old ones are removed. _oldTokens gets its own
            // copy so that a later _ctok.Clear leaves it intact.
            if (LoginManager.IsOnDemandSubscribe)
            {
                Data.DataParseSnap.AddOnDemandFnOTokens(_ctok);
                if (_oldTokens.Count > 0)
                {
                    WL.BList.RemoveTradeFnOToken(_oldTokens);
                }
                _oldTokens = new List<int>(_ctok);
            }
            return true;
        }
        /// <summary>
        /// Rebuilds both vectors from scratch on every pass. With a band of 5, a change of 5.2 goes
        /// to the upper list, a change of -5 goes to the lower list (-5 &lt;= -5), and a change of
        /// 3 goes to neither. Values that fail to parse read as 0 and are skipped.
        /// </summary>
        private void ProcessData()
        {
            if (_ctok == null || _uppercktbreak == null || _lowercktbreak == null) return;
            _uppercktbreak.ClearTokens();
            _lowercktbreak.ClearTokens();
            for (var i = 0; i < _ctok.Count; i++)
            {
                float.TryParse(Data.Symbol.Value(_ctok[i], "SYMBOL_CHANGEPC"), out float dpcChange);
                float.TryParse(LiveScannerData.GetPriceBand(_ctok[i]), out float dband);
                // A change of exactly -100 is treated as no change, so that token is left out.
                if (dpcChange == -100f)
                    dpcChange = 0;
                if (dpcChange != 0f && dband != 0f)
                {
                    if (dpcChange >= dband)
                    {
                        _uppercktbreak.Add(_ctok[i]);
                    }
                    if (dpcChange <= -1 * dband)
                    {
                        _lowercktbreak.Add(_ctok[i]);
                    }
                }
            }
        }
        private void RefreshTable()
        {
            try
            {
                // Setting RowCount and invalidating makes the grids request their cells again
                // through the PaintCell handlers.
                _tblupper.RowCount = _uppercktbreak.Count;
                _tbllower.RowCount = _lowercktbreak.Count;
                _tblupper.InvalidateTable();
                _tbllower.InvalidateTable();
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }
        private void cboindices_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selInd = cboindices.SelectedIndex;
            _selIndName = cboindices.SelectedItem.ToString();
            // Only a successful load becomes the fallback selection and triggers an immediate
            // refresh.
            if (InitTable())
            {
                _oldselXch = _selXch;
                _oldselInd = _selInd;
                Process();
            }
            // If the separator is selected, the selection moves to the entry above it, which fires
            // this handler again for that entry.
            if (_selIndName.StartsWith("____"))
            {
                cboindices.SelectedIndex = _selInd - 1;
            }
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
        /// Lays out a horizontal split. The top half holds the upper title, the market and index
        /// combos, and the upper grid panel. The bottom half holds the lower title, the lower grid
        /// panel and the note label.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            citcuitbreakersplitpanelmain = new CSplitContainer();
            tableLayoutPanelupper = new CTableLayoutPanel(components);
            uppercktpanel = new CPanel();
            cboindices = new ComboBox();
            cbmarket = new ComboBox();
            lblupperckt = new CLabel();
            tableLayoutPanelLower = new CTableLayoutPanel(components);
            lblnote = new CLabel();
            lbllowerckt = new CLabel();
            lowercktpanel = new CPanel();
            ((ISupportInitialize)citcuitbreakersplitpanelmain).BeginInit();
            citcuitbreakersplitpanelmain.Panel1.SuspendLayout();
            citcuitbreakersplitpanelmain.Panel2.SuspendLayout();
            citcuitbreakersplitpanelmain.SuspendLayout();
            tableLayoutPanelupper.SuspendLayout();
            tableLayoutPanelLower.SuspendLayout();
            SuspendLayout();
            //
            // citcuitbreakersplitpanelmain
            //
            citcuitbreakersplitpanelmain.AllowDrop = true;
            citcuitbreakersplitpanelmain.Dock = DockStyle.Fill;
            citcuitbreakersplitpanelmain.Location = new Point(0, 0);
            citcuitbreakersplitpanelmain.Margin = new Padding(0);
            citcuitbreakersplitpanelmain.Name = "citcuitbreakersplitpanelmain";
            citcuitbreakersplitpanelmain.Orientation = Orientation.Horizontal;
            citcuitbreakersplitpanelmain.Panel1.Controls.Add(tableLayoutPanelupper);
            citcuitbreakersplitpanelmain.Panel1MinSize = 20;
            citcuitbreakersplitpanelmain.Panel2.Controls.Add(tableLayoutPanelLower);
            citcuitbreakersplitpanelmain.Size = new Size(730, 374);
            citcuitbreakersplitpanelmain.SplitterDistance = 176;
            citcuitbreakersplitpanelmain.SplitterWidth = 1;
            citcuitbreakersplitpanelmain.TabIndex = 6;
            //
            // tableLayoutPanelupper
            //
            tableLayoutPanelupper.ColumnCount = 3;
            tableLayoutPanelupper.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanelupper.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 91f));
            tableLayoutPanelupper.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 185f));
            tableLayoutPanelupper.Controls.Add(uppercktpanel, 0, 1);
            tableLayoutPanelupper.Controls.Add(cboindices, 2, 0);
            tableLayoutPanelupper.Controls.Add(cbmarket, 1, 0);
            tableLayoutPanelupper.Controls.Add(lblupperckt, 0, 0);
            tableLayoutPanelupper.Dock = DockStyle.Fill;
            tableLayoutPanelupper.Location = new Point(0, 0);
            tableLayoutPanelupper.Margin = new Padding(0);
            tableLayoutPanelupper.Name = "tableLayoutPanelupper";
            tableLayoutPanelupper.RowCount = 2;
            tableLayoutPanelupper.RowStyles.Add(new RowStyle(SizeType.Absolute, 23f));
            tableLayoutPanelupper.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanelupper.Size = new Size(730, 176);
            tableLayoutPanelupper.TabIndex = 0;
            //
            // uppercktpanel
            //
            uppercktpanel.BorderStyle = BorderStyle.FixedSingle;
            tableLayoutPanelupper.SetColumnSpan(uppercktpanel, 3);
            uppercktpanel.Dock = DockStyle.Fill;
            uppercktpanel.Location = new Point(0, 23);
            uppercktpanel.Margin = new Padding(0);
            uppercktpanel.Name = "uppercktpanel";
            uppercktpanel.RightToLeft = RightToLeft.No;
            uppercktpanel.Size = new Size(730, 153);
            uppercktpanel.TabIndex = 0;
            //
            // cboindices
            //
            cboindices.Anchor = AnchorStyles.Right;
            cboindices.DropDownStyle = ComboBoxStyle.DropDownList;
            cboindices.DropDownWidth = 180;
            cboindices.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            cboindices.FormattingEnabled = true;
            cboindices.IntegralHeight = false;
            cboindices.Location = new Point(550, 0);
            cboindices.Margin = new Padding(0);
            cboindices.Name = "cboindices";
            cboindices.Size = new Size(180, 22);
            cboindices.TabIndex = 4;
            cboindices.SelectedIndexChanged += cboindices_SelectedIndexChanged;
            //
            // cbmarket
            //
            cbmarket.Anchor = AnchorStyles.Right;
            cbmarket.DropDownStyle = ComboBoxStyle.DropDownList;
            cbmarket.FlatStyle = FlatStyle.System;
            cbmarket.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            cbmarket.FormattingEnabled = true;
            cbmarket.ImeMode = ImeMode.Off;
            cbmarket.ItemHeight = 14;
            cbmarket.Location = new Point(458, 0);
            cbmarket.Margin = new Padding(0);
            cbmarket.Name = "cbmarket";
            cbmarket.Size = new Size(87, 22);
            cbmarket.TabIndex = 3;
            cbmarket.SelectedIndexChanged += cbmarket_SelectedIndexChanged;
            //
            // lblupperckt
            //
            lblupperckt.Anchor = AnchorStyles.Left;
            lblupperckt.AutoSize = true;
            lblupperckt.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblupperckt.ForeColor = Color.Black;
            lblupperckt.Location = new Point(0, 4);
            lblupperckt.Margin = new Padding(0);
            lblupperckt.Name = "lblupperckt";
            lblupperckt.Size = new Size(133, 14);
            lblupperckt.TabIndex = 1;
            lblupperckt.Text = "Upper Circuit Breakers";
            lblupperckt.TextAlign = ContentAlignment.MiddleLeft;
            //
            // tableLayoutPanelLower
            //
            tableLayoutPanelLower.ColumnCount = 1;
            tableLayoutPanelLower.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanelLower.Controls.Add(lblnote, 0, 2);
            tableLayoutPanelLower.Controls.Add(lbllowerckt, 0, 0);
            tableLayoutPanelLower.Controls.Add(lowercktpanel, 0, 1);
            tableLayoutPanelLower.Dock = DockStyle.Fill;
            tableLayoutPanelLower.Location = new Point(0, 0);
            tableLayoutPanelLower.Margin = new Padding(0);
            tableLayoutPanelLower.Name = "tableLayoutPanelLower";
            tableLayoutPanelLower.RowCount = 3;
            tableLayoutPanelLower.RowStyles.Add(new RowStyle(SizeType.Absolute, 17f));
            tableLayoutPanelLower.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanelLower.RowStyles.Add(new RowStyle(SizeType.Absolute, 17f));
            tableLayoutPanelLower.Size = new Size(730, 197);
            tableLayoutPanelLower.TabIndex = 0;
            //
            // lblnote
            //
            lblnote.Anchor = AnchorStyles.Left;
            lblnote.AutoSize = true;
            lblnote.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblnote.ForeColor = Color.Blue;
            lblnote.Location = new Point(0, 181);
            lblnote.Margin = new Padding(0);
            lblnote.Name = "lblnote";
            lblnote.Size = new Size(0, 14);
            lblnote.TabIndex = 7;
            lblnote.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lbllowerckt
            //
            lbllowerckt.Anchor = AnchorStyles.Left;
            lbllowerckt.AutoSize = true;
            lbllowerckt.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 177);
            lbllowerckt.ForeColor = Color.Black;
            lbllowerckt.Location = new Point(0, 1);
            lbllowerckt.Margin = new Padding(0);
            lbllowerckt.Name = "lbllowerckt";
            lbllowerckt.Size = new Size(136, 14);
            lbllowerckt.TabIndex = 0;
            lbllowerckt.Text = "Lower Circuit Breakers";
            //
            // lowercktpanel
            //
            lowercktpanel.BorderStyle = BorderStyle.FixedSingle;
            tableLayoutPanelLower.SetColumnSpan(lowercktpanel, 2);
            lowercktpanel.Dock = DockStyle.Fill;
            lowercktpanel.Location = new Point(0, 17);
            lowercktpanel.Margin = new Padding(0);
            lowercktpanel.Name = "lowercktpanel";
            lowercktpanel.Size = new Size(730, 163);
            lowercktpanel.TabIndex = 1;
            //
            // Circuitbreaker
            //
            AutoScaleDimensions = new SizeF(6f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(citcuitbreakersplitpanelmain);
            Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(0);
            Name = "Circuitbreaker";
            Size = new Size(730, 374);
            citcuitbreakersplitpanelmain.Panel1.ResumeLayout(false);
            citcuitbreakersplitpanelmain.Panel2.ResumeLayout(false);
            ((ISupportInitialize)citcuitbreakersplitpanelmain).EndInit();
            citcuitbreakersplitpanelmain.ResumeLayout(false);
            tableLayoutPanelupper.ResumeLayout(false);
            tableLayoutPanelupper.PerformLayout();
            tableLayoutPanelLower.ResumeLayout(false);
            tableLayoutPanelLower.PerformLayout();
            ResumeLayout(false);
        }
    }
}
