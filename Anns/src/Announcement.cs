/*
 * Shows exchange announcements in a Table grid, in modes picked by the constructor: a filtered or
 * unfiltered list read from the shared Announcements store, a single-symbol list rebuilt from that
 * store on "UpdateSymAnn", and a symbol view that fetches a symbol's announcements from the data
 * server on a BackgroundWorker. In list mode GetTokens turns the exchange and index or watchlist
 * choices into _tickerList. UpdateAnnouncements then keeps the matching entries, keyed by sequence
 * number in _annsData1 with display order in _annid, hands their tokens to on-demand subscription
 * when that is on, and sets the row count. Painting, selection, clicks and double-clicks each turn
 * a grid row into an _annid index, reversed in list mode, so any change to that mapping must be
 * made in all of them. EventManager handlers registered in the constructors and InitTable are
 * removed in OnHandleDestroyed, and the static Clickedlist, AnnTokens and RowIndex are shared by
 * every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Core;
using Symbols;
using Core.Table;
using System.ComponentModel;
using AppLogs;
using WL;
using Sort = Core.Sorter;

namespace Anns
{
    public partial class Ann : UserControl
    {


        /// <summary>
        /// Sequence numbers of the kept announcements, sorted by Compareanns or Anncompare; each is
        /// a key into _annsData1, and a grid row maps to a position in this list.
        /// </summary>
        private List<int> _annid = new List<int>();
        /// <summary>
        /// Kept announcements by parsed sequence number. Entries are added with Dictionary.Add,
        /// which throws on a repeated key, so one refresh must not keep two entries with the same
        /// number; a SeqNo that fails to parse counts as 0.
        /// </summary>
        private readonly Dictionary<int, Announcement> _annsData1 = new Dictionary<int, Announcement>();
        /// <summary>
        /// Sequence numbers of headlines opened from any instance; tbl_PaintCell draws those
        /// headlines in SaddleBrown with regular weight.
        /// </summary>
        private static readonly List<int> Clickedlist = new List<int>();
        /// <summary>
        /// Tokens of the current index, sector or watchlist choice, rebuilt by GetTokens and turned
        /// into _tickerList.
        /// </summary>
        private List<int> _ftoken = new List<int>();
        /// <summary>
        /// Base address of the data server, built from LoginManager.DataServerIP when the control
        /// is created; Getannsdata appends the query path to it.
        /// </summary>
        private readonly string _aurl = $"https://{LoginManager.DataServerIP}";
        /// <summary>
        /// Store positions matched by GetTickerAnn; its count is that mode's row count and keeps
        /// tbl_PaintCell drawing while _count is 0.
        /// </summary>
        private readonly List<int> _pos = new List<int>();
        private readonly Sorter _st = new Sorter();
        /// <summary>
        /// Market id of the symbol last fetched, set on the worker thread and read by
        /// ProcessAnnData for each row's market name.
        /// </summary>
        private int _mi = -1;
        /// <summary>
        /// Column id of the last header sort, read by Anncompare.
        /// </summary>
        private string _sc = "";
        /// <summary>
        /// Distinct price tokens of the last refresh, static and so shared by all instances;
        /// UpdateAnnouncements clears and refills it before passing it to on-demand subscription.
        /// </summary>
        private static List<int> AnnTokens = new List<int>();
        private IContainer components;
        /// <summary>
        /// Number of market entries in the exchange combo. The watchlist entry sits at this index,
        /// so a selected index at or above it means watchlist mode in GetTokens and in the exchange
        /// combo handler.
        /// </summary>
        private int marketcount;
        private int _selxcg;
        private string _selxcgname = "";
        private int _selidx;
        private string _selidxname = "";
        /// <summary>
        /// Set only by the two token constructors; rows then map to _annid positions directly
        /// rather than in reverse, and ProcessAnnData keeps every parsed line.
        /// </summary>
        private readonly bool ISSYMBOLBASED;
        /// <summary>
        /// Created and started only by the two-argument token constructor, which alone registers
        /// SymbolViewChanged, the handler that restarts it.
        /// </summary>
        private readonly BackgroundWorker _bw;
        /// <summary>
        /// Ticker of the last successful fetch, written into every Announcement that ProcessAnnData
        /// builds.
        /// </summary>
        private string _tic = "";
        /// <summary>
        /// Announcements parsed from the last fetch; UpdateAnnouncements reads them instead of the
        /// shared store when _issym is set.
        /// </summary>
        private List<Announcement> _annData1;
        /// <summary>
        /// Row count of the list: set from the source count at the start of UpdateAnnouncements and
        /// then to the number of kept entries, which bounds the reversed row mapping.
        /// </summary>
        private int _count;
        /// <summary>
        /// Set from the flag of the two-argument token constructor; when true, UpdateAnnouncements
        /// reads _annData1 and rows map to _annid directly.
        /// </summary>
        private readonly bool _issym;
        /// <summary>
        /// Direction used by Compareanns: 1 sorts newest first, any other value oldest first. It
        /// starts at 0 and only Inittbl_SortColumn sets it to 1, so list mode sorts oldest first
        /// and the reversed row mapping puts the newest at the top.
        /// </summary>
        private int _sortOrder;
        /// <summary>
        /// Distinct non-empty tickers of _ftoken; the filtered branches of UpdateAnnouncements and
        /// ProcessAnnData keep only announcements whose ticker is in it.
        /// </summary>
        private List<string> _tickerList = new List<string>();
        /// <summary>
        /// Mirrors the filter check box, set by Chkfiltermethod; UpdateAnnouncements reads it to
        /// choose between keeping every entry and only the filtered ones.
        /// </summary>
        private bool _isfilter;
        /// <summary>
        /// Market id of the selected exchange, which picks the index lists and token sources; set
        /// to 0 in watchlist mode.
        /// </summary>
        private int _mid;
        /// <summary>
        /// Token of the last price cell painted.
        /// </summary>
        private int _tok;
        /// <summary>
        /// Announcement index of the last painted cell; the refresh handlers reset it to 0, and
        /// tbl_RowSelectionChanged returns when the data holds fewer entries than it.
        /// </summary>
        private int _r;
        /// <summary>
        /// Static. It holds the grid row last selected in any instance, which tbl_GridFocus selects
        /// again.
        /// </summary>
        private static int RowIndex = -1;
        /// <summary>
        /// Sort order read from the table at a header sort; Anncompare sorts descending when it is
        /// 0 or more and ascending when negative.
        /// </summary>
        private int _so;
        private Table _tbl;
        private TableManager _tm;
        /// <summary>
        /// Token whose announcements the symbol modes show; rewritten from event payloads by
        /// OnUpdateSymAnn and SymbolViewChanged.
        /// </summary>
        private int _token;

        /// <summary>
        /// True only when Ann(bool, string) is given true. InitTable then hides the header and uses
        /// 20-pixel rows, and UpdateAnnouncements fixes the row count at 5.
        /// </summary>
        private readonly bool _isLandingPage;
        /// <summary>
        /// Grid columns. tbl_PaintCell and Anncompare switch on these IDs, and index 4, the
        /// headline, is the column that tbl_CellClick opens and that shows a hand cursor.
        /// </summary>
        private readonly TableColumn[] _col =
            {
                new TableColumn("Exchange", 15, 0),
                new TableColumn("TICKER", 80, 1),
                new TableColumn("SYMBOL_TPRICE", 60, 2, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
                new TableColumn("SYMBOL_TIME", 95, 3),
                new TableColumn("SYMBOL_HEADLINE", 250, 4)
            };

        /// <summary>
        /// Tokens of the index last chosen in the index combo, released when the handle is
        /// destroyed.
        /// </summary>
        private List<int> _idxTokens = new List<int>();

        /// <summary>
        /// Builds the filterable list with its filter row, but with the header label and both
        /// toolstrips hidden.
        /// </summary>
        public Ann()
        {
            InitializeComponent();
            // Comboload must fill the exchange combo before an entry can be selected below.
            Comboload();

            // Guards against a default exchange index beyond the list. SelectedIndex then stays
            // -1, and GetBrokerMktID receives -1 and gives 0.
            if (_cboxcg.Items.Count > LoginManager.SetDefaultExchangeID)
            {
                _cboxcg.SelectedIndex = LoginManager.SetDefaultExchangeID;
            }      
            _mid = MarketInfo.GetBrokerMktID(_cboxcg.SelectedIndex);
            _tableLayoutPanel1.RowStyles[0].Height = 24;

            // Zero width collapses the popout and "More..." columns so nothing is laid out there.
            _tableLayoutPanel1.ColumnStyles[5].Width = _tableLayoutPanel1.ColumnStyles[6].Width = 0;
            _cToolStrip1.Visible = _cToolStrip2.Visible = false;

            _lblheader.Visible = false;


            // Chooses the default index for _mid before Init reads _selidxname through GetTokens.
            Setindices();

            LoginManager.LastTokenSelected = 0;
            // Builds the table and fills it. While the box is unchecked, Chkfiltermethod disables
            // the exchange combo, so GetTokens leaves _ftoken empty and every store entry is
            // listed.
            Init();
            _chkfilter.Checked = false;
        }

        /// <summary>
        /// Restores a workspace list: data holds a two-character prefix that picks the exchange
        /// entry by name and, after it, the index name to select, or the whole text "My Watch1".
        /// </summary>
        public Ann(bool isWorkSpace, string data, string watchlist)
        {
            InitializeComponent();
            _isLandingPage = false;
            Comboload();
            // The last active market is the fallback. Each change of selection fires the exchange
            // combo handler, which repopulates the index combo for that market; a name missing
            // from the combo gives IndexOf -1 and the handler returns at once.
            _cboxcg.SelectedIndex = MarketInfo.GetActiveMktCount() - 1;

            if (data.StartsWith("I3"))
            {
                _cboxcg.SelectedIndex = _cboxcg.Items.IndexOf("MCX");
            }

            if (data.StartsWith("I2"))
            {
                _cboxcg.SelectedIndex = _cboxcg.Items.IndexOf("BSE");
            }

            if (data.StartsWith("I1"))
            {
                _cboxcg.SelectedIndex = _cboxcg.Items.IndexOf("NSE");
            }

            _selxcg = _cboxcg.SelectedIndex;

            // Every other value loses its two-character prefix; "I2SENSEX", for example, becomes
            // "SENSEX" after the "BSE" entry was chosen above.
            if (data != "My Watch1")
            {
                data = data.Substring(2);
            }

            // Only a name present in the rebuilt index combo is selected; otherwise the market
            // default chosen by Setindices stays.
            if (_cboindices.Items.Contains(data))
            {
                _cboindices.SelectedIndex = _cboindices.Items.IndexOf(data);
            }

            _tableLayoutPanel1.ColumnStyles[5].Width = _tableLayoutPanel1.ColumnStyles[6].Width = 0;
            _cToolStrip1.Visible = _cToolStrip2.Visible = false;

            // The table must exist before the check box changes below, since its handler refreshes
            // the grid.
            InitTable();

            // Checking the box runs chkfilter_CheckedChanged, which enables the filter controls
            // and fills the grid filtered. _isfilter is then cleared so the next refresh lists
            // every entry, before the explicit handler call reads the box again and refreshes
            // filtered.
            _chkfilter.Checked = true;
            _isfilter = false;
            _lblheader.Visible = true;

            UpdateAnnouncements();
            chkfilter_CheckedChanged(null, null);
        }

        /// <summary>
        /// Builds the panel list, optionally as a landing page, with the popout button shown in
        /// column 5.
        /// </summary>
        public Ann(bool isDefaultPage, string text)
        {
            InitializeComponent();

            // _isLandingPage must be set before Init calls InitTable, which reads it for header
            // and row height.
            _isLandingPage = isDefaultPage;

            Comboload();

            if (_cboxcg.Items.Count > LoginManager.SetDefaultExchangeID)
            {
                _cboxcg.SelectedIndex = LoginManager.SetDefaultExchangeID;
            }       
            _mid = MarketInfo.GetBrokerMktID(_cboxcg.SelectedIndex);
            _tableLayoutPanel1.RowStyles[0].Height = 24;

            _tableLayoutPanel1.ColumnStyles[5].Width = 24;
            _tableLayoutPanel1.ColumnStyles[6].Width = 0;
            _cToolStrip2.Visible = false;
            _cToolStrip1.Visible = true;
            _cToolStrip1.Renderer = new ToolStripOverride();
            _lblheader.Visible = true;
            Setindices();
            Init();
            _chkfilter.Checked = false;
        }

        /// <summary>
        /// Symbol-based list with the filter row collapsed to zero height; rows appear only when an
        /// "UpdateSymAnn" event runs GetTickerAnn.
        /// </summary>
        public Ann(int t)
        {
            InitializeComponent();
            _isLandingPage = false;
            _token = t;
            ISSYMBOLBASED = true;
            InitTable();
            _tableLayoutPanel1.RowStyles[0].Height = 0;
            _cboindices.Visible = _cboxcg.Visible = _chkfilter.Visible = _lblheader.Visible = _btngo.Visible =
                _cToolStrip1.Visible = _cToolStrip2.Visible = false;

            EventManager.Add("UpdateSymAnn", OnUpdateSymAnn);
        }

        /// <summary>
        /// Symbol view: the header label spans the first three columns and the "More..." button
        /// sits in column 6, with the filter controls hidden.
        /// </summary>
        public Ann(int t, bool isymvw)
        {
            InitializeComponent();
            _isLandingPage = false;
            _token = t;
            ISSYMBOLBASED = true;
            InitTable();
            _issym = isymvw;


            _tableLayoutPanel1.RowStyles[0].Height = 24;


            _cboindices.Visible = _cboxcg.Visible = _chkfilter.Visible = _btngo.Visible = _cToolStrip1.Visible = false;

            _lblheader.Visible = true;
            _tableLayoutPanel1.ColumnStyles[5].Width = 0;
            _tableLayoutPanel1.ColumnStyles[6].Width = 50;
            _cToolStrip1.Visible = false;
            _cToolStrip2.Visible = true;
            _cToolStrip2.Renderer = new ToolStripOverride();
            _tableLayoutPanel1.SetColumnSpan(_lblheader, 3);
            // Both events carry a new token and restart the fetch through SymbolViewChanged.
            EventManager.Add("SymbolViewChanged", SymbolViewChanged);

            EventManager.Add("DetWspaceSymbolViewChanged", SymbolViewChanged);

            _bw = new BackgroundWorker();
            _bw.DoWork += bw_DoWork;
            _bw.RunWorkerCompleted += bw_RunWorkerCompleted;
            // The first fetch for t starts here; bw_RunWorkerCompleted and SymbolViewChanged start
            // later ones.
            _bw.RunWorkerAsync();
        }


        /// <summary>
        /// Sets up list mode. InitTable comes first because UpdateAnnouncements writes to _tbl, and
        /// Chkfiltermethod precedes GetTokens because GetTokens returns early while the exchange
        /// combo is disabled.
        /// </summary>
        private void Init()
        {
            InitTable();
            AnnTokens = new List<int>();

            Chkfiltermethod();

            GetTokens();
            UpdateAnnouncements();

            // Later store changes call OnUpdateAnnouncements, which rebuilds the rows without
            // recomputing the ticker filter.
            EventManager.Add("UpdateAnnouncements", OnUpdateAnnouncements);
        }

        /// <summary>
        /// Fills the exchange combo with the broker's markets followed by one watchlist entry, and
        /// the index combo with the first market's indices and sectors followed by the watchlist
        /// names.
        /// </summary>
        private void Comboload()
        {
            AnnTokens = new List<int>();

            _cboxcg.Items.Clear();

            marketcount = MarketInfo.GetBrokerMktCount();
            // A broker count of 3 lists only the first two markets, and the watchlist entry then
            // takes index 2.
            if (marketcount == 3)
            {
                marketcount = MarketInfo.GetBrokerMktCount() - 1;
            }
            for (int i = 0; i < marketcount; i++)
            { 
               _cboxcg.Items.Add(MarketInfo.GetMarketName(MarketInfo.GetBrokerMktID(i)));
            }

            _cboxcg.Items.Add(Strings.Strings.Get("WATCHLIST"));

            // 1 would stay only if the combo were empty; the first entry's id replaces it so
            // PopulateIndexSectors lists that market.
            _mid = 1;

            if (_cboxcg.Items.Count > 0)
                _mid = MarketInfo.GetMarketID(_cboxcg.Items[0].ToString());


            PopulateIndexSectors();

            _cboindices.Items.AddRange(WList.GetWL());
            Setindices();

            _tsbtnpopout.Image = Images.Images.Get("POPUP");
            _tsbtnpopout.ToolTipText = _tsbtnpopout.Text = Strings.Strings.Get("POPUP");
        }

        /// <summary>
        /// Rebuilds the index combo for _mid from the "M" list, then a separator and the sorted
        /// "SR" list. An index is listed only when its token list exists and holds no more than
        /// FeatureMaster.TotalSymbol tokens: with a limit of 500, an index of 501 tokens is left
        /// out. In the first section, "All Markets" and "Underlying Fno Scrips" pass the same limit
        /// on the market's whole token sets.
        /// </summary>
        private void PopulateIndexSectors()
        {
            _cboindices.Items.Clear();
            var res = SIMap.Indices(_mid, "M");
            var res1 = SIMap.Indices(_mid, "SR");
            if (res != null && res.Length > 0)
            {

                var count = Symbols.Symbols.CashTokens(_mid);
                if (count != null && count.Count <= FeatureMaster.TotalSymbol)
                {
                    _cboindices.Items.Add("All Markets");
                }
                foreach (var indexName in (from t1 in res select new { t1, idxtokens = SIMap.MappedTokensList(_mid, t1) }).Where(e => (e.idxtokens != null) && !(e.idxtokens.Count > FeatureMaster.TotalSymbol)).Select(e => e.t1))
                {
                    _cboindices.Items.Add(indexName);
                }

                count = Symbols.Symbols.CashInFO(_mid);

                if (count != null && count.Count <= FeatureMaster.TotalSymbol)
                {
                    _cboindices.Items.Add("Underlying Fno Scrips");
                }

                SIMap.MappedTokensList(_mid, res[0]);
            }
            if (res1 != null && res1.Length > 0)
            {
                Array.Sort(res1);
                if (_cboindices.Items.Count > 0)
                {
                    // The separator starts with "____", which the index combo handler refuses by
                    // moving the selection up one entry.
                    _cboindices.Items.Add("__________________________");
                }

                // Market 3 gets "All Markets" in the second section without the size check.
                if (_mid == 3)
                {
                    _cboindices.Items.Add("All Markets");
                }

                foreach (var indexName in (from t in res1 select new { t, idxtokens = SIMap.MappedTokensList(_mid, t) }).Where(e => (e.idxtokens != null) && !(e.idxtokens.Count > FeatureMaster.TotalSymbol)).Select(e => e.t))
                {
                    _cboindices.Items.Add(indexName);
                }
            }
        }

        /// <summary>
        /// Selects the market's default index: market 1 prefers "Underlying Fno Scrips" and falls
        /// back to "NIFTY 50", market 2 takes "SENSEX", any other takes the first entry. Each
        /// selection also fires the index combo handler.
        /// </summary>
        private void Setindices()
        {
            try
            {
                switch (_mid)
                {
                    case 1:
                        _cboindices.SelectedIndex = _cboindices.Items.Contains("Underlying Fno Scrips")
                                                        ? _cboindices.Items.IndexOf("Underlying Fno Scrips")
                                                        : _cboindices.Items.IndexOf("NIFTY 50");
                        break;
                    case 2:
                        _cboindices.SelectedIndex = _cboindices.Items.IndexOf("SENSEX");
                        break;
                    default:
                        _cboindices.SelectedIndex = 0;
                        break;
                }
                // A missing name gives IndexOf -1, so SelectedItem is null and ToString throws;
                // the empty catch then leaves _selidxname and _selidx as they were. An empty combo
                // fails the same way at SelectedIndex = 0.
                _selidxname = _cboindices.SelectedItem.ToString();
                _selidx = _cboindices.SelectedIndex;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Turns the current exchange and index choice into _ftoken and then _tickerList. While the
        /// filter box is unchecked the combo is disabled, and it returns with _ftoken empty and
        /// _tickerList unchanged, which the unfiltered refresh ignores.
        /// </summary>
        private void GetTokens()
        {
            _ftoken = new List<int>();

            if (!_cboxcg.Enabled)
            {
                return;
            }
            if (_selxcg < marketcount)
            {
                switch (_selidxname)
                {
                    case "All Markets":
                        // "All Markets" takes the market's derivative tokens when the exchange
                        // entry is "MCX" and its cash tokens otherwise.
                        _ftoken = _selxcgname == "MCX"
                                      ? Symbols.Symbols.FODerivative(_mid)
                                      : Symbols.Symbols.CashTokens(_mid);
                        break;
                    case "Underlying Fno Scrips":
                        _ftoken = Symbols.Symbols.CashInFO(_mid);
                        break;
                    default:
                        {
                            // Market 3 asks for the "Cash" segment of the index. The index's own
                            // token is added when known and not yet present, so its announcements
                            // pass the filter too.
                            _ftoken = _mid != 3
                                          ? SIMap.MappedTokensList(_mid, _selidxname)
                                          : SIMap.MappedTokensList(_mid, _selidxname, "Cash");

                            int tok = ExData.IndexTokenList.GetIdxToken(_selidxname);
                            if (tok != 0 && !_ftoken.Contains(tok))
                            {
                                _ftoken.Add(tok);
                            }
                        }
                        break;
                }
            }
            else if (_selxcg >= marketcount)
            {
                // The watchlist entry uses the named watchlist's items and resets _mid to 0.
                _ftoken = new List<int>();
                _mid = 0;
                _ftoken = WList.GetWLItems(_selidxname);
            }

            _tickerList = new List<string>();
            // Each token becomes its ticker, skipping empty names and repeats; two tokens with the
            // same ticker give one entry.
            foreach (
                string name in
                    (from t in _ftoken select new {t, name = Symbols.Symbols.Ticker(t)}).Where(
                        e => !string.IsNullOrEmpty(e.name) && !_tickerList.Contains(e.name)).Select(e => e.name))
            {
                _tickerList.Add(name);
            }
        }

        /// <summary>
        /// Handler of the "More..." button: builds the exchange's announcement page address for
        /// _token and opens it. Market 2 needs the scrip code for the ticker, and nothing opens
        /// without one; every other market uses the ticker itself.
        /// </summary>
        private void SelectSymbol(object sender, EventArgs e)
        {
            string ticker = Symbols.Symbols.Ticker(_token);
            string url = "";
            int mid = Symbols.Symbols.MarketID(_token);
            if (mid == 2)
            {
                string bsecode = Symbols.Symbols.BSEScripCode(mid, ticker);
                if (string.IsNullOrEmpty(bsecode))
                {
                    return;
                }
                url = "http://www.bseindia.com/corporates/ann.aspx?curpg=1&annflag=1&dt=&dur=A&dtto=&cat=&scrip=" +
                      bsecode;
            }
            else
            {
                // An ampersand in a ticker would end the query value, so it is percent-encoded.
                ticker = ticker.Replace("&", "%26");
                url = "https://www.nseindia.com/get-quotes/equity?symbol=" + ticker + "#info-corporate";
            }
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

      
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // The token is read once, so a change during the fetch can't relabel its rows.
            e.Result = _token;
            Getannsdata((int)e.Result);
        }

        // A symbol chosen while a fetch ran is fetched once that fetch ends.
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Reading Result after a failed DoWork throws, so Error is tested first; a failed
            // fetch is not repeated until the next symbol change.
            if (e.Error == null && (int)e.Result != _token)
            {
                _bw.RunWorkerAsync();
            }
        }

        private void SymbolViewChanged(object obj)
        {
            // A payload that is not a number sets _token to 0.
            int.TryParse(obj.ToString(), out _token);

            // While a fetch runs, the new token is fetched when it ends (bw_RunWorkerCompleted).
            if (!_bw.IsBusy)
            {
                _bw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Downloads the reply as text; any exception is logged with the address and turned into
        /// "", which Getannsdata treats as a failed download.
        /// </summary>
        private static string Get(string url)
        {
            try
            {
                using (TimeoutWebClient client = new TimeoutWebClient())
                {
                    return client.DownloadString(new Uri(url));
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, url);
                return "";
            }
        }

        /// <summary>
        /// Runs on the worker thread: asks the server for the token's announcements, parses a
        /// non-empty reply into _annData1, then rebuilds and re-sorts the rows on the UI thread.
        /// </summary>
        private void Getannsdata(int token)
        {
            _mi = Symbols.Symbols.MarketID(token);
            // The query carries the ticker with each ampersand replaced by "^".
            String ticker = Symbols.Symbols.Ticker(token).Replace("&", "^");

            String data = Get(
                $"{_aurl}/dataservice/imservice.aspx?cmd=anntk&m={_mi}&l=e&t={ticker}&n=10");

            // An empty reply, a failed download, leaves _tic and _annData1 with their earlier values;
            // a "!" reply, no announcements for the symbol, empties the rows in ProcessAnnData.
            if (data.Trim() != "")
            {
                // _tic must be set before parsing, since every parsed row carries it.
                _tic = Symbols.Symbols.Ticker(token);
                ProcessAnnData(data);
            }
            // The rows that painting reads are rebuilt on the UI thread, not on the worker.
            MethodInvoker rebuild = () =>
            {
                UpdateAnnouncements();
                // Inittbl_SortColumn runs after the rebuild to sort newest first, and leaves
                // _sortOrder at 1 for later refreshes.
                Inittbl_SortColumn();
            };
            if (InvokeRequired)
                Invoke(rebuild);
            else
                rebuild();
        }

        /// <summary>
        /// Parses the reply into a new _annData1: lines split on CRLF, fields on tabs, and lines
        /// with fewer than 9 fields skipped. A line with 8 tabs yields 9 fields and is kept; one
        /// with 7 tabs is dropped.
        /// </summary>
        private void ProcessAnnData(string datas)
        {
            if (datas == null)
            {
                return;
            }
            try
            {
                // The list is replaced before the "!" and blank checks, so those replies leave it
                // empty.
                _annData1 = new List<Announcement>();
                string data = datas.Trim();
                if (data == "!" || data == "")
                {
                    return;
                }

                foreach (string line in data.Split(new[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries))
                {
                    String[] fields = line.Split('\t');

                    if (fields.Length >= 9)
                    {
                        String mName = MarketInfo.GetMarketName(_mi);
                        // Symbol-based views keep every line; other views keep only lines whose
                        // fifth field is a ticker in _tickerList.
                        if (ISSYMBOLBASED)
                        {
                            _annData1.Add(new Announcement(mName, fields[0], fields[1], fields[2], _tic, fields[3], fields[4],
                                                  fields[5], fields[6], fields[7], fields[8]));
                        }
                        else if (_tickerList.Contains(fields[4]))
                        {
                            _annData1.Add(new Announcement(mName, fields[0], fields[1], fields[2], _tic, fields[3], fields[4],
                                                  fields[5], fields[6], fields[7], fields[8]));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops parsing and leaves the lines added so far.
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Takes the event payload as the new _token and rebuilds on the UI thread, since
        /// GetTickerAnn sets the parent's title and the table.
        /// </summary>
        private void OnUpdateSymAnn(object obj)
        {
            int.TryParse(obj.ToString(), out _token);
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                    {
                        GetTickerAnn();
                    }));
            }
            else
            {
                GetTickerAnn();
            }
        }

        /// <summary>
        /// Rebuilds the symbol-based list from the shared store: each entry whose Ticker equals
        /// _token's ticker adds its store index to _pos and its sequence number to _annid and
        /// _annsData1. The rows are then sorted with Compareanns.
        /// </summary>
        private void GetTickerAnn()
        {
            _annid.Clear();
            _annsData1.Clear();
            string ticker = Symbols.Symbols.Ticker(_token);

            // The parent's title reads the caption, " - ", the market name, a dot and the symbol
            // name.
            string title = Strings.Strings.Get("SYMBOLANNOUNCEMENT") + " - ";
            title += Symbols.Symbols.MarketName(_token) + ".";
            title += Symbols.Symbols.Name(_token);
            Parent.Text = title;

            int count = Announcements.AnnCount;
            _pos.Clear();
            for (int i = 0; i < count; i++)
            {
                if (Announcements.AnnsData(i).Ticker == ticker)
                {
                    _pos.Add(i);
                    int seqno;
                    int.TryParse(Announcements.AnnsData(i).SeqNo, out seqno);

                    _annid.Add(seqno);
                    _annsData1.Add(seqno, Announcements.AnnsData(i));
                }
            }
            _st.InsertionSort(_annid, Compareanns);
            // The row count comes from _pos because _count is not updated here.
            _tbl.RowCount = _pos.Count;
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Builds the grid once per instance: the table manager is looked up by the type name,
        /// items use 8.25-point text in the default family and style, and the landing page hides
        /// the header with 20-pixel rows. The EventManager names registered here are removed in
        /// OnHandleDestroyed.
        /// </summary>
        private void InitTable()
        {
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, _col) {ItemsFont = new Font(TableDefaults.ItemsFont.Name, 8.25f, TableDefaults.ItemsFont.Style), HeaderVisible = true};
            if (_isLandingPage)
            {
                _tbl.HeaderVisible = false;
                _tbl.RowHeight = 20;
            }
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.CellClick += tbl_CellClick;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.MouseEntered += tbl_MouseEntered;
            _tbl.MouseLeaved += tbl_MouseLeaved;
            _tbl.SortColumn += tbl_SortColumn;
            _tbl.Grid.GotFocus += tbl_GridFocus;
            _tbl.AllowRowSelect = true;
            _panel1.Controls.Add(_tbl.Grid);
            ThemeChanged(null);
            _tbl.Grid.Focus();
            EventManager.Add("UpdateSymbol", UpdateSymbol);
            EventManager.Add("ThemeChanged", ThemeChanged);
            EventManager.Add("GlobalFontChanged", CustFontChanged);
        }

        /// <summary>
        /// When the grid gains focus it reselects the static RowIndex if that row exists here, else
        /// row 0, and publishes its token through tbl_RowSelectionChanged; an empty grid clears the
        /// selected token.
        /// </summary>
        private void tbl_GridFocus(object sender, EventArgs e)
        {
            if (_tbl.Grid.Rows.Count > 0)
            {
                if (RowIndex >= 0 && _tbl.Grid.Rows.Count > RowIndex)
                {
                    _tbl.Grid.Rows[RowIndex].Selected = true;
                    tbl_RowSelectionChanged(RowIndex);
                }
                else if (_tbl.Grid.Rows.Count > 0)
                {
                    _tbl.Grid.Rows[0].Selected = true;
                    tbl_RowSelectionChanged(0);
                }
                else if (RowIndex < 0)
                {
                    _tbl.selectedToken = 0;
                    LoginManager.LastTokenSelected = 0;
                }
            }
            else
            {
                _tbl.selectedToken = 0;
                LoginManager.LastTokenSelected = 0;
            }
        }

        /// <summary>
        /// Only the header label follows the theme here.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            _lblheader.ForeColor = TableDefaults.WatchlistControlTextcolor;
        }

        /// <summary>
        /// Re-applies the manager's settings, then takes family and style from the new default font
        /// while keeping 8.25 points.
        /// </summary>
        private void CustFontChanged(object obj)
        {
            _tbl.Customize(_tm);
            _tbl.ItemsFont = new Font(TableDefaults.ItemsFont.Name, 8.25f, TableDefaults.ItemsFont.Style);
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Sorts newest first after each fetch; _sortOrder stays 1, so every later sort by
        /// Compareanns also runs newest first.
        /// </summary>
        private void Inittbl_SortColumn()
        {
            _sortOrder = 1;
            _st.InsertionSort(_annid, Compareanns);
            _tbl.InvalidateTable();
        }

        /// <summary>
        /// Compares two sequence numbers by the date and time of their announcements. The key
        /// format "yyyyMMdd HH:mm" has 14 characters; a key under 13, such as an 8-digit date with
        /// an empty time giving 9, compares equal, as does any parse failure, which is logged.
        /// </summary>
        private int Compareanns(int x, int y)
        {
            try
            {
                string first = _annsData1[x].ADate + " " + _annsData1[x].ATime;
                string second = _annsData1[y].ADate + " " + _annsData1[y].ATime;
                if (first.Length < 13 || second.Length < 13)
                {
                    return 0;
                }
                DateTime dt1 = DateTime.ParseExact(first, "yyyyMMdd HH:mm", null);
                DateTime dt2 = DateTime.ParseExact(second, "yyyyMMdd HH:mm", null);
                int result = int.Parse(dt1.CompareTo(dt2).ToString());
                if (_sortOrder == 1)
                {
                    result = int.Parse(dt2.CompareTo(dt1).ToString());
                }

                return result;
            }
            catch (Exception ex)
            {
                Logs.Write(ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Header sort: stores the column id and order for Anncompare, re-sorts _annid, and clears
        /// the grid selection and published token because the rows now show other announcements.
        /// </summary>
        private void tbl_SortColumn()
        {
            Sort sort = new Sort();
            _sc = _tbl.SortColumnId;
            if (_sc == null)
            {
                return;
            }
            _so = _tbl.SortOrderColumn;

            sort.InsertionSort(_annid, Anncompare);

            _tbl.Grid.ClearSelection();
            LoginManager.LastTokenSelected = 0;
        }

        /// <summary>
        /// Publishes the token of the selected row's announcement to LoginManager.LastTokenSelected
        /// and to the table.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            int row = rowIndex;

            if (row < 0)
            {
                return;
            }
            if (_annsData1.Count <= 0 || _annsData1.Count < _r)
            {
                return;
            }
            int mid = 0;

            // In list mode grid rows run opposite to _annid: row n shows _annid[_count - n - 1].
            // With _count 5, row 0 maps to index 4 and row 4 to index 0. Symbol-based and
            // symbol-view modes use the row directly. tbl_CellClick and tbl_PaintCell use the
            // same mapping.
            int r = _issym || ISSYMBOLBASED ? row : _count - row - 1;
            RowIndex = row;

            // A blank landing-page row beyond _count maps below 0 and selects no announcement.
            if (r < 0)
            {
                LoginManager.LastTokenSelected = 0;
                return;
            }

            // An MID of "NSE" gives market 1 and "BSE" market 2; any other leaves 0.
            switch (_annsData1[_annid[r]].MID)
            {
                case "NSE":
                    mid = 1;
                    break;
                case "BSE":
                    mid = 2;
                    break;
            }
            if (_tbl.Grid.Rows.Count > rowIndex)
            {
                _tbl.Grid.Rows[rowIndex].Selected = true;
            }
            // The EQ series is tried first, then BE; the token stays 0 when neither is found.
            var tok = Symbols.Symbols.Token(mid, _annsData1[_annid[r]].Ticker, "EQ");
            if (tok == 0)
            {
                tok = Symbols.Symbols.Token(mid, _annsData1[_annid[r]].Ticker, "BE");
            }
            if (rowIndex >= 0)
            {
                _tbl.ClearSelection(_tbl);
            }
            LoginManager.LastTokenSelected = tok;
            _tbl.selectedToken = tok;
        }

        /// <summary>
        /// Opens the detailed quote window for the row's EQ token, provided the feature is
        /// accepted.
        /// </summary>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0) return;
            // The row maps to an announcement as in tbl_RowSelectionChanged.
            int r = _issym || ISSYMBOLBASED ? rowIndex : _count - rowIndex - 1;
            if (r < 0) return;
            int mid = 0;
            switch (_annsData1[_annid[r]].MID)
            {
                case "NSE":
                    mid = 1;
                    break;
                case "BSE":
                    mid = 2;
                    break;
            }
            int tok = Symbols.Symbols.Token(mid, _annsData1[_annid[r]].Ticker, "EQ");

            if (!FeatureMaster.Accepted("DETAILEDQUOTE")) return;
            WorkSpace.Manager.Create("FrmCTXDetailedView", tok, WindowsBound.Get("FrmCTXDetailedView"));
        }

        /// <summary>
        /// A hand cursor over the headline column marks the cells that tbl_CellClick opens.
        /// </summary>
        private void tbl_MouseEntered(int rowIndex, int colIndex)
        {
            _tbl.Grid.Cursor = colIndex == 4 ? Cursors.Hand : Cursors.Default;
        }

        /// <summary>
        /// Compares two sequence numbers on the column in _sc, with culture-aware string comparison
        /// for the text columns. The time column is parsed as in Compareanns but without its length
        /// check, and an unknown column id compares two empty strings, giving 0.
        /// </summary>
        private int Anncompare(int x, int y)
        {
            string first = "";
            string second = "";

            switch (_sc)
            {
                case "Exchange":
                    first = _annsData1[x].MID;
                    second = _annsData1[y].MID;
                    break;
                case "TICKER":
                    first = _annsData1[x].Ticker;
                    second = _annsData1[y].Ticker;
                    break;
                case "SYMBOL_HEADLINE":
                    first = _annsData1[x].HeadLine;
                    second = _annsData1[y].HeadLine;
                    break;
                case "SYMBOL_TIME":
                    string firstTime, secondTime;
                    firstTime = _annsData1[x].ADate + " " + _annsData1[x].ATime;
                    secondTime = _annsData1[y].ADate + " " + _annsData1[y].ATime;
                    DateTime dt1 = DateTime.ParseExact(firstTime, "yyyyMMdd HH:mm", null);
                    DateTime dt2 = DateTime.ParseExact(secondTime, "yyyyMMdd HH:mm", null);
                    // _so at 0 or above puts newer announcements first.
                    return int.Parse(_so >= 0 ? dt2.CompareTo(dt1).ToString() : dt1.CompareTo(dt2).ToString());
            }
            if (_so >= 0)
            {
                return second.CompareTo(first);
            }
            return first.CompareTo(second);
        }

        private void tbl_MouseLeaved(int rowIndex, int colIndex)
        {
            _tbl.Grid.Cursor = colIndex == 4 ? Cursors.Hand : Cursors.Default;
        }

        /// <summary>
        /// Opens the headline's link for clicks on column 4. The row maps to an announcement as in
        /// tbl_RowSelectionChanged, and the index is kept in tmpr to mark it as clicked.
        /// </summary>
        private void tbl_CellClick(int rowIndex, int columnIndex, string columnId)
        {
            if (columnIndex != 4)
            {
                return;
            }
            var row = rowIndex;
            string url = "";

            if (row < 0)
            {
                return;
            }
            int tmpr = 0;
            if (!_issym)
            {
                if (ISSYMBOLBASED)
                {
                    url = _annsData1[_annid[row]].RSSLink;
                    tmpr = row;
                }
                else
                {
                    int r = _count - row - 1;
                    url = _annsData1[_annid[r]].RSSLink;
                    tmpr = r;
                }
            }
            if (_issym)
            {
                url = _annsData1[_annid[row]].RSSLink;
                tmpr = row;
            }

            try
            {
                // Only absolute http or https links are opened; other schemes are logged and
                // skipped, and text that is no absolute address throws in the Uri constructor and
                // is logged below.
                Uri link = new Uri(url);
                if (link.Scheme != Uri.UriSchemeHttp && link.Scheme != Uri.UriSchemeHttps)
                {
                    Logs.Write(url);
                    return;
                }
                System.Diagnostics.Process.Start(link.ToString());
                // The sequence number joins the static Clickedlist once, and the repaint shows the
                // headline in its clicked style.
                if (!Clickedlist.Contains(_annid[tmpr]))
                {
                    Clickedlist.Add(_annid[tmpr]);
                    _tbl.InvalidateTable();
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Opens the table manager's column customization.
        /// </summary>
        private void OnCustomizeClick(object sender, EventArgs e)
        {
            _tm.CustomizeTable();
        }

        /// <summary>
        /// Supplies each cell's text and colours. The row maps to _r, reversed in list mode, and
        /// cells past the data are left blank by returning without a value.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            string value = "";

            if (_count == 0 && _pos.Count == 0)
            {
                return;
            }

            if (!_issym)
            {
                if (ISSYMBOLBASED)
                {
                    _r = e.Row;
                }
                else
                {
                    // With _count 3 on a 5-row landing page, rows 3 and 4 give -1 and -2 and stay
                    // blank.
                    _r = _count - e.Row - 1;
                }
                if (_r < 0)
                {
                    return;
                }
            }
            if (_issym)
            {
                if (e.Row > _count)
                {
                    return;
                }
                _r = e.Row;
            }
            switch (e.ID)
            {
                case "Exchange":
                    value = _annsData1[_annid[_r]].MID;
                    break;
                case "TICKER":
                    value = _annsData1[_annid[_r]].Ticker;
                    break;
                case "SYMBOL_TPRICE":
                    // Any MID other than "NSE" is priced as market 2.
                    int mid = (_annsData1[_annid[_r]].MID == "NSE") ? 1 : 2;
                    _tok = Symbols.Symbols.Token(mid, _annsData1[_annid[_r]].Ticker, "EQ");
                    value = Data.Symbol.Value(_tok, "SYMBOL_TPRICE");
                    string tick = Data.Symbol.Value(_tok, "SYMBOL_TICK");
                    // Tick "+" shows ▲ in green, "-" shows ▼ in red, anything else uses white on
                    // theme 0 and black on the others.
                    switch (tick)
                    {
                        case "+":
                            value = "▲ " + value;
                            e.TextColor = Color.Green;
                            break;
                        case "-":
                            value = "▼ " + value;
                            e.TextColor = Color.Red;
                            break;
                        default:
                            e.TextColor = Themes.CurrentThemeId() == 0 ? Color.White : Color.Black;
                            break;
                    }
                    break;
                case "SYMBOL_TIME":
                    string adate = _annsData1[_annid[_r]].ADate;
                    // An 8-character "yyyyMMdd" date is shown as "dd-MM-yyyy", everything from the
                    // seventh character becoming the day; shorter text is shown as received.
                    if (adate.Length > 7)
                    {
                        string year = adate.Substring(0, 4);
                        string month = adate.Substring(4, 2);
                        string day = adate.Substring(6);
                        adate = day + "-" + month + "-" + year;
                    }
                    value = adate + " " + _annsData1[_annid[_r]].ATime;
                    break;
                case "SYMBOL_HEADLINE":
                    value = _annsData1[_annid[_r]].HeadLine;
                    // Theme 1 draws headlines pure blue, other themes a muted blue; an opened
                    // headline overrides both.
                    if (Themes.CurrentThemeId() == 1)
                    {
                        e.TextColor = Color.FromArgb(0, 0, 255);
                    }
                    else
                    {
                        e.TextColor = Color.FromArgb(54, 131, 165);
                    }
                    if (Clickedlist.Contains(int.Parse(_annsData1[_annid[_r]].SeqNo)))
                    {
                        e.TextRegular = true;
                        e.TextColor = Color.SaddleBrown;
                    }
                    break;
            }

            e.CellValue = value;
        }

        /// <summary>
        /// Store updates may arrive off the UI thread, so the rebuild is marshalled onto it.
        /// </summary>
        private void OnUpdateAnnouncements(object obj)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                    {
                        UpdateAnnouncements();
                    }));
            }
            else
            {
                UpdateAnnouncements();
            }
        }

        /// <summary>
        /// A symbol update only repaints, so price cells show the latest value and tick.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                    {
                        _tbl.InvalidateTable();
                    }));
            }
            else
            {
                _tbl.InvalidateTable();
            }
        }

        /// <summary>
        /// Rebuilds _annid and _annsData1 from the shared store, or from _annData1 when _issym is
        /// set, and sets the row count. Unfiltered, every entry is kept; filtered, an entry is kept
        /// when its ticker is in _tickerList and its MID equals the selected exchange text, or, in
        /// list mode with "Watch List" selected, on ticker alone. Each kept entry gets its token
        /// from the EQ, BE and BZ series in that order. With 8 entries and 3 matching, _count and
        /// the row count become 3.
        /// </summary>
        private void UpdateAnnouncements()
        {
            _annid.Clear();
            _annsData1.Clear();
            AnnTokens.Clear();

            if (!_issym)
            {
                // In _issym mode before any fetch, _count keeps its earlier value.
                _count = Announcements.AnnCount;
            }
            else if (_issym && _annData1 != null)
            {
                _count = _annData1.Count;
            }

            for (int i = 0; i < _count; i++)
            {
                if (_issym)
                {
                    // With the filter on, an empty ticker list keeps nothing.
                    if ((!_isfilter) || (_tickerList.Count != 0 && _tickerList != null))
                    {
                        if ((_annData1 != null && _annData1[i] != null) &&
                            (_tickerList.Contains(_annData1[i].Ticker) && _isfilter &&
                             _annData1[i].MID == _cboxcg.SelectedItem.ToString()))
                        {
                            int seqno;
                            int.TryParse(_annData1[i].SeqNo, out seqno);


                            int mid = MarketInfo.GetMarketID(_annData1[i].MID);
                            Int32 ct = Symbols.Symbols.Token(mid, _annData1[i].Ticker,
                                                             "EQ");
                            if (ct == 0)
                                ct = Symbols.Symbols.Token(mid, _annData1[i].Ticker,
                                                           "BE");
                            if (ct == 0)
                                ct = Symbols.Symbols.Token(mid, _annData1[i].Ticker,
                                                           "BZ");
                            _annData1[i].token = ct;
                            if (!AnnTokens.Contains(ct)) AnnTokens.Add(ct);


                            _annid.Add(seqno);
                            _annsData1.Add(seqno, _annData1[i]);
                        }
                        else if (!_isfilter &&
                                 ((_annData1 != null && _annData1[i] != null)))
                        {
                            int seqno;
                            int.TryParse(_annData1[i].SeqNo, out seqno);

                            int mid = MarketInfo.GetMarketID(_annData1[i].MID);
                            Int32 ct = Symbols.Symbols.Token(mid, _annData1[i].Ticker,
                                                             "EQ");
                            if (ct == 0)
                                ct = Symbols.Symbols.Token(mid, _annData1[i].Ticker,
                                                           "BE");
                            if (ct == 0)
                                ct = Symbols.Symbols.Token(mid, _annData1[i].Ticker,
                                                           "BZ");
                            _annData1[i].token = ct;
                            if (!AnnTokens.Contains(ct)) AnnTokens.Add(ct);

                            _annid.Add(seqno);
                            _annsData1.Add(seqno, _annData1[i]);
                        }
                    }
                }
                else
                {
                    // Filtered list mode: ticker and exchange text must both match.
                    if ((_tickerList.Contains(Announcements.AnnsData(i).Ticker) && _isfilter &&
                         Announcements.AnnsData(i).MID == _cboxcg.SelectedItem.ToString()))
                    {
                        int seqno;
                        int.TryParse(Announcements.AnnsData(i).SeqNo, out seqno);

                        int mid = MarketInfo.GetMarketID(Announcements.AnnsData(i).MID);
                        Int32 ct = Symbols.Symbols.Token(mid, Announcements.AnnsData(i).Ticker,
                                                         "EQ");
                        if (ct == 0)
                            ct = Symbols.Symbols.Token(mid, Announcements.AnnsData(i).Ticker, "BE");
                        if (ct == 0)
                            ct = Symbols.Symbols.Token(mid, Announcements.AnnsData(i).Ticker, "BZ");
                        Announcements.AnnsData(i).token = ct;
                        if (!AnnTokens.Contains(ct)) AnnTokens.Add(ct);

                        _annid.Add(seqno);
                        _annsData1.Add(seqno, Announcements.AnnsData(i));
                    }
                    else if (!_isfilter)
                    {
                        int seqno;
                        int.TryParse(Announcements.AnnsData(i).SeqNo, out seqno);

                        int mid = MarketInfo.GetMarketID(Announcements.AnnsData(i).MID);
                        Int32 ct = Symbols.Symbols.Token(mid, Announcements.AnnsData(i).Ticker,
                                                         "EQ");
                        if (ct == 0)
                            ct = Symbols.Symbols.Token(mid, Announcements.AnnsData(i).Ticker, "BE");
                        if (ct == 0)
                            ct = Symbols.Symbols.Token(mid, Announcements.AnnsData(i).Ticker, "BZ");
                        Announcements.AnnsData(i).token = ct;
                        if (!AnnTokens.Contains(ct)) AnnTokens.Add(ct);

                        _annid.Add(seqno);
                        _annsData1.Add(seqno, Announcements.AnnsData(i));
                    }
                    else if (_isfilter && _cboxcg.SelectedItem.ToString() == "Watch List" &&
                             _tickerList.Contains(Announcements.AnnsData(i).Ticker))
                    {
                        int seqno;
                        int.TryParse(Announcements.AnnsData(i).SeqNo, out seqno);
                        int mid = MarketInfo.GetMarketID(Announcements.AnnsData(i).MID);
                        Int32 ct = Symbols.Symbols.Token(mid, Announcements.AnnsData(i).Ticker,
                                                         "EQ");
                        if (ct == 0)
                            ct = Symbols.Symbols.Token(mid, Announcements.AnnsData(i).Ticker, "BE");
                        if (ct == 0)
                            ct = Symbols.Symbols.Token(mid, Announcements.AnnsData(i).Ticker, "BZ");
                        Announcements.AnnsData(i).token = ct;

                        if (!AnnTokens.Contains(ct)) AnnTokens.Add(ct);
                        _annid.Add(seqno);
                        _annsData1.Add(seqno, Announcements.AnnsData(i));
                    }
                }
            }

            // _count becomes the number of kept entries, the bound of every row mapping.
            if (_annsData1 != null || _annsData1.Count == 0)
            {
                _count = _annsData1.Count;
            }

            if (AnnTokens.Count > 0)
            {
                // Under on-demand subscription, the current tokens are added and those of the
                // refresh before released, whatever their count, and a copy is kept in _oldTokens
                // so a later refresh can release them. Uses are counted, so a token still shown
                // stays subscribed.
                if (LoginManager.IsOnDemandSubscribe)
                {
                    Data.DataParseSnap.AddOnDemandFnOTokens(AnnTokens);
                    if (_oldTokens != null && _oldTokens.Count > 0)
                    {
                        BList.RemoveTradeFnOToken(_oldTokens);
                    }
                    _oldTokens = AnnTokens.ToList();
                }
            }

            // Sorted by _sortOrder; in list mode the reversed mapping shows the last element at
            // the top.
            _st.InsertionSort(_annid, Compareanns);
            // A call from another thread has the table updates marshalled to the UI thread.
            if (InvokeRequired)
                Invoke(new MethodInvoker(() =>
                                             {
                                                 // The landing page always shows 5 rows; rows beyond
                                                 // _count stay blank.
                                                 _tbl.RowCount = _isLandingPage ? 5 : _count;
                                                 _tbl.InvalidateTable();
                                                 _tbl.Grid.Focus();
                                             }));
            else
            {
                _tbl.RowCount = _isLandingPage ? 5 : _count;
                _tbl.InvalidateTable();
                _tbl.Grid.Focus();
            }
            
        }

        /// <summary>
        /// Records one use of the "ANN" feature each time the control loads.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Logs.WriteFeatureCount("ANN");
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Releases the live-price tokens this view subscribed and unregisters every event name,
            // so EventManager stops calling into a destroyed control.
            if (_tbl != null)
            {
                _tbl.RemoveTableList(_tbl);
            }
            BList.RemoveTradeFnOToken(_oldTokens);
            BList.RemoveTradeFnOToken(_idxTokens);


            EventManager.Remove("SymbolViewChanged", SymbolViewChanged);
            EventManager.Remove("DetWspaceSymbolViewChanged", SymbolViewChanged);
            EventManager.Remove("UpdateAnnouncements", OnUpdateAnnouncements);
            EventManager.Remove("UpdateSymAnn", OnUpdateSymAnn);
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            EventManager.Remove("ThemeChanged", ThemeChanged);
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            base.OnHandleDestroyed(e);
        }
        /// <summary>
        /// The tokens this view's most recent refresh subscribed, released by its next refresh and
        /// when its handle is destroyed.
        /// </summary>
        private List<int> _oldTokens = new List<int>();
    }
}
