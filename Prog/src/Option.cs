using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Controls;
using Core;
using Core.Table;

namespace Prog
{
    /// <summary>
    /// The option chain of an underlying: for the chosen expiry, a row a strike with the call's
    /// figures on the left and the put's on the right (open interest, its change, volume, change
    /// and last price), redrawn every second. From its tool bar: the open interest chart and the
    /// OI change chart of the expiry (FrmOIChart, FrmOptionChart), the options alert manager and a
    /// combo alert on the selected strike. FrmOption shows it for one underlying; a workspace
    /// (StandardAndFO) makes one that follows the symbol selected elsewhere.
    /// </summary>
    public class Option : WndFrame
    {
        /// <summary>Column id: the side (C, P or the strike) and the Data.Symbol id it shows.</summary>
        private static readonly string[][] Columns =
        {
            new[] { "CALL OI", "C", "SYMBOL_OI" }, new[] { "CALL CHG OI", "C", "SYMBOL_CHANGEOI" },
            new[] { "CALL VOLUME", "C", "SYMBOL_TOTVOL" }, new[] { "CALL CHG", "C", "SYMBOL_CHANGE" },
            new[] { "CALL LTP", "C", "SYMBOL_TPRICE" }, new[] { "STRIKE", "S", "" },
            new[] { "PUT LTP", "P", "SYMBOL_TPRICE" }, new[] { "PUT CHG", "P", "SYMBOL_CHANGE" },
            new[] { "PUT VOLUME", "P", "SYMBOL_TOTVOL" }, new[] { "PUT CHG OI", "P", "SYMBOL_CHANGEOI" },
            new[] { "PUT OI", "P", "SYMBOL_OI" }
        };

        public string _name;
        public FrmOptionComboAlert FrmOptionComboAlert;
        public FrmOptionsAlertManager frmOptionsAlertManager;

        private readonly int _optn;
        private readonly bool _followSelection;
        private readonly Table _tbl;
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        private readonly ToolStripComboBox _cboExpiry = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Timer _timer = new Timer { Interval = 1000 };
        private List<int> _options = new List<int>();
        private List<string> _strikes = new List<string>();
        private readonly Dictionary<string, int> _calls = new Dictionary<string, int>();
        private readonly Dictionary<string, int> _puts = new Dictionary<string, int>();
        private List<int> _subscribed = new List<int>();
        private int _utok;
        private int _selRow = -1;
        private string _selColumn;

        /// <summary>An empty chain, until a symbol is handed to SymbolChanged.</summary>
        public Option() : this(0, 1, "")
        {
        }

        /// <param name="followSelection">Shows the options of each symbol selected in the other views.</param>
        /// <param name="isPopup">Shown in its own window, so no button to open one.</param>
        public Option(bool followSelection, bool isPopup) : this(0, 1, "")
        {
            _followSelection = followSelection;
            if (followSelection)
                EventManager.Add("SymbolChanged", SymbolChanged);
            if (!isPopup)
            {
                var btnPopup = new CToolButton("POPUP", "POPUP", null);
                btnPopup.Click += (s, e) => WorkSpace.Manager.Create("FrmOption", new[] { _utok.ToString(), _optn.ToString(), _name }, WindowsBound.Get("FrmAllMarket"));
                AddToolBarItems(new ToolStripItem[] { btnPopup }, ToolStripItemAlignment.Right);
            }
        }

