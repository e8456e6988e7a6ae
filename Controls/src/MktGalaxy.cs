/*
 * Builds a "galaxy" of stock tickers for the chosen market and index, sector or watchlist. Each
 * symbol gets a score summed from MktGalaxyWeightage weights for conditions such as 52-week
 * breaks, gainer and loser lists, level-2 resistance or support breaches, announcements and volume
 * or turnover ranks, and each scoring symbol is drawn as a label whose font grows with its score.
 * Picking an exchange in cboXch fills cboIndex and rebuilds the ranked lists from the history file
 * and live values, while picking in cboIndex fills _token and calls Process. A background thread
 * also calls Process through Invoke once a minute until the handle is destroyed. The per-token
 * Get* checks share _score and _galaxyData, so they only work inside Process, after the token's
 * entry is added and _score is reset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Anns;
using AppLogs;
using Core;
using ExData;
using Symbols;
using WL;
using Timer = System.Windows.Forms.Timer;
using System.Xml.Linq;

namespace Controls
{
    public partial class MktGalaxy : UserControl
    {
        /// <summary>
        /// Market ID of the selected exchange, set only when cboXch picks a broker market; used for
        /// index lists, the history file name and the cash token lookups.
        /// </summary>
        private int _mid;
        /// <summary>
        /// Folder holding the per-market history files read by GetTopStockHistValue.
        /// </summary>
        private readonly string _path = LoginManager.AllUsersPath + "\\Data\\";
        /// <summary>
        /// Running score of the token Process is evaluating; each Get* check adds its weight here,
        /// and Process resets it to 0 per token.
        /// </summary>
        private int _score;
        /// <summary>
        /// Loop flag for Run; OnHandleDestroyed clears it so the thread exits after its current
        /// sleep.
        /// </summary>
        private bool _proceed = true;
        /// <summary>
        /// Cap on every ranked list and on the history rows read, and the score above which
        /// ProcessData uses its largest font.
        /// </summary>
        private const int MaxItem = 20;
        /// <summary>
        /// Tokens mapped to "NIFTY 500", filled only when the selected market is named NSE.
        /// </summary>
        private List<int> _cashToken;
        /// <summary>
        /// Tokens currently shown; refilled by cboIndex_SelectedIndexChanged and walked by Process.
        /// </summary>
        private List<int> _token;
        /// <summary>
        /// Gainers and losers by SYMBOL_CHANGEPC, at most MaxItem each, built by GetTopGainerLoser.
        /// </summary>
        private List<int> _tG;
        private List<int> _tL;
        /// <summary>
        /// Unusual volume, top volume and top turnover tokens, built in CashProcess and trimmed to
        /// MaxItem by the matching Get* ranking method.
        /// </summary>
        private List<int> _uVol;
        private List<int> _tVol;
        private List<int> _tTo;
        /// <summary>
        /// Flags, colour channels and score per token for the current view; cleared at the start of
        /// every Process and read by ProcessData and the tooltip handler.
        /// </summary>
        private Dictionary<int, MktGalaxyData> _galaxyData;

        /// <summary>
        /// Ticker names of weekly, monthly and yearly gainers and losers, taken from field 1 of the
        /// history file rows.
        /// </summary>
        private List<string> _wg;
        private List<string> _wl;
        private List<string> _m1G;
        private List<string> _m1L;
        private List<string> _y1G;
        private List<string> _y1L;
        /// <summary>
        /// Serializes AllProcess calls made from the background thread.
        /// </summary>
        private readonly object _locker = new object();
        /// <summary>
        /// Comparer whose FieldId GetTopGainerLoser sets to SYMBOL_CHANGEPC before sorting.
        /// </summary>
        private CompareTopStocks _cmp;
        private Sorter _st;
        /// <summary>
        /// Builds each label's context menu; the hovered label's token is stored in its
        /// selectedToken.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// One tooltip shared by all labels; Process clears each label's entry before disposing it.
        /// </summary>
        private readonly ToolTip _tt = new ToolTip();
        /// <summary>
        /// Refresh thread, created in Init but only started in OnLoad.
        /// </summary>
        private Thread _t;
        /// <summary>
        /// Selected index of cboXch; values below GetBrokerMktCount are markets, and the value
        /// equal to it is the watchlist entry.
        /// </summary>
        private int _xi;
        /// <summary>
        /// Flips between 0 and 1 for each label added, so neighbouring labels alternate Top and
        /// Bottom anchors and sit staggered in the flow.
        /// </summary>
        private int _alterrow;

        #region Constructor Destructor

        /// <summary>
        /// Order matters: InitializeComponent creates pnlImage and the combos that LoadXl and
        /// LoadCombo fill, and Init creates the lists and thread before OnLoad starts it.
        /// </summary>
        public MktGalaxy()
        {
            InitializeComponent();
            LoadXl();
            Init();
            LoadCombo();
        }

        /// <summary>
        /// One entry per broker market in broker order, then the watchlist entry last, so its index
        /// equals GetBrokerMktCount.
        /// </summary>
        private void LoadCombo()
        {
            cboXch.Items.Clear();
            for (int i = 0; i < UC.GetBrokerMktCount(); ++i)
            {
                cboXch.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }
            cboXch.Items.Add(Strings.Strings.Get("WATCHLIST"));
        }

        /// <summary>
        /// Every list and dictionary is created empty here; the thread is created but not started.
        /// </summary>
        private void Init()
        {
            _cashToken = new List<int>();
            _token = new List<int>();
            _tG = new List<int>();
            _tL = new List<int>();
            _uVol = new List<int>();
            _tVol = new List<int>();
            _tTo = new List<int>();
            _galaxyData = new Dictionary<int, MktGalaxyData>();
            _wg = new List<string>();
            _m1G = new List<string>();
            _y1G = new List<string>();
            _wl = new List<string>();
            _m1L = new List<string>();
            _y1L = new List<string>();
            _cmp = new CompareTopStocks();
            _st = new Sorter();
            _t = new Thread(Run) { IsBackground = true, Name = "Market Galaxy Thread" };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The default exchange is applied only when that index exists; setting SelectedIndex
            // raises cboXch_SelectedIndexChanged, which loads lists and tokens synchronously.
            if (cboXch.Items.Count > LoginManager.SetDefaultExchangeID)
                cboXch.SelectedIndex = LoginManager.SetDefaultExchangeID;
            // The thread starts after that selection, so its first pass, which runs at once,
            // already sees the chosen market.
            _t.Start();
            Logs.WriteFeatureCount("MKTGALAXY");
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Run checks this flag only after its sleep ends; the thread is a background thread,
            // so it does not keep the process alive meanwhile.
            _proceed = false;
            base.OnHandleDestroyed(e);
        }
        #endregion

        /// <summary>
        /// Recomputes every 60000 ms, that is once a minute, with the first pass immediately on
        /// start.
        /// </summary>
        private void Run()
        {
            while (_proceed)
            {
                AllProcess();
                Thread.Sleep(60000);
            }
        }

        /// <summary>
        /// Puts a single edit button on a transparent, gripless toolstrip inside the 25-pixel
        /// pnlImage cell of the header row.
        /// </summary>
        private void LoadXl()
        {
            ToolStrip tsIcon = new ToolStrip();
            var tsbAdd = new ToolStripButton(Images.Images.Get("EDIT"))
            {
                ToolTipText = Strings.Strings.Get("EDITSCORE")
            };
            tsbAdd.Click += OnCopyExcel;
            tsIcon.Items.Add(tsbAdd);
            tsIcon.BackColor = Color.Transparent;
            tsIcon.GripStyle = ToolStripGripStyle.Hidden;
            tsIcon.Cursor = Cursors.Hand;
            pnlImage.Controls.Add(tsIcon);
        }

        /// <summary>
        /// Opens the score editor modally and reruns Process only on OK, so changed weights take
        /// effect at once; any other result leaves the view as it is.
        /// </summary>
        private void OnCopyExcel(object sender, EventArgs e)
        {
            var scoreEdit = new ScoreEdit();
            if (scoreEdit.ShowDialog() == DialogResult.OK)
            {
                Process();
            }
        }

        private void AllProcess()
        {
            // Process touches controls, so from the background thread it is marshalled to the UI
            // thread; Invoke blocks until it finishes, and the lock is held throughout.
            lock (_locker)
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(
                               () =>
                               {
                                   Process();
                               }));
                    return;
                }
                Process();
            }
        }

        /// <summary>
        /// Loads everything a newly picked exchange needs: cboIndex items, the history-based lists
        /// and the live volume rankings, then a cboIndex selection that triggers Process.
        /// </summary>
        private void cboXch_SelectedIndexChanged(object sender, EventArgs e)
        {
            _xi = cboXch.SelectedIndex;
            if (_xi >= 0 && _xi < UC.GetBrokerMktCount())
            {
                _mid = UC.GetBrokerMktID(_xi);
                // For an inactive market a message is shown and the handler stops, leaving
                // cboIndex, the lists and the view unchanged.
                if (!UC.IsActiveMarket(_mid))
                {
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + UC.GetMarketName(_mid) + " " + Strings.Strings.Get("XCH"));
                    return;
                }
                if (UC.IsActiveMarket(_mid))
                {
                    Populatesectors(_mid);
                }
            }
            else if (_xi >= UC.GetBrokerMktCount())
            {
                // Watchlist entry: cboIndex lists the watchlist names, and _mid keeps the
                // previously selected market.
                cboIndex.Items.Clear();
                cboIndex.Items.AddRange(WList.GetWL());
            }
            // cashToken stays empty unless the market name is NSE; CashProcess then empties the
            // volume and turnover lists but leaves _tG and _tL as they were, because
            // GetTopGainerLoser returns early on an empty list.
            List<int> cashToken = new List<int>();
            switch (UC.GetMarketName(_mid))
            {
                case nameof(Exchange.NSE):
                    _cashToken = SIMap.MappedTokensList(_mid, "NIFTY 500");
                    // With no "NIFTY 500" mapping the handler stops here, before the history lists
                    // are reloaded and before any cboIndex selection.
                    if (_cashToken == null)
                        return;
                    cashToken.AddRange(_cashToken);
                    break;
            }
            // History lists and live rankings are rebuilt before the selection below, so the
            // Process it triggers scores against current lists.
            GetTopStockHistValue();
            CashProcess(cashToken);
            // Setting SelectedIndex raises cboIndex_SelectedIndexChanged only if the value differs
            // from the current selection.
            if (cboIndex.Items.Count > 0) cboIndex.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds cboIndex in this order: "All Markets", then main indices ("M"), then "Underlying
        /// FnO Scrips", a separator, and sorted sectors ("SR"). An entry is added only if its token
        /// list is non-null and no larger than FeatureMaster.TotalSymbol; with a limit of 200, an
        /// index mapping 500 tokens is left out.
        /// </summary>
        private void Populatesectors(int m)
        {
            if (cboIndex == null) return;
            cboIndex.Items.Clear();
            string[] indices = SIMap.Indices(m, "M");
            string[] sectors = SIMap.Indices(m, "SR");
            if (indices != null && indices.Length > 0)
            {
                List<int> ltn = Symbols.Symbols.CashTokens(m);
                if (ltn != null && ltn.Count <= FeatureMaster.TotalSymbol)
                    cboIndex.Items.Add("All Markets");

                var filterIndexes = indices.Select(index => new
                                                     {
                                                         index,
                                                         idxTokens = SIMap.MappedTokensList(m, index)
                                                     }).Where(a => a.idxTokens != null && a.idxTokens.Count <= FeatureMaster.TotalSymbol)
                    .Select(a => a.index);
                //search, filter and select only the names of indexes whose count is equal or smaller to total results

                foreach (var idx in filterIndexes)
                    cboIndex.Items.Add(idx);

                // Reads _mid, which cboXch_SelectedIndexChanged has just set to the same market as
                // m.
                ltn = Symbols.Symbols.CashInFO(_mid);
                if (ltn != null && ltn.Count <= FeatureMaster.TotalSymbol)
                    cboIndex.Items.Add("Underlying FnO Scrips");
            }
            if (sectors != null && sectors.Length > 0)
            {
                Array.Sort(sectors);
                // The separator goes in only when more than one entry is above it;
                // cboIndex_SelectedIndexChanged moves the selection off it if it is picked.
                if (cboIndex.Items.Count > 1)
                    cboIndex.Items.Add("__________________________");

                var filterSectors = sectors.Select(index => new
                {
                    index,
                    idxTokens = SIMap.MappedTokensList(m, index)
                }).Where(a => a.idxTokens != null && a.idxTokens.Count <= FeatureMaster.TotalSymbol)
                    .Select(a => a.index);

                foreach (var sec in filterSectors)
                    cboIndex.Items.Add(sec);
            }
            // Each change of SelectedIndex raises cboIndex_SelectedIndexChanged; IndexOf gives -1
            // when the named entry is missing, which leaves nothing selected.
            if (cboIndex.Items.Count > 0)
                switch (UC.GetMarketName(m))
                {
                    case nameof(Exchange.NSE):
                        cboIndex.SelectedIndex = cboIndex.Items.IndexOf("Underlying FnO Scrips");
                        break;
                    case nameof(Exchange.BSE):
                        cboIndex.SelectedIndex = cboIndex.Items.IndexOf("SENSEX");
                        if (cboIndex.SelectedIndex == -1)
                            cboIndex.SelectedIndex = cboIndex.Items.IndexOf("SENSEX");
                        break;
                    default:
                        cboIndex.SelectedIndex = 0;
                        break;
                }
        }

        /// <summary>
        /// Fills cboIndex with the market's "M" indices followed by its "S" sectors, unfiltered;
        /// with no main indices it stops with the combo empty.
        /// </summary>
        private void LoadIndex()
        {
            cboIndex.Items.Clear();
            string[] indices = SIMap.Indices(_mid, "M");
            if (indices == null || indices.Length == 0) return;
            cboIndex.Items.AddRange(indices);

            string[] sectors = SIMap.Indices(_mid, "S");
            if (sectors == null) return;
            if (cboIndex != null && sectors.Length > 0)
            {
                foreach (string sec in sectors)
                    cboIndex.Items.Add(sec);
            }
        }

        /// <summary>
        /// Maps the chosen entry to tokens: the two fixed names go to Symbols lookups, other market
        /// entries to the SIMap index mapping, and watchlist names to WList items. A null result
        /// leaves _token empty, so Process draws nothing.
        /// </summary>
        private void cboIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selecteditem = cboIndex.SelectedItem.ToString();
            // Picking the separator moves the selection one entry up, which raises this handler
            // again for that entry.
            if (selecteditem.StartsWith("____"))
            {
                cboIndex.SelectedIndex = cboIndex.SelectedIndex - 1;
                return;
            }
            List<int> tokens = new List<int>();
            if (_xi >= 0 && _xi < UC.GetBrokerMktCount())
            {
                if (selecteditem == "All Markets")
                    tokens = Symbols.Symbols.CashTokens(_mid);
                else if (selecteditem == "Underlying FnO Scrips")
                    tokens = Symbols.Symbols.CashInFOwithIndex(_mid);
                else
                    tokens = SIMap.MappedTokensList(_mid, selecteditem);
            }
            else if (_xi >= UC.GetBrokerMktCount())
                tokens = WList.GetWLItems(selecteditem);
            // Tokens are copied into the control's own _token list rather than holding the
            // returned list.
            _token.Clear();
            if (tokens != null)
            {
                foreach (int tok in tokens)
                {
                    _token.Add(tok);
                }
            }
            Process();
        }

        /// <summary>
        /// Rebuilds the whole galaxy from _token: clears old data and labels, then scores each
        /// token and adds a label for those that qualify. Errors are logged under "Market Galaxy"
        /// and the view keeps whatever labels were added before the failure.
        /// </summary>
        private void Process()
        {
            if (_token == null) return;
            try
            {
                _galaxyData.Clear();
                // The labels are captured before Controls.Clear so each can then be disposed along
                // with the menu and font that ProcessData created for it.
                var oldLabels = flowLayoutPanel2.Controls.OfType<Label>().ToList();
                flowLayoutPanel2.Controls.Clear();
                foreach (Label old in oldLabels)
                {
                    Font oldFont = old.Font;
                    ContextMenuStrip oldMenu = old.ContextMenuStrip;
                    // Clearing the tooltip and menu first leaves _tt and the label with no
                    // references to each other before disposal.
                    _tt.SetToolTip(old, null);
                    old.ContextMenuStrip = null;
                    old.Dispose();
                    if (oldMenu != null) oldMenu.Dispose();
                    if (oldFont != null) oldFont.Dispose();
                }
                foreach (int tok in _token)
                {
                    // Each check below adds its weight to _score. For example, with weights h52 =
                    // 5 and ann = 2, a token above its 52-week high that has an announcement
                    // scores 7 and gets the 14-point font.
                    _score = 0;
                    if (_galaxyData.ContainsKey(tok))
                        return;
                    _galaxyData.Add(tok, new MktGalaxyData());
                    Get52WkHighLow(tok);
                    GetTopGainLoss(tok);
                    GetResSupLevel2(tok);
                    GetWkGainLoss(tok);
                    GetMonth1GainLoss(tok);
                    GetYear1GainLoss(tok);
                    GetAnnouncement(tok);
                    GetUVol(tok);
                    GetTVol(tok);
                    GetTo(tok);
                    // Tokens that score nothing lose their entry, so the tooltip handler and
                    // ProcessData only see scoring tokens.
                    if (_score <= 0)
                    {
                        if (_galaxyData.ContainsKey(tok))
                            _galaxyData.Remove(tok);
                        continue;
                    }
                    if (_galaxyData.ContainsKey(tok))
                        _galaxyData[tok].score = _score;
                    ProcessData(tok);
                }
                flowLayoutPanel2.Invalidate();
            }
            catch (Exception e)
            {
                Logs.Write(e, "Market Galaxy");
            }
        }

        /// <summary>
        /// Creates one clickable label per scored token. When red or green is 255, the colour comes
        /// from the three channels; otherwise, for instance with only blue set by an announcement
        /// or volume check, it is yellow (255, 255, 0).
        /// </summary>
        private void ProcessData(int tok)
        {
            if (!_galaxyData.ContainsKey(tok)) return;
            var lblSym = new Label
            {
                AutoSize = true,
                Cursor = Cursors.Hand,
                Margin = new Padding(15, 5, 0, 0),
                Tag = tok
            };
            switch (_alterrow)
            {
                case 0:
                    _alterrow = 1;
                    lblSym.Anchor = AnchorStyles.Top;
                    break;
                case 1:
                    _alterrow = 0;
                    lblSym.Anchor = AnchorStyles.Bottom;
                    break;
            }
            lblSym.MouseEnter += lblSym_MouseEnter;
            lblSym.Click += lblSym_Click;
            lblSym.ContextMenuStrip = _cMenuSym.MkMenu(true);
            if ((_galaxyData[tok].red == 255) || (_galaxyData[tok].green == 255))
            {
                lblSym.ForeColor = Color.FromArgb(_galaxyData[tok].red, _galaxyData[tok].green, _galaxyData[tok].blue);
            }
            else
            {
                lblSym.ForeColor = Color.FromArgb(255, 255, 0);
            }
            // Font tiers by score: above 20 gives 26 pt, 16–20 gives 22, 11–15 gives 18, 6–10
            // gives 14, 4–5 gives 10, and below 4 the label is not added. A score of 12 gives 18
            // pt.
            int ticksize = _galaxyData[tok].score;
            if (ticksize > MaxItem)
                lblSym.Font = new Font("Arial", 26, FontStyle.Bold);
            else if (ticksize >= 16 && ticksize <= MaxItem)
                lblSym.Font = new Font("Arial", 22, FontStyle.Bold);
            else if (ticksize >= 11 && ticksize <= 15)
                lblSym.Font = new Font("Arial", 18, FontStyle.Bold);
            else if (ticksize >= 6 && ticksize <= 10)
                lblSym.Font = new Font("Arial", 14, FontStyle.Bold);
            else if (ticksize >= 4)
                lblSym.Font = new Font("Arial", 10, FontStyle.Bold);
            else
                return;
            lblSym.Text = Symbols.Symbols.Ticker(tok);
            flowLayoutPanel2.Controls.Add(lblSym);
        }

        /// <summary>
        /// The token is read back from Tag and stays 0 if the sender is not a Label; the detailed
        /// view opens only when the "DETAILEDQUOTE" feature is accepted.
        /// </summary>
        private void lblSym_Click(object sender, EventArgs e)
        {
            var lb = sender as Label;
            int tok = 0;
            if (lb != null)
                int.TryParse(lb.Tag.ToString(), out tok);
            if (!FeatureMaster.Accepted("DETAILEDQUOTE")) return;
            WorkSpace.Manager.Create("FrmCTXDetailedView", tok, WindowsBound.Get("FrmCTXDetailedView"));
        }

        /// <summary>
        /// Builds the tooltip from the token's name plus one line per condition flagged for it,
        /// then stores the token in the context menu and raises "SymbolChanged" for other views.
        /// </summary>
        private void lblSym_MouseEnter(object sender, EventArgs e)
        {
            var lb = sender as Label;
            int tok;
            int.TryParse(lb.Tag.ToString(), out tok);
            if (!_galaxyData.ContainsKey(tok)) return;
            if (_galaxyData[tok].score == 0) return;
            string tt = Symbols.Symbols.Name(tok);
            // Each gainer/loser pair is tested against one shared weight, matching the Get*
            // methods that add that same weight for either side; a weight of 0 hides both lines.
            if ((_galaxyData[tok].tg) && (MktGalaxyWeightage.tg > 0))
            {
                tt += "\r\n > Top Gainer";
            }
            else if ((_galaxyData[tok].tl) && (MktGalaxyWeightage.tg > 0))
            {
                tt += "\r\n > Top Loser";
            }
            if ((_galaxyData[tok].h52) && (MktGalaxyWeightage.h52 > 0))
            {
                tt += "\r\n > 52 Wk High";
            }
            else if ((_galaxyData[tok].l52) && (MktGalaxyWeightage.h52 > 0))
            {
                tt += "\r\n > 52 Wk Low";
            }
            if ((_galaxyData[tok].twg) && (MktGalaxyWeightage.twg > 0))
            {
                tt += "\r\n > Top Weekly Gainer";
            }
            else if ((_galaxyData[tok].twl) && (MktGalaxyWeightage.twg > 0))
            {
                tt += "\r\n > Top Weekly Loser";
            }
            if ((_galaxyData[tok].tm1g) && (MktGalaxyWeightage.tm1g > 0))
            {
                tt += "\r\n > Top Month Gainer";
            }
            else if ((_galaxyData[tok].tm1l) && (MktGalaxyWeightage.tm1g > 0))
            {
                tt += "\r\n > Top Month Loser";
            }
            if ((_galaxyData[tok].ty1g) && (MktGalaxyWeightage.ty1g > 0))
            {
                tt += "\r\n > Top Year Gainer";
            }
            else if ((_galaxyData[tok].ty1l) && (MktGalaxyWeightage.ty1g > 0))
            {
                tt += "\r\n > Top Year Loser";
            }
            if ((_galaxyData[tok].rl2) && (MktGalaxyWeightage.rl2 > 0))
            {
                tt += "\r\n > Breached Res Level 2";
            }
            else if ((_galaxyData[tok].sl2) && (MktGalaxyWeightage.rl2 > 0))
            {
                tt += "\r\n > Breached Sup Level 2";
            }
            if ((_galaxyData[tok].ann) && (MktGalaxyWeightage.ann > 0))
            {
                tt += "\r\n > Announcement";
            }
            if ((_galaxyData[tok].uVol) && (MktGalaxyWeightage.uVol > 0))
            {
                tt += "\r\n > Unusual Volume";
            }
            if ((_galaxyData[tok].tVol) && (MktGalaxyWeightage.tVol > 0))
            {
                tt += "\r\n > Top Volume";
            }
            if ((_galaxyData[tok].tTO) && (MktGalaxyWeightage.tTO > 0))
            {
                tt += "\r\n > Top Turnover";
            }
            _tt.SetToolTip(lb, tt);
            _cMenuSym.selectedToken = tok;
            EventManager.Invoke("SymbolChanged", tok);

        }

        /// <summary>
        /// Reads the per-market file "&lt;market id&gt;.StkPerf.txt". It is decompressed and split on
        /// "||" into at least 21 sections; sections 2/4 hold week gainers/losers, 6/8 month, and
        /// 18/20 year.
        /// </summary>
        private void GetTopStockHistValue()
        {
            // For market ID 3 this reads _path + "3.StkPerf.txt"; with no file all six lists keep
            // their previous contents.
            string path = _path + _mid + ".StkPerf.txt";
            if (!File.Exists(path)) return;
            try
            {
                _wg.Clear();
                _m1G.Clear();
                _y1G.Clear();
                _wl.Clear();
                _m1L.Clear();
                _y1L.Clear();
                string data =
                    X.Pack.Compression.Decompress(File.ReadAllBytes(path));
                // A null or blank result leaves the six lists empty, because they were cleared
                // above.
                if (data == null || data.Trim() == "") return;
                string[] tsb = data.Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                // At least 21 sections are needed so that indices 2 to 20 exist.
                if (tsb.Length < 21) return;
                string[] wG = tsb[2].Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                string[] wL = tsb[4].Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                string[] m1G = tsb[6].Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                string[] m1L = tsb[8].Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                string[] y1G = tsb[18].Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                string[] y1L = tsb[20].Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                // Row 0 is skipped and rows 1 to 20 are read, so a section needs at least 21 rows.
                // Rows with fewer than four comma fields are skipped, and field 1 is the ticker
                // matched against Symbols.Ticker in the Get*GainLoss checks.
                if (wG.Length >= 21)
                {
                    for (int i = 1; i <= MaxItem; i++)
                    {
                        string[] temp = wG[i].Split(',');
                        if (temp.Length < 4) continue;
                        if (!_wg.Contains(temp[1]))
                            _wg.Add(temp[1]);
                    }
                }
                if (wL.Length >= 21)
                {
                    for (int i = 1; i <= MaxItem; i++)
                    {
                        string[] temp = wL[i].Split(',');
                        if (temp.Length < 4) continue;
                        if (!_wl.Contains(temp[1]))
                            _wl.Add(temp[1]);
                    }
                }
                if (m1G.Length >= 21)
                {
                    for (int i = 1; i <= MaxItem; i++)
                    {
                        string[] temp = m1G[i].Split(',');
                        if (temp.Length < 4) continue;
                        if (!_m1G.Contains(temp[1]))
                            _m1G.Add(temp[1]);
                    }
                }
                if (m1L.Length >= 21)
                {
                    for (int i = 1; i <= MaxItem; i++)
                    {
                        string[] temp = m1L[i].Split(',');
                        if (temp.Length < 4) continue;
                        if (!_m1L.Contains(temp[1]))
                            _m1L.Add(temp[1]);
                    }
                }
                if (y1G.Length >= 21)
                {
                    for (int i = 1; i <= MaxItem; i++)
                    {
                        string[] temp = y1G[i].Split(',');
                        if (temp.Length < 4) continue;
                        if (!_y1G.Contains(temp[1]))
                            _y1G.Add(temp[1]);
                    }
                }
                if (y1L.Length >= 21)
                {
                    for (int i = 1; i <= MaxItem; i++)
                    {
                        string[] temp = y1L[i].Split(',');
                        if (temp.Length < 4) continue;
                        if (!_y1L.Contains(temp[1]))
                            _y1L.Add(temp[1]);
                    }
                }
            }
            catch (Exception e1)
            {
                Logs.Write(e1);
            }
        }

        /// <summary>
        /// For each token with positive total volume: EQ-series tokens join the gainer/loser
        /// candidates, the token joins _tVol, and it joins _uVol when volume exceeds 1.5 times the
        /// five-day average. Tokens with positive traded value join _tTo. The four rankings then
        /// sort and trim.
        /// </summary>
        private void CashProcess(List<int> cashToken)
        {
            if (cashToken == null) return;
            var cmpTok = new List<int>();
            _uVol.Clear();
            _tVol.Clear();
            _tTo.Clear();

            foreach (int tok in cashToken)
            {
                int v = GetVol(tok);
                if (v > 0)
                {
                    if (Data.Symbol.Value(tok, "series") == "EQ")
                        cmpTok.Add(tok);
                    float avgVol;
                    // The average is parsed from text, and a failed parse leaves 0, which skips
                    // the unusual-volume test.
                    float.TryParse(LiveScannerData.GetAvgDailyVol5(tok).ToString(), out avgVol);
                    if (avgVol > 0)
                    {
                        // With an average of 10000, volume must exceed 15000 to count as unusual.
                        float mul = avgVol * 1.5f;
                        if ((v > mul) && (!_uVol.Contains(tok)))
                            _uVol.Add(tok);
                    }
                    if (!_tVol.Contains(tok))
                        _tVol.Add(tok);
                }
                if ((GetTVal(tok) > 0) && (!_tTo.Contains(tok)))
                    _tTo.Add(tok);
            }
            GetTopGainerLoser(cmpTok);
            GetUnusualVol();
            GetTopVolume();
            GetTurnOver();
        }

        /// <summary>
        /// Sorts candidates with _cmp on SYMBOL_CHANGEPC and looks at cnt = min(count, 20) entries
        /// from each end. With 50 tokens, indices 0–19 whose change has no leading "-" become
        /// gainers, and indices 49 down to 30 whose change starts with "-" become losers.
        /// </summary>
        private void GetTopGainerLoser(List<int> cmptok)
        {
            if ((cmptok == null) || (cmptok.Count <= 0)) return;
            _cmp.FieldId = "SYMBOL_CHANGEPC";
            cmptok.Sort(_cmp);
            _tG.Clear();
            _tL.Clear();
            int cnt = cmptok.Count <= MaxItem ? cmptok.Count : MaxItem;
            for (int ctr = 0; ctr < cnt; ctr++)
            {
                if (ctr >= cmptok.Count) break;
                if (!Data.Symbol.Value(cmptok[ctr], "SYMBOL_CHANGEPC").StartsWith("-"))
                {
                    _tG.Add(cmptok[ctr]);
                }
            }
            for (int ctr = cmptok.Count - 1; ctr >= (cmptok.Count - cnt); ctr--)
            {
                if (ctr >= cmptok.Count) break;
                if ((Data.Symbol.Value(cmptok[ctr], "SYMBOL_CHANGEPC").StartsWith("-")))
                {
                    _tL.Add(cmptok[ctr]);
                }
            }
        }

        /// <summary>
        /// Sorts with the reversed comparer, then keeps the first MaxItem entries; with 35 tokens,
        /// RemoveRange(20, 15) drops the last 15.
        /// </summary>
        private void GetUnusualVol()
        {
            if ((_uVol == null) || (_uVol.Count <= 0)) return;
            _st.InsertionSort(_uVol, CompareUVol);
            if (_uVol.Count > MaxItem)
                _uVol.RemoveRange(_uVol.Count - (_uVol.Count - MaxItem), _uVol.Count - MaxItem);
        }

        private int CompareUVol(int x, int y)
        {
            int len1 = GetVol(x);
            int len2 = GetVol(y);
            int returnvalue;
            // Arguments are compared in reverse, so a larger volume compares as smaller; the round
            // trip through text returns the same integer.
            int.TryParse(len2.CompareTo(len1).ToString(), out returnvalue);
            return returnvalue;
        }

        private void GetTopVolume()
        {
            if ((_tVol == null) || (_tVol.Count <= 0)) return;
            _st.InsertionSort(_tVol, CompareVol);
            if (_tVol.Count > MaxItem)
                _tVol.RemoveRange(_tVol.Count - (_tVol.Count - MaxItem), _tVol.Count - MaxItem);
        }

        private static int CompareVol(int x, int y)
        {
            int vol = GetVol(x);
            int vol1 = GetVol(y);
            int returnvalue;
            int.TryParse(vol1.CompareTo(vol).ToString(), out returnvalue);
            return returnvalue;
        }

        /// <summary>
        /// A missing or unparseable SYMBOL_TOTVOL gives 0, which keeps the token out of every
        /// volume list.
        /// </summary>
        private static int GetVol(int tok)
        {
            int vol;
            int.TryParse(Data.Symbol.Value(tok, "SYMBOL_TOTVOL"), out vol);
            return vol;
        }

        /// <summary>
        /// Same rank-and-trim as GetUnusualVol, using total traded value.
        /// </summary>
        private void GetTurnOver()
        {
            if ((_tTo == null) || (_tTo.Count <= 0)) return;
            _st.InsertionSort(_tTo, CompareTVal);
            if (_tTo.Count > MaxItem)
                _tTo.RemoveRange(_tTo.Count - (_tTo.Count - MaxItem), _tTo.Count - MaxItem);
        }

        private int CompareTVal(int x, int y)
        {
            double tvolx = GetTVal(x);
            double tvoly = GetTVal(y);
            int returnvalue;
            int.TryParse(tvoly.CompareTo(tvolx).ToString(), out returnvalue);
            return returnvalue;
        }

        /// <summary>
        /// A missing or unparseable SYMBOL_TOTVAL gives 0, which keeps the token out of _tTo.
        /// </summary>
        private static double GetTVal(int tok)
        {
            double tvol;
            double.TryParse(Data.Symbol.Value(tok, "SYMBOL_TOTVAL"), out tvol);
            return tvol;
        }

        /// <summary>
        /// Needs a positive price and at least one positive bound. Above the high sets h52 and
        /// green, below the low sets l52 and red, and both add the h52 weight; for instance, a
        /// price of 105 against a high of 100 sets h52.
        /// </summary>
        private void Get52WkHighLow(int tok)
        {
            double ltp;
            double.TryParse(Data.Symbol.Value(tok, "SYMBOL_TPRICE"), out ltp);
            if (ltp <= 0) return;
            double high;
            double low;
            double.TryParse(LiveScannerData.GetW52High(tok), out high);
            double.TryParse(LiveScannerData.GetW52Low(tok), out low);
            if ((high <= 0) && (low <= 0)) return;
            if (ltp > high)
            {
                if (_galaxyData.ContainsKey(tok))
                {
                    _galaxyData[tok].h52 = true;
                    _galaxyData[tok].green = 255;
                    _score += MktGalaxyWeightage.h52;
                }
            }
            else if (ltp < low)
            {
                if (_galaxyData.ContainsKey(tok))
                {
                    _galaxyData[tok].l52 = true;
                    _galaxyData[tok].red = 255;
                    _score += MktGalaxyWeightage.h52;
                }
            }
        }

        /// <summary>
        /// Membership in the lists built by GetTopGainerLoser; both checks run independently, and
        /// each adds the tg weight.
        /// </summary>
        private void GetTopGainLoss(int tok)
        {
            if ((_tG != null) && (_tG.Contains(tok)))
            {
                if (_galaxyData.ContainsKey(tok))
                {
                    _galaxyData[tok].tg = true;
                    _galaxyData[tok].green = 255;
                    _score += MktGalaxyWeightage.tg;
                }
            }
            if ((_tL != null) && (_tL.Contains(tok)))
            {
                if (_galaxyData.ContainsKey(tok))
                {
                    _galaxyData[tok].tl = true;
                    _galaxyData[tok].red = 255;
                    _score += MktGalaxyWeightage.tg;
                }
            }
        }

        /// <summary>
        /// Compares the price with daily RL2 and SL2 values from EODDatas, keyed by ticker plus
        /// series. Above RL2 sets rl2 and green; otherwise, below SL2 sets sl2 and red. Both add
        /// the rl2 weight.
        /// </summary>
        private void GetResSupLevel2(int tok)
        {
            float ltp;
            float.TryParse(Data.Symbol.Value(tok, "SYMBOL_TPRICE"), out ltp);
            if (ltp <= 0f) return;
            string ticker = Symbols.Symbols.Ticker(tok);
            string ser = Symbols.Symbols.Series(tok);
            string fol = ticker + ser;
            float rl2 = EODDatas.GetRSValues(Symbols.Symbols.MarketID(tok), fol, "RL2", 'D', tok);
            float sl2 = EODDatas.GetRSValues(Symbols.Symbols.MarketID(tok), fol, "SL2", 'D', tok);
            if (ltp > rl2)
            {
                if (_galaxyData.ContainsKey(tok))
                {
                    _galaxyData[tok].rl2 = true;
                    _galaxyData[tok].green = 255;
                    _score += MktGalaxyWeightage.rl2;
                }
            }
            else if (ltp < sl2)
            {
                if (_galaxyData.ContainsKey(tok))
                {
                    _galaxyData[tok].sl2 = true;
                    _galaxyData[tok].red = 255;
                    _score += MktGalaxyWeightage.rl2;
                }
            }
        }

        /// <summary>
        /// Matches by ticker name against the history-file lists; the gainer list is checked first,
        /// so a name in both counts only as a gainer.
        /// </summary>
        private void GetWkGainLoss(int tok)
        {
            string name = Symbols.Symbols.Ticker(tok);
            if (_wg.Contains(name))
            {
                if (_galaxyData.ContainsKey(tok))
                {
                    _galaxyData[tok].twg = true;
                    _galaxyData[tok].green = 255;
                    _score += MktGalaxyWeightage.twg;
                }
            }
            else if (_wl.Contains(name))
            {
                if (_galaxyData.ContainsKey(tok))
                {
                    _galaxyData[tok].twl = true;
                    _galaxyData[tok].red = 255;
                    _score += MktGalaxyWeightage.twg;
                }
            }
        }

        /// <summary>
        /// Same as the weekly check, using the one-month lists and the tm1g weight.
        /// </summary>
        private void GetMonth1GainLoss(int tok)
        {
            string name = Symbols.Symbols.Ticker(tok);
            if (_m1G.Contains(name))
            {
                if (_galaxyData.ContainsKey(tok))
                {
                    _galaxyData[tok].tm1g = true;
                    _galaxyData[tok].green = 255;
                    _score += MktGalaxyWeightage.tm1g;
                }
            }
            else if (_m1L.Contains(name))
            {
                if (_galaxyData.ContainsKey(tok))
                {
                    _galaxyData[tok].tm1l = true;
                    _galaxyData[tok].red = 255;
                    _score += MktGalaxyWeightage.tm1g;
                }
            }
        }

        /// <summary>
        /// Same as the weekly check, using the one-year lists and the ty1g weight.
        /// </summary>
        private void GetYear1GainLoss(int tok)
        {
            string name = Symbols.Symbols.Ticker(tok);
            if (_y1G.Contains(name))
            {
                if (_galaxyData.ContainsKey(tok))
                {
                    _galaxyData[tok].ty1g = true;
                    _galaxyData[tok].green = 255;
                    _score += MktGalaxyWeightage.ty1g;
                }
            }
            else if (_y1L.Contains(name))
            {
                if (_galaxyData.ContainsKey(tok))
                {
                    _galaxyData[tok].ty1l = true;
                    _galaxyData[tok].red = 255;
                    _score += MktGalaxyWeightage.ty1g;
                }
            }
        }

        /// <summary>
        /// Announcements set the blue channel, as do the three volume and turnover checks below.
        /// </summary>
        private void GetAnnouncement(int tok)
        {
            if (!Announcements.IsAnnouncement(tok)) return;
            if (!_galaxyData.ContainsKey(tok)) return;
            _galaxyData[tok].ann = true;
            _galaxyData[tok].blue = 255;
            _score += MktGalaxyWeightage.ann;
        }

        /// <summary>
        /// Membership in _uVol after GetUnusualVol has trimmed it to the top MaxItem.
        /// </summary>
        private void GetUVol(int tok)
        {
            if (_uVol == null) return;
            if (!_uVol.Contains(tok)) return;
            if (!_galaxyData.ContainsKey(tok)) return;
            _galaxyData[tok].uVol = true;
            _galaxyData[tok].blue = 255;
            _score += MktGalaxyWeightage.uVol;
        }

        /// <summary>
        /// Membership in _tVol after its trim to the top MaxItem by volume.
        /// </summary>
        private void GetTVol(int tok)
        {
            if (_tVol == null) return;
            if (!_tVol.Contains(tok)) return;
            if (!_galaxyData.ContainsKey(tok)) return;
            _galaxyData[tok].tVol = true;
            _galaxyData[tok].blue = 255;
            _score += MktGalaxyWeightage.tVol;
        }

        /// <summary>
        /// Membership in _tTo after its trim to the top MaxItem by traded value.
        /// </summary>
        private void GetTo(int tok)
        {
            if (_tTo == null) return;
            if (!_tTo.Contains(tok)) return;
            if (!_galaxyData.ContainsKey(tok)) return;
            _galaxyData[tok].tTO = true;
            _galaxyData[tok].blue = 255;
            _score += MktGalaxyWeightage.tTO;
        }

    }
}
