/*
 * Draws a horizontally scrolling strip of market symbols, each in a 200-pixel slot showing an
 * exchange-prefixed name above a volume@price line and a coloured change marker. A timer moves the
 * float offset _startScrX and invalidates the control. OnPaintBackground turns that offset into a
 * starting index into _ncIndex and draws enough slots to cover the width, and a left click maps
 * its X back through the same offset to open a detailed view of that symbol. _ncIndex is switched
 * between symbol lists filled from one watch list, from all watch lists reported active, or from
 * an index's mapped tokens. The chosen source is kept as the digit-prefixed string _wl, saved
 * under the "Tick" key when the handle is destroyed and read back at load.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AppLogs;
using Core;
using static Core.WorkSpace;
using Core.Table;
using Data;
using Strings;
using WL;

#endregion

namespace Prog
{
    /// <summary>
    /// Instance() keeps one shared control in a static field, but the public constructor can build
    /// more, and each constructor call replaces the static _watchList.
    /// </summary>
    public class Ticker : UserControl
    {
        private readonly Dictionary<RowItem, ColorFont> _tickerFonts;
        /// <summary>
        /// One list of symbol ids per TickerDisplayType; AddElement appends to them and _ncIndex
        /// points at one of them, so clearing the current list empties the ticker on its next
        /// paint.
        /// </summary>
        private readonly List<int> NCAllMarket;
        private readonly List<int> NCCustom;
        private readonly List<int> NCIndexSymbol;
        private readonly List<int> NCTraded;
        private readonly List<int> NCWatchList;
        /// <summary>
        /// The user's start/stop choice; hover, dialogs and menu handlers re-enable the timer only
        /// through this flag, so a stopped ticker stays stopped.
        /// </summary>
        private bool _hasStarted = true;
        /// <summary>
        /// True makes each tick add _movesPerTick to _startScrX, so slots drift rightwards; false
        /// subtracts it.
        /// </summary>
        private bool _isLeftToRightDirection;
        private string _tick = "";
        private string _change = "";
        /// <summary>
        /// Pixels moved per tick: 1.2 for fast, 1 for medium and slow, which differ only in timer
        /// interval.
        /// </summary>
        private float _movesPerTick = 1;
        private Brush _b;
        /// <summary>
        /// One-based position in _ncIndex of the clicked slot; a zero from the modulo is mapped to
        /// Count, meaning the last item.
        /// </summary>
        private int _clickItemIndex;
        /// <summary>
        /// Width in pixels of one symbol slot; paint, click hit-testing and scroll wrapping all
        /// divide by it.
        /// </summary>
        private const int DisplatElementSize = 200;
        /// <summary>
        /// Paint-loop counters held as fields: _i is the list index drawn, _j the slot number, _l
        /// the Y of a background line.
        /// </summary>
        private int _i, _j, _l;
        private Pen _linePen;
        /// <summary>
        /// Vertical middle, set in Resize; names are drawn just above it and the price line starts
        /// at it.
        /// </summary>
        private int _midY;
        private ColorFont _nameFont;
        /// <summary>
        /// Current source; it refers to one of the NC lists rather than a copy, so later Clear or
        /// Add on that list shows on the next paint.
        /// </summary>
        private List<int> _ncIndex;
        /// <summary>
        /// Slots that fit the width plus one; paint draws two more than this to cover partial slots
        /// at both edges.
        /// </summary>
        private int _noOfDisplayElements;
        private ColorFont _priceFont;
        private string _sDesc = "";
        /// <summary>
        /// Scroll offset in pixels: its remainder by DisplatElementSize is the X shift of every
        /// slot and its quotient picks the first symbol.
        /// </summary>
        private float _startScrX = -196;
        /// <summary>
        /// Computed on each paint and reused by the click handler, so hit-testing matches what was
        /// last drawn.
        /// </summary>
        private short _startDisplaySymbolIndex;
        /// <summary>
        /// Names of watch lists reported through WLActive; duplicates are refused there.
        /// </summary>
        private static List<string> _watchList;
        private static Ticker _instance;
        private string _tPrice = "";
        private string _tVolumn = "";

        #region ComponentDesg..

        private IContainer components;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem speedToolStripMenuItem;
        private ToolStripMenuItem fastToolStripMenuItem;
        private ToolStripMenuItem mediumToolStripMenuItem;
        private ToolStripMenuItem slowToolStripMenuItem;
        public Timer tickTimer;
        private ToolStripMenuItem directionToolStripMenuItem;
        private ToolStripMenuItem startToolStripMenuItem;
        private ToolStripMenuItem stopToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem backgroundColorToolStripMenuItem;
        private ColorDialog colorDialog1;
        private ToolStripMenuItem changeFontToolStripMenuItem;
        private ToolStripMenuItem resetItemFontToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem symbolsToolStripMenuItem;
        private FontDialog fontDialog1;
        private ToolStripMenuItem resetAllFontsToolStripMenuItem;
        private Label labelDirectionLeft;
        private Label labelDirectionRight;
        private Label labelStop;
        private Label labelplus;
        private Label labelMinus;

        #endregion

        #region Constructor

        public Ticker()
        {
            InitializeComponent();
            Dock = DockStyle.Top;
            _tickerFonts = new Dictionary<RowItem, ColorFont>();
            NCAllMarket = new List<int>();
            NCWatchList = new List<int>();
            NCCustom = new List<int>();
            NCTraded = new List<int>();
            NCIndexSymbol = new List<int>();
            _watchList = new List<string>(5);

            ThemeChanged(null);
            EventManager.Add("UpdateSymbol", UpdateSymbol);
            EventManager.Add("ThemeChanged", ThemeChanged);
            EventManager.Add("GlobalFontChanged", CustFontChanged);
            if (LoginManager.Entitlement <= FeatureMaster.UserDiamond)
            {
                EventManager.Add("WLActive", WLActive);
                EventManager.Add("WLInActive", WLInActive);
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// Repaints on symbol updates only while the timer is off, since a running timer already
        /// invalidates every tick; Invoke runs the invalidation on the control's UI thread.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            if (tickTimer.Enabled) return;
            Invoke(new MethodInvoker(() => Invalidate()));
        }
        /// <summary>
        /// Source string saved under "Tick": a leading 0 then a watch-list name, or a one-digit
        /// market id then an index name, as LoadDefaultWatchList parses it.
        /// </summary>
        private static string _wl = "";

        
        /// <summary>
        /// Themes above id 1 take Themes.Color1, others black; one specific colour value is also
        /// replaced with black.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            BackColor = (LoginManager.ThemeId > 1) ? Themes.Color1 : Color.Black;
            if (BackColor == Color.FromArgb(243,243,245))
                 BackColor = Color.Black;
        }
        /// <summary>
        /// Rebuilds both fonts from the table item font's family at fixed sizes and repaints on the
        /// UI thread.
        /// </summary>
        private void CustFontChanged(object obj)
        {
            _nameFont = new ColorFont(new Font(TableDefaults.ItemsFont.Name, 14.25f, FontStyle.Bold), Color.White);
            _priceFont = new ColorFont(new Font(_nameFont.font.Name, 12.25f, _nameFont.font.Style), Color.White);
            Invoke(new MethodInvoker(() => Invalidate()));
        }

        /// <summary>
        /// Lazily creates the shared instance on first call and returns the same object afterwards.
        /// </summary>
        public static Ticker Instance()
        {
            return _instance ?? (_instance = new Ticker());
        }

        private void ScrollBanner_Load(object sender, EventArgs e)
        {
            // Direction starts from the language setting; later menu and label clicks override it.
            _isLeftToRightDirection = Strings.Strings.IsArabic;
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();
            // Places the five control labels 15 pixels apart, measured from the right edge; this
            // runs only at load, so later resizes do not move them.
            labelDirectionLeft.Left= Width - (75);
            labelStop.Left = Width - (60);
            labelDirectionRight.Left= Width - (45);
            labelplus.Left = Width - (30);
            labelMinus.Left = Width - (15);
            _linePen = new Pen(Color.FromArgb(50, Color.LightGray), 2);
                _nameFont = new ColorFont(new Font(TableDefaults.ItemsFont.Name, 14.25f, FontStyle.Bold), Color.White);
                _priceFont = new ColorFont(new Font(_nameFont.font.Name, 12.25f, _nameFont.font.Style), Color.White);
            // This one brush, in the name font's colour, draws both the name and the volume@price
            // text.
            _b = new SolidBrush(_nameFont.color);
            // Above UserDiamond, the Symbols menu is built and the saved source restored;
            // otherwise the menu is disabled and the source comes only from the WLActive events
            // subscribed in the constructor.
            if (LoginManager.Entitlement > FeatureMaster.UserDiamond)
            {
                MarketInfoLoad();
            LoadDefaultWatchList();
            }
            else
            {
                symbolsToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// All ticker drawing happens here after the base fill, so each invalidate redraws
        /// background and slots together.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // Faint horizontal lines every 4 pixels, starting at y = 2.
            for (_l = 2; _l < Height; _l = _l + 4)
            {
                e.Graphics.DrawLine(_linePen, 0, _l, Width, _l);
            }
            if (_ncIndex == null || _ncIndex.Count == 0)
                return;
            // Example: _startScrX = -450 gives 450 / 200 = 2.25, truncated to 2; +450 with 10
            // symbols gives 10 - 2.25 = 7.75, truncated to 7.
            if (_startScrX >= 0)
                _startDisplaySymbolIndex = (short)(_ncIndex.Count - (_startScrX / DisplatElementSize));
            else
                _startDisplaySymbolIndex = (short)((-_startScrX) / DisplatElementSize);
            // A start index of 0 would make slot 0 read index (0 + 0 - 1) % Count = -1, so it
            // becomes Count (slot 0 then reads Count - 1) or 1.
            if (_startDisplaySymbolIndex == 0)
            {
                if (_isLeftToRightDirection)
                    _startDisplaySymbolIndex = (short)_ncIndex.Count;
                else
                    _startDisplaySymbolIndex += 1;
            }
            _i = 0;
            _j = 0;
            
            // Slot j starts at (j - 1) * 200 plus the offset remainder. With _startScrX = -450 the
            // remainder is -50 (the dividend's sign is kept), so slots start at -250, -50, 150 and
            // show indexes 1, 2, 3, wrapped by Count.
            for (; _j <= _noOfDisplayElements + 1; _j++)
            {
                try
                {
                    _i = (_startDisplaySymbolIndex + _j - 1)%_ncIndex.Count;
                    var x = (_j - 1)*DisplatElementSize + (int) (_startScrX%DisplatElementSize);
                    var token = Symbols.Symbols.Series(_ncIndex[_i]);
                    // The first letter of the market name prefixes the label; a series of "XX"
                    // shows the symbol's name instead of its ticker.
                    var exchange = Symbols.Symbols.MarketName(_ncIndex[_i]).Substring(0, 1);
                    _sDesc = token == "XX"
                        ? exchange + "." + Symbols.Symbols.Name(_ncIndex[_i])
                        : exchange + "." + Symbols.Symbols.Ticker(_ncIndex[_i]);
                    _tVolumn = Data.Symbol.Value(_ncIndex[_i], "SYMBOL_VOLUME");
                    _tPrice = Data.Symbol.Value(_ncIndex[_i], "SYMBOL_TPRICE");
                    _tick = Data.Symbol.Value(_ncIndex[_i], "SYMBOL_CHANGE");
                    _change = Data.Symbol.Value(_ncIndex[_i], "SYMBOL_VOLUME");

                    // The name box sits one letter height above _midY, lowered by 5 pixels, and is
                    // one slot wide, so long names are clipped.
                    e.Graphics.DrawString(_sDesc, _nameFont.font, _b,
                        new Rectangle(x,
                            (int)(_midY - e.Graphics.MeasureString("A", _nameFont.font).Height + 5),
                            DisplatElementSize,
                            (int) e.Graphics.MeasureString("A", _nameFont.font).Height));
                    e.Graphics.DrawString(
                        _tVolumn + "@" +
                         _tPrice, _priceFont.font, _b, new PointF(x, _midY));
                    // Text starting with "-" is drawn red with a down arrow, exactly "0.00"
                    // yellow, anything else green with an up arrow, placed right after the
                    // measured volume@price width.
                    if (_tick.StartsWith("-"))
                        e.Graphics.DrawString("▼" + _tick, _priceFont.font, Brushes.Red,
                            new PointF(e.Graphics.MeasureString(_tVolumn + "@" + _tPrice, _priceFont.font).Width + x, _midY));
                    else if (!_tick.Equals("0.00"))
                        e.Graphics.DrawString("▲" + _tick, _priceFont.font, Brushes.Green,
                            new PointF(e.Graphics.MeasureString(_tVolumn + "@" + _tPrice, _priceFont.font).Width + x, _midY));
                    else
                        e.Graphics.DrawString("<>" + _tick, _priceFont.font, Brushes.Yellow,
                            new PointF(e.Graphics.MeasureString(_tVolumn + "@" + _tPrice, _priceFont.font).Width + x, _midY));

                }
                catch (Exception f)
                {
                    // A failing symbol is logged and skipped; the remaining slots still draw.
                    Logs.Write(f, "Ticker");
                }
            }
        }



        /// <summary>
        /// Maps the click back to a symbol with the offset and start index used in the last paint.
        /// Example: X = 100, _startScrX = -450, start index 2, 10 symbols: (100 + 250) / 200 =
        /// 1.75, plus 2 is 3.75, modulo 10 truncates to 3, so item 2 opens, the one drawn from -50
        /// to 150.
        /// </summary>
        private void ScrollBanner_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            if (_ncIndex == null || _ncIndex.Count == 0) { return; }
            _clickItemIndex = (int)(((e.X + (DisplatElementSize - _startScrX % DisplatElementSize)) / DisplatElementSize + _startDisplaySymbolIndex) % _ncIndex.Count);
            if (_clickItemIndex == 0)
            {
                _clickItemIndex = _ncIndex.Count;
            }
            try
            {
                Manager.Create("FrmCTXDetailedView", _ncIndex[_clickItemIndex - 1], WindowsBound.Get("FrmCTXDetailedView"));
            }
            catch (Exception er)
            {
                Logs.Write(er);
            }
        }

        /// <summary>
        /// Moves the offset one step and wraps it once it passes Count + 1 slots. Example with 5
        /// symbols: going right, 1201 exceeds 1200 and becomes 1201 % 1000 = 201; going left, -1201
        /// becomes -201, keeping its sign.
        /// </summary>
        private void tickTimer_Tick(object sender, EventArgs e)
        {
            if (_ncIndex == null || _ncIndex.Count == 0) { return; }
            try
            {
                if (_isLeftToRightDirection)
                {
                    _startScrX += _movesPerTick;
                    if (_startScrX > ((_ncIndex.Count + 1) * DisplatElementSize))
                    {
                        _startScrX %= (_ncIndex.Count * DisplatElementSize);
                    }
                }
                else
                {
                    _startScrX -= _movesPerTick;
                    if (_startScrX < (-(_ncIndex.Count + 1) * DisplatElementSize))
                    {
                        _startScrX %= (_ncIndex.Count * DisplatElementSize);
                    }
                }

            }
            catch (Exception er)
            {
                Logs.Write(er);
            }
            Invalidate();
        }

        /// <summary>
        /// Scrolling pauses while the pointer is over the strip.
        /// </summary>
        private void ScrollBanner_MouseEnter(object sender, EventArgs e)
        {
            tickTimer.Enabled = false;
        }

        /// <summary>
        /// Resumes only if the user has not stopped the ticker.
        /// </summary>
        private void ScrollBanner_MouseLeave(object sender, EventArgs e)
        {
            if (_hasStarted)
                tickTimer.Enabled = true;
        }

        /// <summary>
        /// Fast moves 1.2 pixels every 5 ms; the clicked item checks itself through CheckOnClick,
        /// and the other two are unchecked here.
        /// </summary>
        private void fastToolStripMenuItem_Click(object sender, EventArgs e)
        {
           _movesPerTick = 1.2f;
            tickTimer.Interval = 5;
           mediumToolStripMenuItem.CheckState = CheckState.Unchecked;
           slowToolStripMenuItem.CheckState = CheckState.Unchecked;
           tickTimer.Enabled = _hasStarted;
        }

        /// <summary>
        /// Medium moves 1 pixel every 16 ms, the timer's initial setting.
        /// </summary>
        private void mediumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _movesPerTick = 1;
            tickTimer.Interval = 16;
            fastToolStripMenuItem.CheckState = CheckState.Unchecked;
            slowToolStripMenuItem.CheckState = CheckState.Unchecked;
            tickTimer.Enabled = _hasStarted;
        }

        /// <summary>
        /// Slow moves 1 pixel every 20 ms.
        /// </summary>
        private void slowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _movesPerTick = 1;
            tickTimer.Interval = 20;
            fastToolStripMenuItem.CheckState = CheckState.Unchecked;
            mediumToolStripMenuItem.CheckState = CheckState.Unchecked;
            tickTimer.Enabled = _hasStarted;
        }

        /// <summary>
        /// Example: width 306 gives 306 / 200 + 1 = 2, so paint draws 4 slots.
        /// </summary>
        private void ScrollBanner_Resize(object sender, EventArgs e)
        {
            _noOfDisplayElements = Width / DisplatElementSize + 1;
            _midY = Height/2;
        }

        private void directionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _isLeftToRightDirection = !_isLeftToRightDirection;
            tickTimer.Enabled = _hasStarted;
        }

        /// <summary>
        /// Pauses scrolling during the modal dialog; a later ThemeChanged event replaces this
        /// colour.
        /// </summary>
        private void backgroundColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tickTimer.Enabled = false;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                BackColor = colorDialog1.Color;
            }
            tickTimer.Enabled = _hasStarted;
        }

        /// <summary>
        /// Enables only the opposite menu action, so Start and Stop cannot both be offered.
        /// </summary>
        private void startToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _hasStarted = true;
            tickTimer.Enabled = true;
            startToolStripMenuItem.Enabled = false;
            stopToolStripMenuItem.Enabled = true;
            tickTimer.Enabled = _hasStarted;
        }

        private void stopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _hasStarted = false;
            tickTimer.Enabled = false;
            startToolStripMenuItem.Enabled = true;
            stopToolStripMenuItem.Enabled = false;
            tickTimer.Enabled = _hasStarted;
        }


        /// <summary>
        /// MouseClick returns early for buttons other than left, so after a right click this value
        /// is what resetItemFontToolStripMenuItem_Click reads.
        /// </summary>
        private void ScrollBanner_MouseDown(object sender, MouseEventArgs e)
        {
            _clickItemIndex = (short)((e.X - _startScrX) / DisplatElementSize);
        }

        /// <summary>
        /// The chosen font and colour apply to names; the price font takes only its family and
        /// style, at 12.25 and white, while _b recolours both text lines. Only a stopped ticker
        /// needs an explicit repaint.
        /// </summary>
        private void changeItemFontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tickTimer.Enabled = false;
            if (fontDialog1.ShowDialog() == DialogResult.OK)
            {
                var fd = new ColorFont(fontDialog1.Font, fontDialog1.Color);
                _nameFont = fd;
                
                _priceFont = new ColorFont(new Font(_nameFont.font.Name, 12.25f, _nameFont.font.Style), Color.White);
                _b = new SolidBrush(_nameFont.color);
                if (!_hasStarted)
                    Invalidate();
            }
            tickTimer.Enabled = _hasStarted;
        }

        private ColorFont GetFont(RowItem index)
        {
            ColorFont c;

            if (!_tickerFonts.TryGetValue(index, out c))
                c = new ColorFont(new Font("Arial", 14.25f, FontStyle.Bold), Color.White);
            return c;
        }

        /// <summary>
        /// Resets to Arial 14.25 bold, not to the table item font used at load.
        /// </summary>
        private void resetAllFontsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _nameFont = new ColorFont(new Font("Arial", 14.25f, FontStyle.Bold), Color.White);
            _priceFont = new ColorFont(new Font(_nameFont.font.Name, 12.25f, _nameFont.font.Style), Color.White);

            _b = new SolidBrush(_nameFont.color);
            if (!_hasStarted)
                Invalidate();
            tickTimer.Enabled = _hasStarted;
        }

        /// <summary>
        /// Drops the per-symbol font of the last clicked slot; an empty source or bad index is
        /// logged instead of thrown.
        /// </summary>
        private void resetItemFontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                _tickerFonts.Remove(new RowItem(_ncIndex[_clickItemIndex - 1]));
                if (!_hasStarted)
                    Invalidate();
            }
            catch (Exception er)
            {
                Logs.Write(er);
            }
            tickTimer.Enabled = _hasStarted;
        }

        /// <summary>
        /// Appends to the list of the given type; duplicates are kept, and a type matching no case
        /// adds nothing.
        /// </summary>
        private void AddElement(int symbolId, TickerDisplayType t)
        {
            switch (t)
            {
                case TickerDisplayType.AllSymbols:
                    NCAllMarket.Add(symbolId);
                    break;
                case TickerDisplayType.WatchList:
                    NCWatchList.Add(symbolId);
                    break;
                case TickerDisplayType.Custom:
                    NCCustom.Add(symbolId);
                    break;
                case TickerDisplayType.Traded:
                    NCTraded.Add(symbolId);
                    break;
                case TickerDisplayType.IndexSymbol:
                    NCIndexSymbol.Add(symbolId);
                    break;
            }
        }

        /// <summary>
        /// Pauses scrolling while the pointer is over the context menu.
        /// </summary>
        private void contextMenuStrip1_MouseEnter(object sender, EventArgs e)
        {
            tickTimer.Enabled = false;
        }
        /// <summary>
        /// Tokens last added for on-demand data; static, so shared by all instances, and released
        /// on the next index load or when the handle is destroyed.
        /// </summary>
        private static List<int> _oldTokens = new List<int>();
        private void contextMenuStrip1_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            tickTimer.Enabled = _hasStarted;
        }

        /// <summary>
        /// Texts are localised on every opening, so a language change shows without rebuilding the
        /// menu.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            startToolStripMenuItem.Text = Strings.Strings.Get("Start");
            stopToolStripMenuItem.Text = Strings.Strings.Get("Stop");
            speedToolStripMenuItem.Text = Strings.Strings.Get("Speed");
            fastToolStripMenuItem.Text = Strings.Strings.Get("Fast");
            mediumToolStripMenuItem.Text = Strings.Strings.Get("Normal");
            slowToolStripMenuItem.Text = Strings.Strings.Get("Slow");
            directionToolStripMenuItem.Text = Strings.Strings.Get("CHANGEDIRECTION");
            backgroundColorToolStripMenuItem.Text = Strings.Strings.Get("BACKGROUNDCOLOR");
            changeFontToolStripMenuItem.Text = Strings.Strings.Get("CHGFONT");
            resetItemFontToolStripMenuItem.Text = Strings.Strings.Get("RESETSYMBOLFONT");
            resetAllFontsToolStripMenuItem.Text = Strings.Strings.Get("RESETFONT");
            symbolsToolStripMenuItem.Text = Strings.Strings.Get("Symbols");
        }

        /// <summary>
        /// Sets a fixed direction, unlike the menu item, which toggles.
        /// </summary>
        private void labelDirectionRight_Click(object sender, EventArgs e)
        {
            _isLeftToRightDirection = true;
            tickTimer.Enabled = _hasStarted;
        }

        private void labelDirectionLeft_Click(object sender, EventArgs e)
        {
            _isLeftToRightDirection = false;
            tickTimer.Enabled = _hasStarted;
        }

        /// <summary>
        /// Toggles start/stop and swaps the label between its two glyph characters so it shows the
        /// action now available.
        /// </summary>
        private void labelStop_Click(object sender, EventArgs e)
        {
            _hasStarted = !_hasStarted;
            tickTimer.Enabled = _hasStarted;
            startToolStripMenuItem.Enabled = !_hasStarted;
            stopToolStripMenuItem.Enabled = _hasStarted;
            labelStop.Text = labelStop.Text.Equals(";") ? "4" : ";";
        }

        /// <summary>
        /// Speeds up one step: medium becomes fast and slow becomes medium; at fast the move is
        /// 1.2, so nothing happens.
        /// </summary>
        private void labelplus_Click(object sender, EventArgs e)
        {
            if (Equals(_movesPerTick, 1f))
            {
                if (tickTimer.Interval == 16)
                {
                    fastToolStripMenuItem_Click(labelplus, new EventArgs());
                    fastToolStripMenuItem.CheckState = CheckState.Checked;
            mediumToolStripMenuItem.CheckState = CheckState.Unchecked;
                slowToolStripMenuItem.CheckState = CheckState.Unchecked;
                }
                else
                {
                    mediumToolStripMenuItem_Click(labelplus, new EventArgs());
            fastToolStripMenuItem.CheckState = CheckState.Unchecked;
            mediumToolStripMenuItem.CheckState = CheckState.Checked;
            slowToolStripMenuItem.CheckState = CheckState.Unchecked;
                }
            }
        }

        /// <summary>
        /// Slows down one step: fast becomes medium and medium becomes slow; at slow the interval
        /// is 20, so nothing happens.
        /// </summary>
        private void labelMinus_Click(object sender, EventArgs e)
        {
            if (!Equals(_movesPerTick, 1f))
            {
                mediumToolStripMenuItem_Click(labelplus, new EventArgs());
                fastToolStripMenuItem.CheckState = CheckState.Unchecked;
                mediumToolStripMenuItem.CheckState = CheckState.Checked;
                slowToolStripMenuItem.CheckState = CheckState.Unchecked;
            }
            else
            {
                if (tickTimer.Interval == 16)
                {
                    slowToolStripMenuItem_Click(labelplus, new EventArgs());
                    fastToolStripMenuItem.CheckState = CheckState.Unchecked;
                    mediumToolStripMenuItem.CheckState = CheckState.Unchecked;
                    slowToolStripMenuItem.CheckState = CheckState.Checked;
                }
            }
        }

        /// <summary>
        /// Loads the symbols mapped to an index of a market into NCIndexSymbol and makes it the
        /// source.
        /// </summary>
        private void ShowAllSymbolList(int mid, string index)
        {
            try
            {

                // Cleared first, so a lookup that returns nothing leaves this list empty and, if
                // it is the current source, the ticker blank.
                NCIndexSymbol.Clear();
                List<int> scripCodelist = Symbols.SIMap.MappedTokensList(mid, index);
            if (scripCodelist == null || scripCodelist.Count <= 0) return;
            // With on-demand subscription, the new tokens are added before the previous ones are
            // released, and a copy is kept for the next release.
            if (LoginManager.IsOnDemandSubscribe)
            {
                Data.DataParseSnap.AddOnDemandFnOTokens(scripCodelist);
                if (_oldTokens.Count > 0)
                    BList.RemoveTradeFnOToken(_oldTokens);
                _oldTokens = scripCodelist.ToList();
            }

            // int plus string concatenates, so market 2 gives "2" followed by the index name, the
            // format LoadDefaultWatchList parses.
            _wl = mid + index;
            for (int i = 0; i < scripCodelist.Count; i++)
            {
                // Tokens with no known symbol are left out of the ticker.
                if (Symbols.Symbols.Exist(scripCodelist[i]))
                {
                    AddElement(scripCodelist[i], TickerDisplayType.IndexSymbol);
                }
            }

            _ncIndex = NCIndexSymbol;
            Invalidate();
            }
            catch (Exception ex)
            {
                Logs.Write("Exception in Ticker panel:\t" + ex);
            }
        }


        /// <summary>
        /// Persists the current source, releases on-demand tokens and unsubscribes before the
        /// handle goes away.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            Store.Insert("Tick", _wl);
            BList.RemoveTradeFnOToken(_oldTokens);
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            EventManager.Remove("ThemeChanged", ThemeChanged);
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Adds a newly active watch list by name and rebuilds the combined list; null, empty or
        /// already-known names are ignored.
        /// </summary>
        private void WLActive(object obj)
        {
            if (obj == null) return;
            var name = (string)obj;
            if (string.IsNullOrEmpty(name)) return;
            if (_watchList == null || _watchList.Contains(name)) return;
            _watchList.Add(name);
            GetAllWLTicker();
        }

        /// <summary>
        /// Removes a watch list by name and rebuilds; names not held are ignored.
        /// </summary>
        private void WLInActive(object obj)
        {
            if (obj == null) return;
            var name = (string)obj;
            if (string.IsNullOrEmpty(name)) return;
            if (_watchList == null || !_watchList.Contains(name)) return;
            _watchList.Remove(name);
            GetAllWLTicker();
        }

        /// <summary>
        /// Rebuilds NCTraded from every active watch list in order; a symbol in several lists
        /// appears more than once. A missing or empty list stops the rebuild with a repaint but
        /// without switching _ncIndex, and with no active lists it returns at once, leaving
        /// NCTraded unchanged.
        /// </summary>
        private void GetAllWLTicker()
        {
            if (_watchList == null || _watchList.Count == 0) return;
            NCTraded.Clear();
            for (int i = 0; i < _watchList.Count; i++)
            {
                var wli = WList.GetWLItems(_watchList[i]);
                if (wli == null || wli.Count == 0) { Invalidate(); return; }
                for (int j = 0; j < wli.Count; j++)
                {
                    AddElement(wli[j], TickerDisplayType.Traded);
                }
            }
            _ncIndex = NCTraded;
            Invalidate();
        }

        /// <summary>
        /// Restores the saved source only when at least one watch list exists. Example: "0" plus a
        /// name activates that watch list, "2" plus a name loads that index of market 2, and
        /// anything else falls back to the first watch list.
        /// </summary>
        private void LoadDefaultWatchList()
        {
            var wl = WList.GetWL();
            if (wl == null || wl.Length == 0)
                return;
            var key = "Tick";
            var defWl = "";
            var defWlDetails = Store.Get(key);

            if (defWlDetails.StartsWith("0"))
            {
                defWl = defWlDetails.Substring(1);
                wlActivate(new ToolStripMenuItem(defWl), null);
            }
            else if (defWlDetails.StartsWith("1") || defWlDetails.StartsWith("2"))
            {
                // Only the first character is the market id, so this format holds one-digit ids.
                int mid = int.Parse(defWlDetails.Substring(0, 1));
                defWl = defWlDetails.Substring(1);
                ShowAllSymbolList(mid, defWl);
            }
            else
            {
                wlActivate(new ToolStripMenuItem(wl[0]), null);
            }
        }

        /// <summary>
        /// Makes the watch list named by the menu item's text the source; a null item list leaves
        /// the ticker empty.
        /// </summary>
        private void wlActivate(object src, EventArgs e)
        {
            var item = src as ToolStripItem;
            if (item != null)
            {
                List<int> items = WList.GetWLItems(item.Text);
                NCWatchList.Clear();
                // 0 plus the text yields the leading "0" that marks a watch-list source.
                _wl = 0 + item.Text;
                if (items != null)
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        // A failing item is skipped silently so the rest still load.
                        try
                        {
                            AddElement(items[i], TickerDisplayType.WatchList);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                _ncIndex = NCWatchList;
                Invalidate();
            }
        }
        
        /// <summary>
        /// Runs on every drop-down opening so the submenu reflects current watch lists; with none
        /// it returns before clearing, keeping the previous items.
        /// </summary>
        private void WatchListLoad(object sender, EventArgs e)
        {
            var mnu = new List<ToolStripMenuItem>();
            string[] watchList = WList.GetWL();
            if (watchList == null || watchList.Length == 0) return;

            (sender as ToolStripMenuItem).DropDownItems.Clear();
            for (int i = 0; i < watchList.Length; i++)
            {
                var mi = new ToolStripMenuItem(watchList[i]);
                mi.Click += wlActivate;
                mi.Tag = i;
                mnu.Add(mi);
            }
            (sender as ToolStripMenuItem).DropDownItems.AddRange(mnu.ToArray());
        }
        /// <summary>
        /// Builds the Symbols menu: a lazily filled "Watch List" entry, then one entry per active
        /// market holding its indexes.
        /// </summary>
        private void MarketInfoLoad()
        {
            var nUl = new List<ToolStripMenuItem>();
            var wListMenu = new ToolStripMenuItem("Watch List");

            wListMenu.DropDownOpening += WatchListLoad;
            nUl.Add(wListMenu);

            // The loop adds one menu entry for each active market.
            for (int i = 0; i < UC.ActiveMarket.Count; i++)
            {
                var mid = UC.GetAciveMktID(i);
                wListMenu = new ToolStripMenuItem(UC.GetMarketName(mid));
                wListMenu.DropDownItems.AddRange(MainIndexType(mid).ToArray());
                nUl.Add(wListMenu);
            }
            symbolsToolStripMenuItem.DropDownItems.AddRange(nUl.ToArray());
        }

        /// <summary>
        /// Wraps the market's indexes of type "M" in an "Indices" submenu.
        /// </summary>
        private List<ToolStripMenuItem> MainIndexType(int mid)
        {
            var nUl = new List<ToolStripMenuItem>();
            var wlMenu = new ToolStripMenuItem("Indices");
            wlMenu.DropDownItems.AddRange(SubIndexType(mid,"M").ToArray());
            nUl.Add(wlMenu);
            return nUl;
        }

        /// <summary>
        /// Lists only indexes with 1 to 51 mapped tokens, skipping blank names and null lists; each
        /// tag is market id plus type, such as 1 followed by M, which IndexSymbolsLoad reads back.
        /// </summary>
        private List<ToolStripMenuItem> SubIndexType(int mid, string type)
        {
            var nUl = new List<ToolStripMenuItem>();
            string[] indexArray = Symbols.SIMap.Indices(mid, type);
            if (indexArray == null || indexArray.Length == 0) return nUl;
            for (int i = 0; i < indexArray.Length; i++)
            {
                if (indexArray[i] == null || indexArray[i].Trim() == "") continue;
                List<int> scripCodeList = Symbols.SIMap.MappedTokensList(mid, indexArray[i]);
                if (scripCodeList == null) continue;
                if (scripCodeList == null || scripCodeList.Count == 0 || scripCodeList.Count > 51) continue;
                {
                    var wlMenu = new ToolStripMenuItem(indexArray[i]);
                    wlMenu.Tag = mid + type;
                    wlMenu.Click += IndexSymbolsLoad;
                    nUl.Add(wlMenu);
                }
            }
            return nUl;
        }

        /// <summary>
        /// Reads the market id from the tag's first character; a non-digit parses to 0 and, like 0
        /// or a negative value, cancels the load.
        /// </summary>
        private void IndexSymbolsLoad(object sender, EventArgs e)
        {
            var mU = (ToolStripMenuItem)sender;
            object tag = mU.Tag;
            int market;
            int.TryParse(tag.ToString().Substring(0, 1),out market);
            if (market <= 0)
            {
                return;
            }
            var index = mU.Text;
            
            _wl = (market + index);

            ShowAllSymbolList(market, index);
        }
        
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            contextMenuStrip = new ContextMenuStrip(components);
            startToolStripMenuItem = new ToolStripMenuItem();
            stopToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            speedToolStripMenuItem = new ToolStripMenuItem();
            fastToolStripMenuItem = new ToolStripMenuItem();
            mediumToolStripMenuItem = new ToolStripMenuItem();
            slowToolStripMenuItem = new ToolStripMenuItem();
            directionToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            backgroundColorToolStripMenuItem = new ToolStripMenuItem();
            changeFontToolStripMenuItem = new ToolStripMenuItem();
            resetItemFontToolStripMenuItem = new ToolStripMenuItem();
            resetAllFontsToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            symbolsToolStripMenuItem = new ToolStripMenuItem();
            tickTimer = new Timer(components);
            colorDialog1 = new ColorDialog();
            fontDialog1 = new FontDialog();
            labelDirectionLeft = new CLabel();
            labelDirectionRight = new CLabel();
            labelStop = new CLabel();
            labelplus = new CLabel();
            labelMinus = new CLabel();
            contextMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // contextMenuStrip
            // 
            contextMenuStrip.Items.AddRange(new ToolStripItem[] { startToolStripMenuItem, stopToolStripMenuItem, toolStripSeparator2, speedToolStripMenuItem, directionToolStripMenuItem, toolStripSeparator1, backgroundColorToolStripMenuItem, changeFontToolStripMenuItem, resetItemFontToolStripMenuItem, resetAllFontsToolStripMenuItem, toolStripSeparator3, symbolsToolStripMenuItem });
            contextMenuStrip.Name = "contextMenuStrip1";
            contextMenuStrip.Size = new Size(174, 220);
            contextMenuStrip.Closed += contextMenuStrip1_Closed;
            contextMenuStrip.MouseEnter += contextMenuStrip1_MouseEnter;
            contextMenuStrip.Opening += contextMenuStrip1_Opening;
            // 
            // startToolStripMenuItem
            // 
            startToolStripMenuItem.Enabled = false;
            startToolStripMenuItem.Name = "startToolStripMenuItem";
            startToolStripMenuItem.Size = new Size(173, 22);
            startToolStripMenuItem.Text = "Start";
            startToolStripMenuItem.Click += startToolStripMenuItem_Click;
            // 
            // stopToolStripMenuItem
            // 
            stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            stopToolStripMenuItem.Size = new Size(173, 22);
            stopToolStripMenuItem.Text = "Stop";
            stopToolStripMenuItem.Click += stopToolStripMenuItem_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(170, 6);
            // 
            // speedToolStripMenuItem
            // 
            speedToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { fastToolStripMenuItem, mediumToolStripMenuItem, slowToolStripMenuItem });
            speedToolStripMenuItem.Name = "speedToolStripMenuItem";
            speedToolStripMenuItem.Size = new Size(173, 22);
            speedToolStripMenuItem.Text = "Speed";
            // 
            // fastToolStripMenuItem
            // 
            fastToolStripMenuItem.CheckOnClick = true;
            fastToolStripMenuItem.Name = "fastToolStripMenuItem";
            fastToolStripMenuItem.Size = new Size(107, 22);
            fastToolStripMenuItem.Text = "Fast";
            fastToolStripMenuItem.Click += fastToolStripMenuItem_Click;
            // 
            // mediumToolStripMenuItem
            // 
            mediumToolStripMenuItem.Checked = true;
            mediumToolStripMenuItem.CheckOnClick = true;
            mediumToolStripMenuItem.CheckState = CheckState.Checked;
            mediumToolStripMenuItem.Name = "mediumToolStripMenuItem";
            mediumToolStripMenuItem.Size = new Size(107, 22);
            mediumToolStripMenuItem.Text = "Normal";
            mediumToolStripMenuItem.Click += mediumToolStripMenuItem_Click;
            // 
            // slowToolStripMenuItem
            // 
            slowToolStripMenuItem.CheckOnClick = true;
            slowToolStripMenuItem.Name = "slowToolStripMenuItem";
            slowToolStripMenuItem.Size = new Size(107, 22);
            slowToolStripMenuItem.Text = "Slow";
            slowToolStripMenuItem.Click += slowToolStripMenuItem_Click;
            // 
            // directionToolStripMenuItem
            // 
            directionToolStripMenuItem.Name = "directionToolStripMenuItem";
            directionToolStripMenuItem.Size = new Size(173, 22);
            directionToolStripMenuItem.Text = "Change direction";
            directionToolStripMenuItem.Click += directionToolStripMenuItem_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(170, 6);
            // 
            // backgroundColorToolStripMenuItem
            // 
            backgroundColorToolStripMenuItem.Name = "backgroundColorToolStripMenuItem";
            backgroundColorToolStripMenuItem.Size = new Size(173, 22);
            backgroundColorToolStripMenuItem.Text = "Background Color";
            backgroundColorToolStripMenuItem.Click += backgroundColorToolStripMenuItem_Click;
            // 
            // changeFontToolStripMenuItem
            // 
            changeFontToolStripMenuItem.Name = "changeFontToolStripMenuItem";
            changeFontToolStripMenuItem.Size = new Size(173, 22);
            changeFontToolStripMenuItem.Text = "Change Symbol Font";
            changeFontToolStripMenuItem.Click += changeItemFontToolStripMenuItem_Click;
            // 
            // resetItemFontToolStripMenuItem
            // 
            resetItemFontToolStripMenuItem.Name = "resetItemFontToolStripMenuItem";
            resetItemFontToolStripMenuItem.Size = new Size(173, 22);
            resetItemFontToolStripMenuItem.Text = "Reset Symbol Font";
            resetItemFontToolStripMenuItem.Visible = false;
            resetItemFontToolStripMenuItem.Click += resetItemFontToolStripMenuItem_Click;
            // 
            // resetAllFontsToolStripMenuItem
            // 
            resetAllFontsToolStripMenuItem.Name = "resetAllFontsToolStripMenuItem";
            resetAllFontsToolStripMenuItem.Size = new Size(173, 22);
            resetAllFontsToolStripMenuItem.Text = "Reset all Fonts";
            resetAllFontsToolStripMenuItem.Click += resetAllFontsToolStripMenuItem_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(170, 6);
            // 
            // symbolsToolStripMenuItem
            // 
            symbolsToolStripMenuItem.Name = "symbolsToolStripMenuItem";
            symbolsToolStripMenuItem.ShowShortcutKeys = false;
            symbolsToolStripMenuItem.Size = new Size(173, 22);
            symbolsToolStripMenuItem.Text = "Symbols";
            // 
            // tickTimer
            // 
            tickTimer.Enabled = true;
            tickTimer.Interval = 16;
            tickTimer.Tick += tickTimer_Tick;
            // 
            // fontDialog1
            // 
            fontDialog1.Color = Color.White;
            fontDialog1.Font = new Font("Arial", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            fontDialog1.FontMustExist = true;
            fontDialog1.ShowColor = true;
            // 
            // labelDirectionLeft
            // 
            labelDirectionLeft.AutoSize = true;
            labelDirectionLeft.BackColor = Color.Transparent;
            labelDirectionLeft.Font = new Font("Webdings", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            labelDirectionLeft.ForeColor = SystemColors.Info;
            labelDirectionLeft.Location = new Point(3, 28);
            labelDirectionLeft.Name = "labelDirectionLeft";
            labelDirectionLeft.Size = new Size(21, 18);
            labelDirectionLeft.TabIndex = 1;
            labelDirectionLeft.Text = "7";
            labelDirectionLeft.Click += labelDirectionLeft_Click;
            // 
            // labelDirectionRight
            // 
            labelDirectionRight.AutoSize = true;
            labelDirectionRight.BackColor = Color.Transparent;
            labelDirectionRight.Font = new Font("Webdings", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            labelDirectionRight.ForeColor = SystemColors.Info;
            labelDirectionRight.Location = new Point(27, 28);
            labelDirectionRight.Name = "labelDirectionRight";
            labelDirectionRight.Size = new Size(21, 18);
            labelDirectionRight.TabIndex = 2;
            labelDirectionRight.Text = "8";
            labelDirectionRight.Click += labelDirectionRight_Click;
            // 
            // labelStop
            // 
            labelStop.AutoSize = true;
            labelStop.BackColor = Color.Transparent;
            labelStop.Font = new Font("Webdings", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            labelStop.ForeColor = SystemColors.Info;
            labelStop.Location = new Point(14, 28);
            labelStop.Name = "labelStop";
            labelStop.Size = new Size(21, 18);
            labelStop.TabIndex = 3;
            labelStop.Text = ";";
            labelStop.Click += labelStop_Click;
            // 
            // labelplus
            // 
            labelplus.AutoSize = true;
            labelplus.BackColor = Color.Transparent;
            labelplus.Font = new Font("Arial Black", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            labelplus.ForeColor = SystemColors.Info;
            labelplus.Location = new Point(44, 28);
            labelplus.Name = "labelplus";
            labelplus.Size = new Size(17, 18);
            labelplus.TabIndex = 4;
            labelplus.Text = "+";
            labelplus.Click += labelplus_Click;
            // 
            // labelMinus
            // 
            labelMinus.AutoSize = true;
            labelMinus.BackColor = Color.Transparent;
            labelMinus.Font = new Font("Arial Black", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            labelMinus.ForeColor = SystemColors.Info;
            labelMinus.Location = new Point(57, 26);
            labelMinus.Name = "labelMinus";
            labelMinus.Size = new Size(12, 18);
            labelMinus.TabIndex = 5;
            labelMinus.Text = "-";
            labelMinus.Click += labelMinus_Click;
            // 
            // Ticker
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Black;
            ContextMenuStrip = contextMenuStrip;
            Controls.Add(labelMinus);
            Controls.Add(labelplus);
            Controls.Add(labelStop);
            Controls.Add(labelDirectionRight);
            Controls.Add(labelDirectionLeft);
            Cursor = Cursors.Hand;
            DoubleBuffered = true;
            Name = "Ticker";
            Size = new Size(306, 44);
            Load += ScrollBanner_Load;
            MouseLeave += ScrollBanner_MouseLeave;
            MouseClick += ScrollBanner_MouseClick;
            MouseDown += ScrollBanner_MouseDown;
            Resize += ScrollBanner_Resize;
            MouseEnter += ScrollBanner_MouseEnter;
            contextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