        /// <param name="otok">The underlying's token (or an option or future of it).</param>
        /// <param name="optn">Passed on to the windows opened from the chain.</param>
        /// <param name="oname">The underlying's name.</param>
        public Option(int otok, int optn, string oname)
        {
            _optn = optn;
            _name = oname;
            var col = Columns.Select((c, i) => new TableColumn(c[0], i == 5 ? 70 : 75, i, true, true)).ToArray();
            _tbl = new Table(TableManagers.Get(GetType().Name), col);
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.CellClick += tbl_CellClick;
            _tbl.RowSelectionChanged += row => _selRow = row;
            _tbl.DoubleClick += row => { int t = SelectedToken(row, _selColumn); if (t > 0) _cMenuSym.DoubleClickEvent(t); };
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            AddTableControl(_tbl.Grid);

            _cboExpiry.SelectedIndexChanged += (s, e) => LoadExpiry();
            var btnOi = new ToolStripButton("OI Chart");
            btnOi.Click += (s, e) => OpenChart("FrmOIChart");
            var btnOiChg = new ToolStripButton("OI Change Chart");
            btnOiChg.Click += (s, e) => OpenChart("FrmOptionChart");
            var btnAlerts = new ToolStripButton(Strings.Strings.Get("OPTIONSALERTMANAGER") == "" ? "Alerts" : Strings.Strings.Get("OPTIONSALERTMANAGER"));
            btnAlerts.Click += (s, e) => ShowAlertManager();
            var btnComboAlert = new ToolStripButton(Strings.Strings.Get("OPTIONSADDCOMBOALERT") == "" ? "Combo Alert" : Strings.Strings.Get("OPTIONSADDCOMBOALERT"));
            btnComboAlert.Click += (s, e) => ShowComboAlert();
            // The underlying is chosen as in the Futures window: its symbol box (Enter) and picker.
            // Mono sizes a tool-strip text box to its text, so a minimum width keeps it usable.
            var txtSymbol = new ToolStripTextBox { AutoCompleteMode = AutoCompleteMode.Suggest, AutoCompleteSource = AutoCompleteSource.CustomSource, CharacterCasing = CharacterCasing.Upper, TextBox = { MinimumSize = new System.Drawing.Size(170, 0) } };
            Future.AutoFillSymbols(txtSymbol.TextBox);
            txtSymbol.KeyUp += (s, e) => { if (e.KeyCode == Keys.Return) ChooseUnderlying(Future.TokenOf(txtSymbol.Text)); };
            var btnSymSelection = new ToolStripButton("...");
            btnSymSelection.Click += (s, e) => ChooseUnderlying(Future.PickSymbol(txtSymbol.TextBox));
            AddToolBarItems(new ToolStripItem[] { txtSymbol, btnSymSelection, new ToolStripLabel("Expiry"), _cboExpiry, btnOi, btnOiChg, btnAlerts, btnComboAlert });

            _timer.Tick += (s, e) => _tbl.InvalidateTable();
            _timer.Start();
            if (otok != 0) SymbolChanged(otok);
        }

        /// <summary>
        /// Shows the chain of the token's underlying: a token with no options of its own (an option
        /// or a future) is taken to its underlying. A token with none either leaves the chain empty.
        /// </summary>
        public void SymbolChanged(object token)
        {
            int tok;
            if (token == null || !int.TryParse(token.ToString(), out tok) || tok <= 0) return;
            if (Symbols.Symbols.UnderlyingOptions(tok) == null)
            {
                int under;
                if (int.TryParse(Symbols.Symbols.UnderLyingToken(tok), out under) && under > 0) tok = under;
            }
            _utok = tok;
            if (_followSelection || string.IsNullOrEmpty(_name)) _name = Symbols.Symbols.Ticker(tok);
            CaptionText = "Options for " + _name;
            if (Parent != null) Parent.Text = CaptionText;
            _options = Symbols.Symbols.UnderlyingOptions(tok) ?? new List<int>();
            _cboExpiry.Items.Clear();
            foreach (string exp in _options.Select(t => Symbols.Symbols.ExpDate(t)).Distinct().OrderBy(e => e))
                _cboExpiry.Items.Add(exp);
            if (_cboExpiry.Items.Count > 0)
                _cboExpiry.SelectedIndex = 0;
            else
                LoadExpiry();
        }

        /// <summary>A symbol chosen in the box or the picker names the chain; 0 (none) changes nothing.</summary>
        private void ChooseUnderlying(int token)
        {
            if (token <= 0) return;
            _name = "";
            SymbolChanged(token);
        }

        /// <summary>
        /// The strikes of the chosen expiry, in rising order, each with its call and put token.
        /// </summary>
        private void LoadExpiry()
        {
            _calls.Clear();
            _puts.Clear();
            string exp = _cboExpiry.SelectedItem as string;
            foreach (int t in _options.Where(t => Symbols.Symbols.ExpDate(t) == exp))
            {
                string type = Symbols.Symbols.OPType(t);
                if (type == "CE") _calls[Symbols.Symbols.StrikePrice(t)] = t;
                else if (type == "PE") _puts[Symbols.Symbols.StrikePrice(t)] = t;
            }
            _strikes = _calls.Keys.Union(_puts.Keys).OrderBy(Strike).ToList();
            _tbl.RowCount = _strikes.Count;
            _tbl.InvalidateTable();
            Subscribe(_calls.Values.Concat(_puts.Values).ToList());
        }

