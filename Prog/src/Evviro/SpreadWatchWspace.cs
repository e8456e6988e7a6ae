/*
 * Shows spread contracts in a sortable live grid inside a workspace frame, loaded either from an
 * index name or from a stored user watch list. The constructor calls LoadMkt, which runs Init to
 * build the table, fetch the spread token set and register event handlers, then fills _rowVector,
 * sets the caption and subscribes trade values for every spread token. _rowVector holds the row
 * order that painting, sorting, drag-and-drop, type-ahead search and selection all read by row
 * index. Scrolling and sorting recompute a padded window of visible tokens and add or remove view
 * subscriptions to match. OnHandleDestroyed undoes these subscriptions and handlers and saves the
 * current row order under the watch-list name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;
using Core.Table;
using Data;
using Images;
using Strings;
using Symbols;
using WL;
using Prog;

namespace Evviro
{
  public class SpreadWatchWspace : WndFrame
  {
    /// <summary>
    /// Auto-scroll timer, 5 seconds per tick. InitTimer starts it and then disables it, so it stays
    /// idle until Enabled is set again; while enabled, each tick moves the selection down one row.
    /// </summary>
    private readonly System.Windows.Forms.Timer _autoScrollTimer = new System.Windows.Forms.Timer();
    /// <summary>
    /// Token to counter map, seeded with 4 for each token as rows are loaded and never overwritten
    /// for a token already present. It is always reached through the Flash wrapper, under a lock.
    /// </summary>
    private readonly Hashtable _flash = new Hashtable();
    private readonly System.Windows.Forms.Timer _flashTimer = new System.Windows.Forms.Timer();
    /// <summary>
    /// Last traded price seen per token. It is seeded from SYMBOL_TPRICE when rows load, and
    /// tbl_PaintCell reads and overwrites it to choose the tick-up or tick-down fill for the price
    /// cell.
    /// </summary>
    private readonly Dictionary<int, float> _pprice = new Dictionary<int, float>();
    /// <summary>
    /// Alternative non-grid view. It only receives the token list through
    /// PopulateSymbolLayoutTokens when _isGridView is false.
    /// </summary>
    private readonly SymbolLayoutHost _symbolLayout = new SymbolLayoutHost();
    /// <summary>
    /// Name that StoreWatchList saves under. OnHandleDestroyed copies _watchName into it just
    /// before saving.
    /// </summary>
    private string _oldWl = "";
    private bool _showSnap;
    private System.Windows.Forms.ToolStripDropDownButton _tc;
    public string typemid = "W1My Watch1";
    private Core.CToolStrip _tsSnap;

    private System.Windows.Forms.ToolStripLabel _tslblSnapTitle;
    private string _watchName = "";
    private string _wlNameTm = "";
    private readonly string _workSpace = "";
    private string _wlType = "";
    /// <summary>
    /// Column definitions; the third argument is the column's position. InitializeTable swaps this
    /// array into the table manager when its saved list has a different length, so adding or
    /// removing an entry resets saved layouts. The ID strings are matched literally in
    /// tbl_PaintCell, tbl_SortColumn, tbl_MouseEntered and SearchWatchlistText.
    /// </summary>
    private readonly TableColumn[] _col =
    {
      new TableColumn("FLAG", 30, 0, true, false),
      new TableColumn("Ticker", 180, 1, true, false),
      new TableColumn("Token", 65, 2, false, false),
      new TableColumn("Name", 150, 3, false, false),
      new TableColumn("Series", 25, 4, false, false),
      new TableColumn("Exchange", 15, 5, true, false),
      new TableColumn("SYMBOL_TIME",65,6, false),
      new TableColumn("SYMBOL_TPRICE",65,7, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
      new TableColumn("SYMBOL_VOLUME",65,8, true),
      new TableColumn("SYMBOL_TICK", 30,9, true),
      new TableColumn("SYMBOL_CHANGE", 65,10, true, true),
      new TableColumn("SYMBOL_CHANGEPC",65,11, true, true),
      new TableColumn("SYMBOL_BIDQTY", 65,12, true, true),
      new TableColumn("SYMBOL_BID", 65,13, true, true, TableDefaults.BidLight, TableDefaults.BidDark),
      new TableColumn("SYMBOL_ASK", 65,14, true, true, TableDefaults.AskLight, TableDefaults.AskDark),
      new TableColumn("SYMBOL_ASKQTY",65,15, true, true),
      new TableColumn("SYMBOL_OPEN",65,16, true, true),
      new TableColumn("SYMBOL_CLOSE",65,17, true, true),
      new TableColumn("SYMBOL_LOW",65,18, true, true),
      new TableColumn("SYMBOL_HIGH",65,19, true, true),
      new TableColumn("SYMBOL_AVG",65,20, true, true),
      new TableColumn("SYMBOL_TOTVOL",75,21, true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark),
      new TableColumn("SYMBOL_TOTVAL",115,22, true, true),
      new TableColumn("SYMBOL_OI",80,23, true, true),
      new TableColumn("NO_CONTRACT",65,24, true),
      new TableColumn("StrikePrice",70,25, true, true),
      new TableColumn("ExpDate",80,26, true, true),
      new TableColumn("OPTIONTYPE",43,27, false, false),
      new TableColumn("MKTLOT", 70, 28, false, true),
      new TableColumn("SYMBOL_CHANGEOI",85,29, false, true),
      new TableColumn("SYMBOL_CHANGEPCOI",70,30, false, true),
      new TableColumn("SYMBOL_ISINNUM",110,31, false, false),
      new TableColumn("IMPVOL", 65, 32, false, Color.FromArgb(255,187,119), Color.FromArgb(255,169,83)),
      new TableColumn("ONE_YER_RET", 65, 33, false, true),
      new TableColumn("YER_TODATE_RET", 65, 34, false, true),
      new TableColumn("MON_ONE_RET", 65, 35, false, true),
      new TableColumn("DAY_FIVE_RET", 65, 36, false, true),
      new TableColumn("SBLBRPHIGH", 65, 37, false, true),
      new TableColumn("BLBRPLOW", 65, 38, false, true),
    };
    /// <summary>
    /// Tokens currently subscribed for view updates: the rows on screen plus up to five on each
    /// side. GetVisibleCells replaces the list on each call.
    /// </summary>
    private System.Collections.Generic.List<int> _visibletoks = new System.Collections.Generic.List<int>();
    /// <summary>
    /// Type-ahead reset timer. The first key of a search enables it, and its next tick clears the
    /// collected search text and disables it again.
    /// </summary>
    private readonly System.Windows.Forms.Timer _watch = new System.Windows.Forms.Timer();
    private string _searchKey = "";
    private bool _isGridView = true;

    /// <summary>
    /// The workspace name selects the table manager and is also the event name raised on row
    /// selection. LoadMkt does all setup, so the table and rows exist before OnLoad runs.
    /// </summary>
    public SpreadWatchWspace(string wSpace, string watchListName)
    {
      // Must be set before LoadMkt, because InitializeTable (through MkToolBar) and Grid_Scroll
      // read _wlNameTm and _workSpace.
      _wlNameTm = watchListName;
      _workSpace = wSpace;
      LoadMkt(watchListName);
      
    }

    /// <summary>
    /// Each read wraps the same _flash table in a new synchronized view.
    /// </summary>
    private Hashtable Flash => Hashtable.Synchronized(_flash);

    /// <summary>
    /// Builds the row context menu. The Spread Order item is always added; the MBP item, with F6 as
    /// its shortcut, is added only when the MBP feature is accepted. InitializeTable attaches the
    /// menu to table rows.
    /// </summary>
    private ContextMenuStrip MkMenu()
    {
      _menu = new CCMenu();
      var mi = new ToolStripMenuItem(Strings.Strings.Get("SPORD")) {Name = "Spread Order"};
      mi.Click += SpreadOrd;
      _menu.Items.Add(mi);
      _menu.Items.Add(new ToolStripSeparator());

      if (FeatureMaster.AcceptedSilent("MBP"))
      {
        mi = new ToolStripMenuItem(Strings.Strings.Get("MBP"),Images.Images.Get("MBP")) {Name = "MBP"};
        mi.Click += SymMbp;
        _menu.Items.Add(mi);
        mi.ShortcutKeys = Keys.F6;
      }

      _menu.Opening += menu_Opening;
      return _menu;
    }

    /// <summary>
    /// Reads the menu's items inside a try, so any exception is logged and does not stop the menu
    /// from opening.
    /// </summary>
    private void menu_Opening(object sender, CancelEventArgs e)
    {
      try
      {
        var mi = ((CCMenu) sender).Items;
      }
      catch (Exception ex)
      {
        Logs.Write(ex);
      }
    }
    /// <summary>
    /// Uses the token stored by tbl_RowSelectionChanged, which is 0 until a row has been selected.
    /// </summary>
    private void SpreadOrd(object sender, EventArgs e)
    {
      TradeFactory.SpreadOrder(_selectedToken);
    }

    private void SymMbp(object sender, EventArgs e)
    {
      // The feature is checked again when the item is clicked, separately from the silent check
      // used when the menu was built.
      if (FeatureMaster.Accepted("MBP"))
      {
        // Opens the quote window for the selected token, using the bounds saved for that window
        // type.
        WorkSpace.Manager.Create("FrmCTXSnapQuote", _selectedToken, WindowsBound.Get("FrmCTXSnapQuote"));
      }
    }

    private void LoadMkt(string watchListName)
    {
      // Must run first: it creates _rowVector and _tbl and fetches _spreadTokens, all of which the
      // branches below depend on.
      Init();

      // Is search index
      if (watchListName.StartsWith("S") && watchListName.Length > 1 && char.IsDigit(watchListName[1]))
      {
        // An index name has the form "S<digit><name>". For example, "S3Abc" gives _mid 3, _wlType
        // "S" and _watchName "Abc". Only one digit is read; a user watch list such as "Stocks"
        // goes to the branch below.
        _mid = int.Parse(watchListName.Substring(1, 1));
        _wlType = watchListName.Substring(0, 1);
        _watchName = watchListName.Substring(2);
        AddIndexItem(_mid, _watchName, _wlType);
      }
        // User watch list
      else
      {
        // A user watch list sets _mid to 0, so SetCaption shows only the list name, with no market
        // prefix.
        _watchName = watchListName;
        _wlType = "W";
        AddWLItems(_watchName);
        _mid = 0;
      }

      // SetCaption reads _tbl.RowCount, so it has to run after the rows are loaded.
      SetCaption(_watchName);
      typemid = watchListName;
      // Subscribes the whole spread token set, not only the rows listed.
      SubscribeTradesValue();
      EventManager.Invoke("WLActive", _watchName);
    }

    /// <summary>
    /// Paired with UnSubscribeTradesValue below; both act on the same _spreadTokens list fetched in
    /// Init.
    /// </summary>
    private void SubscribeTradesValue()
    {
      DataParseSnap.AddOnDemandFnOTokens(_spreadTokens);
    }

    private void UnSubscribeTradesValue()
    {
      BList.RemoveTradeFnOToken(_spreadTokens);
    }

    /// <summary>
    /// Only the layout view needs this. In grid view the table reads _rowVector directly while
    /// painting.
    /// </summary>
    private void PopulateSymbolLayoutTokens()
    {
      if (_isGridView)
        return;

      _symbolLayout.TokenList = _rowVector.Tokens;
      _symbolLayout.Invalidate(true);
    }

    /// <summary>
    /// Registers four event handlers. OnHandleDestroyed removes the same four delegates, so an
    /// entry added here needs a matching removal there. The HighLightColor event is routed to
    /// UpdateSymbol, which repaints.
    /// </summary>
    private void Init()
    {
      _rowVector = new RowVector();
      InitializeTable();
      _spreadTokens = Symbols.Symbols.SpreadTokens();
      EventManager.Add("UpdateSymbol", UpdateSymbol);
      EventManager.Add("UpdateSym", UpdateSym);
      EventManager.Add("HighLightColor", UpdateSymbol);
      EventManager.Add("GlobalFontChanged", CustFontChanged);
    }
    /// <summary>
    /// Teardown order: drop trade and view subscriptions, save the current row order under
    /// _watchName, then unregister the handlers added in Init.
    /// </summary>
    protected override void OnHandleDestroyed(EventArgs e)
    {
      UnSubscribeTradesValue();
      BList.RemoveViewToken(_visibletoks);
      _oldWl = _watchName;
      StoreWatchList();
      EventManager.Remove("UpdateSymbol", UpdateSymbol);
      EventManager.Remove("UpdateSym", UpdateSym);
      EventManager.Remove("HighLightColor", UpdateSymbol);
      EventManager.Remove("GlobalFontChanged", CustFontChanged);
      base.OnHandleDestroyed(e);
    }

    /// <summary>
    /// Repaints the table, marshalling onto the UI thread with Invoke when called from another
    /// thread.
    /// </summary>
    private void HighLightColor(object obj)
    {
      if (InvokeRequired)
      {
        Invoke((MethodInvoker) (() => _tbl.InvalidateTable()));
        return;
      }

      _tbl.InvalidateTable();
    }

    private void InitializeTable()
    {
      // Column layout and customisation are kept per workspace name.
      _tm = TableManagers.Get(_workSpace);

      _symbolLayout.WorkspaceName = _workSpace;
      
      // The saved column list is replaced only when it exists and its length differs from _col; a
      // null list is left as it is.
      if (_tm.ColumnsList != null && _tm.ColumnsList.Length != _col.Length)
      {
        _tm.ColumnsList = _col;
      }
   
      // Applied on every load, whatever the saved layout holds: the Ticker column is hidden and
      // Name is shown. tbl_PaintCell fills both with the symbol name.
      _col[1].Visible= false;
      _col[3].Visible = true;

      _tbl = new Table(_tm, _col)
      {
        IsDragDropEnable = true
      };
      _tbl.PaintCell += tbl_PaintCell;
      _tbl.SortColumn += tbl_SortColumn;
      _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
      _tbl.Grid.MouseMove += Grid_MouseMove;
      _tbl.Grid.DragDrop += Grid_DragDrop;
      _tbl.Grid.Scroll += Grid_Scroll;
      _tbl.MouseEntered += tbl_MouseEntered;
      _tbl.MouseLeaved += tbl_MouseLeaved;

      _tbl.DoubleClick += tbl_DoubleClick;
      _tbl.PreviewKey += tbl_PreviewKey;
      _tbl.ContextMenuStripRow = MkMenu();
      _tbl.FillLastColumn = false;
      AddTableControl(_tbl.Grid);
      AddToolBarItems(MkToolBar());
    }

    /// <summary>
    /// Vertical scroll distance accumulated since the visible-token window was last refreshed.
    /// </summary>
    private int _incnt;


    /// <summary>
    /// Refreshes view subscriptions only once the accumulated scroll passes five rows either way.
    /// For example, scrolls of +3 and then +3 give 6, which triggers a refresh and resets the count
    /// to 0. Lists named FO or OP skip this entirely.
    /// </summary>
    private  void Grid_Scroll(object sender, ScrollEventArgs e)
    {
      if (_wlNameTm == "FO" || _wlNameTm == "OP")
      {
        return;
      }

      if (e == null) return;
      if (e.ScrollOrientation != ScrollOrientation.VerticalScroll) return;
      _incnt += e.NewValue - e.OldValue;


      if (_incnt > 5 || _incnt < -5)
      {
        GetVisibleCells(_tbl.Grid);
        _incnt = 0;
      }
    }


    /// <summary>
    /// Works out the displayed rows and pads them by five on each side. Example: first row 20 with
    /// 10 rows displayed gives last row 29, start 15 and an exclusive end of 34, so tokens 15 to 33
    /// are collected; the end is capped at the row count. The new window is diffed against the old
    /// one, and only added or dropped tokens are sent to the subscription calls.
    /// </summary>
    private async void GetVisibleCells(DataGridView dgv)
    {
      var totalShowRows = dgv.DisplayedRowCount(true);

      if (totalShowRows <= 0) return;
      // Mono's grid leaves FirstDisplayedCell null; the first scrolling row is the same row here.
      var firstDisplayedIndex = dgv.FirstDisplayedScrollingRowIndex;
      var lastDisplayedIndex = (firstDisplayedIndex + totalShowRows - 1);

      var startIndex = 0;
      if (firstDisplayedIndex > 5)
      {
        startIndex = firstDisplayedIndex - 5;
      }

      var lastIndex = lastDisplayedIndex + 5;
      if (lastIndex >= _rowVector.Count)
      {
        lastIndex = _rowVector.Count;
      }

      var btoks = new List<int>();

      for (var i = startIndex; i < lastIndex; i++)
      {
        btoks.Add(_rowVector.Token(i));
      }
      var addtoks = btoks.Where(t => !_visibletoks.Contains(t)).ToList();
      var remtoks = _visibletoks.Where(t => !btoks.Contains(t)).ToList();
      

      // The new window is stored before the awaits, so a call that starts while these requests are
      // pending diffs against this window.
      _visibletoks = btoks;
      if (btoks.Count > 0)
      {
        if (_visibletoks.Count > 0)
        {
          // With ConfigureAwait(false), code after these awaits may continue on a thread-pool
          // thread, so nothing after them may touch controls.
          await DataParseSnap.BestAddTokens(addtoks).ConfigureAwait(false);
          await BList.RemoveViewToken(remtoks).ConfigureAwait(false);
        }
        else
        {
          await DataParseSnap.BestAddTokens(btoks).ConfigureAwait(false);
          _visibletoks = btoks;
        }
      }
    }

    /// <summary>
    /// A target index of -1 or lower means the drop landed outside the rows, and nothing changes.
    /// </summary>
    private void Grid_DragDrop(object sender, DragEventArgs e)
    {
      if (_tbl.DragDropTargetIndex <= -1)
      {
        return;
      }

      if (e.Effect == DragDropEffects.Move)
      {
        var tSource = _rowVector.Token(_tbl.DragDropSourceIndex);
        var newIndex = _tbl.DragDropTargetIndex;

        // Removing the source row shifts later rows up by one. Example: source 2 and target 5
        // remove the token at 2 and insert it at 4, which places it just above the row that was at
        // 5.
        if (_tbl.DragDropTargetIndex > _tbl.DragDropSourceIndex)
        {
          newIndex--;
        }

        var tokens = new List<int>();

        for (var i = 0; i < _rowVector.TokenCount(); i++)
        {
          tokens.Add(_rowVector.Token(i));
        }

        tokens.RemoveAt(_tbl.DragDropSourceIndex);
        tokens.Insert(newIndex, tSource);


        // Rebuilds _rowVector in the new order, then reselects the moved row so the selected token
        // and the workspace event follow it.
        _rowVector.ClearTokens();
        foreach (var i in tokens)
        {
          _rowVector.Add(i);
        }

        tbl_RowSelectionChanged(newIndex);
      }

      
      _tbl.InvalidateTable();
      PopulateSymbolLayoutTokens();
    }

    /// <summary>
    /// Ctrl+Insert raises SetScripFocus only for user watch lists (type W). Unmodified letters and
    /// the digit keys 1 to 8, on the main row or the keypad, feed type-ahead search; both digit
    /// bounds are exclusive, so 0 and 9 are left out.
    /// </summary>
    private void tbl_PreviewKey(PreviewKeyDownEventArgs e)
    {
      if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Insert && _wlType.StartsWith("W"))
      {
        EventManager.Invoke("SetScripFocus", null);
      }

      if (e.Modifiers == 0)
      {
        if ((e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z) || ((e.KeyCode > Keys.D0 && e.KeyCode < Keys.D9) || (e.KeyCode > Keys.NumPad0 && e.KeyCode < Keys.NumPad9)))
        {
          SearchWatchlistText(e);
        }
      }
    }

    /// <summary>
    /// Builds the search text from key names, for example A then B gives "AB", and a main-row 1
    /// adds "D1". It then scrolls to the first row whose symbol or ticker name starts with that
    /// text; the match is case-sensitive. Focus goes to the Name cell if it is displayed, otherwise
    /// to the Ticker cell.
    /// </summary>
    private void SearchWatchlistText(PreviewKeyDownEventArgs e)
    {
      if (_searchKey == "")
      {
        _watch.Enabled = true;
      }

      _searchKey += e.KeyCode.ToString();

      var tokens = _rowVector.Tokens;

      for (var i = 0; i < tokens.Count; i++)
      {
        var si = Symbols.Symbols.SpreadSymbolData(tokens[i]);
        var symbol = si.SymbolName;
        var ticker = si.TickerName;
        if (symbol.StartsWith(_searchKey) || ticker.StartsWith(_searchKey))
        {
          _tbl.SetScrollIndex(i);
          var cell = _tbl.Grid.Rows[i].Cells["Name"];
          cell = cell.Displayed ? cell : _tbl.Grid.Rows[i].Cells["Ticker"];
          if (cell.Displayed)
            _tbl.CurrentCell = cell;

          return;
        }
      }
    }

    private void watch_Tick(object sender, EventArgs e)
    {
      _searchKey = "";
      _watch.Enabled = false;
    }

    /// <summary>
    /// Starts the search-reset timer and the flash timers, and selects row 0 so a token is chosen
    /// as soon as the frame loads with rows.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      _watch.Tick += watch_Tick;
      _watch.Interval = 2000;
      _watch.Start();
      InitTimer();
      if (_tbl.RowCount > 0) tbl_RowSelectionChanged(0);
      base.OnLoad(e);
    }

    protected override void OnParentEnabledChanged(EventArgs e)
    {
      // Tells listeners whether this list's parent is enabled, using the list name as the
      // argument.
      EventManager.Invoke(Parent.Enabled ? "WLActive" : "WLInActive", _watchName);
      base.OnParentEnabledChanged(e);
    }

    /// <summary>
    /// Stores the row's token as the selected token in three places: this frame, the table and the
    /// login state. It then raises an event named after the workspace with that token. Negative
    /// indexes are ignored, and any exception, such as an index past the rows, is swallowed.
    /// </summary>
    private void tbl_RowSelectionChanged(int rowIndex)
    {
      try
      {
        if (rowIndex < 0)
        {
          return;
        }
        var t = _rowVector.Token(rowIndex);
        _selectedToken = t;
        _tbl.selectedToken = t;
        if (_workSpace != "")
        {
          EventManager.Invoke(_workSpace, t);
        }

        LoginManager.LastTokenSelected = t;
      }
      catch
      {
      }
    }

    /// <summary>
    /// Builds the filter drop-down with All, Futures and Currencies. Its clicks are handled by
    /// tc_SelectedIndexChanged.
    /// </summary>
    private ToolStripItem[] MkToolBar()
    {
      var tsArray = new List<ToolStripItem>();

      tsArray.Add(_tc = new ToolStripDropDownButton
      {
        Text = "Futures",
        TextImageRelation = TextImageRelation.TextAboveImage,
        ImageScaling = ToolStripItemImageScaling.None,
        Size = new Size(120, 16),
      });

      _tc.DropDownItems.Add("All");
      _tc.DropDownItems.Add("Futures");
      _tc.DropDownItems.Add("Currencies");
      _tc.DropDownItemClicked += tc_SelectedIndexChanged;

      if (_wlNameTm != "FO" && _wlNameTm != "OP")
      {
        tsArray.Reverse();
      
      }
      return tsArray.ToArray();
    }

    /// <summary>
    /// Rebuilds the rows from _spreadTokens, split at token number 3000000: Futures takes tokens
    /// below it and Currencies tokens above it. A token equal to 3000000 appears only under All.
    /// All appends to the cleared list, while the other two filters replace the list object.
    /// </summary>
    private void tc_SelectedIndexChanged(object sender, ToolStripItemClickedEventArgs e)
    {
      var sItem = e.ClickedItem.Text;
      _tc.Text = sItem;
      _rowVector.Tokens.Clear();
      _tbl.Grid.Rows.Clear();
      switch (sItem)
      {
        case "All":
          _rowVector.Tokens.AddRange(_spreadTokens);
          break;
        case "Futures":
          _rowVector.Tokens = _spreadTokens.Where(t => t < 3000000).ToList();
          break;
        case "Currencies":
          _rowVector.Tokens = _spreadTokens.Where(t => t > 3000000).ToList();
          break;
      }

      _tbl.RowCount = _rowVector.TokenCount();
      _tbl.InvalidateTable();
      // Refreshes the caption so the bracketed count matches the filtered rows.
      SetCaption(_watchName);
    }

    /// <summary>
    /// Saves the current row order under _oldWl, so rearranged rows are kept.
    /// </summary>
    private void StoreWatchList()
    {
      var tokens = new List<int>();

      for (var i = 0; i < _rowVector.TokenCount(); i++)
      {
        tokens.Add(_rowVector.Token(i));
      }

      WList.StoreWLItems(_oldWl, tokens);
    }

    /// <summary>
    /// Loads every spread token below 3000000, the same set as the Futures filter. It seeds a flash
    /// entry and a starting price for each new token, then sorts by total volume with sort order 1.
    /// Returns true whether or not any tokens were found.
    /// </summary>
    private bool AddIndexItem(int mid, string ind, string type)
    {
      var tok = _spreadTokens.Where(t => t < 3000000).ToList();

      _tbl.RowCount = 0;
      _rowVector.ClearTokens();
      tok.ForEach(t =>
      {
        _rowVector.Add(t);
        lock (Flash.SyncRoot)
        {
          if (!Flash.ContainsKey(t))
          {
            Flash.Add(t, 4);
          }
        }

        if (!_pprice.ContainsKey(t))
        {
          // When parsing fails the price stays 0. tbl_PaintCell skips tick colouring while the
          // stored price is 0 and replaces it on the next flashed price paint.
          if (float.TryParse(Symbol.Value(t, "SYMBOL_TPRICE"), out var price) == false)
          {
          }

          _pprice.Add(t, price);
        }
      });

      _tbl.RowCount = _rowVector.TokenCount();
      _tbl.InvalidateTable();
      PopulateSymbolLayoutTokens();
      _tbl.SortOrderColumn = 1;
      _tbl.SortColumnId = "SYMBOL_TOTVOL";
      tbl_SortColumn();

      return true;
    }

    /// <summary>
    /// Returns false and leaves the rows as they are when the list is missing or holds more tokens
    /// than the licensed symbol count. Tokens whose symbols no longer exist are removed from the
    /// stored list and from the view subscriptions instead of being shown.
    /// </summary>
    private bool AddWLItems(string wlName)
    {
      var tokens = WList.GetWLItems(wlName);

      if (tokens == null)
      {
        return false;
      }
      if (tokens.Count > FeatureMaster.TotalSymbol)
      {
        return false;
      }

      _rowVector.ClearTokens();
      // Loops over a copy made by ToList, so removing items from the stored list inside the loop
      // does not disturb the iteration.
      tokens.ToList().ForEach(i =>
      {
        if (Symbols.Symbols.Exist(i) == false)
        {
          WList.RemoveItem(wlName, i);
          if (_visibletoks.Contains(i))
          {
            _visibletoks.Remove(i);
            BList.RemoveViewToken(i);
          }
          return;
        }
      
        _rowVector.Add(i);
      

      
        lock (Flash.SyncRoot)
        {
          if (!Flash.ContainsKey(i))
          {
            Flash.Add(i, 4);
          }
        }

        if (!_pprice.ContainsKey(i))
        {
          float.TryParse(Symbol.Value(i, "SYMBOL_TPRICE"), out var price);

          _pprice.Add(i, price);
        }
      });

      _tbl.RowCount = _rowVector.TokenCount();
      // With no current cell, the method returns here and skips the reselect, repaint and layout
      // refresh below.
      if (_tbl.CurrentCell == null) return true;
      tbl_RowSelectionChanged(_tbl.CurrentCell.RowIndex);
      _tbl.InvalidateTable();
      PopulateSymbolLayoutTokens();
      return true;
    }

    /// <summary>
    /// Reapplies the table manager's customisation, including fonts, when the global font changes.
    /// </summary>
    private void CustFontChanged(object obj)
    {
      _tbl.Customize(_tm);
    }

    /// <summary>
    /// The flash timer calls DecrementFlash every 500 ms. The auto-scroll timer is left disabled.
    /// </summary>
    private void InitTimer()
    {
      _autoScrollTimer.Interval = 5000;
      _autoScrollTimer.Tick += autoScrollTimer_Tick;
      _autoScrollTimer.Start();
      _autoScrollTimer.Enabled = false;
      _flashTimer.Interval = 500;
      _flashTimer.Tick += timer_Tick;
      _flashTimer.Start();
    }

    /// <summary>
    /// Produces "Abc [12]" for a user list, or the market name, a dash and the same text when _mid
    /// is non-zero.
    /// </summary>
    private void SetCaption(string wlname)
    {
      var st = wlname + " [" + _tbl.RowCount + "]";
      if (_mid != 0)
      {
        st = UC.GetMarketName(_mid) + "-" + wlname + " [" + _tbl.RowCount + "]";
      }

      CaptionText = st;
    }
    /// <summary>
    /// Index-list digit from LoadMkt; 0 for user watch lists.
    /// </summary>
    private int _mid;
    /// <summary>
    /// Auto-scroll position only. It is kept apart from manual selection, which updates
    /// _selectedToken.
    /// </summary>
    private int _selectedIndex;
    private int _selectedToken;

    /// <summary>
    /// Moves the selection forward and wraps to the start. With 3 rows the sequence is 0, 1, 2, 0.
    /// </summary>
    private void autoScrollTimer_Tick(object sender, EventArgs e)
    {
      if (_tbl.RowCount == 0) return;
      ++_selectedIndex;

      if (_selectedIndex == _tbl.RowCount)
      {
        _selectedIndex = 0;
      }

      _tbl.SetScrollIndex(_selectedIndex);
      tbl_RowSelectionChanged(_selectedIndex);
    }

    private void timer_Tick(object sender, EventArgs e)
    {
      _rowVector.DecrementFlash();
    }

    /// <summary>
    /// Ticker and Name map to their spread-specific sort keys. The text columns use ASort and all
    /// other columns use NSort. The visible window is then recomputed, because sorting changes
    /// which tokens sit on screen.
    /// </summary>
    private void tbl_SortColumn()
    {
      var s = _tbl.SortColumnId;
      if (s == null)
        return;

      if (s == "Ticker" || s == "Name")
      {
        s = s + "SpreadWatch";
      }
      var sortOrder = _tbl.SortOrderColumn;
      if (s == "TickerSpreadWatch" || s == "NameSpreadWatch" || s == "Series" || s == "Exchange" || s == "SYMBOL_TIME")
      {
        _rowVector.ASort(s, sortOrder);
      }
      else
      {
        _rowVector.NSort(s, sortOrder);
      }

      _tbl.InvalidateTable();
      GetVisibleCells(_tbl.Grid);

    }

    private System.Collections.Generic.List<int> _spreadTokens;
    private CCMenu _menu;

    private void tbl_PaintCell(PaintCellArgs e)
    {
      try
      {
        // Each cell looks up its token by row index in _rowVector, so _rowVector's order is the
        // order shown on screen.
        var rowIndex = e.Row;
        string txt;
        var token = _rowVector.Token(rowIndex);

        var s = Symbols.Symbols.SpreadSymbolData(token);
        // Builds the first view subscription once, on the UI thread, after the first cell paint.
        if (_isfirstload)
        {
          BeginInvoke((MethodInvoker) (() =>
          {
            GetVisibleCells(_tbl.Grid);
          }));
          _isfirstload = false;
        }

        // The highlight follows the selected token rather than the row index, so it stays on that
        // token after a sort. A token of 0 is never highlighted.
        if (_selectedToken != 0 && _selectedToken == token)
        {
          e.Selected = true;
        }
        else
        {
          e.Selected = false;
        }

        // Read once per cell for Ticker and Name shading below. A failed parse leaves 0, and 0
        // disables the shading.
        if (float.TryParse(Symbol.Value(token, "SYMBOL_CHANGEPC"), out var change) == false)
        {
        }

        switch (e.ID)
        {
          case "StrikePrice":
            if (double.TryParse(s.StrikePrice, out var sp) == false)
            {
            }
            txt = sp.ToString();
            e.TextColor = Color.White;
            break;

          case "ExpDate":
            txt = s.ExpDate;
            e.TextColor = Color.White;
            break;
          case "OPTIONTYPE":
            txt = s.OptType;
            break;
          case "MKTLOT":
            txt = s.LotQty.ToString();
            break;

          // Formats total volume with group separators; for example 1234567 becomes "1,234,567"
          // under comma grouping. A value that does not parse shows as 0.
          case "SYMBOL_TOTVOL":
            txt = Symbol.Value(token, e.ID);
            if (long.TryParse(txt, out var ltp) == false)
            {
            }

            if (Core.Table.Themes.CurrentThemeId() == ThemeId.Light)
            {
              e.TextColor = Color.Blue;
            }
            else
            {
              e.TextColor = Color.FromArgb(0, 175, 240);
              
            }

            txt = ltp.ToString("N0");
            break;

          // For the option types CA, CE, PA and PE, the value is (average + strike) × volume. For
          // example, average 12.5, strike 100 and volume 1000 give 112500, shown as "112,500".
          // Other contracts show the feed value as it is.
          case "SYMBOL_TOTVAL":
            var oType = s.OptType;
            if (oType == "CA" || oType == "CE" || oType == "PA" || oType == "PE")
            {
              if (double.TryParse(Symbol.Value(token, "SYMBOL_AVG"), out var avg) == false)
              {

              }

              float.TryParse(Symbol.Value(token, "SYMBOL_TOTVOL"), out var vol);
              float.TryParse(s.StrikePrice, out var strike);

              var totval = (avg + strike) * vol;
              txt = totval.ToString("N0");
            }
            else
            {
              txt = Symbol.Value(token, e.ID);

              if (double.TryParse(txt, out var totval) == false)
              {

              }

              txt = totval.ToString("N0");
            }
            break;
          case "SYMBOL_OPEN":
            float.TryParse(Symbol.Value(token, "SYMBOL_OPEN"), out var open);
            float.TryParse(Symbol.Value(token, "SYMBOL_HIGH"), out var high);
            float.TryParse(Symbol.Value(token, "SYMBOL_LOW"), out var low);
            // Green fill when open equals high, red when open equals low. If open, high and low
            // are all equal, the red check runs last and wins.
            if (open == high && open > 0)
            {
              e.FillColor = Color.FromArgb(0, 221, 0);
            }

            if (open == low && open > 0)
            {
              e.FillColor = Color.FromArgb(255, 62, 62);
            }

            txt = Symbol.Value(token, "SYMBOL_OPEN");

            break;
          // Exchange is always shown as NSE, and the Token column shows the token number itself.
          default:
            txt = Symbol.Value(token, e.ID);
            switch (e.ID)
            {
              case "Exchange":
                txt = "NSE";
                break;
              case "Token":
                txt = token.ToString();
                break;
              
            }

            break;
        }

        // Ticker and Name show the symbol name and are shaded only for XX contracts with a change
        // other than 0 or -100. The thresholds are tested in order and the first match wins: with
        // ChgPerHigh "5" and ChgPerHigh2 "2", a change of 3 gets ChgHighColor2. A setting that is
        // not a number throws, and the outer catch logs it without setting the cell value.
        if (e.ID == "Ticker" || e.ID == "Name")
        {
          if (change != 0 && change != -100 && Symbols.Symbols.OPType(token) == "XX")
          {
            if (change >= double.Parse(LoginManager.ChgPerHigh))
            {
              e.FillColor = LoginManager.ChgHighColor;
            }
            else if (change >= double.Parse(LoginManager.ChgPerHigh2))
            {
              e.FillColor = LoginManager.ChgHighColor2;
            }
            else if (change <= double.Parse(LoginManager.ChgPerLow2))
            {
              e.FillColor = LoginManager.ChgLowColor2;
            }
            else if (change <= double.Parse(LoginManager.ChgPerLow))
            {
              e.FillColor = LoginManager.ChgLowColor;
            }
          }

          txt = s.SymbolName;
        }


        // Covers every ID starting with SYMBOL_CHANGE except SYMBOL_CHANGEOI, which includes
        // SYMBOL_CHANGEPCOI. A traded price of 0 or less forces "0.00", which leaves the text
        // colour unchanged. Otherwise the text is coloured by its sign.
        if (e.ID.StartsWith("SYMBOL_CHANGE"))
        {
          if (e.ID != "SYMBOL_CHANGEOI")
          {
            float.TryParse(Symbol.Value(token, "SYMBOL_TPRICE"), out var tp);

            if (tp <= 0)
              txt = "0.00";

            float.TryParse(txt, out var val);
            if (val < 0)
            {
              e.TextColor = TableDefaults.ChangeDownColor;
            }

            if (val > 0)
            {
              e.TextColor = TableDefaults.ChangeUpColor;
            }
          }
        }

        // Return and OI-change values may carry a percent sign, which is stripped before the sign
        // test.
        if (e.ID.Contains("_RET") || e.ID == "SYMBOL_CHANGEOI" || e.ID == "SYMBOL_CHANGEPCOI")
        {
          float.TryParse(txt.Replace("%", ""), out var val);
          if (val < 0)
          {
            e.TextColor = TableDefaults.ChangeDownColor;
          }

          if (val > 0)
          {
            e.TextColor = TableDefaults.ChangeUpColor;
          }
        }

        // Return columns show NA for contracts of exchange type D.
        if (e.ID.Contains("_RET") && Symbols.Symbols.ExType(token) == "D")
        {
          txt = "NA";
        }

        // While the row's flash is positive, the painted price is compared with the stored one and
        // then stored. Example: stored 100 and painted 101 gives the TickUp fill; painting 101
        // again gives no fill, because the prices are equal.
        if (e.ID == "SYMBOL_TPRICE" && _rowVector.Flash(rowIndex) > 0)
        {
          float.TryParse(txt, out var a);
          float b = 0; // Value of _pprice
          if (_pprice.ContainsKey(token))
          {
            b = _pprice[token];
            _pprice[token] = a;
          }
          else
          {
            _pprice.Add(token, a);
          }

          if (b > 0 && a > b)
          {
            e.FillColor = TableDefaults.TickUp;
            e.TextColor = Color.White;
          }
          else if (b > 0 && a < b)
          {
            e.FillColor = TableDefaults.TickDown;
            e.TextColor = Color.White;
          }
        }

        // The bid, ask and quantity cells take "+" or "-" flags from the matching fields and are
        // coloured by GetTickColor.
        if (e.ID == "SYMBOL_BID")
        {
          var i = Symbol.Value(token, "SYMBOL_BPF");
          GetTickColor(e, i);


        }

        if (e.ID == "SYMBOL_ASK")
        {
          var i = Symbol.Value(token, "SYMBOL_APF");
          GetTickColor(e, i);


        }
        if (e.ID == "SYMBOL_BIDQTY")
        {
          var i = Symbol.Value(token, "SYMBOL_BQF");
          GetTickColor(e, i);


        }
        if (e.ID == "SYMBOL_ASKQTY")
        {
          var i = Symbol.Value(token, "SYMBOL_AQF");
          GetTickColor(e, i);


        }

        // Runs after the flag colouring and overrides it: a one-sided book marks the side that has
        // quantity.
        if (e.ID == "SYMBOL_BID" || e.ID == "SYMBOL_BIDQTY")
        {
          var isValue = CheckBidValue(token, true);

          if (isValue)
          {
            e.FillColor = TableDefaults.TickUp;
            e.TextColor = Color.White;
          }
        }

        if (e.ID == "SYMBOL_ASK" || e.ID == "SYMBOL_ASKQTY")
        {
          var isValue = CheckBidValue(token, false);

          if (isValue)
          {
            e.FillColor = TableDefaults.TickDown;
            e.TextColor = Color.White;
          }
        }



        // Set last so the text reflects every override above. When an exception occurs, this line
        // is skipped.
        e.CellValue = txt;
      }
      catch (Exception ex)
      {
        Logs.Write(ex, "Market watch painting");
      }
    }

    /// <summary>
    /// Any flag other than "+" or "-" leaves the cell's colours unchanged.
    /// </summary>
    private static void GetTickColor(PaintCellArgs e, string i)
    {
      switch (i)
      {
        case "+":
        {
          e.FillColor = TableDefaults.TickUp;
          e.TextColor = Color.White;

          break;
        }
        case "-":
        {
          e.FillColor = TableDefaults.TickDown;
          e.TextColor = Color.White;

          break;
        }
      }
    }

    /// <summary>
    /// True when only the requested side has quantity. Example: bid quantity 50 and ask quantity 0
    /// give true for the bid side and false for the ask side. A value that does not parse counts as
    /// 0.
    /// </summary>
    private static bool CheckBidValue(int tb, bool isBidQty)
    {
      double.TryParse(Symbol.Value(tb, "SYMBOL_BIDQTY"), out var bidQty);
      double.TryParse(Symbol.Value(tb, "SYMBOL_ASKQTY"), out var askQty);
      if (isBidQty)
      {
        return bidQty > 0 && askQty == 0;
      }

      return bidQty == 0 && askQty > 0;
    }
    /// <summary>
    /// Called from event threads. Invoke repaints the table and layout on the UI thread and waits
    /// until that is done.
    /// </summary>
    private void UpdateSymbol(object obj)
    {
      if (InvokeRequired)
      {
        Invoke((MethodInvoker) (() =>
        {
          _tbl.InvalidateTable();
          _symbolLayout.Invalidate(true);
        }));

        return;
      }

      _tbl.InvalidateTable();
      _symbolLayout.Invalidate(true);
    }
    private void UpdateSym(object obj)
    {
      // Expects a boxed int token; an argument of any other type makes the cast throw.
      if (obj == null) return;
      var k = (int) obj;
      _rowVector.UpdateFlash(k);
    }

    private void cmbfilter_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    #region SnapQuate

    private SnapQuoteDQ _snapQuate;

    /// <summary>
    /// Builds a hidden floating quote panel, shows the selected row's token in it, and adds it to
    /// the main application form. Until this runs _snapQuate is null, and tbl_MouseEntered does
    /// nothing.
    /// </summary>
    private void InitSnapQuate()
    {
      _pnlSnap = new Panel
      {
        BorderStyle = BorderStyle.FixedSingle,
        Size = new Size(413, 256),
      };

      _tsSnap = new Core.CToolStrip
      {
        GripStyle = ToolStripGripStyle.Hidden,
        Dock = DockStyle.Top
      };

      _tslblSnapTitle = new ToolStripLabel();

      _tsSnap.Items.Add(_tslblSnapTitle);
      _snapQuate = new SnapQuoteDQ(_rowVector.Token(_tbl.SelectedRowIndex)) {Dock = DockStyle.Fill};

      _pnlSnap.Controls.Add(_snapQuate);
      _pnlSnap.Controls.Add(_tsSnap);
      _pnlSnap.Width = _snapQuate.Width;
      _pnlSnap.Visible = false;


      AppFrame.AppForm.Controls.Add(_pnlSnap);
    }

    private Panel _pnlSnap;
    private Point _snapLocation;
    /// <summary>
    /// Shared row order used by painting, sorting, selection, search, drag-and-drop and saving.
    /// </summary>
    private RowVector _rowVector;

    private void Grid_MouseMove(object sender, MouseEventArgs e)
    {
      // Last pointer position in grid coordinates, used to place the quote panel.
      _snapLocation = e.Location;
    }

    private void tbl_MouseLeaved(int rowIndex, int colIndex)
    {
    }

    private void tbl_DoubleClick(int rowIndex)
    {
    }

    /// <summary>
    /// Shows the quote panel only when the snap view is on and the pointer is over the Ticker,
    /// Token or Name column. Near the bottom of the screen the panel flips above the pointer: with
    /// a height of 256, a working area of 1040 and a pointer at Y 900, 1156 exceeds 1018, so Y
    /// becomes 900 − 281 = 619.
    /// </summary>
    private void tbl_MouseEntered(int rowIndex, int colIndex)
    {
      if (_showSnap == false) return;
      if (rowIndex < 0) return;
      if (_snapQuate == null) return;
      if (_tbl.GetColumnID(colIndex) == "Ticker" || _tbl.GetColumnID(colIndex) == "Token" || _tbl.GetColumnID(colIndex) == "Name")
      {
        var token = _rowVector.Token(rowIndex);
        _tslblSnapTitle.Text = " " + Strings.Strings.Get("SNAPQUOTE") + " - " + Symbols.Symbols.Name(token);

        _snapQuate.ChangeSymbol(token);
        var loc = _tbl.Grid.PointToScreen(_snapLocation);
        if ((loc.Y + _pnlSnap.Height) > Screen.PrimaryScreen.WorkingArea.Height - 22)
        {
          loc.Y = loc.Y - (_pnlSnap.Height + 25);
        }

        _pnlSnap.Location = AppFrame.AppForm.PointToClient(loc);
        _pnlSnap.Visible = true;
        _pnlSnap.BringToFront();
      }
    }

    #endregion snapqute

    #region Components display
    private Core.CPanel pnlspreadwatch;
    private Core.CTableLayoutPanel cTableLayoutPanel1;
    private ComboBox cmbfilter;

    /// <summary>
    /// The three timers are created as fields rather than through components, so they are disposed
    /// here explicitly.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      if (disposing)
      {
        _autoScrollTimer.Dispose();
        _flashTimer.Dispose();
        _watch.Dispose();
      }

      base.Dispose(disposing);
    }

    private Table _tbl;
    private TableManager _tm;
    /// <summary>
    /// Makes tbl_PaintCell build the first view subscription only once.
    /// </summary>
    private bool _isfirstload = true;
    private System.ComponentModel.IContainer components;
    #region Windows Form Designer generated code



    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.pnlspreadwatch = new Core.CPanel();
      this.cTableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
      this.cmbfilter = new System.Windows.Forms.ComboBox();
      this.cTableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlspreadwatch
      // 
      this.pnlspreadwatch.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlspreadwatch.Location = new System.Drawing.Point(3, 30);
      this.pnlspreadwatch.Name = "pnlspreadwatch";
      this.pnlspreadwatch.Size = new System.Drawing.Size(384, 298);
      this.pnlspreadwatch.TabIndex = 0;
      // 
      // cTableLayoutPanel1
      // 
      this.cTableLayoutPanel1.ColumnCount = 1;
      this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.cTableLayoutPanel1.Controls.Add(this.pnlspreadwatch, 0, 1);
      this.cTableLayoutPanel1.Controls.Add(this.cmbfilter, 0, 0);
      this.cTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.cTableLayoutPanel1.Name = "cTableLayoutPanel1";
      this.cTableLayoutPanel1.RowCount = 2;
      this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
      this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.cTableLayoutPanel1.Size = new System.Drawing.Size(390, 331);
      this.cTableLayoutPanel1.TabIndex = 1;
      // 
      // cmbfilter
      // 
      this.cmbfilter.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.cmbfilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbfilter.FormattingEnabled = true;
      this.cmbfilter.Location = new System.Drawing.Point(266, 3);
      this.cmbfilter.Name = "cmbfilter";
      this.cmbfilter.Size = new System.Drawing.Size(121, 21);
      this.cmbfilter.TabIndex = 1;
      this.cmbfilter.SelectedIndexChanged += new System.EventHandler(this.cmbfilter_SelectedIndexChanged);
      // 
      // Spreadwatch
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.cTableLayoutPanel1);
      this.Name = "Spreadwatch";
      this.Size = new System.Drawing.Size(390, 331);
      this.cTableLayoutPanel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
    #endregion

  }
}
