/*
 * Shows payoff charts for six option strategies on one underlying: long call, bull spread, short
 * strangle, long put, bear spread and straddle, all built from the at-the-money strike and its two
 * neighbouring strikes. An underlying chosen through the constructor, OK, Enter or the expiry
 * switch first goes through Symchgprocess, which clears earlier state and finds the near future.
 * GetStrikePrices then requests the option tokens, waits, builds the sorted strike tables and
 * starts a background thread. That thread marshals LoadProcess to the UI thread once a minute.
 * LoadProcess reads prices in GetClosestStrike, fills the payoff tables through the two range
 * methods, then updates the header labels and the charts. Leg tokens, prices and tables are fields
 * shared by these steps, and a mouse move over a chart shows that strategy's orders in one shared
 * tooltip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using AppLogs;
using Controls;
using Core;
using ExData;
using Images;
using Symbols;
using Core.Table;
using TQData;
using WL;
using Data;

namespace Prog.WorkSpaces
{
    /// <summary>
    /// The six charts map to strategy slots: chart1 long call (0), chart2 bull spread (1), chart3
    /// strangle (2), chart4 long put (3), chart5 bear spread (4) and chart6 straddle (5). The same
    /// slot numbers index _diffRange, _profitRanges and _maxProfitLoss.
    /// </summary>
    public class OptionStrategy : UserControl
    {
        /// <summary>
        /// Token of the selected underlying. The constructor, OK, Enter and the expiry switch set
        /// it, and a value of 0 or below means none is loaded.
        /// </summary>
        private int _underlyingToken;
        /// <summary>
        /// Future chosen by GetNearFutToken. It is priced for the future label and is always first
        /// in _tokenList. For market 3 it is also the token whose options are listed.
        /// </summary>
        private int _nearFutToken;

        /// <summary>
        /// Spot price, read on each refresh by Gettokprice. Besides the label, it picks the
        /// rounding band in GetRoundOffValue and the at-the-money strike.
        /// </summary>
        private float _underlyingPrice;
        /// <summary>
        /// Last price of the near future. It is only displayed.
        /// </summary>
        private float _futPrice;

        /// <summary>
        /// Mirrors the Week radio button. It selects FOMonth 101 instead of 1, both for the near
        /// future and for the option tokens.
        /// </summary>
        private bool _isWeekly;

        /// <summary>
        /// Tokens of the legs chosen by GetClosestStrike. The tooltips turn them into instrument
        /// names, so they must match the prices held in the corresponding Ltp fields.
        /// </summary>
        private int _atmCallToken;
        private int _atmPutToken;
        private int _callItmToken;
        private int _putItmToken;
        private int _callOtmToken;
        private int _putOtmToken;
        /// <summary>
        /// Strangle legs: _strangeItmToken receives the lower-strike put token and _strangeOtmToken
        /// the higher-strike call token.
        /// </summary>
        private int _strangeItmToken;
        private int _strangeOtmToken;

        /// <summary>
        /// Strike in _sprice nearest the spot price. It anchors the long call, long put and
        /// straddle, and it replaces a spread leg that has no price.
        /// </summary>
        private float _closestStrikePrice;
        /// <summary>
        /// Distinct call strikes, sorted ascending after each load. GetClosestStrike finds
        /// neighbours by list position, so the order matters.
        /// </summary>
        private readonly List<float> _sprice;
        /// <summary>
        /// Maps each strike in _sprice to the first call token found for it. Both are filled
        /// together, so every strike in _sprice has an entry here.
        /// </summary>
        private readonly Dictionary<float, int> _callStrikeTok;
        /// <summary>
        /// Put token per strike. It only holds strikes that also have a call, but it can miss
        /// strikes that have no put.
        /// </summary>
        private readonly Dictionary<float, int> _putStrikeTok;
        /// <summary>
        /// Payoff tables keyed by the underlying price at expiry, with one point per step of the
        /// strategy's range. LoadProcess clears all six at the start of each refresh, and DrawChart
        /// plots the PayOff of each entry.
        /// </summary>
        private readonly Dictionary<float, ReturnsSummary> _longCallStrikeReturns;
        private readonly Dictionary<float, ReturnsSummary> _longPutStrikeReturns;
        /// <summary>
        /// The two-leg strategies use PayOffReturnsSummary, which is built from both legs' payoffs,
        /// both legs' profit and loss, and their sum.
        /// </summary>
        private readonly Dictionary<float, PayOffReturnsSummary> _bullSpreadStrikeReturns;
        private readonly Dictionary<float, PayOffReturnsSummary> _bearSpreadStrikeReturns;
        private readonly Dictionary<float, PayOffReturnsSummary> _strangeStrikeReturns;
        private readonly Dictionary<float, PayOffReturnsSummary>
            _straddleStrikeReturns;

        /// <summary>
        /// Refresh thread running Start. GetStrikePrices replaces it for each load.
        /// </summary>
        private Thread? _t;
        /// <summary>
        /// Loop flag for Start. It is cleared before a reload or when the handle is destroyed, and
        /// set again just before a new thread starts.
        /// </summary>
        private bool _proceed;

        /// <summary>
        /// Market id behind the exchange combo, used to fill the symbol list.
        /// </summary>
        private int _mid;
        /// <summary>
        /// Maps the text shown in cboSymbols to an underlying token. The OK button, Enter key and
        /// expiry switch resolve the selection through it.
        /// </summary>
        private readonly Dictionary<string, int> _fnoLists = new();
        /// <summary>
        /// Near future plus the option tokens of the current load. The whole list is requested on
        /// demand and later removed as one set.
        /// </summary>
        private readonly List<int> _tokenList = new();

        /// <summary>
        /// Last price of the at-the-money call: the long call premium, one straddle leg and the
        /// bull spread fallback leg.
        /// </summary>
        private float _callPremiumLtp;

        /// <summary>
        /// Price of the bull spread's bought leg. After the fallback it equals the at-the-money
        /// premium, so it is not always the lower strike's own price.
        /// </summary>
        private float _callItmLtp;
        /// <summary>
        /// Lower call's own price, kept for its header label even when the spread falls back to the
        /// at-the-money call.
        /// </summary>
        private float _callInMoneyPrice;
        private float _callOtmLtp;

        /// <summary>
        /// Last price of the at-the-money put: the long put premium and one straddle leg.
        /// </summary>
        private float _putPremiumLtp;

        /// <summary>
        /// Price of the bear spread's bought leg. After the fallback it equals the at-the-money put
        /// premium.
        /// </summary>
        private float _putItmLtp;
        /// <summary>
        /// Higher put's own price, kept for its header label.
        /// </summary>
        private float _putInMoneyPrice;
        private float _putOtmLtp;

        /// <summary>
        /// Premiums of the two sold strangle legs: the put price goes in the Itm field and the call
        /// price in the Otm field.
        /// </summary>
        private float _strangeItmLtp;
        private float _strangeOtmLtp;

        /// <summary>
        /// Strikes of the legs. The Itm, InMoney and Otm fields start out as the two neighbours of
        /// the at-the-money strike, and the Itm ones may later move to that strike.
        /// </summary>
        private float _callItm;
        private float _callInMoney;
        private float _callOtm;

        private float _putItm;
        private float _putInMoney;
        private float _putOtm;

        private float _strangeItm;
        private float _strangeOtm;

        /// <summary>
        /// Text returned by ImpliedVolatilityCalc.TimetoMatured for the at-the-money call. It is
        /// shown in the expiry label, and ResetValues sets it to an empty string.
        /// </summary>
        private string _expTime;

        /// <summary>
        /// Step of each chart's x values, set when a table is built. DrawChart multiplies it by
        /// three for the axis label interval.
        /// </summary>
        private readonly float[] _diffRange = new float[6];
        /// <summary>
        /// Breakeven text per chart slot, formatted N0. It is set to null at the start of each
        /// refresh and filled only for strategies that are computed.
        /// </summary>
        private readonly string[] _profitRanges = new string[6];

        /// <summary>
        /// Max profit and loss caption per chart slot, cleared and refilled the same way as
        /// _profitRanges.
        /// </summary>
        private readonly string[] _maxProfitLoss = new string[6];
        /// <summary>
        /// One balloon tooltip serves all six charts. Each MouseMove handler replaces its title and
        /// text and switches it on or off.
        /// </summary>
        private readonly ToolTip _tooltip = new()
            { BackColor = Color.LightYellow, IsBalloon = true };
        /// <summary>
        /// Last pointer location seen by any chart, shared by all six charts. It stays null until
        /// the first move.
        /// </summary>
        private Point? _prevPosition;

        /// <summary>
        /// Builds only the controls. The strike and payoff tables are readonly and created only by
        /// the token constructor, so the loading methods expect that constructor to have run.
        /// </summary>
        public OptionStrategy() => InitializeComponent();

        /// <summary>
        /// Loads the strategy view for a given underlying token. A token of 0 or below opens the
        /// view empty, and the user picks the underlying from the combos.
        /// </summary>
        public OptionStrategy(int token)
        {
            // Must come first: the font, theme and combo steps below use the controls it creates.
            InitializeComponent();

            CustFontChanged(null);
            // Set here, although GetStrikePrices sets it again before it starts the thread.
            _proceed = true;
            _underlyingToken = token;

            // The readonly tables can only be assigned in a constructor, so they are created here
            // and only cleared afterwards.
            _sprice = new List<float>();
            _callStrikeTok = new Dictionary<float, int>();
            _putStrikeTok = new Dictionary<float, int>();
            _longCallStrikeReturns = new Dictionary<float, ReturnsSummary>();
            _longPutStrikeReturns = new Dictionary<float, ReturnsSummary>();
            _bullSpreadStrikeReturns = new Dictionary<float, PayOffReturnsSummary>();
            _bearSpreadStrikeReturns = new Dictionary<float, PayOffReturnsSummary>();
            _strangeStrikeReturns = new Dictionary<float, PayOffReturnsSummary>();
            _straddleStrikeReturns = new Dictionary<float, PayOffReturnsSummary>();

            // The market combo lists the broker markets in broker order. Item i therefore maps
            // back to a market through UC.GetBrokerMktID(i), which cboxch_SelectedIndexChanged
            // relies on.
            for (var i = 0; i < UC.GetBrokerMktCount(); i++)
                cboxch.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            // Setting SelectedIndex raises cboxch_SelectedIndexChanged, wired in
            // InitializeComponent, which already runs ComboLoad. The explicit calls below load the
            // list again, which _fnoLists tolerates because it assigns by key.
            cboxch.SelectedIndex = 0;
            // Market of the first combo entry, used when no token is given.
            _mid = UC.GetBrokerMktID(cboxch.SelectedIndex);
            // Builds the loading strip and hides it. Symchgprocess shows it during a reload, and
            // LoadProcess hides it again.
            Imageload();
            img.Visible = false;
            // Applies the current theme once, because the subscription below only reacts to later
            // changes.
            ThemeChanged(null);
            // Both subscriptions are removed in OnHandleDestroyed. Without that, EventManager
            // would keep calling into a destroyed control.
            EventManager.Add("ThemeChanged", ThemeChanged);
            EventManager.Add("GlobalFontChanged", CustFontChanged);

            // Without a token only the market and symbol lists are filled; nothing loads until OK,
            // Enter or the expiry switch.
            if (token <= 0)
            {
                ComboLoad(_mid);
                return;
            }

            // _mid is replaced by the token's own market, so the symbol list matches the given
            // underlying rather than the first broker market.
            _mid = Symbols.Symbols.MarketID(token);
            // Setting SelectedItem raises cboxch_SelectedIndexChanged, which takes _mid from the
            // combo index and reloads the list. The ComboLoad call below then loads the list for
            // the token's market.
            var exg = Symbols.Symbols.MarketName(token);
            if (cboxch.Items.Contains(exg))
                cboxch.SelectedItem = exg;
            ComboLoad(_mid);

            // Without a near future the constructor returns here. No thread starts, and nothing
            // loads until the user picks a symbol.
            GetNearFutToken();
            if (_nearFutToken <= 0)
                return;
            // The future is added before the options, so it comes first in _tokenList.
            _tokenList.Add(_nearFutToken);
            // Not awaited; it continues after its 10-second delay while the constructor has
            // already returned.
            GetStrikePrices();
        }

        /// <summary>
        /// Replaces the status strip's items with a single loading label, an image followed by
        /// text. The strip is only shown while a reload is pending.
        /// </summary>
        private void Imageload()
        {
            var tsslImage = Images.Images.Get("DOWNLOADING");
            ToolStripStatusLabel label = new("Loading... Please wait...", tsslImage)
            {
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
                Font = new Font("Arial", 8f, FontStyle.Bold),
                ForeColor = Color.Blue,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                Alignment = ToolStripItemAlignment.Left,
                Width = 70
            };
            // Removes the designer's placeholder label so that only the loading label remains.
            img.Items.Clear();
            img.Items.Add(label);
        }

        /// <summary>
        /// Fills the symbol list for a market and maps each display text to its token in _fnoLists,
        /// which is looked up by the combo text. For market 3, entries with a positive FOMonth are
        /// dropped and names replace tickers; the keys follow the same choice. _fnoLists is never
        /// cleared, so entries from earlier markets remain.
        /// </summary>
        private void ComboLoad(int mkid)
        {
            var onlyCashAndIncludingIndex =
                Symbols.Symbols.CashInFOwithIndex(mkid);
            if (mkid == 3)
                onlyCashAndIncludingIndex.RemoveAll(token =>
                    Symbols.Symbols.FOMonth(token) > 0);

            // The token list is copied after the market 3 filter, so the mapping loop below sees
            // the same tokens as the displayed names.
            var finaltickers =
                onlyCashAndIncludingIndex.ToList<int>();


            // Outside market 3 the combo shows this ticker list, and the loop below maps Ticker
            // text to tokens. The displayed entries only resolve if both give the same strings.
            var underlyingNames =
                Symbols.Symbols.CashInFoWithIndexTickerLists(mkid);
            if (mkid == 3)
            {
                underlyingNames.Clear();
                underlyingNames.AddRange(
                    onlyCashAndIncludingIndex.Select(
                        e => Symbols.Symbols.Name(e)));
            }

            // Assigning DataSource replaces the items and can move the selection. Nothing loads
            // from that change, because the empty cboSymbols_SelectedIndexChanged handler does
            // nothing.
            cboSymbols.DataSource = underlyingNames;

            // Keys are assigned, not added, so a name that repeats maps to the last token with
            // that name.
            foreach (var token in finaltickers)
            {
                var ticker = mkid == 3 ? Symbols.Symbols.Name(token)
                    : Symbols.Symbols.Ticker(token);
                if (!string.IsNullOrEmpty(ticker))
                    _fnoLists[ticker] = token;
            }

            // The lookup of the current underlying uses its ticker in every market.
            var undertick = Symbols.Symbols.Ticker(_underlyingToken);
            if (string.IsNullOrEmpty(undertick))
                return;
            // Keeps the current underlying selected when it is in the new list; otherwise the
            // first item is selected.
            cboSymbols.SelectedIndex = cboSymbols.Items.Contains(undertick)
                ? cboSymbols.Items.IndexOf(undertick)
                : 0;
        }

        /// <summary>
        /// Handler for the global ThemeChanged event, also called once by the constructor. It sets
        /// the background, label, title, axis, grid and legend colours of all six charts, and
        /// ignores obj.
        /// </summary>
        private void ThemeChanged(object? obj)
        {
            // These defaults apply when ThemeId is none of 0, 1 or 2.
            var color = Themes.Color1;
            var clrLine = TableDefaults.ItemsColor;


            // Theme 0 uses black, 2 the theme colour and 1 white. Any other id keeps Themes.Color1
            // and the default item colour for grid lines.
            switch (LoginManager.ThemeId)
            {
                case 0:
                case 2:
                    color = LoginManager.ThemeId == 2
                        ? Themes.Color1
                        : Color.Black;
                    clrLine = Color.FromArgb(32, 32, 32);
                    break;
                case 1:
                    color = Color.White;
                    clrLine = Color.FromArgb(225, 225, 225);
                    break;
            }

            // Each chart and its plot area share one background colour, so the plot area does not
            // stand out from the chart.
            chart1.BackColor =
                chart1.ChartAreas[0].BackColor = color;
            chart2.BackColor =
                chart2.ChartAreas[0].BackColor = color;
            chart3.BackColor =
                chart3.ChartAreas[0].BackColor = color;
            chart4.BackColor =
                chart4.ChartAreas[0].BackColor = color;
            chart5.BackColor =
                chart5.ChartAreas[0].BackColor = color;
            chart6.BackColor =
                chart6.ChartAreas[0].BackColor = color;

            // Axis labels use TableDefaults.ItemsColor in every theme. Only the background and
            // grid lines depend on ThemeId.
            chart1.ChartAreas[0].AxisX.LabelStyle.ForeColor =
                chart1.ChartAreas[0].AxisY.LabelStyle.ForeColor =
                    TableDefaults.ItemsColor;
            chart2.ChartAreas[0].AxisX.LabelStyle.ForeColor =
                chart2.ChartAreas[0].AxisY.LabelStyle.ForeColor =
                    TableDefaults.ItemsColor;
            chart3.ChartAreas[0].AxisX.LabelStyle.ForeColor =
                chart3.ChartAreas[0].AxisY.LabelStyle.ForeColor =
                    TableDefaults.ItemsColor;
            chart4.ChartAreas[0].AxisX.LabelStyle.ForeColor =
                chart4.ChartAreas[0].AxisY.LabelStyle.ForeColor =
                    TableDefaults.ItemsColor;
            chart5.ChartAreas[0].AxisX.LabelStyle.ForeColor =
                chart5.ChartAreas[0].AxisY.LabelStyle.ForeColor =
                    TableDefaults.ItemsColor;
            chart6.ChartAreas[0].AxisX.LabelStyle.ForeColor =
                chart6.ChartAreas[0].AxisY.LabelStyle.ForeColor =
                    TableDefaults.ItemsColor;

            // Titles[0] holds the profit range and Titles[1] the max profit and loss line written
            // by DrawChart; both get the item colour.
            chart1.Titles[0].ForeColor = chart1.Titles[1].ForeColor =
                TableDefaults.ItemsColor;
            chart2.Titles[0].ForeColor = chart2.Titles[1].ForeColor =
                TableDefaults.ItemsColor;
            chart3.Titles[0].ForeColor = chart3.Titles[1].ForeColor =
                TableDefaults.ItemsColor;
            chart4.Titles[0].ForeColor = chart4.Titles[1].ForeColor =
                TableDefaults.ItemsColor;
            chart5.Titles[0].ForeColor = chart5.Titles[1].ForeColor =
                TableDefaults.ItemsColor;
            chart6.Titles[0].ForeColor = chart6.Titles[1].ForeColor =
                TableDefaults.ItemsColor;

            // Axis lines in the item colour replace the semi-transparent designer colours.
            chart1.ChartAreas[0].AxisX.LineColor =
                chart1.ChartAreas[0].AxisY.LineColor =
                    TableDefaults.ItemsColor;
            chart2.ChartAreas[0].AxisX.LineColor =
                chart2.ChartAreas[0].AxisY.LineColor =
                    TableDefaults.ItemsColor;
            chart3.ChartAreas[0].AxisX.LineColor =
                chart3.ChartAreas[0].AxisY.LineColor =
                    TableDefaults.ItemsColor;
            chart4.ChartAreas[0].AxisX.LineColor =
                chart4.ChartAreas[0].AxisY.LineColor =
                    TableDefaults.ItemsColor;
            chart5.ChartAreas[0].AxisX.LineColor =
                chart5.ChartAreas[0].AxisY.LineColor =
                    TableDefaults.ItemsColor;
            chart6.ChartAreas[0].AxisX.LineColor =
                chart6.ChartAreas[0].AxisY.LineColor =
                    TableDefaults.ItemsColor;


            // The grid gets the dark or light line colour chosen by theme above, and dashed style
            // comes from the designer.
            chart1.ChartAreas[0].AxisX.MajorGrid.LineColor =
                chart1.ChartAreas[0].AxisY.MajorGrid.LineColor =
                    clrLine;
            chart2.ChartAreas[0].AxisX.MajorGrid.LineColor =
                chart2.ChartAreas[0].AxisY.MajorGrid.LineColor =
                    clrLine;
            chart3.ChartAreas[0].AxisX.MajorGrid.LineColor =
                chart3.ChartAreas[0].AxisY.MajorGrid.LineColor =
                    clrLine;
            chart4.ChartAreas[0].AxisX.MajorGrid.LineColor =
                chart4.ChartAreas[0].AxisY.MajorGrid.LineColor =
                    clrLine;
            chart5.ChartAreas[0].AxisX.MajorGrid.LineColor =
                chart5.ChartAreas[0].AxisY.MajorGrid.LineColor =
                    clrLine;
            chart6.ChartAreas[0].AxisX.MajorGrid.LineColor =
                chart6.ChartAreas[0].AxisY.MajorGrid.LineColor =
                    clrLine;

            // Legend text shows each series name, which is the strategy name set in the designer.
            chart1.Legends[0].ForeColor = TableDefaults.ItemsColor;
            chart2.Legends[0].ForeColor = TableDefaults.ItemsColor;
            chart3.Legends[0].ForeColor = TableDefaults.ItemsColor;
            chart4.Legends[0].ForeColor = TableDefaults.ItemsColor;
            chart5.Legends[0].ForeColor = TableDefaults.ItemsColor;
            chart6.Legends[0].ForeColor = TableDefaults.ItemsColor;

            // lblUpdates keeps blue in every theme.
            lblUpdates.ForeColor = Color.Blue;
        }

        /// <summary>
        /// Handler for GlobalFontChanged, also called by the constructor. Only the family comes
        /// from TableDefaults.ItemsFont: header labels get 9 point and chart titles 8 point, both
        /// regular.
        /// </summary>
        private void CustFontChanged(object? obj)
        {
            // One Font instance is shared by all these labels.
            lblUn_Price.Font = lblFutPrice.Font = lblItmCall.Font =
                lblOtmCall.Font = lblItmPut.Font = lblOtmPut.Font =
                    lblAtmCall.Font = lblAtmPut.Font = lblExpiry.Font =
                        lblUpdates.Font = new Font(
                            TableDefaults.ItemsFont.Name, 9f,
                            FontStyle.Regular, GraphicsUnit.Point,
                            0);

            // Each chart's two titles share one new Font instance, created per chart.
            chart1.Titles[0].Font = chart1.Titles[1].Font = new Font(
                TableDefaults.ItemsFont.Name, 8f,
                FontStyle.Regular, GraphicsUnit.Point,
                0);
            chart2.Titles[0].Font = chart2.Titles[1].Font = new Font(
                TableDefaults.ItemsFont.Name, 8f,
                FontStyle.Regular, GraphicsUnit.Point,
                0);
            chart3.Titles[0].Font = chart3.Titles[1].Font = new Font(
                TableDefaults.ItemsFont.Name, 8f,
                FontStyle.Regular, GraphicsUnit.Point,
                0);
            chart4.Titles[0].Font = chart4.Titles[1].Font = new Font(
                TableDefaults.ItemsFont.Name, 8f,
                FontStyle.Regular, GraphicsUnit.Point,
                0);
            chart5.Titles[0].Font = chart5.Titles[1].Font = new Font(
                TableDefaults.ItemsFont.Name, 8f,
                FontStyle.Regular, GraphicsUnit.Point,
                0);
            chart6.Titles[0].Font = chart6.Titles[1].Font = new Font(
                TableDefaults.ItemsFont.Name, 8f,
                FontStyle.Regular, GraphicsUnit.Point,
                0);
        }

        /// <summary>
        /// Weekly mode prefers the FOMonth 101 future and falls back to the FOMonth 1 one. With no
        /// futures at all the method returns before assigning, so _nearFutToken keeps its previous
        /// value; ResetValues does not clear it.
        /// </summary>
        private void GetNearFutToken()
        {
            // All futures of the current underlying, filtered by FOMonth below.
            var fnoTokens =
                Symbols.Symbols.UnderlyingFutures(_underlyingToken);
            if (fnoTokens == null || fnoTokens.Count <= 0)
                return;
            // FirstOrDefault returns 0 for an int list with no match, and callers treat 0 or below
            // as no future found.
            _nearFutToken =
                _isWeekly
                    ? fnoTokens.FirstOrDefault(t =>
                        Symbols.Symbols.FOMonth(t) == 101)
                    : fnoTokens.FirstOrDefault(t =>
                        Symbols.Symbols.FOMonth(t) == 1);

            // Falls back only in weekly mode. A monthly search that finds nothing leaves 0.
            if (_nearFutToken <= 0 && _isWeekly)
                _nearFutToken =
                    fnoTokens.FirstOrDefault(t =>
                        Symbols.Symbols.FOMonth(t) == 1);
        }

        /// <summary>
        /// Body of the refresh thread. LoadProcess touches controls, so it is marshalled to the UI
        /// thread with Invoke, which blocks until it returns. The next run starts 60 seconds after
        /// that, and a cleared _proceed only takes effect after the current sleep.
        /// </summary>
        private void Start()
        {
            while (_proceed)
            {
                // The refresh thread always needs Invoke. The direct call only applies if Start
                // runs on the UI thread.
                if (InvokeRequired)
                    Invoke(new MethodInvoker(LoadProcess));
                else LoadProcess();

                // Sleeps 60000 ms, matching the "Computed every 60 secs" labels.
                Thread.Sleep(60000);
            }
        }

        /// <summary>
        /// Reloads everything for the current _underlyingToken. Callers set _underlyingToken, and
        /// the expiry switch also sets _isWeekly, before calling it.
        /// </summary>
        private void Symchgprocess()
        {
            // The old refresh thread is stopped first so that it does not run LoadProcess against
            // the tables cleared below.
            _proceed = false;
            // Abort is only tried while the thread is alive. A thread that has already finished is
            // left alone.
            if (_t != null && _t.IsAlive)
                _t.Abort();
            
            // Assumes the control is hosted in a parent, whose caption shows the new underlying's
            // ticker.
            Parent!.Text = Strings.Strings.Get("OPTIONSTRATEGYWS") + " : " +
                           Symbols.Symbols.Ticker(_underlyingToken);
            // The loading strip and disabled OK button stay until LoadProcess finishes, so OK
            // cannot start another reload during the 10-second wait.
            img.Visible = true;
            btnOk.Enabled = false;
            // Removes the previous symbol's tokens before the list is rebuilt for the new one.
            BList.RemoveTradeFnOToken(_tokenList);
            _tokenList.Clear();
            // Clears prices, strikes and tables, so a failed lookup below cannot show values of
            // the previous underlying.
            ResetValues();
            // Each early exit re-enables OK and hides the loading strip itself, since LoadProcess
            // will not run to do so.
            if (_underlyingToken <= 0)
            {
                img.Visible = false;
                btnOk.Enabled = true;
                return;
            }

            // Uses the current _isWeekly, so switching expiry picks the weekly or monthly future.
            GetNearFutToken();
            if (_nearFutToken <= 0)
            {
                img.Visible = false;
                btnOk.Enabled = true;
                return;
            }

            // Rebuilds _tokenList in the same order as the constructor: the future first, then the
            // options added by GetStrikePrices.
            _tokenList.Add(_nearFutToken);
            // Fire and forget; Symchgprocess returns before the strike tables exist.
            GetStrikePrices();
        }

        /// <summary>
        /// Removes the market tokens, stops the refresh thread and detaches from the global events
        /// so EventManager no longer calls into this control.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Releases the on-demand tokens before the control goes away.
            BList.RemoveTradeFnOToken(_tokenList);
            _proceed = false;
            if (_t != null)
                _t.Abort();
            EventManager.Remove("ThemeChanged", ThemeChanged);
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            // The base call comes after cleanup, as for any override of OnHandleDestroyed.
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Runs on the UI thread once a minute, after clearing the previous results. The steps must
        /// stay in this order: the ranges read the prices and strikes set by GetClosestStrike, and
        /// DrawChart reads the tables and strings they fill. _diffRange is not cleared and keeps
        /// old values for strategies skipped in this run.
        /// </summary>
        private void LoadProcess()
        {
            _longCallStrikeReturns.Clear();
            _longPutStrikeReturns.Clear();
            _bullSpreadStrikeReturns.Clear();
            _bearSpreadStrikeReturns.Clear();
            _strangeStrikeReturns.Clear();
            _straddleStrikeReturns.Clear();
            // Array.Clear sets the strings to null. DrawChart only reads a slot when its table has
            // entries, and any table that gains entries in this run has its slot filled.
            Array.Clear(_profitRanges, 0, _profitRanges.Length);
            Array.Clear(_maxProfitLoss, 0, _maxProfitLoss.Length);
            GetClosestStrike();
            GetLongCallPutStrikeRange();
            GetBullBearSpreadStrikeRange();
            SetLableValues();
            DrawChart();
            // Only the first refresh after a load changes anything here. Later runs set the same
            // values again.
            img.Visible = false;
            btnOk.Enabled = true;
        }

        /// <summary>
        /// Writes the header labels from the fields set by GetClosestStrike. Strikes use the
        /// default float formatting, while prices use N2.
        /// </summary>
        private void SetLableValues()
        {
            // Strike labels use _callInMoney and _putInMoney, the neighbour strikes, even where
            // the at-the-money fallback replaced a spread leg. A price of 0 shows as "-".
            lblUn_Price.Text = @"Spot Price :  " + _underlyingPrice.ToString("N2");
            lblFutPrice.Text = @"Future Price :  " + _futPrice.ToString("N2");
            lblItmCall.Text = @"Call  " + _callInMoney + @" :  " +
                              (_callInMoneyPrice > 0
                                  ? _callInMoneyPrice.ToString("N2")
                                  : "-");
            lblOtmCall.Text = @"Call  " + _callOtm + @" :  " +
                              (_callOtmLtp > 0 ? _callOtmLtp.ToString("N2") : "-");
            lblItmPut.Text = @"Put   " + _putInMoney + @" :  " +
                             (_putInMoneyPrice > 0
                                 ? _putInMoneyPrice.ToString("N2")
                                 : "-");
            lblOtmPut.Text = @"Put   " + _putOtm + @" :  " +
                             (_putOtmLtp > 0 ? _putOtmLtp.ToString("N2") : "-");
            lblAtmCall.Text = @"Call  " + _closestStrikePrice + @" :  " +
                              (_callPremiumLtp > 0
                                  ? _callPremiumLtp.ToString("N2")
                                  : "-");
            lblAtmPut.Text = @"Put   " + _closestStrikePrice + @" :  " +
                             (_putPremiumLtp > 0
                                 ? _putPremiumLtp.ToString("N2")
                                 : "-");
            // An empty _expTime, as left by ResetValues, shows the label with no value.
            lblExpiry.Text = @"Expiry (Days) : " + _expTime;
        }

        /// <summary>
        /// Reads spot and future prices, picks the at-the-money strike and its neighbours, and
        /// fills every leg token and price read by the range methods and tooltips. A price that
        /// fails to parse becomes 0, which the range methods treat as not available.
        /// </summary>
        private void GetClosestStrike()
        {
            // Gettokprice chooses the spot source by instrument type.
            _underlyingPrice = Gettokprice(_underlyingToken);
            // The future price is read every refresh, even when the method stops at the next
            // check.
            float.TryParse(Data.Symbol.Value(_nearFutToken, "SYMBOL_TPRICE"),
                out _futPrice);

            // Returning here keeps the strike and premiums from the previous refresh, and the
            // strategies below are recomputed from them.
            if (_underlyingPrice <= 0 || _sprice.Count <= 0)
                return;

            // Picks the strike nearest the spot price. On a tie the comparison keeps y, so the
            // later and higher strike of the sorted list wins. With strikes 17950 and 18050 and
            // spot 18000, 18050 becomes the at-the-money strike.
            _closestStrikePrice = _sprice.Aggregate((x, y) =>
                Math.Abs(x - _underlyingPrice) <
                Math.Abs(y - _underlyingPrice)
                    ? x
                    : y);
            // The indexer cannot miss here: _closestStrikePrice comes from _sprice, and every
            // strike in _sprice has a call token.
            _atmCallToken = _callStrikeTok[_closestStrikePrice];
            // Days to expiry come from the at-the-money call.
            _expTime = ImpliedVolatilityCalc.TimetoMatured(_atmCallToken);
            // A failed parse leaves 0, and both the long call and the straddle are then skipped.
            float.TryParse(
                Data.Symbol.Value(_atmCallToken, "SYMBOL_TPRICE"),
                out _callPremiumLtp);

            // Relies on _sprice being sorted ascending (see GetStrikePrices). index-1 is the next
            // lower strike, which serves as the in-the-money call and the out-of-the-money put.
            // index+1 is the next higher strike, which serves as the out-of-the-money call and the
            // in-the-money put. At either end of the list the missing neighbour becomes 0.
            var index = _sprice.IndexOf(_closestStrikePrice);
            var idxItmCall = index > 0 ? index - 1 : -1;
            var idxOtmCall = index < _sprice.Count - 1 ? index + 1 : -1;
            // _callInMoney and _putInMoney keep the neighbour strikes for the header labels,
            // because _callItm and _putItm may be replaced by the at-the-money strike below.
            _callInMoney = _callItm = _putOtm =
                idxItmCall != -1 ? _sprice[idxItmCall] : 0;
            _putInMoney = _callOtm = _putItm =
                idxOtmCall != -1 ? _sprice[idxOtmCall] : 0;

            // With no lower or no higher neighbour the method stops here. Every spread, strangle
            // and put value then keeps what ResetValues or the previous refresh left in it.
            if (_callItm <= 0 || _callOtm <= 0)
                return;

            // Both neighbours come from _sprice, so both call lookups succeed.
            _callItmToken = _callStrikeTok[_callItm];
            _callOtmToken = _callStrikeTok[_callOtm];
            float.TryParse(
                Data.Symbol.Value(_callItmToken, "SYMBOL_TPRICE"),
                out _callItmLtp);
            _callInMoneyPrice = _callItmLtp;

            // When the lower call has no price, the bull spread falls back to the at-the-money
            // call as its bought leg. _callInMoneyPrice already holds the zero, so the label still
            // shows "-" for that strike.
            if (_callItmLtp <= 0)
            {
                _callItmLtp = _callPremiumLtp;
                _callItm = _closestStrikePrice;
                _callItmToken = _atmCallToken;
            }

            // An unpriced higher call leaves 0, which skips the bull spread and leaves the
            // strangle with only its put premium.
            float.TryParse(
                Data.Symbol.Value(_callOtmToken, "SYMBOL_TPRICE"),
                out _callOtmLtp);

            // The strangle call leg is set before the put check below, so it is updated even when
            // the put lookup stops the method.
            _strangeOtm = _callOtm;
            _strangeOtmLtp = _callOtmLtp;
            _strangeOtmToken = _callOtmToken;

            // _putStrikeTok only holds strikes that also have a call, but a strike can still lack
            // a put. In that case the put values keep what they held before.
            if (!_putStrikeTok.ContainsKey(_closestStrikePrice) ||
                !_putStrikeTok.ContainsKey(_putItm) ||
                !_putStrikeTok.ContainsKey(_putOtm))
                return;
            // The at-the-money put premium feeds the long put and the straddle.
            _atmPutToken = _putStrikeTok[_closestStrikePrice];
            float.TryParse(
                Data.Symbol.Value(_atmPutToken, "SYMBOL_TPRICE"),
                out _putPremiumLtp);
            // _putItm is the higher neighbour and _putOtm the lower one, the reverse of the call
            // fields.
            _putItmToken = _putStrikeTok[_putItm];
            _putOtmToken = _putStrikeTok[_putOtm];
            float.TryParse(
                Data.Symbol.Value(_putItmToken, "SYMBOL_TPRICE"),
                out _putItmLtp);
            float.TryParse(
                Data.Symbol.Value(_putOtmToken, "SYMBOL_TPRICE"),
                out _putOtmLtp);
            // The short strangle sells the lower-strike put and the higher-strike call, both out
            // of the money.
            _strangeItmLtp = _putOtmLtp;
            _strangeItm = _putOtm;
            _strangeItmToken = _putOtmToken;
            // Stored before the fallback below, so the label shows the higher put's own price or
            // "-".
            _putInMoneyPrice = _putItmLtp;
            // This mirrors the call fallback. When the higher put has no price, the bear spread's
            // bought leg becomes the at-the-money put, while _putInMoneyPrice keeps the zero for
            // the label.
            if (_putItmLtp <= 0)
            {
                _putItmLtp = _putPremiumLtp;
                _putItm = _closestStrikePrice;
                _putItmToken = _atmPutToken;
            }
        }

        /// <summary>
        /// CheckedChanged fires both when Week is checked and when choosing Month clears it, so
        /// this one handler covers switching either way.
        /// </summary>
        private void rdoWeekly_CheckedChanged(object sender, EventArgs e)
        {
            // The mode is stored before any early return, so a later OK or Enter uses it even if
            // no symbol is selected now.
            _isWeekly = rdoWeekly.Checked;
            if (cboSymbols.SelectedItem == null)
                return;
            // The selected text must be a key of _fnoLists; the indexer throws
            // KeyNotFoundException otherwise.
            _underlyingToken =
                _fnoLists[cboSymbols.SelectedItem.ToString()];

            if (_underlyingToken <= 0)
                return;
            Symchgprocess();
        }

        /// <summary>
        /// Clears the at-the-money data, most leg prices and strikes, the strike tables and most
        /// payoff tables before a reload. Leg tokens other than the at-the-money call,
        /// _callInMoney, _putInMoney, the InMoneyPrice fields and _diffRange keep their values
        /// until the next GetClosestStrike or range run overwrites them.
        /// </summary>
        private void ResetValues()
        {
            _closestStrikePrice = 0;
            _atmCallToken = 0;
            _expTime = "";
            _callPremiumLtp = 0;
            _callItmLtp = 0;
            _callOtmLtp = 0;

            _putPremiumLtp = 0;
            _putItmLtp = 0;
            _putOtmLtp = 0;

            _strangeItmLtp = 0;
            _strangeOtmLtp = 0;

            _callItm = 0;
            _callOtm = 0;

            _putItm = 0;
            _putOtm = 0;

            _strangeItm = 0;
            _strangeOtm = 0;

            // Both strike maps are cleared together with _sprice, which keeps the rule that every
            // strike in _sprice has a call token.
            _sprice.Clear();
            _putStrikeTok.Clear();
            _straddleStrikeReturns.Clear();
            _bearSpreadStrikeReturns.Clear();
            _bullSpreadStrikeReturns.Clear();
            _callStrikeTok.Clear();
            _longCallStrikeReturns.Clear();
            _longPutStrikeReturns.Clear();
        }

        /// <summary>
        /// Builds the long call and long put tables, one per loop pass. Each pass has its own try
        /// block, so an exception in one is logged and the other still runs.
        /// </summary>
        private void GetLongCallPutStrikeRange()
        {
            for (var i = 0; i < 2; i++)
            {
                try
                {
                    // Only the call pass sets the flag. The put pass leaves it false, which routes
                    // it to the long put slot and table.
                    var isCallChart = false;
                    float premium;
                    switch (i)
                    {
                        case 0:
                            // A zero price means no last price was read. The strategy is skipped
                            // and its chart shows "Not Active".
                            if (_callPremiumLtp <= 0)
                                continue;
                            isCallChart = true;
                            premium = _callPremiumLtp;
                            break;
                        case 1:
                            if (_putPremiumLtp <= 0)
                                continue;
                            premium = _putPremiumLtp;
                            break;
                        default:
                            continue;
                    }

                    // The range is the at-the-money strike plus and minus three premiums, rounded
                    // by GetRoundOffValue. With spot 18000, strike 18000 and premium 120, 360
                    // rounds to 400, giving 17600 to 18400.
                    var cal = GetRoundOffValue(premium * 3);
                    var startRange = _closestStrikePrice - cal;
                    var endRange = _closestStrikePrice + cal;
                    // The step aims at about 40 points: up to 1 becomes 1, 1 to 5 is rounded, and
                    // above 5 is rounded to tens. In the example, 800 / 40 = 20 stays 20, giving
                    // 41 points. The step never ends up 0, so the payoff loops always end.
                    var addRange = (endRange - startRange);
                    addRange /= 40;
                    if (addRange <= 5 && addRange > 1)
                        addRange = (float)Math.Round(addRange);
                    else if (addRange > 5)
                        addRange = (float)Math.Round(addRange / 10) * 10;
                    else addRange = 1;
                        
                    
                    // _diffRange slots follow the chart order: 0 long call, 1 bull spread, 2
                    // strangle, 3 long put, 4 bear spread, 5 straddle. _profitRanges and
                    // _maxProfitLoss use the same slots.
                    if (isCallChart)
                        _diffRange[0] = addRange;
                    else _diffRange[3] = addRange;

                    // The range and step are passed by value, and the called method moves its own
                    // copy of startRange through the range.
                    CalculateLongCallPutReturns(startRange,
                        endRange, addRange,
                        isCallChart);
                }
                catch (Exception ex)
                {
                    // A failed pass leaves its table empty, and DrawChart then shows "Not Active"
                    // for that chart.
                    Logs.Write(ex);
                }
            }
        }

        /// <summary>
        /// Builds the bull spread, bear spread, strangle and straddle tables in four passes. Each
        /// pass picks two legs and a half-width cal, rounds both ends of the range, and builds a
        /// table; an exception is logged per pass.
        /// </summary>
        private void GetBullBearSpreadStrikeRange()
        {
            for (var i = 0; i < 4; i++)
            {
                try
                {
                    // The three flags select the branch in FindDiffRange and
                    // CalculateBullBearSpreadReturns. The bear spread is the case with none set.
                    bool isBullSpread = false, isStrange = false, isStraddle = false;
                    float itmStrike = 0, itmStrikeLtp = 0;
                    float otmStrike = 0, otmStrikeLtp = 0;
                    float cal;

                    switch (i)
                    {
                        case 0:
                            if (_callItmLtp <= 0 || _callOtmLtp <= 0)
                                continue;
                            itmStrike = _callItm;
                            itmStrikeLtp = _callItmLtp;
                            otmStrike = _callOtm;
                            otmStrikeLtp = _callOtmLtp;
                            isBullSpread = true;
                            // Bull spread: buy the lower call and sell the higher one; the range
                            // extends half the strike gap beyond each strike. With calls 17900 and
                            // 18100: cal 100, range 17800 to 18200, step 400 / 40 = 10.
                            cal = (otmStrike - itmStrike) * .5f;
                            break;
                        case 1:
                            if (_putOtmLtp <= 0 || _putItmLtp <= 0)
                                continue;
                            // For the bear spread, itmStrike receives the lower put, which is
                            // sold, and otmStrike the higher put, which is bought. The names here
                            // are therefore crossed relative to the put fields.
                            itmStrike = _putOtm;
                            itmStrikeLtp = _putOtmLtp;
                            otmStrike = _putItm;
                            otmStrikeLtp = _putItmLtp;
                            // The range extends half the strike gap beyond each put. With puts
                            // 17900 and 18100: cal 100, range 17800 to 18200, step 400 / 40 = 10.
                            cal = (otmStrike - itmStrike) * .5f;
                            break;
                        case 2:
                            // Unlike the other cases, this one proceeds when only one strangle leg
                            // has a price. The leg without a price then contributes a zero
                            // premium.
                            if (_strangeItmLtp <= 0 && _strangeOtmLtp <= 0)
                                continue;
                            // The range extends 1.5 times the combined premium beyond each strike.
                            // With put 17900 at 40 and call 18100 at 50: cal 135, start 17765
                            // rounds to 17800, end 18235 rounds to 18200, and step 400 / 40 = 10.
                            cal = (_strangeItmLtp + _strangeOtmLtp) * 1.5f;
                            itmStrike = _strangeItm;
                            itmStrikeLtp = _strangeItmLtp;
                            otmStrike = _strangeOtm;
                            otmStrikeLtp = _strangeOtmLtp;
                            isStrange = true;
                            break;
                        case 3:
                            if (_callPremiumLtp <= 0 || _putPremiumLtp <= 0)
                                continue;
                            itmStrike = _closestStrikePrice;
                            itmStrikeLtp = _callPremiumLtp;
                            otmStrike = _closestStrikePrice;
                            otmStrikeLtp = _putPremiumLtp;
                            isStraddle = true;
                            // Straddle on the at-the-money strike, with a range of 1.5 times the
                            // combined premium on each side. With strike 18000, call 120 and put
                            // 100: cal 330, range 17670 to 18330 rounds to 17700 to 18300, and
                            // step 600 / 40 = 15 becomes 20.
                            cal = (_callPremiumLtp + _putPremiumLtp) * 1.5f;
                            break;
                        default:
                            continue;
                    }

                    // itmStrike is always the lower strike of the pair, or the same strike for the
                    // straddle, so startRange stays below endRange.
                    var startRange = itmStrike - cal;
                    // Start and end are rounded separately, so the range can move by up to half a
                    // rounding step at each end.
                    startRange = GetRoundOffValue(startRange);

                    var endRange = otmStrike + cal;
                    endRange = GetRoundOffValue(endRange);
                    // FindDiffRange also stores the step in the strategy's _diffRange slot for the
                    // chart axis.
                    var addRange = FindDiffRange(endRange, startRange, isBullSpread,
                        isStrange, isStraddle);

                    CalculateBullBearSpreadReturns(startRange, endRange, addRange,
                        itmStrike,
                        itmStrikeLtp,
                        otmStrike, otmStrikeLtp, isBullSpread, isStrange, isStraddle);
                }
                catch (Exception ex)
                {
                    // A failed pass leaves its table empty, so its chart shows "Not Active".
                    Logs.Write(ex);
                }
            }
        }

        /// <summary>
        /// Same step rule as in GetLongCallPutStrikeRange, stored in the strategy's _diffRange
        /// slot. A call with none of the flags set is the bear spread.
        /// </summary>
        private float FindDiffRange(float endprice, float startprice,
            bool isBullSpread, bool isStrange, bool isStraddle)
        {
            var addRange = endprice - startprice;
            addRange /= 40;
            // Math.Round rounds midpoints to even, so a raw step of 2.5 becomes 2 and 25 becomes
            // 20.
            if (addRange <= 5 && addRange > 1)
                addRange = (float)Math.Round(addRange);
            else if (addRange > 5)
                addRange = (float)Math.Round(addRange / 10) * 10;
            else addRange = 1;

            if (isBullSpread)
                _diffRange[1] = addRange;
            else if (isStrange)
                _diffRange[2] = addRange;
            else if (isStraddle)
                _diffRange[5] = addRange;
            else
                _diffRange[4] = addRange;

            return addRange;
        }

        /// <summary>
        /// Fills one payoff table per call, keyed by the underlying price at expiry, from
        /// startRange to endRange in steps of addRange. Keys are floats; integer steps keep them
        /// exact while prices stay below 16,777,216.
        /// </summary>
        private void CalculateBullBearSpreadReturns(
            float startRange, float endRange, float addRange, float itmStrike,
            float itmStrikeLtp, float otmStrike, float otmStrikeLtp,
            bool isBullSpread, bool isStrange, bool isStraddle)
        {
            // Bull spread: the lower call is bought, so its profit is payoff minus premium, and
            // the higher call is sold, so its profit is premium minus payoff. With 17900 at 200
            // and 18100 at 80, at 18200 the legs give 100 and -20, gross 80.
            if (isBullSpread)
            {
                // The loop advances the startRange parameter itself. Float additions of
                // whole-number steps land exactly on endRange, so the last point is included.
                for (; startRange <= endRange; startRange += addRange)
                {
                    var itmPayoff = startRange - itmStrike;
                    if (itmPayoff < 0)
                        itmPayoff = 0;
                    var otmPayoff = startRange - otmStrike;
                    if (otmPayoff < 0)
                        otmPayoff = 0;
                    
                    var itmPnl = itmPayoff - itmStrikeLtp;
                    var otmPnL = otmStrikeLtp - otmPayoff;
                    var gross = itmPnl + otmPnL;

                    var payOffReturnsSummary = new PayOffReturnsSummary(itmPayoff, otmPayoff, itmPnl, otmPnL, gross);
                    // The indexer overwrites a repeated key instead of throwing.
                    _bullSpreadStrikeReturns[startRange] = payOffReturnsSummary;
                }

                // Breakeven estimate: the point whose PayOff is nearest zero, moved by that
                // PayOff. The shift assumes PayOff changes one for one with price near the
                // crossing.
                var firstMinValue = _bullSpreadStrikeReturns
                    .OrderBy(e => Math.Abs(e.Value.PayOff - 0)).FirstOrDefault();
                // With the nearest point at 18050 and PayOff 30, the title shows 18,020.
                _profitRanges[1] = (firstMinValue.Key - firstMinValue.Value.PayOff).ToString("N0");
                // Max and min are taken over the same points that are plotted.
                _maxProfitLoss[1] = "Max Profit: " +
                                    _bullSpreadStrikeReturns.Max(x =>
                                        x.Value.PayOff).ToString("N2") +
                                    "        Max Loss : " +
                                    _bullSpreadStrikeReturns.Min(x =>
                                        x.Value.PayOff).ToString("N2");
            }
            else if (isStrange)
            {
                // Short strangle: both legs are sold, so each profit is premium minus payoff. The
                // put leg pays below its strike and the call leg above its own.
                for (; startRange <= endRange; startRange += addRange)
                {
                    var itmPayoff = itmStrike - startRange;
                    if (itmPayoff < 0)
                        itmPayoff = 0;
                    var otmPayoff = startRange - otmStrike;
                    if (otmPayoff < 0)
                        otmPayoff = 0;
                    var itmPnl = itmStrikeLtp - itmPayoff;
                    var otmPnL = otmStrikeLtp - otmPayoff;
                    var gross = itmPnl + otmPnL;

                    var payOffReturnsSummary = new PayOffReturnsSummary(itmPayoff, otmPayoff, itmPnl, otmPnL, gross);
                    _strangeStrikeReturns[startRange] = payOffReturnsSummary;
                }

                var firstMinValue = _strangeStrikeReturns
                    .OrderBy(e => Math.Abs(e.Value.PayOff - 0)).FirstOrDefault();
                // Removing the nearest point lets the second search find another crossing. It also
                // drops that point from the plotted curve and from the Max Profit figure below.
                _strangeStrikeReturns.Remove(firstMinValue.Key);
                var secondMinValue = _strangeStrikeReturns
                    .OrderBy(e => Math.Abs(e.Value.PayOff - 0)).FirstOrDefault();
                // The first crossing is moved down by its PayOff and the second up by it. Points
                // 17700 with PayOff 20 and 18300 with PayOff -10 give "17,680 & 18,290".
                _profitRanges[2] = (firstMinValue.Key - firstMinValue.Value.PayOff)
                    .ToString("N0") + " & " +
                                   (secondMinValue.Key + secondMinValue.Value.PayOff)
                                   .ToString("N0");
                // The loss side is shown as the fixed word Unlimited rather than computed.
                _maxProfitLoss[2] = "Max Profit : " +
                                    _strangeStrikeReturns.Max(x =>
                                        x.Value.PayOff).ToString("N2") +
                                    "        Max Loss : Unlimited";
            }
            else if (isStraddle)
            {
                // Straddle: both at-the-money legs are bought, so each profit is payoff minus
                // premium. With strike 18000, call 120 and put 100, the point 18000 gives -220.
                for (; startRange <= endRange; startRange += addRange)
                {
                    var itmPayoff = itmStrike - startRange;
                    if (itmPayoff < 0)
                        itmPayoff = 0;
                    var otmPayoff = startRange - otmStrike;
                    if (otmPayoff < 0)
                        otmPayoff = 0;
                    var itmPnl = itmPayoff - itmStrikeLtp;
                    var otmPnL = otmPayoff - otmStrikeLtp;
                    var gross = itmPnl + otmPnL;

                    var payOffReturnsSummary = new PayOffReturnsSummary(itmPayoff, otmPayoff, itmPnl, otmPnL, gross);
                    _straddleStrikeReturns[startRange] = payOffReturnsSummary;
                }

                var firstMinValue = _straddleStrikeReturns
                    .OrderBy(e => Math.Abs(e.Value.PayOff - 0)).FirstOrDefault();
                // As with the strangle, the removed point is also missing from the plotted curve
                // and from the Max Loss figure below.
                _straddleStrikeReturns.Remove(firstMinValue.Key);
                var secondMinValue = _straddleStrikeReturns
                    .OrderBy(e => Math.Abs(e.Value.PayOff - 0)).FirstOrDefault();
                // Points 17800 with PayOff -20 and 18200 with PayOff -20 give "17,780 & 18,220".
                _profitRanges[5] = (firstMinValue.Key + firstMinValue.Value.PayOff)
                    .ToString("N0") + " & " +
                                   (secondMinValue.Key - secondMinValue.Value.PayOff)
                                   .ToString("N0");
                // The profit side is the fixed word Unlimited, and only the minimum is computed.
                _maxProfitLoss[5] =
                    "Max Profit : Unlimited       Max Loss :  " +
                    _straddleStrikeReturns.Min(x =>
                        x.Value.PayOff).ToString("N2");
            }
            else
            {
                // Bear spread: the lower put is sold and the higher put bought. With 17900 sold at
                // 60 and 18100 bought at 150, at 17800 the legs give -40 and 150, gross 110.
                for (; startRange <= endRange; startRange += addRange)
                {
                    var itmPayoff = itmStrike - startRange;
                    if (itmPayoff < 0)
                        itmPayoff = 0;
                    var otmPayoff = otmStrike - startRange;
                    if (otmPayoff < 0)
                        otmPayoff = 0;
                    var itmPnl = itmStrikeLtp - itmPayoff;
                    var otmPnL = otmPayoff - otmStrikeLtp;
                    var gross = itmPnl + otmPnL;

                    var payOffReturnsSummary = new PayOffReturnsSummary(itmPayoff, otmPayoff, itmPnl, otmPnL, gross);
                    _bearSpreadStrikeReturns[startRange] = payOffReturnsSummary;
                }

                var firstMinValue = _bearSpreadStrikeReturns
                    .OrderBy(e => Math.Abs(e.Value.PayOff - 0)).FirstOrDefault();
                // The breakeven moves up by the PayOff of the nearest point: 18150 with PayOff -20
                // shows 18,130.
                _profitRanges[4] = (firstMinValue.Key + firstMinValue.Value.PayOff)
                    .ToString("N0");
                // Both extremes come from the computed range, so they are finite numbers.
                _maxProfitLoss[4] = "Max Profit : " +
                                    _bearSpreadStrikeReturns.Max(x =>
                                        x.Value.PayOff).ToString("N2") +
                                    "       Max Loss : " +
                                    _bearSpreadStrikeReturns.Min(x =>
                                        x.Value.PayOff).ToString("N2");
            }
        }

        /// <summary>
        /// Payoff tables for buying the at-the-money call or put at its last price.
        /// </summary>
        private void CalculateLongCallPutReturns(float startRange,
            float endRange, float addRange,
            bool isLongCall)
        {
            if (isLongCall)
            {
                // Long call profit is the payoff above the strike minus the premium. With strike
                // 18000 and premium 120: 18400 gives 280, and every point at or below 18000 gives
                // -120.
                for (; startRange <= endRange; startRange += addRange)
                {
                    var itmPayoff = startRange - _closestStrikePrice;
                    if (itmPayoff < 0)
                        itmPayoff = 0;

                    var itmPnl = itmPayoff - _callPremiumLtp;

                    var returnsSummary = new ReturnsSummary(itmPayoff, itmPnl);
                    _longCallStrikeReturns[startRange] = returnsSummary;
                }

                // The breakeven moves down by the PayOff of the nearest point: 18100 with PayOff
                // -20 shows 18,120.
                var firstMinValue = _longCallStrikeReturns
                    .OrderBy(e => Math.Abs(e.Value.PayOff - 0)).FirstOrDefault();
                _profitRanges[0] = (firstMinValue.Key - firstMinValue.Value.PayOff)
                    .ToString("N0");
                _maxProfitLoss[0] =
                    "Max Profit : Unlimited       Max Loss : " +
                    _longCallStrikeReturns.Min(x =>
                        x.Value.PayOff).ToString("N2");
            }
            else
            {
                for (; startRange <= endRange; startRange += addRange)
                {
                    // Long put payoff is the amount by which the strike exceeds the price at
                    // expiry, and 0 otherwise.
                    var itmPayoff = _closestStrikePrice - startRange;
                    if (itmPayoff < 0)
                        itmPayoff = 0;

                    var itmPnl = itmPayoff - _putPremiumLtp;
                    var returnsSummary = new ReturnsSummary(itmPayoff, itmPnl);
                    _longPutStrikeReturns[startRange] = returnsSummary;
                }

                var firstMinValue = _longPutStrikeReturns
                    .OrderBy(e => Math.Abs(e.Value.PayOff - 0)).FirstOrDefault();
                // The breakeven moves up by the PayOff of the nearest point: 17900 with PayOff -20
                // shows 17,880.
                _profitRanges[3] = (firstMinValue.Key + firstMinValue.Value.PayOff)
                    .ToString("N0");
                _maxProfitLoss[3] =
                    "Max Profit : Unlimited       Max Loss : " +
                    _longPutStrikeReturns.Min(x =>
                        x.Value.PayOff).ToString("N2");
            }
        }

        /// <summary>
        /// Redraws all six charts from the tables. Each chart is cleared and titled "Not Active",
        /// and it is filled with titles and points only when its table has entries.
        /// </summary>
        private void DrawChart()
        {
            try
            {
                // Returns before touching any chart if chart1 has no series, so all six keep their
                // old drawing.
                if (chart1.Series.Count <= 0)
                    return;

                var ls = chart1.Series[0];
                // Axis labels fall every third step. The cast truncates the step before it is
                // multiplied.
                chart1.ChartAreas[0].AxisX.Interval = (int)_diffRange[0] * 3;
                // Points are cleared before the titles change, so a strategy that was skipped this
                // run shows no stale curve.
                ls.Points.Clear();
                chart1.Titles[0].Text = @"Not Active";
                chart1.Titles[1].Text = @"";
                if (_longCallStrikeReturns.Count > 0)
                {
                    chart1.Titles[0].Text = @"Profit above " + _profitRanges[0];
                    chart1.Titles[1].Text = _maxProfitLoss[0];
                    // Points are added in the table's enumeration order, one point per table
                    // entry.
                    foreach (var returnsSummary in _longCallStrikeReturns)
                        ls.Points.AddXY(returnsSummary.Key,
                            returnsSummary.Value.PayOff);
                }

                // Bull spread, slot 1, same pattern as chart1.
                chart2.ChartAreas[0].AxisX.Interval = (int)_diffRange[1] * 3;
                var bs = chart2.Series[0];
                bs.Points.Clear();
                chart2.Titles[0].Text = @"Not Active";
                chart2.Titles[1].Text = @"";
                if (_bullSpreadStrikeReturns.Count > 0)
                {
                    chart2.Titles[0].Text = @"Profit above " + _profitRanges[1];
                    chart2.Titles[1].Text = _maxProfitLoss[1];
                    foreach (var returnsSummary in _bullSpreadStrikeReturns)
                        bs.Points.AddXY(returnsSummary.Key,
                            returnsSummary.Value.PayOff);
                }

                // Strangle, slot 2. The caption shows the two breakevens as a "within" range.
                chart3.ChartAreas[0].AxisX.Interval = (int)_diffRange[2] * 3;
                var ss = chart3.Series[0];
                ss.Points.Clear();
                chart3.Titles[0].Text = @"Not Active";
                chart3.Titles[1].Text = @"";
                if (_strangeStrikeReturns.Count > 0)
                {
                    chart3.Titles[0].Text = @"Profit within " + _profitRanges[2];
                    chart3.Titles[1].Text = _maxProfitLoss[2];
                    foreach (var returnsSummary in _strangeStrikeReturns)
                        ss.Points.AddXY(returnsSummary.Key,
                            returnsSummary.Value.PayOff);
                }

                // Long put, slot 3.
                chart4.ChartAreas[0].AxisX.Interval = (int)_diffRange[3] * 3;
                var lp = chart4.Series[0];
                lp.Points.Clear();
                chart4.Titles[0].Text = @"Not Active";
                chart4.Titles[1].Text = @"";
                if (_longPutStrikeReturns.Count > 0)
                {
                    chart4.Titles[0].Text = @"Profit below " + _profitRanges[3];
                    chart4.Titles[1].Text = _maxProfitLoss[3];
                    foreach (var returnsSummary in _longPutStrikeReturns)
                        lp.Points.AddXY(returnsSummary.Key,
                            returnsSummary.Value.PayOff);
                }

                // Bear spread, slot 4.
                chart5.ChartAreas[0].AxisX.Interval = (int)_diffRange[4] * 3;
                var bes = chart5.Series[0];
                bes.Points.Clear();
                chart5.Titles[0].Text = @"Not Active";
                chart5.Titles[1].Text = @"";
                if (_bearSpreadStrikeReturns.Count > 0)
                {
                    chart5.Titles[0].Text = @"Profit below " + _profitRanges[4];
                    chart5.Titles[1].Text = _maxProfitLoss[4];
                    foreach (var returnsSummary in _bearSpreadStrikeReturns)
                        bes.Points.AddXY(returnsSummary.Key,
                            returnsSummary.Value.PayOff);
                }

                // Straddle, slot 5. The caption shows the two breakevens as an "outside" range.
                chart6.ChartAreas[0].AxisX.Interval = (int)_diffRange[5] * 3;
                var sds = chart6.Series[0];
                sds.Points.Clear();
                chart6.Titles[0].Text = @"Not Active";
                chart6.Titles[1].Text = @"";
                if (_straddleStrikeReturns.Count > 0)
                {
                    chart6.Titles[0].Text = @"Profit outside " + _profitRanges[5];
                    chart6.Titles[1].Text = _maxProfitLoss[5];
                    foreach (var returnsSummary in _straddleStrikeReturns)
                        sds.Points.AddXY(returnsSummary.Key,
                            returnsSummary.Value.PayOff);
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining charts, which keep their previous drawing.
                Logs.Write(ex);
            }
        }

        private void chart1_MouseMove(object sender,
            MouseEventArgs e)
        {
            // With no table for this strategy the tooltip is switched off instead of showing stale
            // orders.
            if (_longCallStrikeReturns.Count <= 0)
            {
                _tooltip.Active = false;
                return;
            }

            // _prevPosition is shared by all six charts. MouseMove can fire again without the
            // pointer moving, and this check keeps the tooltip from being set again in that case.
            var newPosition = e.Location;
            if (_prevPosition.HasValue &&
                newPosition == _prevPosition.Value)
                return;
            _prevPosition = newPosition;
            // The tooltip lists instrument names, so it shows the token chosen at the last
            // refresh.
            var sym = Symbols.Symbols.Name(_atmCallToken);
            var buyOrder = "BUY " + sym + " @ " + _callPremiumLtp.ToString("N2");
            _tooltip.ToolTipTitle = Symbols.Symbols.Ticker(_underlyingToken) +
                                    " Long Call";
            // SetToolTip attaches the text to this chart only, and Active is set again because
            // another chart may have switched it off.
            _tooltip.SetToolTip(chart1, buyOrder);
            _tooltip.Active = true;
            // The balloon stays up to 10 seconds.
            _tooltip.AutoPopDelay = 10000;
        }

        /// <summary>
        /// Bull spread tooltip: BUY uses _callItmToken, which after the fallback is the
        /// at-the-money call.
        /// </summary>
        private void chart2_MouseMove(object sender,
            MouseEventArgs e)
        {
            if (_bullSpreadStrikeReturns.Count <= 0)
            {
                _tooltip.Active = false;
                return;
            }

            var newPosition = e.Location;
            if (_prevPosition.HasValue &&
                newPosition == _prevPosition.Value)
                return;
            _prevPosition = newPosition;
            var buyOrder = "BUY " + Symbols.Symbols.Name(_callItmToken) + " @ " + _callItmLtp.ToString("N2") + "\n" +
                           "SELL " + Symbols.Symbols.Name(_callOtmToken) + " @ " + _callOtmLtp.ToString("N2");
            
            _tooltip.ToolTipTitle = Symbols.Symbols.Ticker(_underlyingToken) + " Bull Spread";
            _tooltip.SetToolTip(chart2, buyOrder);
            _tooltip.Active = true;
            _tooltip.AutoPopDelay = 10000;
        }

        /// <summary>
        /// Strangle tooltip: sells the higher call, then the lower put.
        /// </summary>
        private void chart3_MouseMove(object sender,
            MouseEventArgs e)
        {
            if (_strangeStrikeReturns.Count <= 0)
            {
                _tooltip.Active = false;
                return;
            }

            var newPosition = e.Location;
            if (_prevPosition.HasValue &&
                newPosition == _prevPosition.Value)
                return;
            _prevPosition = newPosition;
            var buyOrder = "SELL " + Symbols.Symbols.Name(_strangeOtmToken) + " @ " + _strangeOtmLtp.ToString("N2") + "\n" +
                           "SELL " + Symbols.Symbols.Name(_strangeItmToken) + " @ " + _strangeItmLtp.ToString("N2");

            _tooltip.ToolTipTitle = Symbols.Symbols.Ticker(_underlyingToken) + " Short Strangle";
            _tooltip.SetToolTip(chart3, buyOrder);
            _tooltip.Active = true;
            _tooltip.AutoPopDelay = 10000;
        }

        /// <summary>
        /// Long put tooltip: buys the at-the-money put at its premium.
        /// </summary>
        private void chart4_MouseMove(object sender,
            MouseEventArgs e)
        {
            if (_longPutStrikeReturns.Count <= 0)
            {
                _tooltip.Active = false;
                return;
            }

            var newPosition = e.Location;
            if (_prevPosition.HasValue &&
                newPosition == _prevPosition.Value)
                return;
            _prevPosition = newPosition;
            var buyOrder = "BUY " + Symbols.Symbols.Name(_atmPutToken) + " @ " + _putPremiumLtp.ToString("N2");

            _tooltip.ToolTipTitle = Symbols.Symbols.Ticker(_underlyingToken) + " Long Put";
            _tooltip.SetToolTip(chart4, buyOrder);
            _tooltip.Active = true;
            _tooltip.AutoPopDelay = 10000;
        }

        /// <summary>
        /// Bear spread tooltip: BUY uses _putItmToken, the higher put or the at-the-money put after
        /// the fallback, and SELL uses the lower put.
        /// </summary>
        private void chart5_MouseMove(object sender,
            MouseEventArgs e)
        {
            if (_bearSpreadStrikeReturns.Count <= 0)
            {
                _tooltip.Active = false;
                return;
            }

            var newPosition = e.Location;
            if (_prevPosition.HasValue &&
                newPosition == _prevPosition.Value)
                return;
            _prevPosition = newPosition;
            var buyOrder = "BUY " + Symbols.Symbols.Name(_putItmToken) + " @ " + _putItmLtp.ToString("N2") + "\n" +
                           "SELL " + Symbols.Symbols.Name(_putOtmToken) + " @ " + _putOtmLtp.ToString("N2");

            _tooltip.ToolTipTitle = Symbols.Symbols.Ticker(_underlyingToken) + " Bear Spread";
            _tooltip.SetToolTip(chart5, buyOrder);
            _tooltip.Active = true;
            _tooltip.AutoPopDelay = 10000;
        }

        /// <summary>
        /// Straddle tooltip: buys the call and the put of the at-the-money strike.
        /// </summary>
        private void chart6_MouseMove(object sender,
            MouseEventArgs e)
        {
            if (_straddleStrikeReturns.Count <= 0)
            {
                _tooltip.Active = false;
                return;
            }

            var newPosition = e.Location;
            if (_prevPosition.HasValue &&
                newPosition == _prevPosition.Value)
                return;
            _prevPosition = newPosition;
            var buyOrder = "BUY " + Symbols.Symbols.Name(_atmCallToken) + " @ " + _callPremiumLtp.ToString("N2") + "\n" +
                           "BUY " + Symbols.Symbols.Name(_atmPutToken) + " @ " + _putPremiumLtp.ToString("N2");
            _tooltip.ToolTipTitle = Symbols.Symbols.Ticker(_underlyingToken) + " Straddle";
            _tooltip.SetToolTip(chart6, buyOrder);
            _tooltip.Active = true;
            _tooltip.AutoPopDelay = 10000;
        }

        /// <summary>
        /// The rounding step grows with the spot price: 1 up to 100, 5 up to 500, 10 up to 1000, 20
        /// up to 5000, 50 below 10000 and 100 from 10000. Midpoints round to even, so 250 with step
        /// 100 becomes 200. A negative price matches no band and is only truncated by the int cast.
        /// </summary>
        private int GetRoundOffValue(double rndPremium)
        {
            // The band comes from the spot price, not from the value being rounded. With spot 2500
            // the step is 20, so 347 becomes 340.
            if (_underlyingPrice >= 0 && _underlyingPrice <= 100)
                rndPremium = Math.Round(rndPremium);
            else if (_underlyingPrice > 100 && _underlyingPrice <= 500)
                rndPremium = Math.Round(rndPremium / 5) * 5;
            else if (_underlyingPrice > 500 && _underlyingPrice <= 1000)
                rndPremium = Math.Round(rndPremium / 10) * 10;
            else if (_underlyingPrice > 1000 && _underlyingPrice <= 5000)
                rndPremium = Math.Round(rndPremium / 20) * 20;
            else if (_underlyingPrice > 5000 && _underlyingPrice < 10_000)
                rndPremium = Math.Round(rndPremium / 50) * 50;
            else if (_underlyingPrice >= 10_000)
                rndPremium = Math.Round(rndPremium / 100) * 100;

            // The cast truncates toward zero, which only changes values the bands leave unrounded.
            return (int)rndPremium;
        }

        /// <summary>
        /// Builds the strike tables for the chosen expiry, then starts the refresh thread. It runs
        /// as async void, so the constructor and Symchgprocess return before the tables exist. The
        /// loading strip and the disabled OK button cover that gap until the first LoadProcess.
        /// </summary>
        private async void GetStrikePrices()
        {
            // Monthly selection uses FOMonth 1 and weekly uses 101, the same codes GetNearFutToken
            // uses.
            var fnoMonth = _isWeekly ? 101 : 1;
            // For market 3 the options are listed under the near future, and elsewhere under the
            // underlying itself.
            var tmpTokenList =
                Symbols.Symbols.MarketID(_underlyingToken) == 3
                    ? Symbols.Symbols.UnderlyingOptions(_nearFutToken)
                        .Where(t => Symbols.Symbols.FOMonth(t) == fnoMonth)
                        .ToList()
                    : Symbols.Symbols.UnderlyingOptions(_underlyingToken)
                        .Where(t => Symbols.Symbols.FOMonth(t) == fnoMonth)
                        .ToList();

            // _tokenList now holds the near future followed by the option tokens. This is the set
            // removed again in Symchgprocess and OnHandleDestroyed.
            _tokenList.AddRange(tmpTokenList);

            // The request covers the near future as well as the options.
            DataParseSnap.AddOnDemandFnOTokens(_tokenList);
            // Waits 10 seconds after requesting the on-demand tokens, before the strike tables are
            // built and the first refresh runs.
            await PutTaskDelay();

            foreach (var token in _tokenList)
            {
                if (Symbols.Symbols.OPType(token) != "CE")
                    continue;

                // A strike that fails to parse becomes 0 and is kept like any other. The Contains
                // check keeps the first call token per strike and ignores later duplicates.
                float.TryParse(Symbols.Symbols.StrikePrice(token),
                    out var strikePrice);
                if (_sprice.Contains(strikePrice))
                    continue;
                _sprice.Add(strikePrice);
                _callStrikeTok[strikePrice] = token;
            }

            // Sorting must happen before GetClosestStrike, which takes neighbouring strikes by
            // list position.
            _sprice.Sort();

            foreach (var token in _tokenList)
            {
                if (Symbols.Symbols.OPType(token) != "PE")
                    continue;

                float.TryParse(Symbols.Symbols.StrikePrice(token),
                    out var strikePrice);
                // Puts are only recorded for strikes that have a call, so _putStrikeTok never
                // holds a key missing from _sprice.
                if (!_sprice.Contains(strikePrice))
                    continue;

                _putStrikeTok[strikePrice] = token;
            }


            // Re-arms the loop flag that Symchgprocess cleared. _t is replaced by the new thread.
            _proceed = true;
            // A background thread does not keep the process alive when the application exits.
            _t = new Thread(Start)
                { IsBackground = true, Name = "Option Strategy" };
            _t.Start();
        }

        /// <summary>
        /// Awaited from the UI thread, so GetStrikePrices continues on the UI thread after the 10
        /// seconds.
        /// </summary>
        private async Task PutTaskDelay() => await Task.Delay(10000);

        /// <summary>
        /// The spot source depends on the instrument: the index value; for currencies the RBIRate
        /// spot when listed, else the last price; for market 3 the EOD spot; for anything else the
        /// last price. A failed parse yields 0, which makes GetClosestStrike keep the previous
        /// strike and premiums.
        /// </summary>
        private float Gettokprice(int ulTok)
        {
            // Every branch assigns ip, either from TryParse or from the EOD spot call.
            float ip;
            if (IndexTokenList.IsIndexAvailable(ulTok))
                float.TryParse(
                    Data.Index.Value(IndexTokenList.GetIndexPosition(ulTok),
                        "INDEX_CURRENTVALUE"), out ip);
            else if (Symbols.Symbols.AssetClass(ulTok) == "CUR")
            {
                if (RBIRate.CurSpotPrice.ContainsKey(ulTok))
                    float.TryParse(RBIRate.CurSpotPrice[ulTok], out ip);
                else
                    float.TryParse(Data.Symbol.Value(ulTok, "SYMBOL_TPRICE"),
                        out ip);
            }
            else if (Symbols.Symbols.MarketID(ulTok) == 3)
                ip = (float)EODDatas.getMcxSpotPrice(ulTok);
            else
                float.TryParse(Data.Symbol.Value(ulTok, "SYMBOL_TPRICE"),
                    out ip);

            return ip;
        }

        /// <summary>
        /// Changing the selection alone loads nothing. Loading waits for OK, Enter or the expiry
        /// switch.
        /// </summary>
        private void cboSymbols_SelectedIndexChanged(object sender,
            EventArgs e)
        {
        }

        /// <summary>
        /// Loads the selected underlying. The Symchgprocess it calls re-enables OK when loading
        /// finishes or stops early.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (cboSymbols.SelectedItem == null)
                return;
            // Text not in _fnoLists keeps the previous underlying, which is then reloaded.
            if (_fnoLists.ContainsKey(cboSymbols.SelectedItem.ToString()))
                _underlyingToken =
                    _fnoLists[cboSymbols.SelectedItem.ToString()];

            if (_underlyingToken <= 0)
                return;
            Symchgprocess();
        }

        /// <summary>
        /// The combo index maps to the broker market, as in the constructor, and the symbol list is
        /// refilled for it.
        /// </summary>
        private void cboxch_SelectedIndexChanged(object sender,
            EventArgs e)
        {
            _mid = UC.GetBrokerMktID(cboxch.SelectedIndex);
            ComboLoad(_mid);
        }

        /// <summary>
        /// Enter loads the typed symbol directly. Text not in the list shows an error and keeps
        /// focus in the combo.
        /// </summary>
        private void cboSymbols_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            // KeyPress upper-cases typed characters, so the typed text is compared against the
            // list in upper case.
            if (!cboSymbols.Items.Contains(
                    cboSymbols.Text.Trim().ToUpper()))
            {
                cboSymbols.Focus();
                ConfirmBox.Show("Invalid symbol...", ConfirmBox.Buttons.OK,
                    ConfirmBox.Icons.Error);
                return;
            }

            // Text in the list but missing from _fnoLists does nothing.
            if (!_fnoLists.TryGetValue(cboSymbols.Text.Trim().ToUpper(), out var typedToken))
                return;
            _underlyingToken = typedToken;
            if (_underlyingToken <= 0)
                return;
            Symchgprocess();
        }

        /// <summary>
        /// Upper-cases each typed character, so the text always matches the upper-case comparison
        /// in cboSymbols_KeyDown.
        /// </summary>
        private void cboSymbols_KeyPress(object sender, KeyPressEventArgs e)
        {
            // ToUpper uses the current culture.
            e.KeyChar = e.KeyChar.ToString().ToUpper()[0];
        }

        /// <summary>
        /// Disposes the designer components. The child controls are disposed by the base Control
        /// implementation.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private IContainer components;
        private CSplitContainer cSplitContainer1;
        private CSplitContainer cSplitContainer3;
        private CSplitContainer cSplitContainer2;
        private CSplitContainer cSplitContainer4;
        private CSplitContainer cSplitContainer5;
        /// <summary>
        /// Chart fields follow the slot mapping in the class comment; the designer places them in
        /// three columns, with chart1 over chart4, chart2 over chart5 and chart3 over chart6.
        /// </summary>
        private Chart chart1;
        private Chart chart2;
        private Chart chart3;
        private Chart chart4;
        private Chart chart5;
        private Chart chart6;
        private CTableLayoutPanel cTableLayoutPanel1;
        private CTableLayoutPanel cTableLayoutPanel2;
        private CLabel lblUn_Price;
        private CLabel lblFutPrice;
        private CLabel lblItmCall;
        private CLabel lblOtmPut;
        private CLabel lblAtmCall;
        private CLabel lblExpiry;
        private CLabel lblOtmCall;
        private CLabel lblItmPut;
        private CLabel lblAtmPut;
        private ComboBox cboSymbols;
        private CFlowLayoutPanel cFlowLayoutPanel1;
        private Button btnOk;
        private ComboBox cboxch;
        /// <summary>
        /// Fixed note over the strangle chart. Only its colour and font change at run time.
        /// </summary>
        private CLabel lblUpdates;
        /// <summary>
        /// Status strip used as the loading indicator. Imageload fills it, and its visibility
        /// tracks pending loads.
        /// </summary>
        private StatusStrip img;
        private ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// Fixed note in the header row. No code changes it after the designer.
        /// </summary>
        private Label lblMsg;
        /// <summary>
        /// Only rdoWeekly has a CheckedChanged handler. It also fires when Month is chosen, because
        /// that unchecks Week.
        /// </summary>
        private RadioButton rdoWeekly;
        private FlowLayoutPanel flowLayoutPanel1;
        private RadioButton rdoMonthly;

        /// <summary>
        /// Builds the layout: a two-row header of price labels, the expiry radio buttons and the
        /// market, symbol and OK controls, above three columns of split containers holding two
        /// charts each. It also wires the mouse, combo, button and radio events used by the methods
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var chartArea1 = new ChartArea();
            var legend1 = new Legend();
            var series1 = new Series();
            var title1 = new Title();
            var title2 = new Title();
            var chartArea2 = new ChartArea();
            var legend2 = new Legend();
            var series2 = new Series();
            var title3 = new Title();
            var title4 = new Title();
            var chartArea3 = new ChartArea();
            var legend3 = new Legend();
            var series3 = new Series();
            var title5 = new Title();
            var title6 = new Title();
            var chartArea4 = new ChartArea();
            var legend4 = new Legend();
            var series4 = new Series();
            var title7 = new Title();
            var title8 = new Title();
            var chartArea5 = new ChartArea();
            var legend5 = new Legend();
            var series5 = new Series();
            var title9 = new Title();
            var title10 = new Title();
            var chartArea6 = new ChartArea();
            var legend6 = new Legend();
            var series6 = new Series();
            var title11 = new Title();
            var title12 = new Title();
            cTableLayoutPanel1 = new CTableLayoutPanel(components);
            cSplitContainer1 = new CSplitContainer();
            cSplitContainer3 = new CSplitContainer();
            chart1 = new Chart();
            chart4 = new Chart();
            cSplitContainer2 = new CSplitContainer();
            cSplitContainer4 = new CSplitContainer();
            chart2 = new Chart();
            chart5 = new Chart();
            cSplitContainer5 = new CSplitContainer();
            chart3 = new Chart();
            lblUpdates = new CLabel();
            chart6 = new Chart();
            cTableLayoutPanel2 = new CTableLayoutPanel(components);
            img = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            lblAtmPut = new CLabel();
            lblOtmCall = new CLabel();
            lblUn_Price = new CLabel();
            lblItmCall = new CLabel();
            lblExpiry = new CLabel();
            cFlowLayoutPanel1 = new CFlowLayoutPanel(components);
            cboxch = new ComboBox();
            cboSymbols = new ComboBox();
            btnOk = new Button();
            lblOtmPut = new CLabel();
            lblAtmCall = new CLabel();
            lblItmPut = new CLabel();
            lblFutPrice = new CLabel();
            lblMsg = new Label();
            flowLayoutPanel1 = new FlowLayoutPanel();
            rdoMonthly = new RadioButton();
            rdoWeekly = new RadioButton();
            cTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cSplitContainer1).BeginInit();
            cSplitContainer1.Panel1.SuspendLayout();
            cSplitContainer1.Panel2.SuspendLayout();
            cSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cSplitContainer3).BeginInit();
            cSplitContainer3.Panel1.SuspendLayout();
            cSplitContainer3.Panel2.SuspendLayout();
            cSplitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chart1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chart4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cSplitContainer2).BeginInit();
            cSplitContainer2.Panel1.SuspendLayout();
            cSplitContainer2.Panel2.SuspendLayout();
            cSplitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cSplitContainer4).BeginInit();
            cSplitContainer4.Panel1.SuspendLayout();
            cSplitContainer4.Panel2.SuspendLayout();
            cSplitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chart2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chart5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cSplitContainer5).BeginInit();
            cSplitContainer5.Panel1.SuspendLayout();
            cSplitContainer5.Panel2.SuspendLayout();
            cSplitContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chart3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chart6).BeginInit();
            cTableLayoutPanel2.SuspendLayout();
            img.SuspendLayout();
            cFlowLayoutPanel1.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // cTableLayoutPanel1
            // 
            cTableLayoutPanel1.ColumnCount = 1;
            cTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            cTableLayoutPanel1.Controls.Add(cSplitContainer1, 0, 1);
            cTableLayoutPanel1.Controls.Add(cTableLayoutPanel2, 0, 0);
            cTableLayoutPanel1.Dock = DockStyle.Fill;
            cTableLayoutPanel1.Location = new Point(0, 0);
            cTableLayoutPanel1.Margin = new Padding(2, 0, 2, 0);
            cTableLayoutPanel1.Name = "cTableLayoutPanel1";
            cTableLayoutPanel1.RowCount = 2;
            cTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            cTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            cTableLayoutPanel1.Size = new Size(1057, 631);
            cTableLayoutPanel1.TabIndex = 2;
            // 
            // cSplitContainer1
            // 
            cSplitContainer1.AllowDrop = true;
            cSplitContainer1.Dock = DockStyle.Fill;
            cSplitContainer1.Location = new Point(3, 43);
            cSplitContainer1.Name = "cSplitContainer1";
            // 
            // cSplitContainer1.Panel1
            // 
            cSplitContainer1.Panel1.Controls.Add(cSplitContainer3);
            // 
            // cSplitContainer1.Panel2
            // 
            cSplitContainer1.Panel2.Controls.Add(cSplitContainer2);
            cSplitContainer1.Size = new Size(1051, 585);
            cSplitContainer1.SplitterDistance = 348;
            cSplitContainer1.SplitterWidth = 2;
            cSplitContainer1.TabIndex = 0;
            // 
            // cSplitContainer3
            // 
            cSplitContainer3.AllowDrop = true;
            cSplitContainer3.Dock = DockStyle.Fill;
            cSplitContainer3.Location = new Point(0, 0);
            cSplitContainer3.Margin = new Padding(0);
            cSplitContainer3.Name = "cSplitContainer3";
            cSplitContainer3.Orientation = Orientation.Horizontal;
            // 
            // cSplitContainer3.Panel1
            // 
            cSplitContainer3.Panel1.Controls.Add(chart1);
            cSplitContainer3.Panel1.Margin = new Padding(2, 0, 0, 0);
            // 
            // cSplitContainer3.Panel2
            // 
            cSplitContainer3.Panel2.Controls.Add(chart4);
            cSplitContainer3.Panel2.Margin = new Padding(2, 0, 0, 0);
            cSplitContainer3.Size = new Size(348, 585);
            cSplitContainer3.SplitterDistance = 288;
            cSplitContainer3.SplitterWidth = 2;
            cSplitContainer3.TabIndex = 0;
            // 
            // chart1
            // 
            chart1.BackColor = Color.Empty;
            chart1.BorderlineColor = Color.DarkGray;
            chart1.BorderlineDashStyle = ChartDashStyle.Solid;
            chartArea1.AxisX.Crossing = 0D;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelAutoFitMaxFontSize = 8;
            chartArea1.AxisX.LabelStyle.Angle = -90;
            chartArea1.AxisX.LabelStyle.Font = new Font("Arial", 8.25F);
            chartArea1.AxisX.LabelStyle.IsEndLabelVisible = false;
            chartArea1.AxisX.LineColor = Color.FromArgb(64, 64, 64, 64);
            chartArea1.AxisX.MajorGrid.LineColor = Color.LightGray;
            chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartArea1.AxisX.TitleFont = new Font("Arial", 8F);
            chartArea1.AxisY.Crossing = 0D;
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelAutoFitMaxFontSize = 8;
            chartArea1.AxisY.LabelStyle.Font = new Font("Arial", 8F);
            chartArea1.AxisY.LineColor = Color.Transparent;
            chartArea1.AxisY.MajorGrid.LineColor = Color.LightGray;
            chartArea1.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartArea1.AxisY.TitleFont = new Font("Arial", 7F);
            chartArea1.BackColor = Color.White;
            chartArea1.BackSecondaryColor = Color.White;
            chartArea1.BorderColor = Color.FromArgb(64, 64, 64, 64);
            chartArea1.InnerPlotPosition.Auto = false;
            chartArea1.InnerPlotPosition.Height = 86.81894F;
            chartArea1.InnerPlotPosition.Width = 87.60553F;
            chartArea1.InnerPlotPosition.X = 12.39447F;
            chartArea1.InnerPlotPosition.Y = 5F;
            chartArea1.Name = "ChartArea1";
            chartArea1.ShadowColor = Color.Transparent;
            chart1.ChartAreas.Add(chartArea1);
            chart1.Cursor = Cursors.Default;
            chart1.Dock = DockStyle.Fill;
            legend1.BackColor = Color.Transparent;
            legend1.DockedToChartArea = "ChartArea1";
            legend1.Docking = Docking.Top;
            legend1.Font = new Font("Arial", 8F, FontStyle.Bold);
            legend1.IsTextAutoFit = false;
            legend1.Name = "Legend1";
            legend1.TitleAlignment = StringAlignment.Near;
            legend1.TitleFont = new Font("Arial", 8F, FontStyle.Bold);
            chart1.Legends.Add(legend1);
            chart1.Location = new Point(0, 0);
            chart1.Margin = new Padding(0);
            chart1.Name = "chart1";
            series1.BackImageTransparentColor = Color.LightGray;
            series1.BorderWidth = 2;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.Line;
            series1.Color = Color.FromArgb(0, 0, 192);
            series1.CustomProperties = "PointWidth=0.5, LabelStyle=Top";
            series1.Font = new Font("Arial", 8F);
            series1.Legend = "Legend1";
            series1.Name = "Long Call";
            series1.YValuesPerPoint = 2;
            chart1.Series.Add(series1);
            chart1.Size = new Size(348, 288);
            chart1.TabIndex = 1;
            chart1.Text = "chart1";
            title1.Alignment = ContentAlignment.TopLeft;
            title1.DockingOffset = -2;
            title1.Font = new Font("Arial", 8F, FontStyle.Bold);
            title1.Name = "Title1";
            title1.Text = "Profit Above : xxxx";
            title2.Alignment = ContentAlignment.TopLeft;
            title2.Font = new Font("Arial", 8F, FontStyle.Bold);
            title2.IsDockedInsideChartArea = false;
            title2.Name = "Title2";
            title2.Position.Auto = false;
            title2.Position.Height = 6.309523F;
            title2.Position.Width = 94F;
            title2.Position.X = 3F;
            title2.Position.Y = 6F;
            title2.Text = "Max Profit & Loss : Unlimited & xxxx";
            chart1.Titles.Add(title1);
            chart1.Titles.Add(title2);
            chart1.MouseMove += chart1_MouseMove;
            // 
            // chart4
            // 
            chart4.BackColor = Color.Empty;
            chart4.BorderlineColor = Color.DarkGray;
            chart4.BorderlineDashStyle = ChartDashStyle.Solid;
            chartArea2.AxisX.Crossing = 0D;
            chartArea2.AxisX.IsLabelAutoFit = false;
            chartArea2.AxisX.LabelAutoFitMaxFontSize = 8;
            chartArea2.AxisX.LabelStyle.Angle = -90;
            chartArea2.AxisX.LabelStyle.Font = new Font("Arial", 8F);
            chartArea2.AxisX.LabelStyle.IsEndLabelVisible = false;
            chartArea2.AxisX.LineColor = Color.FromArgb(64, 64, 64, 64);
            chartArea2.AxisX.MajorGrid.LineColor = Color.LightGray;
            chartArea2.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartArea2.AxisX.TitleFont = new Font("Arial", 8F);
            chartArea2.AxisY.Crossing = 0D;
            chartArea2.AxisY.IsLabelAutoFit = false;
            chartArea2.AxisY.LabelAutoFitMaxFontSize = 8;
            chartArea2.AxisY.LabelStyle.Font = new Font("Arial", 8F);
            chartArea2.AxisY.LineColor = Color.Transparent;
            chartArea2.AxisY.MajorGrid.LineColor = Color.LightGray;
            chartArea2.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartArea2.AxisY.TitleFont = new Font("Arial", 7F);
            chartArea2.BackColor = Color.White;
            chartArea2.BackSecondaryColor = Color.White;
            chartArea2.BorderColor = Color.FromArgb(64, 64, 64, 64);
            chartArea2.InnerPlotPosition.Auto = false;
            chartArea2.InnerPlotPosition.Height = 86.82494F;
            chartArea2.InnerPlotPosition.Width = 87.60553F;
            chartArea2.InnerPlotPosition.X = 12.39447F;
            chartArea2.InnerPlotPosition.Y = 5F;
            chartArea2.Name = "ChartArea1";
            chartArea2.ShadowColor = Color.Transparent;
            chart4.ChartAreas.Add(chartArea2);
            chart4.Cursor = Cursors.Default;
            chart4.Dock = DockStyle.Fill;
            legend2.BackColor = Color.Transparent;
            legend2.DockedToChartArea = "ChartArea1";
            legend2.Docking = Docking.Top;
            legend2.Font = new Font("Arial", 8F, FontStyle.Bold);
            legend2.IsTextAutoFit = false;
            legend2.Name = "Legend1";
            chart4.Legends.Add(legend2);
            chart4.Location = new Point(0, 0);
            chart4.Margin = new Padding(0);
            chart4.Name = "chart4";
            series2.BackImageTransparentColor = Color.LightGray;
            series2.BorderWidth = 2;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = SeriesChartType.Line;
            series2.Color = Color.FromArgb(0, 0, 192);
            series2.CustomProperties = "PointWidth=0.5";
            series2.Font = new Font("Arial", 8F);
            series2.Legend = "Legend1";
            series2.Name = "Long Put";
            series2.YValuesPerPoint = 2;
            chart4.Series.Add(series2);
            chart4.Size = new Size(348, 295);
            chart4.TabIndex = 4;
            chart4.Text = "chart4";
            title3.Alignment = ContentAlignment.TopLeft;
            title3.DockingOffset = -2;
            title3.Font = new Font("Arial", 8F, FontStyle.Bold);
            title3.Name = "Title1";
            title3.Text = "Profit Below : xxxxx";
            title4.Alignment = ContentAlignment.TopLeft;
            title4.Font = new Font("Arial", 8F, FontStyle.Bold);
            title4.Name = "Title2";
            title4.Position.Auto = false;
            title4.Position.Height = 6.27962F;
            title4.Position.Width = 94F;
            title4.Position.X = 3F;
            title4.Position.Y = 6F;
            title4.Text = "Max Profit & Loss : Unlimited & xxxxx";
            chart4.Titles.Add(title3);
            chart4.Titles.Add(title4);
            chart4.MouseMove += chart4_MouseMove;
            // 
            // cSplitContainer2
            // 
            cSplitContainer2.AllowDrop = true;
            cSplitContainer2.Dock = DockStyle.Fill;
            cSplitContainer2.Location = new Point(0, 0);
            cSplitContainer2.Margin = new Padding(0);
            cSplitContainer2.Name = "cSplitContainer2";
            // 
            // cSplitContainer2.Panel1
            // 
            cSplitContainer2.Panel1.Controls.Add(cSplitContainer4);
            // 
            // cSplitContainer2.Panel2
            // 
            cSplitContainer2.Panel2.Controls.Add(cSplitContainer5);
            cSplitContainer2.Size = new Size(701, 585);
            cSplitContainer2.SplitterDistance = 348;
            cSplitContainer2.SplitterWidth = 2;
            cSplitContainer2.TabIndex = 0;
            // 
            // cSplitContainer4
            // 
            cSplitContainer4.AllowDrop = true;
            cSplitContainer4.Dock = DockStyle.Fill;
            cSplitContainer4.Location = new Point(0, 0);
            cSplitContainer4.Margin = new Padding(0);
            cSplitContainer4.Name = "cSplitContainer4";
            cSplitContainer4.Orientation = Orientation.Horizontal;
            // 
            // cSplitContainer4.Panel1
            // 
            cSplitContainer4.Panel1.Controls.Add(chart2);
            // 
            // cSplitContainer4.Panel2
            // 
            cSplitContainer4.Panel2.Controls.Add(chart5);
            cSplitContainer4.Size = new Size(348, 585);
            cSplitContainer4.SplitterDistance = 288;
            cSplitContainer4.SplitterWidth = 2;
            cSplitContainer4.TabIndex = 0;
            // 
            // chart2
            // 
            chart2.BackColor = Color.Empty;
            chart2.BorderlineColor = Color.DarkGray;
            chart2.BorderlineDashStyle = ChartDashStyle.Solid;
            chartArea3.AxisX.Crossing = 0D;
            chartArea3.AxisX.IsLabelAutoFit = false;
            chartArea3.AxisX.LabelAutoFitMaxFontSize = 8;
            chartArea3.AxisX.LabelStyle.Angle = -90;
            chartArea3.AxisX.LabelStyle.Font = new Font("Arial", 8F);
            chartArea3.AxisX.LabelStyle.IsEndLabelVisible = false;
            chartArea3.AxisX.LineColor = Color.FromArgb(64, 64, 64, 64);
            chartArea3.AxisX.MajorGrid.LineColor = Color.LightGray;
            chartArea3.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartArea3.AxisX.TitleFont = new Font("Arial", 8F);
            chartArea3.AxisY.Crossing = 0D;
            chartArea3.AxisY.IsLabelAutoFit = false;
            chartArea3.AxisY.LabelAutoFitMaxFontSize = 8;
            chartArea3.AxisY.LabelStyle.Font = new Font("Arial", 8F);
            chartArea3.AxisY.LineColor = Color.Transparent;
            chartArea3.AxisY.MajorGrid.LineColor = Color.LightGray;
            chartArea3.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartArea3.AxisY.TitleFont = new Font("Arial", 7F);
            chartArea3.BackColor = Color.White;
            chartArea3.BackSecondaryColor = Color.White;
            chartArea3.BorderColor = Color.FromArgb(64, 64, 64, 64);
            chartArea3.InnerPlotPosition.Auto = false;
            chartArea3.InnerPlotPosition.Height = 86.81894F;
            chartArea3.InnerPlotPosition.Width = 87.60638F;
            chartArea3.InnerPlotPosition.X = 12.39362F;
            chartArea3.InnerPlotPosition.Y = 5F;
            chartArea3.Name = "ChartArea1";
            chartArea3.ShadowColor = Color.Transparent;
            chart2.ChartAreas.Add(chartArea3);
            chart2.Cursor = Cursors.Default;
            chart2.Dock = DockStyle.Fill;
            legend3.BackColor = Color.Transparent;
            legend3.DockedToChartArea = "ChartArea1";
            legend3.Docking = Docking.Top;
            legend3.Font = new Font("Arial", 8F, FontStyle.Bold);
            legend3.IsTextAutoFit = false;
            legend3.Name = "Legend1";
            legend3.TitleFont = new Font("Arial", 8F, FontStyle.Bold);
            chart2.Legends.Add(legend3);
            chart2.Location = new Point(0, 0);
            chart2.Margin = new Padding(0);
            chart2.Name = "chart2";
            series3.BackImageTransparentColor = Color.LightGray;
            series3.BorderWidth = 2;
            series3.ChartArea = "ChartArea1";
            series3.ChartType = SeriesChartType.Line;
            series3.Color = Color.FromArgb(0, 0, 192);
            series3.CustomProperties = "PointWidth=0.5";
            series3.Font = new Font("Arial", 8F);
            series3.Legend = "Legend1";
            series3.Name = "Bull Spread";
            series3.YValuesPerPoint = 2;
            chart2.Series.Add(series3);
            chart2.Size = new Size(348, 288);
            chart2.TabIndex = 2;
            chart2.Text = "chart2";
            title5.Alignment = ContentAlignment.TopLeft;
            title5.DockingOffset = -2;
            title5.Font = new Font("Arial", 8F, FontStyle.Bold);
            title5.Name = "Title1";
            title5.Text = "Profit : Above xxxx";
            title6.Alignment = ContentAlignment.TopLeft;
            title6.Font = new Font("Arial", 8F, FontStyle.Bold);
            title6.Name = "Title2";
            title6.Position.Auto = false;
            title6.Position.Height = 6.309523F;
            title6.Position.Width = 94F;
            title6.Position.X = 3F;
            title6.Position.Y = 6F;
            title6.Text = "Max Profit & Loss : xxxx & xxxx";
            chart2.Titles.Add(title5);
            chart2.Titles.Add(title6);
            chart2.MouseMove += chart2_MouseMove;
            // 
            // chart5
            // 
            chart5.BackColor = Color.Empty;
            chart5.BorderlineColor = Color.DarkGray;
            chart5.BorderlineDashStyle = ChartDashStyle.Solid;
            chartArea4.AxisX.Crossing = 0D;
            chartArea4.AxisX.IsLabelAutoFit = false;
            chartArea4.AxisX.LabelAutoFitMaxFontSize = 8;
            chartArea4.AxisX.LabelStyle.Angle = -90;
            chartArea4.AxisX.LabelStyle.Font = new Font("Arial", 8F);
            chartArea4.AxisX.LabelStyle.IsEndLabelVisible = false;
            chartArea4.AxisX.LineColor = Color.FromArgb(64, 64, 64, 64);
            chartArea4.AxisX.MajorGrid.LineColor = Color.LightGray;
            chartArea4.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartArea4.AxisX.TitleFont = new Font("Arial", 8F);
            chartArea4.AxisY.Crossing = 0D;
            chartArea4.AxisY.IsLabelAutoFit = false;
            chartArea4.AxisY.LabelAutoFitMaxFontSize = 8;
            chartArea4.AxisY.LabelStyle.Font = new Font("Arial", 8F);
            chartArea4.AxisY.LineColor = Color.Transparent;
            chartArea4.AxisY.MajorGrid.LineColor = Color.LightGray;
            chartArea4.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartArea4.AxisY.TitleFont = new Font("Arial", 7F);
            chartArea4.BackColor = Color.White;
            chartArea4.BackSecondaryColor = Color.White;
            chartArea4.BorderColor = Color.FromArgb(64, 64, 64, 64);
            chartArea4.InnerPlotPosition.Auto = false;
            chartArea4.InnerPlotPosition.Height = 86.82494F;
            chartArea4.InnerPlotPosition.Width = 89.84042F;
            chartArea4.InnerPlotPosition.X = 10.15957F;
            chartArea4.InnerPlotPosition.Y = 5F;
            chartArea4.Name = "ChartArea1";
            chartArea4.ShadowColor = Color.Transparent;
            chart5.ChartAreas.Add(chartArea4);
            chart5.Cursor = Cursors.Default;
            chart5.Dock = DockStyle.Fill;
            legend4.BackColor = Color.Transparent;
            legend4.DockedToChartArea = "ChartArea1";
            legend4.Docking = Docking.Top;
            legend4.Font = new Font("Arial", 8F, FontStyle.Bold);
            legend4.IsTextAutoFit = false;
            legend4.Name = "Legend1";
            chart5.Legends.Add(legend4);
            chart5.Location = new Point(0, 0);
            chart5.Margin = new Padding(0);
            chart5.Name = "chart5";
            series4.BackImageTransparentColor = Color.LightGray;
            series4.BorderWidth = 2;
            series4.ChartArea = "ChartArea1";
            series4.ChartType = SeriesChartType.Line;
            series4.Color = Color.FromArgb(0, 0, 192);
            series4.CustomProperties = "PointWidth=0.5";
            series4.Font = new Font("Arial", 8F);
            series4.Legend = "Legend1";
            series4.Name = "Bear Spread";
            series4.YValuesPerPoint = 2;
            chart5.Series.Add(series4);
            chart5.Size = new Size(348, 295);
            chart5.TabIndex = 4;
            chart5.Text = "chart5";
            title7.Alignment = ContentAlignment.TopLeft;
            title7.DockingOffset = -2;
            title7.Font = new Font("Arial", 8F, FontStyle.Bold);
            title7.Name = "Title1";
            title7.Text = "Profit : Below xxxx";
            title8.Alignment = ContentAlignment.TopLeft;
            title8.Font = new Font("Arial", 8F, FontStyle.Bold);
            title8.Name = "Title2";
            title8.Position.Auto = false;
            title8.Position.Height = 6.27962F;
            title8.Position.Width = 94F;
            title8.Position.X = 3F;
            title8.Position.Y = 6F;
            title8.Text = "Max Profit & Loss : xxxx & xxxx";
            chart5.Titles.Add(title7);
            chart5.Titles.Add(title8);
            chart5.MouseMove += chart5_MouseMove;
            // 
            // cSplitContainer5
            // 
            cSplitContainer5.AllowDrop = true;
            cSplitContainer5.Dock = DockStyle.Fill;
            cSplitContainer5.Location = new Point(0, 0);
            cSplitContainer5.Margin = new Padding(0, 0, 2, 0);
            cSplitContainer5.Name = "cSplitContainer5";
            cSplitContainer5.Orientation = Orientation.Horizontal;
            // 
            // cSplitContainer5.Panel1
            // 
            cSplitContainer5.Panel1.Controls.Add(chart3);
            cSplitContainer5.Panel1.Controls.Add(lblUpdates);
            // 
            // cSplitContainer5.Panel2
            // 
            cSplitContainer5.Panel2.Controls.Add(chart6);
            cSplitContainer5.Size = new Size(351, 585);
            cSplitContainer5.SplitterDistance = 288;
            cSplitContainer5.SplitterWidth = 2;
            cSplitContainer5.TabIndex = 0;
            // 
            // chart3
            // 
            chart3.BackColor = Color.Empty;
            chart3.BorderlineColor = Color.DarkGray;
            chart3.BorderlineDashStyle = ChartDashStyle.Solid;
            chartArea5.AxisX.Crossing = 0D;
            chartArea5.AxisX.IsLabelAutoFit = false;
            chartArea5.AxisX.LabelAutoFitMaxFontSize = 8;
            chartArea5.AxisX.LabelStyle.Angle = -90;
            chartArea5.AxisX.LabelStyle.Font = new Font("Arial", 8F);
            chartArea5.AxisX.LabelStyle.IsEndLabelVisible = false;
            chartArea5.AxisX.LineColor = Color.FromArgb(64, 64, 64, 64);
            chartArea5.AxisX.MajorGrid.LineColor = Color.LightGray;
            chartArea5.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartArea5.AxisX.TitleFont = new Font("Arial", 8F);
            chartArea5.AxisY.Crossing = 0D;
            chartArea5.AxisY.IsLabelAutoFit = false;
            chartArea5.AxisY.LabelAutoFitMaxFontSize = 8;
            chartArea5.AxisY.LabelStyle.Font = new Font("Arial", 8F);
            chartArea5.AxisY.LineColor = Color.Transparent;
            chartArea5.AxisY.MajorGrid.LineColor = Color.LightGray;
            chartArea5.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartArea5.AxisY.TitleFont = new Font("Arial", 7F);
            chartArea5.BackColor = Color.White;
            chartArea5.BackSecondaryColor = Color.White;
            chartArea5.BorderColor = Color.FromArgb(64, 64, 64, 64);
            chartArea5.InnerPlotPosition.Auto = false;
            chartArea5.InnerPlotPosition.Height = 86.81894F;
            chartArea5.InnerPlotPosition.Width = 87.60553F;
            chartArea5.InnerPlotPosition.X = 12.39447F;
            chartArea5.InnerPlotPosition.Y = 5F;
            chartArea5.Name = "ChartArea1";
            chartArea5.ShadowColor = Color.Transparent;
            chart3.ChartAreas.Add(chartArea5);
            chart3.Cursor = Cursors.Default;
            chart3.Dock = DockStyle.Fill;
            legend5.BackColor = Color.Transparent;
            legend5.DockedToChartArea = "ChartArea1";
            legend5.Docking = Docking.Top;
            legend5.Font = new Font("Arial", 8F, FontStyle.Bold);
            legend5.IsTextAutoFit = false;
            legend5.Name = "Legend1";
            legend5.TitleFont = new Font("Arial", 8F, FontStyle.Bold);
            chart3.Legends.Add(legend5);
            chart3.Location = new Point(0, 0);
            chart3.Margin = new Padding(0, 0, 1, 0);
            chart3.Name = "chart3";
            series5.BackImageTransparentColor = Color.LightGray;
            series5.BorderWidth = 2;
            series5.ChartArea = "ChartArea1";
            series5.ChartType = SeriesChartType.Line;
            series5.Color = Color.FromArgb(0, 0, 192);
            series5.CustomProperties = "PointWidth=0.5";
            series5.Font = new Font("Arial", 8F);
            series5.Legend = "Legend1";
            series5.Name = "Short Strangle";
            series5.YValuesPerPoint = 2;
            chart3.Series.Add(series5);
            chart3.Size = new Size(351, 288);
            chart3.TabIndex = 3;
            chart3.Text = "chart3";
            title9.Alignment = ContentAlignment.TopLeft;
            title9.DockingOffset = -2;
            title9.Font = new Font("Arial", 8F, FontStyle.Bold);
            title9.Name = "Title1";
            title9.Text = "Profit : Within xxxx & xxxx";
            title10.Alignment = ContentAlignment.TopLeft;
            title10.Font = new Font("Arial", 8F, FontStyle.Bold);
            title10.Name = "Title2";
            title10.Position.Auto = false;
            title10.Position.Height = 6.309523F;
            title10.Position.Width = 94F;
            title10.Position.X = 3F;
            title10.Position.Y = 6F;
            title10.Text = "Max Profit & Loss : xxxx & Unlimited";
            chart3.Titles.Add(title9);
            chart3.Titles.Add(title10);
            chart3.MouseMove += chart3_MouseMove;
            // 
            // lblUpdates
            // 
            lblUpdates.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblUpdates.AutoSize = true;
            lblUpdates.ForeColor = Color.Blue;
            lblUpdates.Location = new Point(219, 19);
            lblUpdates.Margin = new Padding(3, 3, 3, 0);
            lblUpdates.Name = "lblUpdates";
            lblUpdates.Size = new Size(131, 13);
            lblUpdates.TabIndex = 11;
            lblUpdates.Text = "* Computed every 60 secs";
            // 
            // chart6
            // 
            chart6.BackColor = Color.Empty;
            chart6.BorderlineColor = Color.DarkGray;
            chart6.BorderlineDashStyle = ChartDashStyle.Solid;
            chartArea6.AxisX.Crossing = 0D;
            chartArea6.AxisX.IsLabelAutoFit = false;
            chartArea6.AxisX.LabelAutoFitMaxFontSize = 8;
            chartArea6.AxisX.LabelStyle.Angle = -90;
            chartArea6.AxisX.LabelStyle.Font = new Font("Arial", 8F);
            chartArea6.AxisX.LabelStyle.IsEndLabelVisible = false;
            chartArea6.AxisX.LineColor = Color.FromArgb(64, 64, 64, 64);
            chartArea6.AxisX.MajorGrid.LineColor = Color.LightGray;
            chartArea6.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartArea6.AxisX.TitleFont = new Font("Arial", 8F);
            chartArea6.AxisY.Crossing = 0D;
            chartArea6.AxisY.IsLabelAutoFit = false;
            chartArea6.AxisY.LabelAutoFitMaxFontSize = 8;
            chartArea6.AxisY.LabelStyle.Font = new Font("Arial", 8F);
            chartArea6.AxisY.LineColor = Color.Transparent;
            chartArea6.AxisY.MajorGrid.LineColor = Color.LightGray;
            chartArea6.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartArea6.AxisY.TitleFont = new Font("Arial", 7F);
            chartArea6.BackColor = Color.White;
            chartArea6.BackSecondaryColor = Color.White;
            chartArea6.BorderColor = Color.FromArgb(64, 64, 64, 64);
            chartArea6.InnerPlotPosition.Auto = false;
            chartArea6.InnerPlotPosition.Height = 86.82494F;
            chartArea6.InnerPlotPosition.Width = 87.60553F;
            chartArea6.InnerPlotPosition.X = 12.39447F;
            chartArea6.InnerPlotPosition.Y = 5F;
            chartArea6.Name = "ChartArea1";
            chartArea6.ShadowColor = Color.Transparent;
            chart6.ChartAreas.Add(chartArea6);
            chart6.Cursor = Cursors.Default;
            chart6.Dock = DockStyle.Fill;
            legend6.BackColor = Color.Transparent;
            legend6.DockedToChartArea = "ChartArea1";
            legend6.Docking = Docking.Top;
            legend6.Font = new Font("Arial", 8F, FontStyle.Bold);
            legend6.IsTextAutoFit = false;
            legend6.Name = "Legend1";
            chart6.Legends.Add(legend6);
            chart6.Location = new Point(0, 0);
            chart6.Margin = new Padding(0, 0, 1, 0);
            chart6.Name = "chart6";
            series6.BackImageTransparentColor = Color.LightGray;
            series6.BorderWidth = 2;
            series6.ChartArea = "ChartArea1";
            series6.ChartType = SeriesChartType.Line;
            series6.Color = Color.FromArgb(0, 0, 192);
            series6.CustomProperties = "PointWidth=0.5";
            series6.Font = new Font("Arial", 8F);
            series6.Legend = "Legend1";
            series6.Name = "Straddle";
            series6.YValuesPerPoint = 2;
            chart6.Series.Add(series6);
            chart6.Size = new Size(351, 295);
            chart6.TabIndex = 4;
            chart6.Text = "chart6";
            title11.Alignment = ContentAlignment.TopLeft;
            title11.DockingOffset = -2;
            title11.Font = new Font("Arial", 8F, FontStyle.Bold);
            title11.Name = "Title1";
            title11.Text = "Profit : Outside xxxx & xxxx";
            title12.Alignment = ContentAlignment.TopLeft;
            title12.Font = new Font("Arial", 8F, FontStyle.Bold);
            title12.Name = "Title2";
            title12.Position.Auto = false;
            title12.Position.Height = 6.27962F;
            title12.Position.Width = 94F;
            title12.Position.X = 3F;
            title12.Position.Y = 6F;
            title12.Text = "Max Profit & Loss : Unlimited & xxxx";
            chart6.Titles.Add(title11);
            chart6.Titles.Add(title12);
            chart6.MouseMove += chart6_MouseMove;
            // 
            // cTableLayoutPanel2
            // 
            cTableLayoutPanel2.ColumnCount = 7;
            cTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160F));
            cTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            cTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            cTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            cTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            cTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 210F));
            cTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            cTableLayoutPanel2.Controls.Add(img, 6, 1);
            cTableLayoutPanel2.Controls.Add(lblAtmPut, 2, 1);
            cTableLayoutPanel2.Controls.Add(lblOtmCall, 3, 0);
            cTableLayoutPanel2.Controls.Add(lblUn_Price, 0, 0);
            cTableLayoutPanel2.Controls.Add(lblItmCall, 1, 0);
            cTableLayoutPanel2.Controls.Add(lblExpiry, 4, 0);
            cTableLayoutPanel2.Controls.Add(cFlowLayoutPanel1, 5, 0);
            cTableLayoutPanel2.Controls.Add(lblOtmPut, 1, 1);
            cTableLayoutPanel2.Controls.Add(lblAtmCall, 2, 0);
            cTableLayoutPanel2.Controls.Add(lblItmPut, 3, 1);
            cTableLayoutPanel2.Controls.Add(lblFutPrice, 0, 1);
            cTableLayoutPanel2.Controls.Add(lblMsg, 6, 0);
            cTableLayoutPanel2.Controls.Add(flowLayoutPanel1, 4, 1);
            cTableLayoutPanel2.Dock = DockStyle.Fill;
            cTableLayoutPanel2.Font = new Font("Arial", 8.25F);
            cTableLayoutPanel2.Location = new Point(0, 0);
            cTableLayoutPanel2.Margin = new Padding(0);
            cTableLayoutPanel2.Name = "cTableLayoutPanel2";
            cTableLayoutPanel2.RowCount = 1;
            cTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            cTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            cTableLayoutPanel2.Size = new Size(1057, 40);
            cTableLayoutPanel2.TabIndex = 1;
            // 
            // img
            // 
            img.BackColor = SystemColors.ButtonFace;
            img.GripMargin = new Padding(0);
            img.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1 });
            img.Location = new Point(880, 20);
            img.Name = "img";
            img.Size = new Size(177, 20);
            img.TabIndex = 12;
            img.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Font = new Font("Calibri", 9F);
            toolStripStatusLabel1.Margin = new Padding(5, 0, 0, 2);
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new Size(124, 18);
            toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // lblAtmPut
            // 
            lblAtmPut.AutoSize = true;
            lblAtmPut.Font = new Font("Arial", 9F, FontStyle.Bold);
            lblAtmPut.Location = new Point(290, 20);
            lblAtmPut.Margin = new Padding(0);
            lblAtmPut.Name = "lblAtmPut";
            lblAtmPut.Size = new Size(29, 15);
            lblAtmPut.TabIndex = 8;
            lblAtmPut.Text = "Put:";
            // 
            // lblOtmCall
            // 
            lblOtmCall.AutoSize = true;
            lblOtmCall.Font = new Font("Arial", 9F, FontStyle.Bold);
            lblOtmCall.Location = new Point(420, 0);
            lblOtmCall.Margin = new Padding(0);
            lblOtmCall.Name = "lblOtmCall";
            lblOtmCall.Size = new Size(31, 15);
            lblOtmCall.TabIndex = 6;
            lblOtmCall.Text = "Call:";
            // 
            // lblUn_Price
            // 
            lblUn_Price.AutoSize = true;
            lblUn_Price.Font = new Font("Arial", 9F, FontStyle.Bold);
            lblUn_Price.Location = new Point(0, 0);
            lblUn_Price.Margin = new Padding(0);
            lblUn_Price.Name = "lblUn_Price";
            lblUn_Price.Size = new Size(72, 15);
            lblUn_Price.TabIndex = 0;
            lblUn_Price.Text = "Spot Price: ";
            // 
            // lblItmCall
            // 
            lblItmCall.AutoSize = true;
            lblItmCall.Font = new Font("Arial", 9F, FontStyle.Bold);
            lblItmCall.Location = new Point(160, 0);
            lblItmCall.Margin = new Padding(0);
            lblItmCall.Name = "lblItmCall";
            lblItmCall.Size = new Size(31, 15);
            lblItmCall.TabIndex = 2;
            lblItmCall.Text = "Call:";
            // 
            // lblExpiry
            // 
            lblExpiry.AutoSize = true;
            lblExpiry.Font = new Font("Arial", 9F, FontStyle.Bold);
            lblExpiry.Location = new Point(550, 0);
            lblExpiry.Margin = new Padding(0);
            lblExpiry.Name = "lblExpiry";
            lblExpiry.Size = new Size(45, 15);
            lblExpiry.TabIndex = 5;
            lblExpiry.Text = "Expiry:";
            // 
            // cFlowLayoutPanel1
            // 
            cFlowLayoutPanel1.Controls.Add(cboxch);
            cFlowLayoutPanel1.Controls.Add(cboSymbols);
            cFlowLayoutPanel1.Controls.Add(btnOk);
            cFlowLayoutPanel1.Dock = DockStyle.Fill;
            cFlowLayoutPanel1.Font = new Font("Arial", 8.25F);
            cFlowLayoutPanel1.Location = new Point(670, 0);
            cFlowLayoutPanel1.Margin = new Padding(0);
            cFlowLayoutPanel1.Name = "cFlowLayoutPanel1";
            cTableLayoutPanel2.SetRowSpan(cFlowLayoutPanel1, 2);
            cFlowLayoutPanel1.Size = new Size(210, 40);
            cFlowLayoutPanel1.TabIndex = 10;
            // 
            // cboxch
            // 
            cboxch.Anchor = AnchorStyles.Left;
            cboxch.FormattingEnabled = true;
            cboxch.Location = new Point(0, 9);
            cboxch.Margin = new Padding(0, 8, 2, 0);
            cboxch.Name = "cboxch";
            cboxch.Size = new Size(52, 22);
            cboxch.TabIndex = 11;
            cboxch.SelectedIndexChanged += cboxch_SelectedIndexChanged;
            // 
            // cboSymbols
            // 
            cboSymbols.AutoCompleteMode = AutoCompleteMode.Suggest;
            cboSymbols.AutoCompleteSource = AutoCompleteSource.ListItems;
            cboSymbols.FormattingEnabled = true;
            cboSymbols.Location = new Point(54, 8);
            cboSymbols.Margin = new Padding(0, 8, 0, 0);
            cboSymbols.Name = "cboSymbols";
            cboSymbols.Size = new Size(121, 22);
            cboSymbols.TabIndex = 9;
            cboSymbols.SelectedIndexChanged += cboSymbols_SelectedIndexChanged;
            cboSymbols.KeyDown += cboSymbols_KeyDown;
            cboSymbols.KeyPress += cboSymbols_KeyPress;
            // 
            // btnOk
            // 
            btnOk.Location = new Point(175, 8);
            btnOk.Margin = new Padding(0, 8, 0, 0);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(35, 23);
            btnOk.TabIndex = 10;
            btnOk.Text = "OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            // 
            // lblOtmPut
            // 
            lblOtmPut.AutoSize = true;
            lblOtmPut.Font = new Font("Arial", 9F, FontStyle.Bold);
            lblOtmPut.Location = new Point(160, 20);
            lblOtmPut.Margin = new Padding(0);
            lblOtmPut.Name = "lblOtmPut";
            lblOtmPut.Size = new Size(29, 15);
            lblOtmPut.TabIndex = 3;
            lblOtmPut.Text = "Put:";
            // 
            // lblAtmCall
            // 
            lblAtmCall.AutoSize = true;
            lblAtmCall.Font = new Font("Arial", 9F, FontStyle.Bold);
            lblAtmCall.Location = new Point(290, 0);
            lblAtmCall.Margin = new Padding(0);
            lblAtmCall.Name = "lblAtmCall";
            lblAtmCall.Size = new Size(31, 15);
            lblAtmCall.TabIndex = 4;
            lblAtmCall.Text = "Call:";
            // 
            // lblItmPut
            // 
            lblItmPut.AutoSize = true;
            lblItmPut.Font = new Font("Arial", 9F, FontStyle.Bold);
            lblItmPut.Location = new Point(420, 20);
            lblItmPut.Margin = new Padding(0);
            lblItmPut.Name = "lblItmPut";
            lblItmPut.Size = new Size(29, 15);
            lblItmPut.TabIndex = 7;
            lblItmPut.Text = "Put:";
            // 
            // lblFutPrice
            // 
            lblFutPrice.AutoSize = true;
            lblFutPrice.Font = new Font("Arial", 9F, FontStyle.Bold);
            lblFutPrice.Location = new Point(0, 20);
            lblFutPrice.Margin = new Padding(0);
            lblFutPrice.Name = "lblFutPrice";
            lblFutPrice.Size = new Size(60, 15);
            lblFutPrice.TabIndex = 1;
            lblFutPrice.Text = "Fut Price:";
            // 
            // lblMsg
            // 
            lblMsg.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblMsg.AutoSize = true;
            lblMsg.ForeColor = Color.Blue;
            lblMsg.Location = new Point(925, 3);
            lblMsg.Margin = new Padding(3, 3, 3, 0);
            lblMsg.Name = "lblMsg";
            lblMsg.Size = new Size(129, 14);
            lblMsg.TabIndex = 13;
            lblMsg.Text = "* Compute every 60 secs";
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(rdoMonthly);
            flowLayoutPanel1.Controls.Add(rdoWeekly);
            flowLayoutPanel1.Dock = DockStyle.Fill;
            flowLayoutPanel1.Location = new Point(550, 20);
            flowLayoutPanel1.Margin = new Padding(0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(120, 20);
            flowLayoutPanel1.TabIndex = 14;
            // 
            // rdoMonthly
            // 
            rdoMonthly.AutoSize = true;
            rdoMonthly.Checked = true;
            rdoMonthly.Location = new Point(0, 0);
            rdoMonthly.Margin = new Padding(0);
            rdoMonthly.Name = "rdoMonthly";
            rdoMonthly.Size = new Size(54, 18);
            rdoMonthly.TabIndex = 14;
            rdoMonthly.TabStop = true;
            rdoMonthly.Text = "Month";
            rdoMonthly.UseVisualStyleBackColor = true;
            // 
            // rdoWeekly
            // 
            rdoWeekly.AutoSize = true;
            rdoWeekly.Location = new Point(54, 0);
            rdoWeekly.Margin = new Padding(0);
            rdoWeekly.Name = "rdoWeekly";
            rdoWeekly.Size = new Size(52, 18);
            rdoWeekly.TabIndex = 12;
            rdoWeekly.TabStop = true;
            rdoWeekly.Text = "Week";
            rdoWeekly.UseVisualStyleBackColor = true;
            rdoWeekly.CheckedChanged += rdoWeekly_CheckedChanged;
            // 
            // OptionStrategy
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(cTableLayoutPanel1);
            Margin = new Padding(0);
            Name = "OptionStrategy";
            Size = new Size(1057, 631);
            cTableLayoutPanel1.ResumeLayout(false);
            cSplitContainer1.Panel1.ResumeLayout(false);
            cSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)cSplitContainer1).EndInit();
            cSplitContainer1.ResumeLayout(false);
            cSplitContainer3.Panel1.ResumeLayout(false);
            cSplitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)cSplitContainer3).EndInit();
            cSplitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)chart1).EndInit();
            ((System.ComponentModel.ISupportInitialize)chart4).EndInit();
            cSplitContainer2.Panel1.ResumeLayout(false);
            cSplitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)cSplitContainer2).EndInit();
            cSplitContainer2.ResumeLayout(false);
            cSplitContainer4.Panel1.ResumeLayout(false);
            cSplitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)cSplitContainer4).EndInit();
            cSplitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)chart2).EndInit();
            ((System.ComponentModel.ISupportInitialize)chart5).EndInit();
            cSplitContainer5.Panel1.ResumeLayout(false);
            cSplitContainer5.Panel1.PerformLayout();
            cSplitContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)cSplitContainer5).EndInit();
            cSplitContainer5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)chart3).EndInit();
            ((System.ComponentModel.ISupportInitialize)chart6).EndInit();
            cTableLayoutPanel2.ResumeLayout(false);
            cTableLayoutPanel2.PerformLayout();
            img.ResumeLayout(false);
            img.PerformLayout();
            cFlowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
