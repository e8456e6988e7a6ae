/*
 * Ranks futures by how far they trade above their spot price (premium, top table) or below it
 * (discount, bottom table), keeping at most Maxitem of each, and shows each underlying's change in
 * open interest. Picking a market in the combo does four things: it loads that market's futures
 * whose FOMonth is 1 into _token, subscribes the underlyings and their futures to the feed, and
 * runs one computation at once; a background thread then repeats the computation every 15 seconds.
 * Each computation rebuilds the two ranked lists and the OI-change map under _lk and asks the UI
 * thread to repaint. The tables then pull each cell's text from live symbol values in PaintValue.
 * Row selection maps the future to its underlying and raises SymbolChanged, and destroying the
 * handle releases subscriptions, stops the loop and stores the table layouts.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
using Controls;
using Core;
using Core.Table;

namespace Prog {
  public partial class MostBullBear : WndFrame {
    /// <summary>
    /// Future tokens with a positive premium, sorted highest first and cut to Maxitem; row i of
    /// _tbl1 paints element i. The worker thread rebuilds it while the UI thread reads it for
    /// painting and selection.
    /// </summary>
    private readonly List<int> _foDataBearish;
    /// <summary>
    /// Bearish counterpart: negative premium, most negative first, at most Maxitem, feeding _tbl2.
    /// </summary>
    private readonly List<int> _foDataBullish;
    private readonly bool _fillcol;
    private readonly FunctionsUtil fu;
    /// <summary>
    /// Underlying token to the list of its futures, rebuilt on each computation from the current
    /// market's CashInFO tokens.
    /// </summary>
    private readonly Dictionary<int, List<int>> _dicTokschgperoi;
    /// <summary>
    /// Underlying token to its OI change percentage; an underlying whose live or end-of-day OI is 0
    /// gets no entry and paints as 0.00%.
    /// </summary>
    private readonly Dictionary<int, double> _oIchangePer;
    private readonly DateTime _ltdate;
    private readonly Sorter _st;
    /// <summary>
    /// Runs Start in a loop; started in OnLoad and stopped through _proceed.
    /// </summary>
    private readonly Thread _threadFoCorner;
    /// <summary>
    /// Tokens from the current market's FO derivatives whose FOMonth is 1; only those whose OPType
    /// is "XX" are ranked.
    /// </summary>
    private readonly List<int> _token;
    /// <summary>
    /// Row count of both tables and the cap on each ranked list.
    /// </summary>
    private const int Maxitem = 10;
    private readonly SymCMenu _cMenuSym = new SymCMenu();
    /// <summary>
    /// Serialises the whole computation between the worker thread and the combo handler; _lkt
    /// serialises repaint requests.
    /// </summary>
    private readonly object _lk = new object();
    private readonly object _lkt = new object();
    private bool _proceed = true;
    private List<int> _derivativetok;
    /// <summary>
    /// Tokens last handed to the feed by SubscribeFutures, removed on its next call.
    /// </summary>
    private List<int> _subscribed = new List<int>();
    private readonly DateTime _ltddate;
    /// <summary>
    /// Column IDs are the keys PaintValue switches on; this set and _col2 differ only in column 3,
    /// PREMIUM here and DISCOUNT there, which paint the same value.
    /// </summary>
    private readonly TableColumn[] _col1 = { new TableColumn("COMPANY", 130, 0, true, false),
                                            new TableColumn("FUTUREPRICE", 70, 1, true, true),
                                            new TableColumn("SPOTPRICE", 70, 2, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
                                            new TableColumn("PREMIUM", 70, 3, true, true),
                                            new TableColumn("OICHGPER", 90, 4, true, true)
                                           };

    private readonly TableColumn[] _col2 = { new TableColumn("COMPANY", 130, 0, true, false),
                                            new TableColumn("FUTUREPRICE", 70, 1, true, true),
                                            new TableColumn("SPOTPRICE", 70, 2, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
                                            new TableColumn("DISCOUNT", 70, 3, true, true),
                                            new TableColumn("OICHGPER", 90, 4, true, true)
                                           };
    /// <summary>
    /// Row last selected in each table, -1 until a selection happens; selecting in one table sets
    /// the other to 0, and tbl_gotfocus reads the pair to decide which row to reselect.
    /// </summary>
    private int Bullishrowindex = -1;
    private int Bearishrowindex = -1;
    /// <summary>
    /// Broker market ID picked in the combo, read by CalculateOIchgper.
    /// </summary>
    private int _mid;
    private Table _tbl1;
    private Table _tbl2;
    private TableManager _tm1;
    private TableManager _tm2;
    private int marketcount;
    /// <summary>
    /// Future token, not the underlying, of the last selected row, so tbl_gotfocus can tell which
    /// list now holds it.
    /// </summary>
    private int selectedtoken;

    /// <summary>
    /// col sets FillLastColumn on both tables and bar shows the toolbar. The thread is created here
    /// but only started in OnLoad, after the combo selection has loaded the first market.
    /// </summary>
    public MostBullBear(bool col, bool bar) {
      InitializeComponent();
      _token = new List<int>();
      CaptionText = Strings.Strings.Get("MOSTBULLBEAR");
      _foDataBullish = new List<int>();
      _foDataBearish = new List<int>();
      _oIchangePer = new Dictionary<int, double>();
      _dicTokschgperoi = new Dictionary<int, List<int>>();
      _st = new Sorter();
      fu = new FunctionsUtil();
      _fillcol = col;
      ToolBarVisible = bar;
      lblBullish.Text = Strings.Strings.Get("MOSTBULLISHPREMIUMFUT");
      lblBearish.Text = Strings.Strings.Get("MOSTBEARISHPREMIUMFUT");
      lblnote.Text = Strings.Strings.Get("UPDATES");
      _threadFoCorner = new Thread(Start) { Name = "FO Corner Thread", IsBackground = true };
      LoadCombo();
      TableCreation();
      fu.GetAllDate(ref _ltdate, ref _ltddate);
    }

    /// <summary>
    /// Combo index i matches UC.GetBrokerMktID(i), which cboxch_SelectedIndexChanged reads back.
    /// When the broker has three markets only the first two are listed.
    /// </summary>
    private void LoadCombo() {
      cboxch.Controls.Clear();
      marketcount = UC.GetBrokerMktCount();
      if (marketcount == 3) {
        marketcount = (UC.GetBrokerMktCount() - 1);
      }
      for (int i = 0; i < marketcount; i++) {
        cboxch.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
      }
    }

    /// <summary>
    /// Both grids have Maxitem fixed rows whose cells are painted on demand from the ranked lists,
    /// using the layouts stored under "Bull" and "Bear" that OnHandleDestroyed saves back.
    /// </summary>
    private void TableCreation() {
      _tm1 = TableManagers.Get("Bull");
      _tm2 = TableManagers.Get("Bear");
      _tbl1 = new Table(_tm1, _col1) { IsDragDropEnable = true };
      _tbl2 = new Table(_tm2, _col2) { IsDragDropEnable = true };
      _tbl1.RowCount = Maxitem;
      _tbl2.RowCount = Maxitem;
      _tbl1.FillLastColumn = _fillcol;
      _tbl2.FillLastColumn = _fillcol;
      _tbl1.PaintCell += tbl1_PaintCell;
      _tbl2.PaintCell += tbl2_PaintCell;
      _tbl1.DoubleClick += tbl1_DoubleClick;
      _tbl2.DoubleClick += tbl2_DoubleClick;
      _tbl1.RowSelectionChanged += tbl1_RowSelectionChanged;
      _tbl2.RowSelectionChanged += tbl2_RowSelectionChanged;
      _tbl2.Grid.GotFocus += tbl_gotfocus;
      _tbl1.Grid.GotFocus += tbl_gotfocus;
      _tbl1.AllowRowSelect = true;
      _tbl1.ContextMenuStripRow = _cMenuSym.MkMenu(true);
      _tbl2.ContextMenuStripRow = _cMenuSym.MkMenu(true);
      panelBullish.Controls.Add(_tbl1.Grid);
      panelBearish.Controls.Add(_tbl2.Grid);
      CToolStrip tool = new CToolStrip();
      ToolStripButton tb = new ToolStripButton(Images.Images.Get("HELP")) { ToolTipText = Strings.Strings.Get("HELP") };
      tb.Click += tb_Click;
      tool.Items.Add(tb);
      tool.BackColor = Color.Transparent;
      tool.GripStyle = ToolStripGripStyle.Hidden;
      tool.Cursor = Cursors.Hand;
      pnlhelp.Controls.Add(tool);
      EventManager.Add("GlobalFontChanged", CustFontChanged);
    }

    /// <summary>
    /// Clears both selections and reselects the row holding selectedtoken. Both indices at 0 means
    /// a selection landed on row 0; then the table containing the token wins, else the first
    /// non-empty table. With both still at -1 nothing is reselected.
    /// </summary>
    public void tbl_gotfocus(object sender, EventArgs e) {
      _tbl1.ClearSelection(_tbl1);
      _tbl2.ClearSelection(_tbl2);
      if ((Bullishrowindex == 0) && (Bearishrowindex == 0)) {
        if ((_foDataBullish.Count > 0) && (_foDataBullish.Contains(selectedtoken))) {
          _tbl1.Grid.Rows[0].Selected = true;
        } else if ((_foDataBearish.Count > 0) && (_foDataBearish.Contains(selectedtoken))) {
          _tbl2.Grid.Rows[0].Selected = true;
        } else if (_foDataBullish.Count > 0) {
          _tbl1.Grid.Rows[0].Selected = true;
        } else if (_foDataBearish.Count > 0) {
          _tbl2.Grid.Rows[0].Selected = true;
        }
      } else if (Bullishrowindex > 0) {
        if (_foDataBullish.Contains(selectedtoken)) {
          _tbl1.Grid.Rows[Bullishrowindex].Selected = true;
        } else if (_foDataBearish.Contains(selectedtoken)) {
          _tbl2.Grid.Rows[Bearishrowindex].Selected = true;
        }
      } else if (Bearishrowindex > 0) {
        if (_foDataBullish.Contains(selectedtoken)) {
          _tbl1.Grid.Rows[Bullishrowindex].Selected = true;
        } else if (_foDataBearish.Contains(selectedtoken)) {
          _tbl2.Grid.Rows[Bearishrowindex].Selected = true;
        }
      }

    }

    private void CustFontChanged(object obj) {
      _tbl1.Customize(_tm1);
      _tbl2.Customize(_tm2);
    }

    /// <summary>
    /// Grid rows hold futures, but SymbolChanged, the context menu and LastTokenSelected get the
    /// underlying token parsed from UnderLyingToken. Rows past the list's end, such as blank rows
    /// among the Maxitem, are ignored.
    /// </summary>
    private void tbl1_RowSelectionChanged(int rowIndex) {
      if (rowIndex < 0 || _foDataBullish == null || _foDataBullish.Count <= 0 || rowIndex >= _foDataBullish.Count) return;
      var token = int.Parse(Symbols.Symbols.UnderLyingToken(_foDataBullish[rowIndex]));
      Bullishrowindex = rowIndex;
      Bearishrowindex = 0;
      _cMenuSym.selectedToken = token;
      _tbl1.selectedToken = token;
      selectedtoken = _foDataBullish[rowIndex];
      if (rowIndex > 0) {
        _tbl1.ClearSelection(_tbl1);
      }
      EventManager.Invoke("SymbolChanged", token);
      LoginManager.LastTokenSelected = token;
    }

    /// <summary>
    /// Mirror of tbl1_RowSelectionChanged for the bearish list.
    /// </summary>
    private void tbl2_RowSelectionChanged(int rowIndex) {
      if (rowIndex < 0 || _foDataBearish == null || _foDataBearish.Count <= 0 || rowIndex >= _foDataBearish.Count) return;
      var token = int.Parse(Symbols.Symbols.UnderLyingToken(_foDataBearish[rowIndex]));
      Bearishrowindex = rowIndex;
      Bullishrowindex = 0;
      _cMenuSym.selectedToken = token;
      _tbl2.selectedToken = token;
      selectedtoken = _foDataBearish[rowIndex];
      if (rowIndex > 0) {
        _tbl2.ClearSelection(_tbl2);
      }
      EventManager.Invoke("SymbolChanged", token);
      LoginManager.LastTokenSelected = token;
    }

    /// <summary>
    /// Opens the "MBB" entry of FeatureMaster.MenuLinks through the shell; an absent or empty entry
    /// does nothing.
    /// </summary>
    private void tb_Click(object sender, EventArgs e) {
      if (FeatureMaster.MenuLinks.ContainsKey("MBB")) {
        var featureurl = FeatureMaster.MenuLinks["MBB"];
        if (featureurl == "") return;
        System.Diagnostics.Process.Start(featureurl);
      }
    }
    /// <summary>
    /// Passes the row's underlying token, not the future, to the context menu's double-click
    /// action.
    /// </summary>
    private void tbl1_DoubleClick(int rowIndex) {
      if (rowIndex < 0 || _foDataBullish == null || _foDataBullish.Count <= 0 || rowIndex >= _foDataBullish.Count) return;
      var tok = int.Parse(Symbols.Symbols.UnderLyingToken(_foDataBullish[rowIndex]));
      _cMenuSym.DoubleClickEvent(tok);
    }

    private void tbl2_DoubleClick(int rowIndex) {
      if (rowIndex < 0 || _foDataBearish == null || _foDataBearish.Count <= 0 || rowIndex >= _foDataBearish.Count) return;
      var tok = int.Parse(Symbols.Symbols.UnderLyingToken(_foDataBearish[rowIndex]));
      _cMenuSym.DoubleClickEvent(tok);
    }

    /// <summary>
    /// Setting SelectedIndex from -1 raises cboxch_SelectedIndexChanged, so the first market is
    /// loaded and computed on the UI thread before the worker starts. Falls back to index 0 when
    /// the default exchange index is past the listed markets.
    /// </summary>
    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);
      if (cboxch.Items.Count > LoginManager.SetDefaultExchangeID) {
        cboxch.SelectedIndex = LoginManager.SetDefaultExchangeID;
      } else {
        cboxch.SelectedIndex = 0;
      }
      _threadFoCorner.Start();
      AppLogs.Logs.WriteFeatureCount("FOMOSTBULBEAR");
    }

    private void GetDerivativeTokens(int mkMid) {
      _derivativetok = Symbols.Symbols.FODerivative(mkMid);
    }

    /// <summary>
    /// Leaves _token empty when the market returned no derivatives.
    /// </summary>
    private void GetFutute1Tokens() {
      _token.Clear();
      if (_derivativetok == null || _derivativetok.Count <= 0) return;//return if count=0.
      foreach (var itoken in _derivativetok.Select(dtok => new { dtok, con = Symbols.Symbols.FOMonth(dtok) }).Where(a => a.con == 1).Select(a => a.dtok)) {
        _token.Add(itoken);
      }
    }

    /// <summary>
    /// The feed streams subscribed tokens only, so the market's underlyings and their futures are
    /// subscribed as the Futures window subscribes its futures, and the last market's released.
    /// </summary>
    private void SubscribeFutures(List<int> underlyings) {
      var tokens = new List<int>(underlyings);
      foreach (var tok in underlyings)
        tokens.AddRange(Symbols.Symbols.UnderlyingFutures(tok) ?? new List<int>());
      Data.DataParseSnap.AddOnDemandFnOTokens(tokens);
      WL.BList.RemoveTradeFnOToken(_subscribed);
      _subscribed = tokens;
    }

    /// <summary>
    /// Releases every feed subscription by subscribing an empty list, then clears _proceed; the
    /// worker exits after its current sleep, up to 15 seconds later. Table layouts are saved back
    /// for the next window.
    /// </summary>
    protected override void OnHandleDestroyed(EventArgs e) {
      if (_tbl1 != null) _tbl1.RemoveTableList(_tbl1);
      if (_tbl2 != null) _tbl2.RemoveTableList(_tbl2);
      SubscribeFutures(new List<int>());
      _proceed = false;
      EventManager.Remove("GlobalFontChanged", CustFontChanged);
      TableManagers.Set("Bull", _tm1);
      TableManagers.Set("Bear", _tm2);
      base.OnHandleDestroyed(e);
    }

    private void Start() {
      while (_proceed) {
        Process();
        Thread.Sleep(15000);
      }
    }

    private void Process() {
      lock (_lk) {
        CalculateFObyPremium();
      }
    }

    /// <summary>
    /// Futures with a zero premium, or a zero future or spot price, land in neither list.
    /// RemoveRange starts at Count - (Count - Maxitem), that is Maxitem, so 25 entries give
    /// RemoveRange(10, 15) and keep the top 10. From the worker, the repaint is posted to the UI
    /// thread with BeginInvoke. Any exception is logged and the lists keep whatever state they had
    /// reached.
    /// </summary>
    private void CalculateFObyPremium() {
      try {
        _foDataBullish.Clear();
        _foDataBearish.Clear();
        foreach (var itk in _token.Select(i => new { i, optype = Symbols.Symbols.OPType(i) }).Where(a => a.optype == "XX").Select(a => a.i)) {                    //Loop for Scripts.
          var premiumPer = GetPremiumPer(itk);
          if (premiumPer > 0) {
            _foDataBullish.Add(itk);
          } else if (premiumPer < 0) {
            _foDataBearish.Add(itk);
          }
        }
        //foDataBullish
        _st.InsertionSort(_foDataBullish, SortPremiumPerDesc);
        if (_foDataBullish.Count > Maxitem) {
          _foDataBullish.RemoveRange(_foDataBullish.Count - (_foDataBullish.Count - Maxitem), _foDataBullish.Count - Maxitem);
        }
        //foDataBearish
        _st.InsertionSort(_foDataBearish, SortPremiumPerAsc);
        if (_foDataBearish.Count > Maxitem) {
          _foDataBearish.RemoveRange(_foDataBearish.Count - (_foDataBearish.Count - Maxitem), _foDataBearish.Count - Maxitem);
        }
        CalculateOIchgper();
        if (InvokeRequired) {
          BeginInvoke(new MethodInvoker(() => {
            TableInvalidate();
          }));
        } else {
          TableInvalidate();
        }
      } catch (Exception ex) {
        AppLogs.Logs.Write(ex, "Top Stock Futures");
      }
    }

    /// <summary>
    /// Live OI summed over all of an underlying's futures, against the end-of-day OI read for the
    /// underlying: 1,000,000 end-of-day and 1,100,000 live gives (1,100,000 - 1,000,000) /
    /// 1,000,000 * 100 = 10%.
    /// </summary>
    private void CalculateOIchgper() {
      _dicTokschgperoi.Clear();
      _oIchangePer.Clear();
      foreach (var tok in Symbols.Symbols.CashInFO(_mid)) {
        var tl = Symbols.Symbols.UnderlyingFutures(tok);
        // Count >= 0 holds for any list, so every non-null futures list is kept.
        if (tl != null && tl.Count >= 0) _dicTokschgperoi.Add(tok, tl);
      }
      foreach (var tok in _dicTokschgperoi.Keys) {
        var _scripTokenList = _dicTokschgperoi[tok];
        if (_scripTokenList == null) continue;
        double oi = ExData.EODDatas.GetOpenint(tok);
        var to = GetTotalTradeOi(_scripTokenList);
        if (to != 0 && oi != 0) {
          var percentageOIchg = ((to - oi) / oi) * 100;
          _oIchangePer.Add(tok, percentageOIchg);
        }
      }
    }

    private static double GetTotalTradeOi(List<int> t) {
      // An empty or non-numeric OI value counts as 0.
      return t.Sum(tk => {
        double v;
        double.TryParse(Data.Symbol.Value(tk, "SYMBOL_OI"), out v);
        return v;
      });
    }
    
    private void TableInvalidate() {
      lock (_lkt) {
        _tbl1.InvalidateTable();
        _tbl2.InvalidateTable();
      }
    }
    
    private static string GetCompany(int tok) {
      return Data.Symbol.Value(tok, "Ticker");
    }

    /// <summary>
    /// A missing or non-numeric value yields 0, which GetPremiumPer treats as no premium.
    /// </summary>
    private static double GetFuturePrice(int tok) {
      double fprice;
      double.TryParse(Data.Symbol.Value(tok, "SYMBOL_TPRICE"), out fprice);
      return fprice;
    }

    /// <summary>
    /// Same price field, read from the future's underlying token.
    /// </summary>
    private static double GetSpotPrice(int tok) {
      double spotprice;
      int stoken;
      int.TryParse(Symbols.Symbols.UnderLyingToken(tok), out stoken);
      double.TryParse(Data.Symbol.Value(stoken, "SYMBOL_TPRICE"), out spotprice);
      return spotprice;
    }

    /// <summary>
    /// Premium as a percentage of the future price, not the spot: future 102, spot 100 gives 2 /
    /// 102 * 100 ≈ 1.96; future 98, spot 100 gives about -2.04. Returns 0 when either price is 0,
    /// which keeps the token out of both lists.
    /// </summary>
    private static double GetPremiumPer(int tok) {
      var futPrice = GetFuturePrice(tok);
      var spotPrice = GetSpotPrice(tok);
      var prem = futPrice - spotPrice;
      if (prem == 0 || futPrice == 0 || spotPrice == 0) return 0;
      return ((prem / futPrice) * 100);
    }
    private double GetOpenInterestPer(int tok) {
      if (!_oIchangePer.ContainsKey(tok)) return 0;
      return _oIchangePer[tok];
    }

    /// <summary>
    /// Comparing y against x puts larger premiums first. Premiums are recomputed from live prices
    /// at each comparison.
    /// </summary>
    private static int SortPremiumPerDesc(int x, int y) {
      var xpremper = GetPremiumPer(x);
      var dec = (GetPremiumPer(y)).CompareTo(xpremper);
      return int.Parse(dec.ToString());
    }

    /// <summary>
    /// Ascending, so the deepest discount comes first: -3 sorts before -1.
    /// </summary>
    private static int SortPremiumPerAsc(int x, int y) {
      var xpremper = GetPremiumPer(x);
      var ypremper = GetPremiumPer(y);
      return int.Parse((xpremper.CompareTo(ypremper)).ToString());
    }

    private void tbl1_PaintCell(PaintCellArgs e) {
      if (_foDataBullish == null || _foDataBullish.Count <= 0 || e.Row >= _foDataBullish.Count) return;
      PaintValue(e, _foDataBullish[e.Row]);
    }

    private void tbl2_PaintCell(PaintCellArgs e) {
      if (_foDataBearish == null || _foDataBearish.Count <= 0 || e.Row >= _foDataBearish.Count) return;
      PaintValue(e, _foDataBearish[e.Row]);
    }

    /// <summary>
    /// fo is the future token and tok its underlying, used for the company name and the OI lookup,
    /// while prices and premium come from the future. AssetClass "CUR" paints the name purple and
    /// SType "I" blue.
    /// </summary>
    private void PaintValue(PaintCellArgs e, int fo) {
      var value = "";
      var val = fo;
      var tok = int.Parse(Symbols.Symbols.UnderLyingToken(val));
      switch (e.ID) {
        case "COMPANY":
          value = GetCompany(tok);
          if (Symbols.Symbols.AssetClass(val) == "CUR") e.TextColor = Color.Purple;
          else if (Symbols.Symbols.SType(val) == "I") e.TextColor = Color.Blue;
          break;
        case "FUTUREPRICE":
          value = GetFuturePrice(val).ToString("N2");
          break;
        case "SPOTPRICE":
          value = GetSpotPrice(val).ToString("N2");
          break;
        case "DISCOUNT":
        case "PREMIUM":
          value = GetPremiumPer(val).ToString("N2") + "%";
          break;
        case "OICHGPER":
          value = GetOpenInterestPer(tok).ToString("N2") + "%";
          break;
      }
      // Colours follow the formatted text: a leading minus is down, anything not starting with
      // "0.00" or "NA" is up, so 0.00% keeps the default colour.
      if (e.ID == "PREMIUM" || e.ID == "DISCOUNT" || e.ID == "OICHGPER") {
        if (value.StartsWith("-")) e.TextColor = TableDefaults.ChangeDownColor;
        else if (!value.StartsWith("0.00") && !value.StartsWith("NA")) e.TextColor = TableDefaults.ChangeUpColor;
      }
      e.CellValue = value;
    }
    
    /// <summary>
    /// An inactive market shows a notice and empties the tables. Otherwise the handler loads the
    /// futures and subscribes the market's underlyings with their futures. It then computes at once
    /// under _lk, waiting if the worker is busy. Last, it selects bullish row 0, a call that
    /// returns early when that list is empty, and reapplies selection.
    /// </summary>
    private void cboxch_SelectedIndexChanged(object sender, EventArgs e) {
      _mid = UC.GetBrokerMktID(cboxch.SelectedIndex);
      var mktname = UC.GetMarketName(_mid);
      if (!UC.IsActiveMarket(_mid)) {
        ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + mktname + " " + Strings.Strings.Get("XCH"));
        ClearDatas();
        return;
      }
      GetDerivativeTokens(_mid);
      GetFutute1Tokens();
      SubscribeFutures(Symbols.Symbols.CashInFO(_mid));
      Process();
      tbl1_RowSelectionChanged(0);
      tbl_gotfocus(null, null);
    }
    /// <summary>
    /// Both tables paint blank rows until another market is loaded.
    /// </summary>
    private void ClearDatas() {
      _token.Clear();
      _foDataBullish.Clear();
      _foDataBearish.Clear();
      TableInvalidate();
    }
  }
}
