/*
 * Shows a live time-and-sales window for one instrument token: the trades held by `Trades` fill a
 * table newest first, and the window totals up-tick, down-tick and unchanged-tick volume below it.
 * A "TickQuery" event for the token sets `_isTickUpdate` and runs `SymbolTick` on the UI thread.
 * `SymbolTick` classifies only new trades and updates the labels and the table. A background loop
 * started by the token constructor polls once a second and, when flagged, collects trades inside
 * the chosen From/To range and shows their VWAP. `btnCalc_Click` and the time-box clicks write the
 * range bounds that the loop reads, and `OnHandleDestroyed` stops the loop and releases the token.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using AppLogs;
using Controls;
using Core;
using Core.Table;

using SDlg;
using Strings;
using Symbols;
using TQData;

namespace Prog
{
    /// <summary>
    /// A `WndFrame` bound to one token at a time. The table rows, the tick totals and the VWAP
    /// label all derive from that token's trades in `Trades`.
    /// </summary>
    public class TqTimeSales : WndFrame
    {
        /// <summary>
        /// Its `selectedToken` is set on a right click in the grid, so the row menu acts on this
        /// window's token.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// _symTick, _symbolLow and _symbolHigh are parallel lists indexed by trade number.
        /// </summary>
        private readonly List<char> _symTick = new List<char>();
        private readonly List<float> _symbolLow = new List<float>();
        private readonly List<float> _symbolHigh = new List<float>();
        /// <summary>
        /// `_uptick`, `_downTick` and `_equalTick` hold summed trade volume, not trade counts.
        /// `SymbolTick` adds to them, and only `SelectSymbol` resets them.
        /// </summary>
        private int _downTick;
        private int _equalTick;
        private float _percentageDownTick;
        private float _percentageUpTick;
        private Table _tbl;
        private TableManager _tm;
        private int _token;
        private int _totalTick;
        private int _uptick;
        /// <summary>
        /// Each entry holds trade time, price, volume and price×volume.
        /// </summary>
        private List<Tuple<TimeSpan, float, int, float>> _tsVal = new List<Tuple<TimeSpan, float, int, float>>();
        /// <summary>
        /// Starts true so the first pass of the background loop computes without waiting for a tick
        /// event.
        /// </summary>
        private bool _isTickUpdate = true;
        /// <summary>
        /// Keeps the last computed VWAP, so a pass with no trades in range shows the old value
        /// again.
        /// </summary>
        private double _vwaPval;
        /// <summary>
        /// Range bounds written on the UI thread by `btnCalc_Click` and the time-box clicks, and
        /// read by the background loop.
        /// </summary>
        private TimeSpan _fromTimer;
        private TimeSpan _toTimer;
        /// <summary>
        /// Carried from one trade to the next, so a trade that does not set one of them repeats the
        /// previous value in its list.
        /// </summary>
        private float _lowPrice;
        private float _highPrice;
        /// <summary>
        /// Besides guarding cleanup, this flag ends the `while` loop in `GetTsValues`.
        /// </summary>
        private bool _isCloseCalled;
        /// <summary>
        /// Keyed by token. `SelectSymbol` does not clear it, so an entry made for a token stays if
        /// the window later returns to that token.
        /// </summary>
        private readonly Dictionary<int, char> _prevTick = new Dictionary<int, char>();
        /// <summary>
        /// Each column ID reaches `tbl_PaintCell` as `e.ID`. "SYMBOL_TICK" is served from
        /// `_symTick`, and the other three IDs fall to the default lookup in `Trades`.
        /// </summary>
        private readonly TableColumn[] _cols =
        {
            new TableColumn("SYMBOL_TIME"   , 95, 0, true , false), 
            new TableColumn("SYMBOL_TPRICE" , 85, 1, true , true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_TICK" , 30, 2, true , true), 
            new TableColumn("SYMBOL_VOLUME" , 85, 3, true , true)          
          
        };

        private IContainer components = null;
        private CTableLayoutPanel tableLayoutPanel1;
        private CLabel lblnQty;
        private CLabel lblVolume;
        private CLabel lblnuptick;
        private CLabel lblndowntick;
        private CPanel panel1;
        private CLabel lblQtyuptick;
        private CLabel lblNumdown;
        private CLabel lblQtydowntick;
        private CLabel lblnumup;
        private CPanel pnlVWAP;
        private CLabel lblto;
        private CLabel lblfrm;
        private CLabel lblwawp;
        private CLabel lblvwapval;
        private MaskedTextBox txtTo;
        private MaskedTextBox txtfrom;
        private Button btnCalc;
        private CLabel cLabel1;
        private CLabel lbldiff;
        private CLabel lblextra;
        /// <summary>
        /// With this constructor `_token` stays 0, and no caption update, initial fill or VWAP
        /// polling happens.
        /// </summary>
        public TqTimeSales()
        {
            Init();
        }

        /// <summary>
        /// The token must be stored before `Init`, because `Init` registers it with `Trades`.
        /// </summary>
        public TqTimeSales(int tok)
        {
            _token = tok;
            Init();
            SetCaption();
            SymbolTick();
            
            // Both bounds at 00:00 mean no VWAP range is selected.
            _fromTimer = TimeSpan.Parse("00:00");
            _toTimer = TimeSpan.Parse("00:00");

            // VWAP is polled on a background task so the UI thread is not blocked.
            Task.Factory.StartNew(() =>
                       {                      
                           GetTsValues();
                       });
        }

        /// <summary>
        /// `InitializeComponent` has to run first, because `panel1` and the toolbar host are
        /// created there. The caption set here is replaced by `SetCaption` in the token
        /// constructor.
        /// </summary>
        private void Init()
        {
            InitializeComponent();
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, _cols); 
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.Grid.MouseClick += Grid_MouseClick;
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            panel1.Controls.Add(_tbl.Grid);
            CaptionText = Strings.Strings.Get("TIMESALES");
            AddToolBarItems(MkToolBar());
            Trades.InitToken(_token);
            Trades.AddTqToken(_token + "");
            EventManager.Add("TickQuery", UpdateSts);
            Logs.WriteFeatureCount("TRADEBACKLOG");
        }

        /// <summary>
        /// The button is compared by its enum name. Any click also marks the table's selected
        /// token.
        /// </summary>
        void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button.ToString() == "Right")
            {
                _cMenuSym.selectedToken = _token;
            }              
            _tbl.selectedToken = _token; 
        }

        /// <summary>
        /// Builds a single picker button whose click opens the symbol selector.
        /// </summary>
        private ToolStripItem[] MkToolBar()
        {
            var btnSymbol = new CToolButton("PICKER", "SYMBOLSELECTOR", NullEventSource.Source);
            btnSymbol.Click += SelectSymbol;
            return new ToolStripItem[] { btnSymbol };
        }

        /// <summary>
        /// A cancelled dialog, a non-positive token or the current token leaves everything
        /// unchanged. Clearing `_symTick` makes the following `SymbolTick` reclassify the new
        /// token's trades from index 0.
        /// </summary>
        private void SelectSymbol(object sender, EventArgs e)
        {
            var form = SymbolsSelectionDialog.Instance(true);
            if (form.ShowDialog() != DialogResult.OK) return;
            if (form.Token > 0)
            {
                if (form.Token == _token)
                {
                    return;
                }
                // The old token is released before the new one is registered.
                Trades.RemoveToken(_token);
                _token = form.Token;
                _symTick.Clear();
                _symbolLow.Clear();
                _symbolHigh.Clear();
                _uptick = 0;
                _downTick = 0;
                _equalTick = 0;
                _lowPrice = 0;
                _highPrice = 0;
                Trades.InitToken(_token);
                Trades.AddTqToken(_token + "");
                SetCaption();
                SymbolTick();
            }
        }

        /// <summary>
        /// This also stops the background VWAP loop, which checks `_isCloseCalled` on each pass.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            // The flag makes unsubscribing and token release happen only once.
            if (_isCloseCalled == false)
            {
                EventManager.Remove("TickQuery", UpdateSts);
                Trades.RemoveToken(_token);
                _isCloseCalled = true;
            }
        }

        /// <summary>
        /// A payload that fails to parse leaves `inToken` at 0, which the check below rejects.
        /// </summary>
        private void UpdateSts(object obj)
        {
            int inToken;
            int.TryParse(obj.ToString(), out inToken);
            try
            {
                // Events for other tokens, and payloads that do not parse to a positive number,
                // are ignored.
                if (_token != inToken || inToken <= 0) return;

                // This flag tells the background loop to recompute VWAP on its next pass.
                _isTickUpdate = true;

                // The event may arrive off the UI thread, while SymbolTick updates labels and the
                // table.
                if (InvokeRequired) Invoke(new MethodInvoker(() => SymbolTick()));
                else SymbolTick();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Classifies each trade as '+', '-' or '=' against the trade before it and adds its volume
        /// to the matching total. It then refreshes the summary labels and the table row count.
        /// </summary>
        private void SymbolTick()
        {
            var trdCount = Trades.Count(_token);
            // Only trades beyond those already classified are processed. _symTick.Count marks how
            // many have been seen, and the tick totals accumulate across calls instead of being
            // recounted.
            for (int i = _symTick.Count; i < trdCount; i++)
            {
                float currPrice = 0; float prevPrice = 0;
                // Trade 0 keeps both prices at zero, so its difference is 0 and it falls through
                // to the carried-over tick.
                if (i > 0)
                {
                    float.TryParse(Trades.Value(_token, i, "SYMBOL_TPRICE"), out currPrice);
                    float.TryParse(Trades.Value(_token, i - 1, "SYMBOL_TPRICE"), out prevPrice);
                }
                var netval = currPrice - prevPrice;
                // Each row records the latest price that fell as low and the latest price that did
                // not fall as high.
                if (currPrice < prevPrice) _lowPrice = currPrice;
                else _highPrice = currPrice;

                // A volume that fails to parse counts as 0 and adds nothing to any total.
                var vol = 0; ;
                int.TryParse(Trades.Value(_token, i, "SYMBOL_VOLUME"), out vol);

                // An unchanged price repeats the previous trade's direction for this token, and
                // '=' is used only before any direction is known. Example: prices 10, 11, 11 give
                // '=', '+', '+'.
                char tck = '=';
                if (netval > 0) { tck = '+'; }
                else if (netval < 0) { tck = '-'; }
                else { tck = (_prevTick.ContainsKey(_token) == true) ? _prevTick[_token] : '='; }
                switch (tck)
                {
                    case '+':
                        _uptick += vol;
                        break;
                    case '-':
                        _downTick += vol;
                        break;
                    case '=':
                        _equalTick += vol;
                        break;
                }

                // The direction is stored for the next unchanged-price trade of this token.
                _prevTick[_token] = tck;

                // The three lists grow together, one entry per trade, keeping index i aligned with
                // trade i in `Trades`.
                _symbolHigh.Add(_highPrice);
                _symbolLow.Add(_lowPrice);
                _symTick.Add(tck);
            }
            // Example: up 300, down 100, equal 100 give a total of 500, shown as 60.00 % and 20.00
            // %.
            _totalTick = _uptick + _downTick + _equalTick;
            // With `_totalTick` at 0 the float division gives NaN rather than throwing, and that
            // NaN is what the percentage labels then display.
            _percentageUpTick = (_uptick / (float)_totalTick) * 100;
            _percentageDownTick = (_downTick / (float)_totalTick) * 100;
            lblnumup.Text = _uptick.ToString("N0");
            lblNumdown.Text = _downTick.ToString("N0");
            lbldiff.Text = (_uptick - _downTick).ToString("N0");
            lblQtyuptick.Text = _percentageUpTick.ToString("N2") + " % ";
            lblQtydowntick.Text = _percentageDownTick.ToString("N2") + " % ";
            // Setting the row count to the trade count keeps every painted row index inside the
            // three lists.
            _tbl.RowCount = trdCount;
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Called per cell by the table. It maps a display row to a trade index and picks the value
        /// source by column ID.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            string val;
            // Rows are shown newest first. With RowCount 5, row 0 reads trade index 4 and row 4
            // reads index 0.
            var trIndex = _tbl.RowCount - e.Row - 1;
            switch (e.ID)
            {
                case "Exchange":
                    val = Symbols.Symbols.MarketName(_token);
                    break;
                case "SYMBOL_ID":
                    val = Symbols.Symbols.Ticker(_token);
                    break;
                case "SYMBOL_HIGH":
                    var high = _symbolHigh[trIndex];
                    val = high.ToString();
                    break;
                case "SYMBOL_LOW":
                    var low = _symbolLow[trIndex];
                    val = low.ToString();
                    break;
                case "SYMBOL_TICK":
                    val = _symTick[trIndex].ToString();
                    break;
                default:
                    // Columns not handled above are read straight from `Trades` with the same
                    // reversed index.
                    val = Trades.Value(_token, trIndex, e.ID);
                    break;
            }
            e.CellValue = val;
        }

        /// <summary>
        /// This loop runs until the window's handle is destroyed. It wakes every second and recomputes only when _isTickUpdate is
        /// set, then clears the flag.
        /// </summary>
        private void GetTsValues()
        {
            while (!_isCloseCalled)
            {
                try
                {
                    // A fresh list on every pass, so `ComputeVwap` only sees trades gathered in
                    // this pass.
                    _tsVal = new List<Tuple<TimeSpan, float, int, float>>();
                    var dt = LoginManager.LastTradeDateTime;
                    if (_isTickUpdate)
                    {
                        // No work is done until the last trade time passes the From bound. With
                        // both bounds at 00:00, any time after midnight passes.
                        if (dt.TimeOfDay > _fromTimer)
                        {
                            // Both bounds at 00:00 mean no range has been chosen, so the label
                            // shows 0.
                            if ((_fromTimer == TimeSpan.Parse("00:00") && _toTimer == TimeSpan.Parse("00:00") || dt.TimeOfDay < _fromTimer))
                            {
                                // This runs on the worker thread, so the label is updated through
                                // Invoke.
                                lblvwapval.Invoke(new MethodInvoker(() => { lblvwapval.Text = "0"; }));
                            }
                            else
                            {
                                if (_tbl.RowCount == 0)
                                {
                                    continue;
                                }
                                var rowcount = _tbl.RowCount;
                                // Trades are read by index straight from `Trades`, in trade order,
                                // up to the current table row count.
                                for (int i = 0; i < rowcount; i++)
                                {
                                    // Any failure to parse a time, price or volume throws to the
                                    // empty catch below, so the whole pass is dropped.
                                    var tsdt = DateTime.ParseExact(Trades.Value(_token, i, "SYMBOL_TIME"), "HH:mm:ss", CultureInfo.CurrentCulture);
                                    var val = float.Parse(Trades.Value(_token, i, "SYMBOL_TPRICE"));
                                    var vol = int.Parse(Trades.Value(_token, i, "SYMBOL_VOLUME"));
                                    // Price × volume, e.g. 100.5 × 20 = 2010, summed later by
                                    // ComputeVwap.
                                    var dev = val * vol;
                                    // Both ends are inclusive. _toTimer carries ":59" from
                                    // btnCalc_Click, so a To value of 15:30 includes trades up to
                                    // 15:30:59.
                                    if (tsdt.TimeOfDay >= _fromTimer && tsdt.TimeOfDay <= _toTimer)
                                    {
                                        _tsVal.Add(new Tuple<TimeSpan, float, int, float>(tsdt.TimeOfDay, val, vol, dev));
                                    }
                                }
                                ComputeVwap();
                            }
                        }
                    }
                }
                catch { }
                // The flag is cleared even after an exception or an unchanged result, so
                // recomputation waits for the next tick or OK click.
                _isTickUpdate = false;
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// VWAP is the sum of price×volume over the sum of volume. Example: trades (100, 10) and
        /// (102, 30) give (1000 + 3060) / 40 = 101.5. With no trades in range, _vwaPval keeps its
        /// previous value.
        /// </summary>
        private void ComputeVwap()
        {
            try
            {
                if (_tsVal.Count > 0)
                {
                    // Volume is summed as int and price×volume as double, so the division below is
                    // done in double.
                    var tVolume = _tsVal.Sum(t => t.Item3);
                    double TdeviatePrice = _tsVal.Sum(t => t.Item4);
                    _vwaPval = TdeviatePrice / tVolume;
                }

                // A VWAP of exactly 0, including before any range has produced trades, is shown as
                // plain "0".
                if (_vwaPval == 0)
                {
                    lblvwapval.Invoke(new MethodInvoker(() => { lblvwapval.Text = "0"; }));
                }
                else
                {
                    // "####.00" always prints two decimals, so 101.5 shows as "101.50".
                    lblvwapval.Invoke(new MethodInvoker(() => { lblvwapval.Text = _vwaPval.ToString("####.00"); }));
                }
            }
            catch { }
        }

        /// <summary>
        /// Example caption: market name, a dot, then the symbol name of `_token`.
        /// </summary>
        private void SetCaption()
        {
            CaptionText = "Time & Sales - " + Symbols.Symbols.MarketName(_token) + "." + Symbols.Symbols.Name(_token);
        }

        /// <summary>
        /// Validates the From and To boxes and, when they pass, stores them as the range the
        /// background loop uses. Setting `_isTickUpdate` first makes the next pass recompute even
        /// without a new tick.
        /// </summary>
        private void btnCalc_Click(object sender, EventArgs e)
        {
            // The button stays disabled until one of the time boxes is clicked again.
            btnCalc.Enabled = false;
            _isTickUpdate = true;
            // The bounds are reset first, so input rejected below leaves no range active.
            _fromTimer = TimeSpan.Parse("00:00");
            _toTimer = TimeSpan.Parse("00:00");
            // Hours 00–23 and minutes 00–59 separated by a colon, as the "00:00" mask produces.
            Regex r = new Regex("(([0-1][0-9])|([2][0-3])):([0-5][0-9])");

            if (!r.IsMatch(txtfrom.Text))
            {
                ConfirmBox.Show("From date value should be HH:mm format...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Caution);
                return;
            }
            if (!r.IsMatch(txtTo.Text))
            {
                ConfirmBox.Show("To date value should be HH:mm format...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Caution);
                return;
            }
            TimeSpan out1, out2;
            // Example: From "15:00" and To "15:30" become 15:00:00 and 15:30:59.
            TimeSpan.TryParse(txtfrom.Text, out out1);
            // ":59" is appended so the whole end minute falls inside the range.
            TimeSpan.TryParse(txtTo.Text + ":59", out out2);
            // The label is written directly here because this handler runs on the UI thread.
            if (out2 < out1)
            {
                lblvwapval.Text = "0";
                txtfrom.Focus();
                ConfirmBox.Show("To Time value should be greater than From Time...");
                return;
            }
            if (out2 > TimeSpan.Parse("23:59") && out1 > TimeSpan.Parse("23:59"))
            {
                lblvwapval.Text = "0";
                txtTo.Focus();
                ConfirmBox.Show("To Time value should be less or equal 23:59");
                return;
            }
            
            // The range is applied only when its end is after 09:00. Otherwise both bounds stay
            // 00:00 and VWAP shows 0.
            if(out2>TimeSpan.Parse("09:00"))
            { 
                _fromTimer = out1;
                _toTimer = out2;
            }
        }

        /// <summary>
        /// Clicking a time box clears the range and the shown VWAP, so the new range takes effect
        /// only after OK.
        /// </summary>
        private void txtTo_Click(object sender, EventArgs e)
        {
            lblvwapval.Text = "0";
            _fromTimer = TimeSpan.Parse("00:00");
            _toTimer = TimeSpan.Parse("00:00");
            btnCalc.Enabled = true;
        }

        /// <summary>
        /// Same reset as `txtTo_Click`: the range is cleared, the VWAP label shows 0 and OK is
        /// re-enabled.
        /// </summary>
        private void txtfrom_Click(object sender, EventArgs e)
        {
            lblvwapval.Text = "0";
            _fromTimer = TimeSpan.Parse("00:00");
            _toTimer = TimeSpan.Parse("00:00");
            btnCalc.Enabled = true;
        }

        /// <summary>
        /// Disposes the designer `components` container before the base frame is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.lblQtyuptick = new Core.CLabel();
            this.lblNumdown = new Core.CLabel();
            this.lblnQty = new Core.CLabel();
            this.lblQtydowntick = new Core.CLabel();
            this.lblnumup = new Core.CLabel();
            this.lblVolume = new Core.CLabel();
            this.lblnuptick = new Core.CLabel();
            this.lblndowntick = new Core.CLabel();
            this.pnlVWAP = new Core.CPanel();
            this.btnCalc = new System.Windows.Forms.Button();
            this.txtTo = new System.Windows.Forms.MaskedTextBox();
            this.txtfrom = new System.Windows.Forms.MaskedTextBox();
            this.lblvwapval = new Core.CLabel();
            this.lblto = new Core.CLabel();
            this.lblfrm = new Core.CLabel();
            this.lblwawp = new Core.CLabel();
            this.cLabel1 = new Core.CLabel();
            this.lbldiff = new Core.CLabel();
            this.lblextra = new Core.CLabel();
            this.panel1 = new Core.CPanel();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlVWAP.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(363, 24);
            // 
            // TableContainer
            // 
            this.TableContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TableContainer.Controls.Add(this.panel1);
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Location = new System.Drawing.Point(0, 24);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(363, 436);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Outset;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 56.04839F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43.95161F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 116F));
            this.tableLayoutPanel1.Controls.Add(this.lblQtyuptick, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblNumdown, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblnQty, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblQtydowntick, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblnumup, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblVolume, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblnuptick, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblndowntick, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlVWAP, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbldiff, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblextra, 2, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 327);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(357, 105);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // lblQtyuptick
            // 
            this.lblQtyuptick.AutoSize = true;
            this.lblQtyuptick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblQtyuptick.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQtyuptick.Location = new System.Drawing.Point(241, 20);
            this.lblQtyuptick.Name = "lblQtyuptick";
            this.lblQtyuptick.Size = new System.Drawing.Size(111, 16);
            this.lblQtyuptick.TabIndex = 8;
            this.lblQtyuptick.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblNumdown
            // 
            this.lblNumdown.AutoSize = true;
            this.lblNumdown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNumdown.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumdown.Location = new System.Drawing.Point(137, 38);
            this.lblNumdown.Name = "lblNumdown";
            this.lblNumdown.Size = new System.Drawing.Size(96, 18);
            this.lblNumdown.TabIndex = 5;
            this.lblNumdown.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblnQty
            // 
            this.lblnQty.AutoSize = true;
            this.lblnQty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnQty.Location = new System.Drawing.Point(241, 2);
            this.lblnQty.Name = "lblnQty";
            this.lblnQty.Size = new System.Drawing.Size(61, 14);
            this.lblnQty.TabIndex = 7;
            this.lblnQty.Text = "% Volume";
            // 
            // lblQtydowntick
            // 
            this.lblQtydowntick.AutoSize = true;
            this.lblQtydowntick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblQtydowntick.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQtydowntick.Location = new System.Drawing.Point(241, 38);
            this.lblQtydowntick.Name = "lblQtydowntick";
            this.lblQtydowntick.Size = new System.Drawing.Size(111, 18);
            this.lblQtydowntick.TabIndex = 9;
            this.lblQtydowntick.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblnumup
            // 
            this.lblnumup.AutoSize = true;
            this.lblnumup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblnumup.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnumup.Location = new System.Drawing.Point(137, 20);
            this.lblnumup.Name = "lblnumup";
            this.lblnumup.Size = new System.Drawing.Size(96, 16);
            this.lblnumup.TabIndex = 4;
            this.lblnumup.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblVolume
            // 
            this.lblVolume.AutoSize = true;
            this.lblVolume.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVolume.Location = new System.Drawing.Point(137, 2);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(49, 14);
            this.lblVolume.TabIndex = 0;
            this.lblVolume.Text = "Volume";
            // 
            // lblnuptick
            // 
            this.lblnuptick.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblnuptick.AutoSize = true;
            this.lblnuptick.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnuptick.Location = new System.Drawing.Point(75, 20);
            this.lblnuptick.Name = "lblnuptick";
            this.lblnuptick.Size = new System.Drawing.Size(54, 14);
            this.lblnuptick.TabIndex = 1;
            this.lblnuptick.Text = "Up Ticks";
            // 
            // lblndowntick
            // 
            this.lblndowntick.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblndowntick.AutoSize = true;
            this.lblndowntick.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblndowntick.Location = new System.Drawing.Point(58, 38);
            this.lblndowntick.Name = "lblndowntick";
            this.lblndowntick.Size = new System.Drawing.Size(71, 14);
            this.lblndowntick.TabIndex = 2;
            this.lblndowntick.Text = "Down Ticks";
            // 
            // pnlVWAP
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.pnlVWAP, 3);
            this.pnlVWAP.Controls.Add(this.btnCalc);
            this.pnlVWAP.Controls.Add(this.txtTo);
            this.pnlVWAP.Controls.Add(this.txtfrom);
            this.pnlVWAP.Controls.Add(this.lblvwapval);
            this.pnlVWAP.Controls.Add(this.lblto);
            this.pnlVWAP.Controls.Add(this.lblfrm);
            this.pnlVWAP.Controls.Add(this.lblwawp);
            this.pnlVWAP.Location = new System.Drawing.Point(5, 79);
            this.pnlVWAP.Name = "pnlVWAP";
            this.pnlVWAP.Size = new System.Drawing.Size(347, 21);
            this.pnlVWAP.TabIndex = 12;
            // 
            // btnCalc
            // 
            this.btnCalc.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalc.Location = new System.Drawing.Point(175, 1);
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Size = new System.Drawing.Size(30, 21);
            this.btnCalc.TabIndex = 19;
            this.btnCalc.Text = "OK";
            this.btnCalc.UseVisualStyleBackColor = true;
            this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
            // 
            // txtTo
            // 
            this.txtTo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtTo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTo.Location = new System.Drawing.Point(138, 0);
            this.txtTo.Margin = new System.Windows.Forms.Padding(0);
            this.txtTo.Mask = "00:00";
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(34, 20);
            this.txtTo.TabIndex = 18;
            this.txtTo.Text = "1530";
            this.txtTo.ValidatingType = typeof(System.DateTime);
            this.txtTo.Click += new System.EventHandler(this.txtTo_Click);
            // 
            // txtfrom
            // 
            this.txtfrom.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtfrom.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtfrom.Location = new System.Drawing.Point(77, 0);
            this.txtfrom.Margin = new System.Windows.Forms.Padding(0);
            this.txtfrom.Mask = "00:00";
            this.txtfrom.Name = "txtfrom";
            this.txtfrom.Size = new System.Drawing.Size(35, 20);
            this.txtfrom.SkipLiterals = false;
            this.txtfrom.TabIndex = 17;
            this.txtfrom.Text = "1500";
            this.txtfrom.Click += new System.EventHandler(this.txtfrom_Click);
            // 
            // lblvwapval
            // 
            this.lblvwapval.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblvwapval.AutoSize = true;
            this.lblvwapval.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblvwapval.Location = new System.Drawing.Point(211, 1);
            this.lblvwapval.Name = "lblvwapval";
            this.lblvwapval.Size = new System.Drawing.Size(15, 16);
            this.lblvwapval.TabIndex = 16;
            this.lblvwapval.Text = "0";
            this.lblvwapval.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblto
            // 
            this.lblto.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblto.AutoSize = true;
            this.lblto.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblto.Location = new System.Drawing.Point(114, 3);
            this.lblto.Name = "lblto";
            this.lblto.Size = new System.Drawing.Size(20, 14);
            this.lblto.TabIndex = 15;
            this.lblto.Text = "To";
            // 
            // lblfrm
            // 
            this.lblfrm.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblfrm.AutoSize = true;
            this.lblfrm.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblfrm.Location = new System.Drawing.Point(38, 3);
            this.lblfrm.Name = "lblfrm";
            this.lblfrm.Size = new System.Drawing.Size(36, 14);
            this.lblfrm.TabIndex = 12;
            this.lblfrm.Text = "From";
            // 
            // lblwawp
            // 
            this.lblwawp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblwawp.AutoSize = true;
            this.lblwawp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblwawp.Location = new System.Drawing.Point(3, 3);
            this.lblwawp.Name = "lblwawp";
            this.lblwawp.Size = new System.Drawing.Size(39, 14);
            this.lblwawp.TabIndex = 11;
            this.lblwawp.Text = "VWAP";
            // 
            // cLabel1
            // 
            this.cLabel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cLabel1.AutoSize = true;
            this.cLabel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cLabel1.Location = new System.Drawing.Point(98, 59);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(31, 14);
            this.cLabel1.TabIndex = 13;
            this.cLabel1.Text = "Diff  ";
            this.cLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbldiff
            // 
            this.lbldiff.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbldiff.AutoSize = true;
            this.lbldiff.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldiff.Location = new System.Drawing.Point(233, 59);
            this.lbldiff.Name = "lbldiff";
            this.lbldiff.Size = new System.Drawing.Size(0, 14);
            this.lbldiff.TabIndex = 14;
            // 
            // lblextra
            // 
            this.lblextra.AutoSize = true;
            this.lblextra.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblextra.Location = new System.Drawing.Point(241, 58);
            this.lblextra.Name = "lblextra";
            this.lblextra.Size = new System.Drawing.Size(11, 14);
            this.lblextra.TabIndex = 15;
            this.lblextra.Text = "-";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(357, 325);
            this.panel1.TabIndex = 10;
            // 
            // TqTimeSales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TqTimeSales";
            this.Size = new System.Drawing.Size(363, 460);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlVWAP.ResumeLayout(false);
            this.pnlVWAP.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
