/*
 * Shows a watch list's same-month returns from past years in a table, with a chart for the
 * selected symbol. A background worker downloads one returns-history file per broker market from
 * the data server into the all-users Data folder, skipping markets already flagged as downloaded.
 * When it completes, the UI thread decompresses and parses each market's file into a token-keyed
 * map of HisReturnVal and an ordered token list. The table paints row i from the token at position
 * i of that list, so sorting only reorders the list. Selecting a row copies that token's values
 * into static fields and redraws the chart, and "UpdateSymbol" events trigger throttled repaints.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using Core;
using X.Pack;
using ExData;
using Symbols;
using Controls;
using Core.Table;
using Data;
using AppLogs;
using Strings;
using Images;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Imaging;
using System.Linq;

namespace Prog
{
  /// <summary>
  /// Watch-list window. The table shows, per symbol, the current month's return and the same
  /// month's return in each of the past fifteen years. Below it, a chart shows the selected symbol.
  /// </summary>
  public class HistoryReturn : WndFrame
  {
    /// <summary>
    /// Looked up by this class's type name in TableCreation, so every instance of this window
    /// shares one table manager entry.
    /// </summary>
    private TableManager _tm;
    private Table _tbl;
    /// <summary>
    /// Maps token to its stored returns. Painting and sorting index it directly by tokens from
    /// _hrtoks, so every token in _hrtoks must have an entry here.
    /// </summary>
    private Dictionary<int, HisReturnVal> _returnval = new Dictionary<int, HisReturnVal>();
    private const bool Filcol = true;
    private readonly SymCMenu _cMenuSym = new SymCMenu();
    /// <summary>
    /// Current market id, shared by the worker loop, the download file name, Loaddata's log
    /// messages and row parsing. Its value is whatever the last of these steps set.
    /// </summary>
    private int _mid = 1;
    /// <summary>
    /// Set from the "#" header of the last market file that has one, and used for the caption, the
    /// chart axis title and the chart window arguments.
    /// </summary>
    private string _monthname;
    /// <summary>
    /// Sort column ID and sort order copied from the table in tbl_SortColumn, then read by
    /// SortNumber while the insertion sort runs.
    /// </summary>
    private string _sc = "";
    private int _so;
    /// <summary>
    /// Row order of the table: index i is the token painted on row i. It only grows, in
    /// FileReadProcess.
    /// </summary>
    private readonly List<int> _hrtoks;
    /// <summary>
    /// Tokens of the watch list. Only symbols in this list become rows, so if it is left empty no
    /// rows appear.
    /// </summary>
    private readonly List<int> _ctok = new List<int>();
    private readonly string _wlname;
    /// <summary>
    /// Ends with a backslash, so file names are appended directly, for example
    /// "3.ReturnHistory.txt".
    /// </summary>
    private readonly string _rtnFilePath = LoginManager.AllUsersPath + "\\Data\\";
    private readonly string _downpath = "https://" + LoginManager.DataServerIP;
    private CWC _webClient;
    private readonly BackgroundWorker _bw;
    /// <summary>
    /// Held around each market's download in bw_DoWork.
    /// </summary>
    private readonly object _lk = new Object();
    /// <summary>
    /// Token of the last selected row. It stays 0 until a row is selected.
    /// </summary>
    private int _seltoken;
    /// <summary>
    /// Counts "UpdateSymbol" events between table repaints.
    /// </summary>
    private int _count;

    /// <summary>
    /// Column IDs are matched as literal strings in tbl_PaintCell and SortNumber. Renaming one here
    /// means renaming its case labels too.
    /// </summary>
    private readonly Core.Table.TableColumn[] _col = {
                                       new TableColumn("Exchange"            , 15, 0,  true, false),
                                       new TableColumn("TICKER"              ,100, 1,  true, false),
                                       new TableColumn("SYMBOL_CHANGEPC"     , 50, 2,  true, true),
                                       new TableColumn("SYMBOL_TPRICE"       , 50, 3,  true, true),
                                       new TableColumn("CurMnPer"            , 60, 4,  true, true),
                                       new TableColumn("(-1YR%)"             , 50, 5,  true, true),
                                       new TableColumn("(-2YR%)"             , 50, 6,  true, true),
                                       new TableColumn("(-3YR%)"             , 50, 7,  true, true),
                                       new TableColumn("(-4YR%)"             , 50, 8,  true, true),
                                       new TableColumn("(-5YR%)"             , 50, 9,  true, true),
                                       new TableColumn("(-6YR%)"             , 50, 10,  true, true),
                                       new TableColumn("(-7YR%)"             , 50, 11,  true, true),
                                       new TableColumn("(-8YR%)"             , 50, 12,  true, true),
                                       new TableColumn("(-9YR%)"             , 50, 13,  true, true),
                                       new TableColumn("(-10YR%)"            , 50, 14,  true, true),
                                       new TableColumn("(-11YR%)"            , 50, 15,  true, true),
                                       new TableColumn("(-12YR%)"            , 50, 16,  true, true),
                                       new TableColumn("(-13YR%)"            , 50, 17,  true, true),
                                       new TableColumn("(-14YR%)"            , 50, 18,  true, true),
                                       new TableColumn("(-15YR%)"            , 50, 19,  true, true)
                                   };
    /// <summary>
    /// Cleared and reused on each chart mouse move.
    /// </summary>
    private readonly ToolTip tooltip = new ToolTip();

    /// <summary>
    /// Builds the layout and table only. No download or load runs, so the table stays empty.
    /// </summary>
    public HistoryReturn()
    {
      InitializeComponent();
      TableCreation();
    }

    /// <summary>
    /// The worker downloads the market files off the UI thread, and the completed handler then
    /// loads them into the table.
    /// </summary>
    public HistoryReturn(List<int> t, string wl)
    {
      // The caller's list object is kept rather than copied, so later changes the caller makes to
      // it affect which rows FileReadProcess accepts.
      _ctok = t;
      _wlname = wl;
      _hrtoks = new List<int>();
      InitializeComponent();
      // Must follow InitializeComponent, because TableCreation adds the grid to the split
      // container created there.
      TableCreation();
      // The worker only downloads. All parsing and table work happens in the completed handler.
      _bw = new BackgroundWorker();
      _bw.DoWork += bw_DoWork;
      _bw.RunWorkerAsync();
      _bw.RunWorkerCompleted += bw_RunWorkerCompleted;
    }

    private ToolStripItem[] MkToolBar()
    {
      // The same key is used to look up both the button image and its tooltip text.
      var cb = new ToolStripButton(Images.Images.Get("CHARTBAR")) { ToolTipText = Strings.Strings.Get("CHARTBAR") };

      cb.Click += tb_Click;

      return new ToolStripItem[] { cb };
    }

    private void tb_Click(object sender, EventArgs e)
    {
      // Opens the separate chart window for the selected token with its stored returns and month
      // name.
      WorkSpace.Manager.Create("FrmReturnHisChart", new object[] { _seltoken.ToString(), _returnval[_seltoken], _monthname }, WindowsBound.Get("FrmReturnHisChart"));
    }

    void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // This runs after every download attempt has finished, so Loaddata reads the freshest files
      // on disk.
      Loaddata();
      // The title combines the localized caption with the watch-list name, for example "...
      // [WatchList - MyList]".
      string title = Strings.Strings.Get("HISTORYRETURNS") + " [WatchList - " + _wlname + "]";
      if (!string.IsNullOrEmpty(_monthname))
      {
        // The localized title carries the word "Same", which is replaced by the month from the
        // file header.
        title = title.Replace("Same", _monthname);
      }
      CaptionText = title;
      // The parent window gets a separate fixed English caption. It holds an empty month name when
      // no file had a "#" header.
      Parent.Text = "Returns - " + _monthname + " month past years";
    }

    private void Loaddata()
    {
      // Starts with an empty map. Each market file then adds its rows in market order.
      _returnval = new Dictionary<int, HisReturnVal>();

      // Uses the same market count and order as bw_DoWork, so each file read here has the name
      // that was written there.
      for (int i = 0; i < UC.GetBrokerMktCount(); i++)
      {
        _mid = UC.GetBrokerMktID(i);
        var filePath = _rtnFilePath + _mid + ".ReturnHistory.txt";

        // A missing file only skips this market; later markets are still read.
        if (!File.Exists(filePath))
        {
          Logs.Write("File not found..." + filePath);
          continue;
        }

        // Files are stored compressed, exactly as downloaded, so each read decompresses to the
        // CRLF text FileReadProcess expects.
        var lines = Compression.Decompress(File.ReadAllBytes(filePath));

        // An empty or undecompressible file only skips this market.
        if (string.IsNullOrEmpty(lines))
        {
          Logs.Write(_mid + ".Returns history file is empty...");
          continue;
        }
        // Adds this market's rows to _returnval and _hrtoks and redraws the table once this file
        // is parsed.
        FileReadProcess(lines);
      }
    }

    /// <summary>
    /// Runs on the worker thread and handles markets one after another. A failure in one market
    /// does not stop the loop.
    /// </summary>
    private void bw_DoWork(object sender, DoWorkEventArgs e)
    {
      for (int i = 0; i < UC.GetBrokerMktCount(); i++)
      {
        // Per-market download flags live in LoginManager, indexed by market position. A market
        // fetched once is skipped by later windows.
        if (LoginManager.IsReturnHisDwld[i])
        {
          continue;
        }

        // Latestdownload builds the URL from mkid and the saved file name from _mid. The two hold
        // the same value at this point.
        _mid = UC.GetBrokerMktID(i);

        // Each market's download and file write run while holding _lk.
        lock (_lk)
        {
          Latestdownload(_mid, i);
        }
      }
    }

    /// <summary>
    /// cnt is the market's position and indexes the download flags; mkid is its id. For market 3
    /// the URL ends in "/3/ReturnsHistory/3.ReturnsHistoryXc.txt" and the file is saved as
    /// "3.ReturnHistory.txt".
    /// </summary>
    private void Latestdownload(int mkid, int cnt)
    {
      try
      {
        var path = _downpath + "/" + mkid + "/ReturnsHistory/" + mkid + ".ReturnsHistoryXc.txt";
        
        var data = Downloaddata(path);
        
        // A failed download leaves the flag unset, so a later window tries that market again.
        if (data == null)
        {
          return;
        }
        
        // The data is saved under the same name Loaddata reads. It is saved as received, and
        // Loaddata decompresses it.
        WriteBytes(data, _mid + ".ReturnHistory.txt");
        LoginManager.IsReturnHisDwld[cnt] = true;
      }
      catch (Exception ex)
      {
        // An exception, such as a failed file write, clears the flag, so a later window retries
        // this market.
        LoginManager.IsReturnHisDwld[cnt] = false;
        Logs.Write(ex);
      }
    }

    /// <summary>
    /// Overwrites any earlier file of the same name in the Data folder.
    /// </summary>
    private void WriteBytes(byte[] data, string fname)
    {
      File.WriteAllBytes(_rtnFilePath + fname, data);
    }

    /// <summary>
    /// Creates a new CWC for each call and keeps it in _webClient.
    /// </summary>
    private byte[] Downloaddata(string path)
    {
      byte[] feedData = null;
      try
      {
        _webClient = new CWC();
        // Any failure is logged and returns null, which the caller treats as "not downloaded".
        feedData = _webClient.DownloadData(path);
        _webClient.Dispose();
      }
      catch (Exception ex)
      {
        Logs.Write(ex);
      }
      return feedData;
    }

    /// <summary>
    /// Expects CRLF-separated text. An optional first line "#Name" sets the month name, so "#March"
    /// gives "March". Every later market file overwrites it. Each data row is: market id, symbol
    /// name, then 16 numbers. That makes at least 18 fields (2 + 16); shorter rows are skipped.
    /// </summary>
    private void FileReadProcess(string fileContent)
    {
      // The month-return value from LiveScannerData goes in as the second constructor argument. It
      // sits between fields[2] and fields[3]..fields[17], the fifteen remaining file values.
      try
      {
        // With LF-only line endings the whole text is one element, which is then read as a single
        // line.
        var lines = fileContent.Split(new[] { "\r\n" }, StringSplitOptions.None);

        // Only the first line is checked for the month header. Split always returns at least one
        // element, so lines[0] exists even for unexpected input.
        if (lines[0].StartsWith("#"))
        {
          _monthname = lines[0].Trim();
          _monthname = _monthname.Replace("#", "");
        }

        foreach (var line in lines)
        {
          // Skips the header and any other "#" line. A trailing empty line fails the length check
          // below.
          if (line.StartsWith("#")) continue;

          var fields = line.Split(new[] { "," }, StringSplitOptions.None);

          // Fields beyond index 17 are ignored.
          if (fields.Length < 18)
            continue;

          // A non-numeric market id leaves _mid at 0 because TryParse fails.
          int.TryParse(fields[0], out _mid);

          int tok = GetToken(fields[1], _mid);

          // Rows for symbols that are unknown, blank or not in this watch list are ignored.
          if (tok == 0 || !_ctok.Contains(tok))
            continue;

          // The live value arrives as a string and is parsed with the file values. A null or
          // non-numeric value throws into the catch below.
          var curvalue = LiveScannerData.GetMonth1Return(tok);
          if (!_returnval.ContainsKey(tok))
          {
            // float.Parse uses the current culture and throws on an unparsable value. The catch
            // below then drops the rest of this file and skips TableInvalidate for it.
            _returnval.Add(tok, new HisReturnVal(float.Parse(fields[2]), float.Parse(curvalue), float.Parse(fields[3]), float.Parse(fields[4]),
                                                 float.Parse(fields[5]), float.Parse(fields[6]), float.Parse(fields[7]), float.Parse(fields[8]),
                                                 float.Parse(fields[9]), float.Parse(fields[10]), float.Parse(fields[11]), float.Parse(fields[12]),
                                                 float.Parse(fields[13]), float.Parse(fields[14]), float.Parse(fields[15]), float.Parse(fields[16]), float.Parse(fields[17])));

            // _hrtoks and _returnval gain a token together, so their counts match. The paint guard
            // relies on this.
            _hrtoks.Add(tok);
          }
          else
          {
            // A repeated token keeps its row position and takes the values of the later line.
            _returnval[tok] = new HisReturnVal(float.Parse(fields[2]), float.Parse(curvalue), float.Parse(fields[3]), float.Parse(fields[4]),
                                                 float.Parse(fields[5]), float.Parse(fields[6]), float.Parse(fields[7]), float.Parse(fields[8]),
                                                 float.Parse(fields[9]), float.Parse(fields[10]), float.Parse(fields[11]), float.Parse(fields[12]),
                                                 float.Parse(fields[13]), float.Parse(fields[14]), float.Parse(fields[15]), float.Parse(fields[16]), float.Parse(fields[17]));
          }
        }
        // The table is redrawn once per parsed file, not once per row.
        TableInvalidate();
      }
      catch (Exception ex)
      {
        Logs.Write(ex);
      }
    }

    /// <summary>
    /// Resizes and redraws only when at least one row was accepted. Otherwise the table keeps its
    /// current row count.
    /// </summary>
    private void TableInvalidate()
    {
      if (_returnval != null && _returnval.Count > 0 && _hrtoks.Count > 0)
      {
        // Runs after each market file, so the row count grows as markets load.
        _tbl.RowCount = _hrtoks.Count;
        _tbl.InvalidateTable();  
      }
    }

    /// <summary>
    /// Looks up the token by market id and symbol name with the "EQ" type. Any row whose symbol
    /// belongs to another type therefore gets whatever Symbols.Token returns for that lookup.
    /// </summary>
    private int GetToken(string symName, int mkid)
    {
      // An empty symbol name maps to token 0, which FileReadProcess skips.
      return symName == "" ? 0 : Symbols.Symbols.Token(mkid, symName, "EQ");
    }

    /// <summary>
    /// Wires the paint, sort, double-click and selection handlers and the row context menu before
    /// any data loads. It then subscribes to "UpdateSymbol"; that subscription is removed in
    /// OnHandleDestroyed.
    /// </summary>
    private void TableCreation()
    {
      _tm = TableManagers.Get(GetType().Name);
      _tbl = new Table(_tm, _col) { FillLastColumn = true, IsDragDropEnable = true };
      _tbl.AllowRowSelect = true;
      _tbl.PaintCell += tbl_PaintCell;
      _tbl.SortColumn += tbl_SortColumn;
      _tbl.DoubleClick += tbl_DoubleClick;
      _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
      _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
      cspliconhisreturn.Panel1.Controls.Add(_tbl.Grid);
      EventManager.Add("UpdateSymbol", UpdateSymbol);
    }

    /// <summary>
    /// The event argument is ignored. Each event only advances the repaint throttle, and Invoke
    /// blocks the raising thread until the window's thread has run the delegate.
    /// </summary>
    private void UpdateSymbol(object obj)
    {
      if (_tbl == null)
        return;
      // Invoke needs a window handle. That is why the handler is removed in OnHandleDestroyed. The
      // counter is only touched on the window's thread.
      Invoke((MethodInvoker)delegate
      {
        // Throttles repaint: fifteen updates only count up, and the sixteenth redraws the table
        // and resets the counter.
        if (_count == 15)
        {
          _count = 0;
          _tbl.InvalidateTable();
        }
        else
        {
          _count++;
        }
      });
    }

    protected override void OnHandleDestroyed(EventArgs e)
    {
      // Unsubscribes before the handle goes away, so no further Invoke is attempted on a window
      // without a handle.
      EventManager.Remove("UpdateSymbol", UpdateSymbol);
      base.OnHandleDestroyed(e);
    }

    /// <summary>
    /// Ignores indexes outside the loaded rows, including -1 when the selection is cleared.
    /// </summary>
    void tbl_RowSelectionChanged(int rowIndex)
    {
      if (rowIndex < 0 || _hrtoks == null || _hrtoks.Count <= 0 || rowIndex >= _hrtoks.Count) return;

      // Rows map to tokens through _hrtoks. After a sort, the row index still resolves to the
      // symbol shown.
      var token = _hrtoks[rowIndex];

      // The selected token goes to the context menu, the table, the global last-selected token and
      // other windows through "SymbolChanged". Process then redraws the chart.
      _cMenuSym.selectedToken = token;
      _tbl.selectedToken = _seltoken = token;
      LoginManager.LastTokenSelected = token;

      EventManager.Invoke("SymbolChanged", token);
      Process();
    }

    /// <summary>
    /// A null SortColumnId means no sort column is set, and the row order is left as it is.
    /// </summary>
    void tbl_SortColumn()
    {
      Core.Sorter sorter = new Core.Sorter();
      _sc = _tbl.SortColumnId;
      if (_sc == null)
        return;
      _so = _tbl.SortOrderColumn;
      // Reordering _hrtoks reorders the rows, because PaintCell reads row i from _hrtoks[i].
      sorter.InsertionSort(_hrtoks, SortNumber);
    }

    /// <summary>
    /// A negative _so gives ascending order, otherwise descending. A column ID with no case
    /// compares as equal (0 vs 0).
    /// </summary>
    private int SortNumber(int X, int Y)
    {
      // Both values start at 0, so the columns handled only by string comparison return early and
      // never reach the numeric comparison below.
      double numX = 0, numY = 0;
      string strX, strY;

      // X and Y are tokens taken from _hrtoks, not row indexes.
      int x = X, y = Y;

      switch (_sc)
      {
        case "Exchange":
          strX = Symbols.Symbols.Name(x);
          strY = Symbols.Symbols.Name(y);
          // With _so = -1, comparing "A" to "B" is negative, so "A" sorts first.
          if (_so < 0)
            return strX.CompareTo(strY);
          else
            return strY.CompareTo(strX);
        case "TICKER":
          strX = Symbols.Symbols.Ticker(x);
          strY = Symbols.Symbols.Ticker(y);
          if (_so < 0)
            return strX.CompareTo(strY);
          else
            return strY.CompareTo(strX);

        case "SYMBOL_CHANGEPC":
          // Live change percentages arrive as strings. An unparsable value such as "NA" leaves 0
          // and sorts with zero rows.
          double.TryParse(Data.Symbol.Value(x, "SYMBOL_CHANGEPC"), out numX);
          double.TryParse(Data.Symbol.Value(y, "SYMBOL_CHANGEPC"), out numY);
          break;

        case "SYMBOL_TPRICE":
          numX = _returnval[x].LtdClose;
          numY = _returnval[y].LtdClose;
          break;

        // Uses the value cached by the last paint of the CurMnPer cell, not a fresh calculation.
        case "CurMnPer":
          numX = _returnval[x].Cur1MthRtn;
          numY = _returnval[y].Cur1MthRtn;
          break;

        case "(-1YR%)":
          numX = _returnval[x].Yr1CurMthRtn;
          numY = _returnval[y].Yr1CurMthRtn;
          break;

        case "(-2YR%)":
          numX = _returnval[x].Yr2CurMthRtn;
          numY = _returnval[y].Yr2CurMthRtn;
          break;

        case "(-3YR%)":
          numX = _returnval[x].Yr3CurMthRtn;
          numY = _returnval[y].Yr3CurMthRtn;
          break;

        case "(-4YR%)":
          numX = _returnval[x].Yr4CurMthRtn;
          numY = _returnval[y].Yr4CurMthRtn;
          break;

        case "(-5YR%)":
          numX = _returnval[x].Yr5CurMthRtn;
          numY = _returnval[y].Yr5CurMthRtn;
          break;

        case "(-6YR%)":
          numX = _returnval[x].Yr6CurMthRtn;
          numY = _returnval[y].Yr6CurMthRtn;
          break;

        case "(-7YR%)":
          numX = _returnval[x].Yr7CurMthRtn;
          numY = _returnval[y].Yr7CurMthRtn;
          break;

        case "(-8YR%)":
          numX = _returnval[x].Yr8CurMthRtn;
          numY = _returnval[y].Yr8CurMthRtn;
          break;

        case "(-9YR%)":
          numX = _returnval[x].Yr9CurMthRtn;
          numY = _returnval[y].Yr9CurMthRtn;
          break;

        case "(-10YR%)":
          numX = _returnval[x].Yr10CurMthRtn;
          numY = _returnval[y].Yr10CurMthRtn;
          break;

        case "(-11YR%)":
          numX = _returnval[x].Yr11CurMthRtn;
          numY = _returnval[y].Yr11CurMthRtn;
          break;

        case "(-12YR%)":
          numX = _returnval[x].Yr12CurMthRtn;
          numY = _returnval[y].Yr12CurMthRtn;
          break;

        case "(-13YR%)":
          numX = _returnval[x].Yr13CurMthRtn;
          numY = _returnval[y].Yr13CurMthRtn;
          break;

        case "(-14YR%)":
          numX = _returnval[x].Yr14CurMthRtn;
          numY = _returnval[y].Yr14CurMthRtn;
          break;

        case "(-15YR%)":
          numX = _returnval[x].Yr15CurMthRtn;
          numY = _returnval[y].Yr15CurMthRtn;
          break;
      }

      // For example, with numX = 2.5, numY = -1 and _so = 1, numY.CompareTo(numX) is -1. X sorts
      // first, giving descending order.
      if (_so < 0)
        return numX.CompareTo(numY);
      else
        return numY.CompareTo(numX);
    }

    /// <summary>
    /// Ignores out-of-range rows, then hands the token to the context menu's double-click action.
    /// </summary>
    void tbl_DoubleClick(int rowIndex)
    {
      if (rowIndex < 0 || _hrtoks == null || _hrtoks.Count <= 0 || rowIndex >= _hrtoks.Count) return;
      var token = _hrtoks[rowIndex];
      _cMenuSym.DoubleClickEvent(token);
    }

    void tbl_PaintCell(PaintCellArgs e)
    {
      if (_returnval == null || _returnval.Count <= 0 || _hrtoks.Count <= 0 || e.Row >= _returnval.Count)
        return;

      // The row index is turned into a token through _hrtoks, so the sort order decides which
      // symbol each row shows.
      var token = _hrtoks[e.Row];
      string out1 = "";

      // Any column ID without a case paints an empty string.
      switch (e.ID)
      {
        case "Exchange":
          out1 = Symbols.Symbols.MarketName(token);
          break;

        case "SYMBOL_TPRICE":
          out1 = Data.Symbol.Value(token, "SYMBOL_TPRICE");
          break;

        case "SYMBOL_CHANGEPC":
          out1 = Data.Symbol.Value(token, "SYMBOL_CHANGEPC");
          break;

        case "TICKER":
          out1 = Symbols.Symbols.Ticker(token);
          break;

        case "CurMnPer":
          // LtdClose is the price the live price is measured against. A price of 110 against 100
          // shows 10.00.
          var cr1Mr = GetCurMonthReturn(token, _returnval[token].LtdClose);
          if (_returnval.ContainsKey(token))
          {
            // Caching the painted value lets sorting on CurMnPer and the chart's "0" point use the
            // latest live figure.
            _returnval[token].Cur1MthRtn = cr1Mr;
          }
          // "N2" formats with two decimals in the current culture, for example 10 becomes "10.00".
          out1 = cr1Mr.ToString("N2");
          break;

          #region Year Return
        case "(-1YR%)":
          out1 = _returnval[token].Yr1CurMthRtn.ToString("N2");
          break;

        case "(-2YR%)":
          out1 = _returnval[token].Yr2CurMthRtn.ToString("N2");
          break;

        case "(-3YR%)":
          out1 = _returnval[token].Yr3CurMthRtn.ToString("N2");
          break;

        case "(-4YR%)":
          out1 = _returnval[token].Yr4CurMthRtn.ToString("N2");
          break;

        case "(-5YR%)":
          out1 = _returnval[token].Yr5CurMthRtn.ToString("N2");
          break;

        case "(-6YR%)":
          out1 = _returnval[token].Yr6CurMthRtn.ToString("N2");
          break;

        case "(-7YR%)":
          out1 = _returnval[token].Yr7CurMthRtn.ToString("N2");
          break;

        case "(-8YR%)":
          out1 = _returnval[token].Yr8CurMthRtn.ToString("N2");
          break;

        case "(-9YR%)":
          out1 = _returnval[token].Yr9CurMthRtn.ToString("N2");
          break;

        case "(-10YR%)":
          out1 = _returnval[token].Yr10CurMthRtn.ToString("N2");
          break;

        case "(-11YR%)":
          out1 = _returnval[token].Yr11CurMthRtn.ToString("N2");
          break;

        case "(-12YR%)":
          out1 = _returnval[token].Yr12CurMthRtn.ToString("N2");
          break;

        case "(-13YR%)":
          out1 = _returnval[token].Yr13CurMthRtn.ToString("N2");
          break;


        case "(-14YR%)":
          out1 = _returnval[token].Yr14CurMthRtn.ToString("N2");
          break;

        case "(-15YR%)":
          out1 = _returnval[token].Yr15CurMthRtn.ToString("N2");
          break;
          #endregion
      }
      // Down values get the down colour. Zero and "NA" keep the default colour; anything else gets
      // the up colour.
      if (e.ID.StartsWith("SYMBOL_CHANGEPC"))
      {
        if (out1.StartsWith("-"))
          e.TextColor = TableDefaults.ChangeDownColor;
        else if (!out1.StartsWith("0.00") && !out1.StartsWith("NA"))
          e.TextColor = TableDefaults.ChangeUpColor;
      }
      if (e.ID.StartsWith("-"))
      {
        if (out1.StartsWith("-"))
          e.TextColor = TableDefaults.ChangeDownColor;
        else if (!out1.StartsWith("0.00") && !out1.StartsWith("NA"))
          e.TextColor = TableDefaults.ChangeUpColor;
      }
      if (e.ID.StartsWith("%"))
      {
        if (out1.StartsWith("-"))
          e.TextColor = TableDefaults.ChangeDownColor;
        else if (!out1.StartsWith("0.00") && !out1.StartsWith("NA"))
          e.TextColor = TableDefaults.ChangeUpColor;
      }
      // The value is assigned after the colour, and every cell gets a value, even an empty one.
      e.CellValue = out1;
    }

    private float GetCurMonthReturn(int tok, float pmthCls)
    {
      float ltdClose;
      float.TryParse(Data.Symbol.Value(tok, "SYMBOL_TPRICE"), out ltdClose);
      // A missing, zero or unparsable price, or a zero base, yields 0 instead of dividing by zero.
      if (ltdClose > 0 && pmthCls > 0)
      {
        // For example, a live price of 90 against a base of 100 gives -10.
        return (((ltdClose) - pmthCls) / (pmthCls)) * 100;
      }
      return 0;
    }

    /// <summary>
    /// These are static, so every open HistoryReturn window shares the last selected symbol's data.
    /// </summary>
    static int tok;
    static string monthname;
    static HisReturnVal _returnsdata;

    /// <summary>
    /// Fills the shared static fields first, because SetChartControls and DrawChart read them
    /// rather than the instance fields.
    /// </summary>
    private void Process()
    {
      tok = _seltoken;
      _returnsdata = _returnval[_seltoken];
      monthname = _monthname;
      // A null stored entry leaves the chart unchanged.
      if (_returnsdata == null)
        return;
      // The axis settings are applied before the points are drawn.
      SetChartControls();
      DrawChart();
    }

    private void DrawChart()
    {
      try
      {
        // Only the first series switches type. Column is used while rdoColChart is checked, Spline
        // otherwise.
        chart1.Series[0].ChartType = !rdoColChart.Checked ? SeriesChartType.Spline : SeriesChartType.Column;
        foreach (var series in chart1.Series)
        {
          // PointWidth is a chart custom property that sets the column width as a fraction of the
          // space between points.
          series["PointWidth"] = "0.5";
          // Clearing first keeps repeated redraws from adding a second set of points.
          series.Points.Clear();
          // Points run oldest to newest, from -15 years to 0. Point 0 is the current month's
          // return.
          series.Points.AddXY("-15", "" + _returnsdata.Yr15CurMthRtn);
          series.Points.AddXY("-14", "" + _returnsdata.Yr14CurMthRtn);
          series.Points.AddXY("-13", "" + _returnsdata.Yr13CurMthRtn);
          series.Points.AddXY("-12", "" + _returnsdata.Yr12CurMthRtn);
          series.Points.AddXY("-11", "" + _returnsdata.Yr11CurMthRtn);
          series.Points.AddXY("-10", "" + _returnsdata.Yr10CurMthRtn);
          series.Points.AddXY("-9", "" + _returnsdata.Yr9CurMthRtn);
          series.Points.AddXY("-8", "" + _returnsdata.Yr8CurMthRtn);
          series.Points.AddXY("-7", "" + _returnsdata.Yr7CurMthRtn);
          series.Points.AddXY("-6", "" + _returnsdata.Yr6CurMthRtn);
          series.Points.AddXY("-5", "" + _returnsdata.Yr5CurMthRtn);
          series.Points.AddXY("-4", "" + _returnsdata.Yr4CurMthRtn);
          series.Points.AddXY("-3", "" + _returnsdata.Yr3CurMthRtn);
          series.Points.AddXY("-2", "" + _returnsdata.Yr2CurMthRtn);
          series.Points.AddXY("-1", "" + _returnsdata.Yr1CurMthRtn);
          series.Points.AddXY("0", "" + _returnsdata.Cur1MthRtn);
        }
      }
      catch (Exception ex)
      {
        Logs.Write(ex);
      }
    }

    /// <summary>
    /// Overrides the designer's area position. The height goes from 100 to 84 and X from 1 to 5, so
    /// room is left for the zoom scrollbar placed inside the area.
    /// </summary>
    private void SetChartControls()
    {
      chart1.ChartAreas[0].AxisX.Interval = 1;
      chart1.ChartAreas[0].AxisX.Title = monthname + " Month - Previous Years";
      chart1.ChartAreas[0].AxisY.Title = "% Returns";
      chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
      chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
      chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
      chart1.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = true;
      chart1.ChartAreas[0].Position.Height = 84.0F;
      chart1.ChartAreas[0].Position.X = 5.0F;
      chart1.ChartAreas[0].Position.Width = 98.0F;
    }

    /// <summary>
    /// The last mouse position seen over the chart. It is null until the first move.
    /// </summary>
    Point? prevPosition;

    private void chart1_MouseMove(object sender, MouseEventArgs e)
    {
      var pos = e.Location;

      // MouseMove can repeat at the same position. Skipping it avoids rebuilding the tooltip for
      // no change.
      if (prevPosition.HasValue && pos == prevPosition.Value)
        return;
      tooltip.RemoveAll();
      prevPosition = pos;
      // Hit-tests the cursor against the plotting area only. The tooltip template is set only
      // while the cursor is over it.
      var results = chart1.HitTest(pos.X, pos.Y, false, ChartElementType.PlottingArea);
      foreach (var result in results.Where(result => result.ChartElementType == ChartElementType.PlottingArea))
      {
        // #VALX and #VALY are chart keywords replaced by the hovered point's X label and Y value.
        chart1.Series[0].ToolTip = "Same month #VALX Previous Year\n% Return: #VALY%";
      }
    }

    /// <summary>
    /// CheckedChanged fires when rdoColChart is both checked and unchecked, so every switch of
    /// chart type redraws the chart.
    /// </summary>
    private void rdoColChart_CheckedChanged(object sender, EventArgs e)
    {
      // rdoLineChart has no handler, so setting it here cannot re-enter this method.
      rdoLineChart.Checked = !rdoColChart.Checked;
      DrawChart();
    }

    /// <summary>
    /// components holds the designer-created components, including the layout panel created with
    /// this.components.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null) components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the designer layout. The split container's Panel1 is left empty for the table grid
    /// added in TableCreation, and Panel2 holds the chart under a one-row strip with the chart-type
    /// label and radio buttons. rdoColChart is checked before its CheckedChanged handler is
    /// attached, so no chart redraw runs during layout.
    /// </summary>
    void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
      System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
      this.panel1 = new Core.CPanel();
      this.cspliconhisreturn = new Core.CSplitContainer();
      this.cPanel1 = new Core.CPanel();
      this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
      this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
      this.lblcharttype = new Core.CLabel();
      this.rdoLineChart = new Core.CRadioButton();
      this.rdoColChart = new Core.CRadioButton();
      this.TableContainer.SuspendLayout();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cspliconhisreturn)).BeginInit();
      this.cspliconhisreturn.Panel2.SuspendLayout();
      this.cspliconhisreturn.SuspendLayout();
      this.cPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // ToolBarContainer
      // 
      this.ToolBarContainer.Size = new System.Drawing.Size(678, 24);
      // 
      // TableContainer
      // 
      this.TableContainer.Controls.Add(this.panel1);
      this.TableContainer.Location = new System.Drawing.Point(0, 24);
      this.TableContainer.Size = new System.Drawing.Size(678, 323);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.cspliconhisreturn);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(2, 2);
      this.panel1.Margin = new System.Windows.Forms.Padding(0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(674, 319);
      this.panel1.TabIndex = 0;
      // 
      // cspliconhisreturn
      // 
      this.cspliconhisreturn.AllowDrop = true;
      this.cspliconhisreturn.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cspliconhisreturn.Location = new System.Drawing.Point(0, 0);
      this.cspliconhisreturn.Name = "cspliconhisreturn";
      this.cspliconhisreturn.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // cspliconhisreturn.Panel2
      // 
      this.cspliconhisreturn.Panel2.Controls.Add(this.cPanel1);
      this.cspliconhisreturn.Size = new System.Drawing.Size(674, 319);
      this.cspliconhisreturn.SplitterDistance = 166;
      this.cspliconhisreturn.SplitterWidth = 5;
      this.cspliconhisreturn.TabIndex = 0;
      // 
      // cPanel1
      // 
      this.cPanel1.Controls.Add(this.chart1);
      this.cPanel1.Controls.Add(this.tableLayoutPanel1);
      this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cPanel1.Location = new System.Drawing.Point(0, 0);
      this.cPanel1.Margin = new System.Windows.Forms.Padding(0);
      this.cPanel1.Name = "cPanel1";
      this.cPanel1.Size = new System.Drawing.Size(674, 148);
      this.cPanel1.TabIndex = 1;
      // 
      // chart1
      // 
      chartArea1.AxisX.IsLabelAutoFit = false;
      chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      chartArea1.AxisX.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
      chartArea1.AxisX.MajorTickMark.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
      chartArea1.AxisX.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
      chartArea1.AxisX.MinorTickMark.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
      chartArea1.AxisX.TitleFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      chartArea1.AxisX2.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
      chartArea1.AxisY.IsLabelAutoFit = false;
      chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
      chartArea1.AxisY.TitleFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      chartArea1.BorderColor = System.Drawing.Color.DarkGray;
      chartArea1.InnerPlotPosition.Auto = false;
      chartArea1.InnerPlotPosition.Height = 84.27526F;
      chartArea1.InnerPlotPosition.Width = 95F;
      chartArea1.InnerPlotPosition.X = 5F;
      chartArea1.InnerPlotPosition.Y = 5F;
      chartArea1.Name = "ChartArea1";
      chartArea1.Position.Auto = false;
      chartArea1.Position.Height = 100F;
      chartArea1.Position.Width = 98F;
      chartArea1.Position.X = 1F;
      this.chart1.ChartAreas.Add(chartArea1);
      this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chart1.Location = new System.Drawing.Point(0, 24);
      this.chart1.Margin = new System.Windows.Forms.Padding(0);
      this.chart1.Name = "chart1";
      series1.ChartArea = "ChartArea1";
      series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
      series1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      series1.IsVisibleInLegend = false;
      series1.Name = "Series1";
      series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
      this.chart1.Series.Add(series1);
      this.chart1.Size = new System.Drawing.Size(674, 124);
      this.chart1.TabIndex = 0;
      this.chart1.Text = "chart1";
      this.chart1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseMove);
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 3;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.17192F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.03725F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 76.79083F));
      this.tableLayoutPanel1.Controls.Add(this.lblcharttype, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.rdoLineChart, 2, 0);
      this.tableLayoutPanel1.Controls.Add(this.rdoColChart, 1, 0);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 1;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(674, 24);
      this.tableLayoutPanel1.TabIndex = 1;
      // 
      // lblcharttype
      // 
      this.lblcharttype.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblcharttype.AutoSize = true;
      this.lblcharttype.ForeColor = System.Drawing.Color.Black;
      this.lblcharttype.Location = new System.Drawing.Point(3, 0);
      this.lblcharttype.Name = "lblcharttype";
      this.lblcharttype.Size = new System.Drawing.Size(59, 24);
      this.lblcharttype.TabIndex = 0;
      this.lblcharttype.Text = "Chart Type :";
      this.lblcharttype.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // rdoLineChart
      // 
      this.rdoLineChart.AutoSize = true;
      this.rdoLineChart.ForeColor = System.Drawing.Color.Black;
      this.rdoLineChart.Location = new System.Drawing.Point(158, 3);
      this.rdoLineChart.Name = "rdoLineChart";
      this.rdoLineChart.Size = new System.Drawing.Size(70, 17);
      this.rdoLineChart.TabIndex = 2;
      this.rdoLineChart.Text = "LineChart";
      this.rdoLineChart.UseVisualStyleBackColor = false;
      // 
      // rdoColChart
      // 
      this.rdoColChart.AutoSize = true;
      this.rdoColChart.Checked = true;
      this.rdoColChart.ForeColor = System.Drawing.Color.Black;
      this.rdoColChart.Location = new System.Drawing.Point(71, 3);
      this.rdoColChart.Name = "rdoColChart";
      this.rdoColChart.Size = new System.Drawing.Size(81, 17);
      this.rdoColChart.TabIndex = 1;
      this.rdoColChart.TabStop = true;
      this.rdoColChart.Text = "ColumnChart";
      this.rdoColChart.UseVisualStyleBackColor = true;
      this.rdoColChart.CheckedChanged += new System.EventHandler(this.rdoColChart_CheckedChanged);
      // 
      // HistoryReturn
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "HistoryReturn";
      this.Size = new System.Drawing.Size(678, 347);
      this.TableContainer.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.cspliconhisreturn.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.cspliconhisreturn)).EndInit();
      this.cspliconhisreturn.ResumeLayout(false);
      this.cPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.ResumeLayout(false);
      
    }
    /// <summary>
    /// Container of designer components, disposed in Dispose.
    /// </summary>
    IContainer components;
    private CPanel panel1;
    /// <summary>
    /// Horizontal split: the table grid goes in the top panel and the chart in the bottom panel.
    /// </summary>
    private CSplitContainer cspliconhisreturn;
    private CPanel cPanel1;
    /// <summary>
    /// Holds one chart area, "ChartArea1", and one series, "Series1". DrawChart switches that
    /// series' chart type.
    /// </summary>
    private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
    private CTableLayoutPanel tableLayoutPanel1;
    private CLabel lblcharttype;
    private CRadioButton rdoLineChart;
    /// <summary>
    /// Checked by default, so the first chart drawn is a column chart.
    /// </summary>
    private CRadioButton rdoColChart;

  }
}