        /// <summary>
        /// The feed streams subscribed tokens only, so the chain's options are subscribed as the
        /// Futures window subscribes its futures, and those of the chain shown before released.
        /// </summary>
        private void Subscribe(List<int> tokens)
        {
            Data.DataParseSnap.AddOnDemandFnOTokens(tokens);
            WL.BList.RemoveTradeFnOToken(_subscribed);
            _subscribed = tokens;
        }

        private static double Strike(string strike)
        {
            double v;
            double.TryParse(strike, NumberStyles.Any, CultureInfo.InvariantCulture, out v);
            return v;
        }

        /// <summary>The call's token of a row for a call column, the put's for a put column, else 0.</summary>
        private int SelectedToken(int row, string columnId)
        {
            if (row < 0 || row >= _strikes.Count) return 0;
            string[] c = Columns.FirstOrDefault(x => x[0] == columnId);
            Dictionary<string, int> side = c != null && c[1] == "P" ? _puts : _calls;
            int t;
            return side.TryGetValue(_strikes[row], out t) ? t : 0;
        }

        private void tbl_CellClick(int rowIndex, int columnIndex, string columnId)
        {
            _selRow = rowIndex;
            _selColumn = columnId;
            int t = SelectedToken(rowIndex, columnId);
            if (t <= 0) return;
            _cMenuSym.selectedToken = t;
            _tbl.selectedToken = t;
            LoginManager.LastTokenSelected = t;
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            if (e.Row >= _strikes.Count) return;
            string[] c = Columns.FirstOrDefault(x => x[0] == e.ID);
            if (c == null) return;
            string strike = _strikes[e.Row];
            if (c[1] == "S")
            {
                e.CellValue = Strike(strike).ToString("0.##");
                return;
            }
            int t;
            if (!(c[1] == "C" ? _calls : _puts).TryGetValue(strike, out t)) return;
            string val = Data.Symbol.Value(t, c[2]);
            if (c[2] == "SYMBOL_CHANGE" || c[2] == "SYMBOL_CHANGEOI")
            {
                if (val.StartsWith("-")) e.TextColor = TableDefaults.ChangeDownColor;
                else if (!val.StartsWith("0") && !val.StartsWith("NA")) e.TextColor = TableDefaults.ChangeUpColor;
            }
            e.CellValue = val;
        }

        private void OpenChart(string window)
        {
            string exp = _cboExpiry.SelectedItem as string;
            if (exp == null) return;
            var tokens = _calls.Values.Concat(_puts.Values).ToList();
            WorkSpace.Manager.Create(window, new object[] { _utok, _optn, _name, tokens, exp }, WindowsBound.Get(window));
        }

        private void ShowAlertManager()
        {
            if (frmOptionsAlertManager == null || frmOptionsAlertManager.IsDisposed)
                frmOptionsAlertManager = new FrmOptionsAlertManager(this);
            frmOptionsAlertManager.Show();
            frmOptionsAlertManager.Activate();
        }

        /// <summary>
        /// A combo alert on the selected row's strike of the chosen expiry (the strike written as
        /// the alert's strike list writes it, a float).
        /// </summary>
        private void ShowComboAlert()
        {
            if (_selRow < 0 || _selRow >= _strikes.Count || _cboExpiry.SelectedItem == null) return;
            if (FrmOptionComboAlert == null || FrmOptionComboAlert.IsDisposed)
                FrmOptionComboAlert = new FrmOptionComboAlert(this, _name, ((float)Strike(_strikes[_selRow])).ToString(), (string)_cboExpiry.SelectedItem);
            FrmOptionComboAlert.Show();
            FrmOptionComboAlert.Activate();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_followSelection)
                EventManager.Remove("SymbolChanged", SymbolChanged);
            _timer.Stop();
            Subscribe(new List<int>());
            base.OnHandleDestroyed(e);
        }
    }
}
