/*
 * Shows board-meeting announcements for one exchange in three tabbed tables: today, tomorrow and
 * forthcoming. Choosing an exchange in the combo box, or pressing Refresh, wires a new CWC and
 * fetches a per-market text file. ProcessData then sorts each tab-separated line into one of three
 * BoardMeetingData lists by comparing its date with LoginManager.CurrentDate, and builds a
 * matching list of distinct tokens for each tab. The tables hold no row data: they paint each cell
 * from the list entry at the same row index, so a list's contents and its table's RowCount must
 * agree before a repaint. Row selection, double-click and headline clicks map a table row back to
 * that list entry to publish its token, pass it to the shared SymCMenu or open its link.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;
using X.Pack;
using Symbols;
using Strings;
using Core.Table;
using System.Drawing;

namespace Prog
{
    public class BoardMeetings : UserControl
    {
        /// <summary>
        /// This is evaluated once, when the type is first used. A later change to
        /// LoginManager.DataServerIP does not reach this panel.
        /// </summary>
        private static readonly string Url = "https://" + LoginManager.DataServerIP;
        /// <summary>
        /// Rows for the forthcoming tab, backing _tbl3. Index n here is row n of that table, so
        /// sorting the list reorders the table.
        /// </summary>
        readonly List<BoardMeetingData> _bmForthComingdata;
        /// <summary>
        /// Rows dated today, backing _tbl1 and indexed by its row numbers.
        /// </summary>
        readonly List<BoardMeetingData> _bmtodaydata;
        /// <summary>
        /// Rows dated tomorrow, backing _tbl2 and indexed by its row numbers.
        /// </summary>
        readonly List<BoardMeetingData> _bmtomorrowdata;
        /// <summary>
        /// Distinct positive tokens of today's rows in first-seen order. They feed the watchlist
        /// button and the selection restore in tbl_gotfocus.
        /// </summary>
        readonly List<int> _bmtodaytoks;
        /// <summary>
        /// Same role as _bmtodaytoks for the tomorrow tab.
        /// </summary>
        readonly List<int> _bmtomorrowtoks;
        /// <summary>
        /// Same role as _bmtodaytoks for the forthcoming tab.
        /// </summary>
        readonly List<int> _bmForthCometoks;
        /// <summary>
        /// Market ID of the latest request. ProcessData uses it for the exchange name and the
        /// ticker lookups, so DownloadProcess sets it before the request starts.
        /// </summary>
        int _mid;
        /// <summary>
        /// One menu instance backs the row menus of all three tables and receives both
        /// double-clicks and the selected token.
        /// </summary>
        readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Written only by the RowSelectionChanged handlers. Neither a reload nor an exchange
        /// change resets these indices.
        /// </summary>
        int Todayrowindex = -1;
        int Tomorrowrowindex = -1;
        int Forthrowindex = -1;
        private Table _tbl1;
        private Table _tbl2;
        private Table _tbl3;
        /// <summary>
        /// Shared manager from TableManagers.Get, passed to all three tables.
        /// </summary>
        private TableManager _tm;

        /// <summary>
        /// The client for the next request. The click and combo handlers set it, and
        /// DownloadProcess uses it and then nulls it.
        /// </summary>
        private CWC _wc;
        /// <summary>
        /// The only client whose completion is processed. Once a newer request replaces it, an
        /// earlier response cannot fill the tabs with the previous market's rows.
        /// </summary>
        private CWC _activeWc;
        /// <summary>
        /// Number of exchanges listed in the combo box.
        /// </summary>
        int marketcount;
        /// <summary>
        /// Token of the last row selected in any table, 0 until a row is chosen.
        /// </summary>
        int selectedtoken;
        private TabPage tbFC;
        private TabPage tpTom;
        private CTableLayoutPanel tableLayoutPanel1;
        private TabControl tabControl1;
        private TabPage tpToday;
        private TabPage tpTomorrow;
        private TabPage tpForthComing;
        private Button btnrefresh;
        /// <summary>
        /// Re-enables Refresh one interval after it was disabled.
        /// </summary>
        private Timer timer1;
        private ComboBox cmbExchange;
        private Button btnAToWatchList;

        /// <summary>
        /// Builds the lists and tables, fills the exchange combo and then selects an entry. That
        /// selection raises SelectedIndexChanged, so the first request starts inside the
        /// constructor, before the control is shown.
        /// </summary>
        public BoardMeetings()
        {
            // Must run first. It creates cmbExchange and the tab pages that InitTable and the loop
            // below use.
            InitializeComponent();
            _bmtodaydata = new List<BoardMeetingData>();
            _bmtomorrowdata = new List<BoardMeetingData>();
            _bmForthComingdata = new List<BoardMeetingData>();

            _bmtodaytoks = new List<int>();
            _bmtomorrowtoks = new List<int>();
            _bmForthCometoks = new List<int>();
            // The tables must exist before SelectedIndex is set below, because the
            // SelectedIndexChanged handler it raises resizes them and starts a download.
            InitTable();

            cmbExchange.Items.Clear();
            marketcount = UC.GetBrokerMktCount();
            
            // With exactly three broker markets, only the first two are offered.
            if (marketcount == 3)
            {
                marketcount = UC.GetBrokerMktCount() - 1;
            }
            // Combo index i shows the market for broker index i. Later handlers rely on this when
            // they turn SelectedIndex back into a market ID through UC.GetBrokerMktID.
            for (var i = 0; i < marketcount; ++i)
            {
                cmbExchange.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }

            // The default exchange index is used only when it is in range; otherwise the first
            // market is chosen. At least one market must be listed, or setting index 0 throws.
            if (cmbExchange.Items.Count > LoginManager.SetDefaultExchangeID)
            {
                cmbExchange.SelectedIndex = LoginManager.SetDefaultExchangeID;
            }

            else
            {
                cmbExchange.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Completion handler attached to each new CWC before DownloadProcess starts it.
        /// ProcessData's return value is ignored here, so a parse failure appears only in the log.
        /// </summary>
        private void wc_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            // A newer request has replaced _activeWc, so this result belongs to an earlier
            // exchange choice or refresh and is dropped.
            if (!ReferenceEquals(sender, _activeWc))
            {
                return;
            }
            // On error e.Result must not be read. The failure is only logged, and nothing is
            // cleared here.
            if (e.Error == null)
            {
                // The payload arrives compressed; Decompress turns it into the text that
                // ProcessData splits into lines.
                var res = X.Pack.Compression.Decompress(e.Result);
                ProcessData(res);
                return;
            }
            Logs.Write(e.Error);
        }



        /// <summary>
        /// Starts an asynchronous fetch for the exchange selected in the combo box. The caller must
        /// first place a fresh, wired CWC in _wc. _mid and _activeWc change before the request
        /// starts, so the completion handler can match the response.
        /// </summary>
        private void DownloadProcess()
        {
            // The combo index goes through UC.GetBrokerMktID, which relies on the combo being
            // filled in broker order.
            _mid = UC.GetBrokerMktID(cmbExchange.SelectedIndex);
            _activeWc = _wc;

            // For market ID 1 this requests Url + "/1/1.BMXc.txt".
            var url = Url + "/" + _mid + "/" + _mid + ".BMXc.txt";
            try
            {
                // This call returns without waiting, and the result arrives through
                // DownloadDataCompleted. The catches below see only exceptions thrown while
                // starting the request.
                _wc.DownloadDataAsync(new Uri(url));
            }
            catch (WebException ex)
            {
                // A WebException with any other status is not logged. Every other exception type
                // is logged.
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    Logs.Write(ex);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            finally
            {
                // Only the field is cleared. Callers create and wire a new CWC before every call
                // to DownloadProcess.
                _wc = null;
            }
        }

        /// <summary>
        /// Fills the three lists from the downloaded text, then resizes and repaints the tables. It
        /// returns false for null or empty text, leaving the lists and tables untouched, and false
        /// after an exception. Otherwise it returns true.
        /// </summary>
        private bool ProcessData(string d)
        {
            if (string.IsNullOrEmpty(d))
            {
                return false;
            }
            // Every row of one download gets the same exchange name, taken from the requested
            // market.
            var xchg = UC.GetMarketName(_mid);
            // The lists are emptied before parsing, while the tables keep their old row counts
            // until after the loop. The bounds checks in the paint handlers cover that gap.
            _bmtodaydata.Clear();
            _bmtomorrowdata.Clear();
            _bmForthComingdata.Clear();
            _bmtodaytoks.Clear();
            _bmtomorrowtoks.Clear();
            _bmForthCometoks.Clear();
            bool retVal = true;
            // Today and tomorrow come from LoginManager.CurrentDate, not the local clock. AddDays
            // rolls over months and years, so the last day of a month gives the first of the next
            // as tomorrow.
            DateTime daycurrentTime = LoginManager.CurrentDate;
            DateTime daytmrwTime = daycurrentTime.AddDays(1);
            var todaydate = daycurrentTime.ToString("yyyyMMdd");
            var tomrwdate = daytmrwTime.ToString("yyyyMMdd");
            try
            {
                using (StringReader strReader = new StringReader(d))
                {
                    // ReadToEnd returns the whole input, so res holds the same text as d.
                    var res = strReader.ReadToEnd();
                    if (res != null)
                    {
                        // Records are separated by CRLF. RemoveEmptyEntries drops blank lines, so
                        // "a\r\n\r\nb" yields the two records a and b.
                        string[] seps = { "\r\n" };
                        var ss = res;
                        char[] sp1 = { '\t' };
                        foreach (var data in ss.Split(seps, StringSplitOptions.RemoveEmptyEntries))
                        {
                            // Each line needs at least five non-empty tab-separated fields:
                            // sequence, ticker, headline, link, then meeting date as yyyyMMdd.
                            // RemoveEmptyEntries drops empty fields, so a blank field shifts the
                            // rest left. A line with fewer fields throws, and the catch below ends
                            // the whole pass.
                            var fields = data.Split(sp1, StringSplitOptions.RemoveEmptyEntries);                            
                            // The lookup uses _mid, the requested market, with EQ as the preferred
                            // series. GetToken sets the fallback order.
                            var token = GetToken(_mid, fields[1].Trim(), "EQ");
                            var Date_Formt_Conv = fields[4].Trim();
                            // This is a plain text comparison against the eight-digit keys built
                            // from LoginManager.CurrentDate. Every other value, including past and
                            // malformed dates, goes to the forthcoming list.
                            if (Date_Formt_Conv == todaydate)
                            {
                                // The constructor takes exchange, sequence, ticker, headline,
                                // link, date and token in that order. Field 2 therefore becomes
                                // HeadLine and field 3 becomes BmLink.
                                _bmtodaydata.Add(new BoardMeetingData(xchg, fields[0].Trim(), fields[1].Trim(), fields[2].Trim(), fields[3].Trim(), Date_Formt_Conv, token));
                                // Token lists hold only resolved symbols, each once per tab. Rows
                                // whose ticker matched no symbol stay listed with token 0.
                                if (token > 0)
                                {
                                    if (!_bmtodaytoks.Contains(token))
                                    {
                                        _bmtodaytoks.Add(token);
                                    }
                                }
                            }
                            else if (Date_Formt_Conv == tomrwdate)
                            {
                                _bmtomorrowdata.Add(new BoardMeetingData(xchg, fields[0].Trim(), fields[1].Trim(), fields[2].Trim(), fields[3].Trim(), Date_Formt_Conv, token));
                                if (token > 0)
                                {
                                    if (!_bmtomorrowtoks.Contains(token))
                                    {
                                        _bmtomorrowtoks.Add(token);
                                    }
                                }
                            }
                            else
                            {
                                _bmForthComingdata.Add(new BoardMeetingData(xchg, fields[0].Trim(), fields[1].Trim(), fields[2].Trim(), fields[3].Trim(), Date_Formt_Conv, token));
                                if (token > 0)
                                {
                                    if (!_bmForthCometoks.Contains(token))
                                    {
                                        _bmForthCometoks.Add(token);
                                    }
                                }
                            }
                        }

                        // Row counts change only after every line has been parsed.
                        _tbl2.RowCount = _bmtomorrowdata.Count;
                        _tbl3.RowCount = _bmForthComingdata.Count;
                        _tbl1.RowCount = _bmtodaydata.Count;
                        _tbl1.InvalidateTable();
                        _tbl2.InvalidateTable();
                        // Tbl3Defaultsort both sorts and invalidates the forthcoming table.
                        Tbl3Defaultsort();

                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception the lists hold the lines parsed before the failing one, and
                // the tables are sized to show exactly those rows. The forthcoming list is not
                // re-sorted on this path.
                retVal = false;
                Logs.Write(ex);
                _tbl1.RowCount = _bmtodaydata.Count;
                _tbl2.RowCount = _bmtomorrowdata.Count;
                _tbl3.RowCount = _bmForthComingdata.Count;
                _tbl1.InvalidateTable();
                _tbl2.InvalidateTable();
                _tbl3.InvalidateTable();
            }

            return retVal;
        }

        /// <summary>
        /// Sizes the today table from its list and repaints it. The other two tables are sized only
        /// by ProcessData and the combo handler.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _tbl1.RowCount = _bmtodaydata.Count;
            if (_tbl1 != null) _tbl1.InvalidateTable();
            Logs.WriteFeatureCount("BOARDMEETINGS");
        }
        /// <summary>
        /// Each table is passed to its own RemoveTableList before the base handling runs.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_tbl1 != null)
                _tbl1.RemoveTableList(_tbl1);
            if(_tbl2 != null)
                _tbl2.RemoveTableList(_tbl2);
            if (_tbl3 != null)
                _tbl3.RemoveTableList(_tbl3);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Values shorter than 8 characters map to the current time. Longer values that fail
        /// yyyyMMdd parsing map to DateTime.MinValue, since TryParseExact leaves the out value at
        /// its default. The null provider means the current culture is used.
        /// </summary>
        private static DateTime GetTime(string val)
        {
            if (val.Length < 8)
            {
                return DateTime.Now;
            }
            DateTime outVal;
            DateTime.TryParseExact(val, "yyyyMMdd", null, DateTimeStyles.None, out  outVal);
            return outVal;
        }

        /// <summary>
        /// Creates three tables that share one column array and one TableManager, places each grid
        /// in its tab page and wires a parallel set of handlers to each, every handler bound to its
        /// own list. Each column's first argument is the ID that PaintValue and the sort handlers
        /// switch on, so renaming a column means changing those switches too.
        /// </summary>
        private void InitTable()
        {
            var tableCols = new[]
            {
               new TableColumn("Exchange", 15, 0, true, false),
               new TableColumn("TICKER", 95, 1, true, false),
               new TableColumn("MEETINGDATE", 100, 2, true, false),
               new TableColumn("HEADLINE", 150, 3, true, false)
            };
            // All three tables share one TableManager keyed by this control's type name.
            _tm = TableManagers.Get(GetType().Name);
            _tbl1 = new Table(_tm, tableCols);
            _tbl2 = new Table(_tm, tableCols);
            _tbl3 = new Table(_tm, tableCols);
            _tbl1.ItemsFont = new Font("Arial", 8.25F);
            _tbl2.ItemsFont = new Font("Arial", 8.25F);
            _tbl3.ItemsFont = new Font("Arial", 8.25F);
            _tbl1.PaintCell += tbl1_PaintCell;
            _tbl2.PaintCell += tbl2_PaintCell;
            _tbl3.PaintCell += tbl3_PaintCell;
            // Only the today table sets AllowRowSelect here. The other two keep whatever Table
            // uses when it is not set.
            _tbl1.AllowRowSelect = true;
            _tbl1.Grid.GotFocus += tbl_gotfocus;
            _tbl2.Grid.GotFocus += tbl_gotfocus;
            _tbl3.Grid.GotFocus += tbl_gotfocus;
            tpToday.Controls.Add(_tbl1.Grid);
            tpTomorrow.Controls.Add(_tbl2.Grid);
            tpForthComing.Controls.Add(_tbl3.Grid);
            _tbl1.DoubleClick += tbl1_DoubleClick;
            _tbl2.DoubleClick += tbl2_DoubleClick;
            _tbl3.DoubleClick += tbl3_DoubleClick;
            _tbl1.SortColumn += tbl1_SortColumn;
            _tbl2.SortColumn += tbl2_SortColumn;
            _tbl3.SortColumn += tbl3_SortColumn;
            _tbl1.MouseEntered += tbl1_MouseEntered;
            _tbl2.MouseEntered += tbl2_MouseEntered;
            _tbl3.MouseEntered += tbl3_MouseEntered;
            _tbl1.MouseLeaved += tbl1_MouseLeaved;
            _tbl2.MouseLeaved += tbl2_MouseLeaved;
            _tbl3.MouseLeaved += tbl3_MouseLeaved;
            _tbl1.CellClick += tbl1_CellClick;
            _tbl2.CellClick += tbl2_CellClick;
            _tbl3.CellClick += tbl3_CellClick;
            _tbl1.RowSelectionChanged += tbl1_RowSelectionChanged;
            // Every table's row menu comes from the same SymCMenu, whose selectedToken follows the
            // last row selected in any tab.
            _tbl1.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            _tbl2.RowSelectionChanged += tbl2_RowSelectionChanged;
            _tbl2.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            _tbl3.RowSelectionChanged += tbl3_RowSelectionChanged;
            _tbl3.ContextMenuStripRow = _cMenuSym.MkMenu(true);
        }

        /// <summary>
        /// Wired to GotFocus on all three grids. cmbExchange_SelectedIndexChanged also calls it
        /// directly with null arguments, and it never reads its arguments.
        /// </summary>
        public void tbl_gotfocus(System.Object sender, System.EventArgs e)
        {
            // Row indices start at -1 and record the last selected row per table. Selection is
            // restored only when all three are 0 or one of them is positive. The table whose token
            // list holds the last selected token wins, checked in today, tomorrow, forthcoming
            // order. A stored index must still fall inside its table after a reload.
            if (Todayrowindex == 0 && Tomorrowrowindex == 0 && Forthrowindex == 0)
            {
                // All three indices at 0 means row 0 was the last pick in each table, so row 0 of
                // the table holding the last token is selected again.
                if (_bmtodaytoks.Count > 0 && _bmtodaytoks.Contains(selectedtoken))
                {
                    _tbl1.Grid.Rows[0].Selected = true;
                }
                else if (_bmtomorrowtoks.Count > 0 && _bmtomorrowtoks.Contains(selectedtoken))
                {
                    _tbl2.Grid.Rows[0].Selected = true;
                }
                else if (_bmForthCometoks.Count > 0 && _bmForthCometoks.Contains(selectedtoken))
                {
                    _tbl3.Grid.Rows[0].Selected = true;
                }
                else
                {
                    // When no tab holds the last token, the first row of the first non-empty tab
                    // is selected.
                    if (_bmtodaydata.Count > 0)
                    {
                        _tbl1.Grid.Rows[0].Selected = true;
                    }
                    else if (_bmtomorrowdata.Count > 0)
                    {
                        _tbl2.Grid.Rows[0].Selected = true;
                    }
                    else if (_bmForthComingdata.Count > 0)
                    {
                        _tbl3.Grid.Rows[0].Selected = true;
                    }
                }
            }
            else if (Todayrowindex > 0)
            {
                if (Todayrowindex > 0)
                {
                    if (_bmtodaytoks.Contains(selectedtoken))
                    {
                        SelectRow(_tbl1, Todayrowindex);
                    }
                    else if (_bmtomorrowtoks.Contains(selectedtoken))
                    {
                        SelectRow(_tbl2, Tomorrowrowindex);
                    }
                    else if (_bmForthCometoks.Contains(selectedtoken))
                    {
                        SelectRow(_tbl3, Forthrowindex);
                    }
                }
            }
            else if (Tomorrowrowindex > 0)
            {
                if (_bmtodaytoks.Contains(selectedtoken))
                {
                    _tbl1.Grid.Rows[Todayrowindex].Selected = true;
                }
                else if (_bmtomorrowtoks.Contains(selectedtoken))
                {
                    _tbl2.Grid.Rows[Tomorrowrowindex].Selected = true;
                }
                else if (_bmForthCometoks.Contains(selectedtoken))
                {
                    _tbl3.Grid.Rows[Forthrowindex].Selected = true;
                }
            }
            else if (Forthrowindex > 0)
            {
                if (_bmtodaytoks.Contains(selectedtoken))
                {
                    _tbl1.Grid.Rows[Todayrowindex].Selected = true;
                }
                else if (_bmtomorrowtoks.Contains(selectedtoken))
                {
                    _tbl2.Grid.Rows[Tomorrowrowindex].Selected = true;
                }
                else if (_bmForthCometoks.Contains(selectedtoken))
                {
                    _tbl3.Grid.Rows[Forthrowindex].Selected = true;
                }
            }
        }
        /// <summary>
        /// Selects a grid row only if the index lies between 0 and Rows.Count - 1. For example, row
        /// 5 in a four-row grid is ignored.
        /// </summary>
        private static void SelectRow(Table tbl, int row)
        {
            if (row >= 0 && row < tbl.Grid.Rows.Count)
            {
                tbl.Grid.Rows[row].Selected = true;
            }
        }
        /// <summary>
        /// Each table has its own cursor handlers, so the cursor changes only on the grid under the
        /// pointer.
        /// </summary>
        void tbl1_MouseEntered(int rowIndex, int colIndex)
        {
            _tbl1.Grid.Cursor = colIndex == 3 ? Cursors.Hand : Cursors.Default;
        }
        void tbl2_MouseEntered(int rowIndex, int colIndex)
        {
            _tbl2.Grid.Cursor = colIndex == 3 ? Cursors.Hand : Cursors.Default;
        }
        void tbl3_MouseEntered(int rowIndex, int colIndex)
        {
            _tbl3.Grid.Cursor = colIndex == 3 ? Cursors.Hand : Cursors.Default;
        }
        /// <summary>
        /// Applies the same column-3 test as MouseEntered to the column index this event passes.
        /// </summary>
        void tbl1_MouseLeaved(int rowIndex, int colIndex)
        {
            _tbl1.Grid.Cursor = colIndex == 3 ? Cursors.Hand : Cursors.Default;
        }
        void tbl2_MouseLeaved(int rowIndex, int colIndex)
        {
            _tbl2.Grid.Cursor = colIndex == 3 ? Cursors.Hand : Cursors.Default;
        }
        void tbl3_MouseLeaved(int rowIndex, int colIndex)
        {
            _tbl3.Grid.Cursor = colIndex == 3 ? Cursors.Hand : Cursors.Default;
        }
        /// <summary>
        /// rowIndex indexes _bmtodaydata directly. This holds because the sort handlers reorder the
        /// list itself, so the display order is always the list order.
        /// </summary>
        void tbl1_CellClick(int rowIndex, int columnIndex, string columnId)
        {

            // Column 3 is HEADLINE. Clicking it opens the row's link, matching the hand cursor
            // shown over that column.
            if (columnIndex != 3)
            {
                return;
            }

            if (rowIndex < 0)
            {
                return;
            }

            CallUrl(_bmtodaydata[rowIndex]);
        }
        void tbl2_CellClick(int rowIndex, int columnIndex, string columnId)
        {
            if (columnIndex != 3)
            {
                return;
            }
            if (rowIndex < 0)
            {
                return;
            }
            CallUrl(_bmtomorrowdata[rowIndex]);
        }
        void tbl3_CellClick(int rowIndex, int columnIndex, string columnId)
        {
            if (columnIndex != 3)
            {
                return;
            }
            if (rowIndex < 0)
            {
                return;
            }
            CallUrl(_bmForthComingdata[rowIndex]);
        }

        /// <summary>
        /// Opens the row's BmLink in the browser. Any exception, whether from the Uri constructor
        /// or from Process.Start, is caught and logged, so a failed launch never leaves this
        /// method.
        /// </summary>
        private static void CallUrl(BoardMeetingData obj)
        {
            var url = obj.BmLink;
            try
            {
                // Only http and https links are opened. A malformed link throws
                // UriFormatException, which is logged. Process.Start with a URL hands it to the
                // default browser.
                var uri = new Uri(url);
                if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                {
                    return;
                }
                Process.Start(uri.ToString());
            }
            catch (Exception e)
            {
                Logs.Write(e);
            }
        }
        /// <summary>
        /// Maps the double-clicked row to the list entry at the same index and forwards its token
        /// to the shared menu. Negative indices are ignored.
        /// </summary>
        void tbl1_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0)
            {
                return;
            }
            var data = _bmtodaydata[rowIndex];
            // The token is 0 for a row whose ticker resolved to no symbol.
            _cMenuSym.DoubleClickEvent(data.Token);
        }
        void tbl2_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0)
            {
                return;
            }
            var data = _bmtomorrowdata[rowIndex];
            _cMenuSym.DoubleClickEvent(data.Token);
        }
        void tbl3_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0)
            {
                return;
            }
            var data = _bmForthComingdata[rowIndex];
            _cMenuSym.DoubleClickEvent(data.Token);
        }
        /// <summary>
        /// Sorts the today list by the clicked column and repaints the table. An unrecognised or
        /// null column ID leaves the order unchanged.
        /// </summary>
        private void tbl1_SortColumn()
        {
            var sc = _tbl1.SortColumnId;
            if (sc == null)
            {
                return;
            }
            var so = _tbl1.SortOrderColumn;
            // Exchange is not in this switch because every row carries the same exchange. A user
            // sort lasts only until the next download replaces the list; after that, only the
            // forthcoming tab is re-sorted.
            switch (sc)
            {
                case "TICKER":
                    {
                        // List.Sort is not stable, so rows with equal keys may swap places between
                        // sorts.
                        _bmtodaydata.Sort((a, b) => SortNumber(sc, so, a, b));
                        _tbl1.InvalidateTable();
                        break;
                    }
                case "MEETINGDATE":
                    {
                        _bmtodaydata.Sort((a, b) => SortNumber(sc, so, a, b));
                        _tbl1.InvalidateTable();
                        break;
                    }
                case "HEADLINE":
                    {
                        _bmtodaydata.Sort((a, b) => SortNumber(sc, so, a, b));
                        _tbl1.InvalidateTable();
                        break;
                    }
            }
        }
        /// <summary>
        /// Same as tbl1_SortColumn, applied to the tomorrow list and table.
        /// </summary>
        private void tbl2_SortColumn()
        {
            var sc = _tbl2.SortColumnId;
            if (sc == null)
            {
                return;
            }
            var so = _tbl2.SortOrderColumn;
            switch (sc)
            {
                case "TICKER":
                    {
                        _bmtomorrowdata.Sort((a, b) => SortNumber(sc, so, a, b));
                        _tbl2.InvalidateTable();
                        break;
                    }
                case "MEETINGDATE":
                    {
                        _bmtomorrowdata.Sort((a, b) => SortNumber(sc, so, a, b));
                        _tbl2.InvalidateTable();
                        break;
                    }
                case "HEADLINE":
                    {
                        _bmtomorrowdata.Sort((a, b) => SortNumber(sc, so, a, b));
                        _tbl2.InvalidateTable();
                        break;
                    }
            }
        }
        /// <summary>
        /// Same as tbl1_SortColumn for the forthcoming list. After the next reload, Tbl3Defaultsort
        /// replaces the user's order.
        /// </summary>
        private void tbl3_SortColumn()
        {
            var sc = _tbl3.SortColumnId;
            if (sc == null)
            {
                return;
            }
            var so = _tbl3.SortOrderColumn;
            switch (sc)
            {
                case "TICKER":
                    {
                        _bmForthComingdata.Sort((a, b) => SortNumber(sc, so, a, b));
                        _tbl3.InvalidateTable();
                        break;
                    }
                case "MEETINGDATE":
                    {
                        _bmForthComingdata.Sort((a, b) => SortNumber(sc, so, a, b));
                        _tbl3.InvalidateTable();
                        break;
                    }
                case "HEADLINE":
                    {
                        _bmForthComingdata.Sort((a, b) => SortNumber(sc, so, a, b));
                        _tbl3.InvalidateTable();
                        break;
                    }
            }
        }
        /// <summary>
        /// Puts the forthcoming rows in ascending meeting-date order and repaints. Each successful
        /// parse ends with this call.
        /// </summary>
        private void Tbl3Defaultsort()
        {
            // Keys of eight or more characters that fail to parse become DateTime.MinValue and
            // sort first. Keys shorter than eight characters become the current time.
            _bmForthComingdata.Sort((a, b) => SortNumber("MEETINGDATE", -1, a, b));
            _tbl3.InvalidateTable();
        }
        /// <summary>
        /// The comparison used by every sort. Ticker and headline use string.CompareTo, which
        /// compares with the current culture's rules.
        /// </summary>
        private int SortNumber(string sc, int so, BoardMeetingData a, BoardMeetingData b)
        {
            switch (sc)
            {
                case "TICKER":
                    {
                        // A negative order sorts ascending; zero or positive sorts descending.
                        // Tbl3Defaultsort passes -1, which puts the earliest meeting first.
                        if (so < 0)
                        {
                            return a.Ticker.CompareTo(b.Ticker);
                        }
                        return b.Ticker.CompareTo(a.Ticker);
                    }
                case "MEETINGDATE":
                    {
                        if (so < 0)
                        {
                            // Dates compare as DateTime values, so the order follows the calendar,
                            // not the dd-MM-yyyy text shown in the cell.
                            return GetTime(a.MeetingDate).CompareTo(GetTime(b.MeetingDate));
                        }
                        return GetTime(b.MeetingDate).CompareTo(GetTime(a.MeetingDate));
                    }
                case "HEADLINE":
                    {
                        if (so < 0)
                        {
                            return a.HeadLine.CompareTo(b.HeadLine);
                        }
                        return b.HeadLine.CompareTo(a.HeadLine);
                    }
            }
            // Unknown column IDs fall back to descending ticker order.
            return b.Ticker.CompareTo(a.Ticker);
        }

        //Row Selection Changed
        void tbl1_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0)
            {
                return;
            }
            // The chosen token goes to the shared menu, this table, the login state and the
            // SymbolChanged event. It can be 0 when the ticker had no symbol. The table's own
            // highlight is then cleared, so the row index and token fields carry the selection.
            var token = _bmtodaydata[rowIndex].Token;
            // The stored index is the row position at selection time. A later sort or reload does
            // not update it.
            Todayrowindex = rowIndex;
            selectedtoken = token;
            _cMenuSym.selectedToken = token;
            _tbl1.selectedToken = token;
            if (rowIndex >= 0)
            {
                _tbl1.ClearSelection(_tbl1);
            }
            // All three tables publish the selection the same way, so listeners of SymbolChanged
            // see one symbol whichever tab was used.
            LoginManager.LastTokenSelected = token;
            EventManager.Invoke("SymbolChanged", token);
        }
        /// <summary>
        /// Same sequence as tbl1_RowSelectionChanged for the tomorrow list, recording
        /// Tomorrowrowindex.
        /// </summary>
        void tbl2_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0)
            {
                return;
            }
            var token = _bmtomorrowdata[rowIndex].Token;
            Tomorrowrowindex = rowIndex;
            _cMenuSym.selectedToken = token;
            _tbl2.selectedToken = token;
            selectedtoken = token;
            if (rowIndex >= 0)
            {
                _tbl2.ClearSelection(_tbl2);
            }
            LoginManager.LastTokenSelected = token;
            EventManager.Invoke("SymbolChanged", token);
        }
        /// <summary>
        /// Same sequence as tbl1_RowSelectionChanged for the forthcoming list, recording
        /// Forthrowindex.
        /// </summary>
        void tbl3_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0)
            {
                return;
            }
            var token = _bmForthComingdata[rowIndex].Token;
            Forthrowindex = rowIndex;
            _cMenuSym.selectedToken = token;
            _tbl3.selectedToken = token;
            selectedtoken = token;
            if (rowIndex >= 0)
            {
                _tbl3.ClearSelection(_tbl3);
            }
            LoginManager.LastTokenSelected = token;
            EventManager.Invoke("SymbolChanged", token);
        }

        /// <summary>
        /// Raised once per cell. The handler only chooses the backing list, and PaintValue supplies
        /// the text.
        /// </summary>
        private void tbl1_PaintCell(PaintCellArgs e)
        {
            // Rows outside the list paint nothing. This covers the window between clearing the
            // lists and updating RowCount.
            if (_bmtodaydata == null || _bmtodaydata.Count == 0 || e.Row >= _bmtodaydata.Count
                || e.Row < 0)
            {
                return;
            }
            PaintValue(e, _bmtodaydata[e.Row]);
        }
        /// <summary>
        /// Tomorrow-table counterpart of tbl1_PaintCell, with the same bounds checks.
        /// </summary>
        private void tbl2_PaintCell(PaintCellArgs e)
        {
            if (_bmtomorrowdata == null || _bmtomorrowdata.Count == 0 || e.Row >= _bmtomorrowdata.Count
                || e.Row < 0)
            {
                return;
            }
            PaintValue(e, _bmtomorrowdata[e.Row]);
        }
        /// <summary>
        /// Forthcoming-table counterpart of tbl1_PaintCell, with the same bounds checks.
        /// </summary>
        private void tbl3_PaintCell(PaintCellArgs e)
        {
            if (_bmForthComingdata == null || _bmForthComingdata.Count == 0 || e.Row >= _bmForthComingdata.Count
                || e.Row < 0)
            {
                return;
            }
            PaintValue(e, _bmForthComingdata[e.Row]);
        }

        /// <summary>
        /// Turns a ticker into a token for market mkid by trying series in turn, returning 0 if
        /// none matches. For example, a ticker listed only under BZ gives 0 for EQ and BE, then a
        /// positive token for BZ, which is returned at once.
        /// </summary>
        private static int GetToken(int mkid, string tic, string series)
        {
            // The requested series is tried first, then the remaining ones in this order, and the
            // first positive token wins. Removing the requested series keeps it from being looked
            // up twice. For "EQ" the fallbacks are BE, BZ, BO, SM, ST.
            var wl = new[] { "EQ", "BE", "BZ", "BO", "SM", "ST" };
            var numList = wl.ToList();
            // Remove drops only the first match and does nothing if series is not in the array. In
            // that case all six series become fallbacks.
            numList.Remove(series);
            wl = numList.ToArray();
            var retVal = Symbols.Symbols.Token(mkid, tic, series);
            // Fallbacks run only when the first lookup returns exactly 0. A negative result is
            // kept and returned as is.
            if (retVal == 0)
            {
                foreach (var s1 in wl)
                {
                    retVal = Symbols.Symbols.Token(mkid, tic, s1);
                    if (retVal > 0)
                    {
                        return retVal;
                    }
                }
            }

            // An empty ticker yields 0 even when a lookup above returned a token.
            if (string.IsNullOrEmpty(tic))
            {
                return 0;
            }
            return retVal;
        }

        /// <summary>
        /// Sets e.CellValue from the column ID. Any ID not in the switch paints an empty string.
        /// </summary>
        private void PaintValue(PaintCellArgs e, BoardMeetingData boardMeetingData)
        {
            var val = "";
            switch (e.ID)
            {
                case "Exchange":
                    val = boardMeetingData.Xchg;
                    break;
                case "TICKER":
                    {
                        val = boardMeetingData.Ticker;
                        break;
                    }
                case "HEADLINE":
                    {
                        val = boardMeetingData.HeadLine;
                        break;
                    }
                case "URL":
                    {
                        val = boardMeetingData.BmLink;
                        break;
                    }
                case "MEETINGDATE":
                    // Stored as yyyyMMdd and shown as dd-MM-yyyy; see GetTime for short or
                    // unparsable values.
                    val = GetTime(boardMeetingData.MeetingDate).ToString("dd-MM-yyyy");
                    break;
            }
            e.CellValue = val;
        }

        /// <summary>
        /// Repeats the request for the exchange selected in the combo box. For an inactive market
        /// it only shows the message, and the button stays enabled.
        /// </summary>
        private void btnrefresh_Click(object sender, EventArgs e)
        {
            var mid = UC.GetBrokerMktID(cmbExchange.SelectedIndex);
            if (!UC.IsActiveMarket(mid))
            {
                var n1 = UC.GetMarketName(mid);
                ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + n1 + " " + Strings.Strings.Get("XCH"));
                return;
            }
            // Each request gets its own client. If the previous one is still running, its
            // completion is ignored because _activeWc moves to this one.
            _wc = new CWC();
            _wc.DownloadDataCompleted += wc_DownloadDataCompleted;
            DownloadProcess();
            // Refresh is blocked for 120000 ms (two minutes) after each request, even when the
            // request could not be started. timer1_Tick re-enables it. Changing the exchange is
            // not throttled.
            timer1.Interval = 120000;
            btnrefresh.Enabled = false;
            timer1.Enabled = true;            
        }

        /// <summary>
        /// Stops the timer as well, so each arming re-enables Refresh only once.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            btnrefresh.Enabled = true;
            timer1.Enabled = false;
        }

        /// <summary>
        /// Raised both when the constructor first sets SelectedIndex and on every user change.
        /// </summary>
        private void cmbExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The row and token lists are cleared here, before any download for the new exchange.
            _bmtodaytoks.Clear();
            _bmtomorrowtoks.Clear();
            _bmForthCometoks.Clear();
            _bmtodaydata.Clear();
            _bmtomorrowdata.Clear();
            _bmForthComingdata.Clear();
            // The row counts drop to zero at once, so the old exchange's rows vanish while the new
            // request runs.
            _tbl1.RowCount = _bmtodaydata.Count;
            _tbl2.RowCount = _bmtomorrowdata.Count;
            _tbl3.RowCount = _bmForthComingdata.Count;

            var mid = UC.GetBrokerMktID(cmbExchange.SelectedIndex);
            // An unsubscribed market shows a message and downloads nothing, leaving all three tabs
            // empty.
            if (!UC.IsActiveMarket(mid))
            {
                var n1 = UC.GetMarketName(mid);
                ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + n1 + " " + Strings.Strings.Get("XCH"));
                return;
            }
            _wc = new CWC();
            _wc.DownloadDataCompleted += wc_DownloadDataCompleted;
            DownloadProcess();
            // Runs right after the request starts, while the lists are still empty from the
            // clearing above.
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Adds the visible tab's symbols to a chosen watchlist in two steps: SelectWatchListDialog
        /// picks the list, then SymbolsSelection receives the tokens and the list name.
        /// </summary>
        private void btnAToWatchList_Click(object sender, EventArgs e)
        {
            // Tab 0 is today, 1 is tomorrow, and any other index is forthcoming. Only resolved,
            // de-duplicated tokens are offered, and the list itself is handed to SymbolsSelection.
            var selectedtoks = tabControl1.SelectedIndex == 0 ? _bmtodaytoks : tabControl1.SelectedIndex == 1 ? _bmtomorrowtoks : _bmForthCometoks;
            
            if (selectedtoks.Count <= 0)
            {
                ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                return;
            }
            var dd = new SelectWatchListDialog(true);
            // Any result other than OK, such as Cancel, ends without changes.
            if (dd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            var wlName = dd.SelectedWLName;
            // An empty watchlist name ends here without adding anything.
            if (wlName == "")
            {
                return;
            }
            SymbolsSelection ss = new SymbolsSelection(selectedtoks, wlName);
            ss.ShowDialog();
        }

        /// <summary>
        /// Container for designer components such as timer1, released by Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. tabControl1 spans both columns of the top row, and the watchlist and
        /// Refresh buttons sit in the 24-pixel bottom row. cmbExchange is added to the control
        /// before the layout panel, so it sits above it in the top-right corner.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbFC = new System.Windows.Forms.TabPage();
            this.tpTom = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.btnAToWatchList = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpToday = new System.Windows.Forms.TabPage();
            this.tpTomorrow = new System.Windows.Forms.TabPage();
            this.tpForthComing = new System.Windows.Forms.TabPage();
            this.btnrefresh = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.cmbExchange = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbFC
            // 
            this.tbFC.Location = new System.Drawing.Point(4, 20);
            this.tbFC.Name = "tbFC";
            this.tbFC.Padding = new System.Windows.Forms.Padding(3);
            this.tbFC.Size = new System.Drawing.Size(368, 206);
            this.tbFC.TabIndex = 0;
            this.tbFC.Text = "ForthComing";
            this.tbFC.UseVisualStyleBackColor = true;
            // 
            // tpTom
            // 
            this.tpTom.Location = new System.Drawing.Point(4, 20);
            this.tpTom.Name = "tpTom";
            this.tpTom.Padding = new System.Windows.Forms.Padding(3);
            this.tpTom.Size = new System.Drawing.Size(368, 206);
            this.tpTom.TabIndex = 1;
            this.tpTom.Text = "Tomorrow";
            this.tpTom.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 87F));
            this.tableLayoutPanel1.Controls.Add(this.tabControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnrefresh, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnAToWatchList, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(764, 423);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // btnAToWatchList
            // 
            this.btnAToWatchList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAToWatchList.FlatAppearance.BorderColor = System.Drawing.Color.Green;
            this.btnAToWatchList.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Green;
            this.btnAToWatchList.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnAToWatchList.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAToWatchList.Location = new System.Drawing.Point(572, 400);
            this.btnAToWatchList.Margin = new System.Windows.Forms.Padding(0);
            this.btnAToWatchList.Name = "btnAToWatchList";
            this.btnAToWatchList.Size = new System.Drawing.Size(105, 23);
            this.btnAToWatchList.TabIndex = 4;
            this.btnAToWatchList.Text = "Add to Watchlist";
            this.btnAToWatchList.UseVisualStyleBackColor = true;
            this.btnAToWatchList.Click += new System.EventHandler(this.btnAToWatchList_Click);
            // 
            // tabControl1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.tabControl1, 2);
            this.tabControl1.Controls.Add(this.tpToday);
            this.tabControl1.Controls.Add(this.tpTomorrow);
            this.tabControl1.Controls.Add(this.tpForthComing);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(764, 399);
            this.tabControl1.TabIndex = 0;
            // 
            // tpToday
            // 
            this.tpToday.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tpToday.Location = new System.Drawing.Point(4, 23);
            this.tpToday.Margin = new System.Windows.Forms.Padding(0);
            this.tpToday.Name = "tpToday";
            this.tpToday.Size = new System.Drawing.Size(756, 372);
            this.tpToday.TabIndex = 0;
            this.tpToday.Text = "Today";
            this.tpToday.UseVisualStyleBackColor = true;
            // 
            // tpTomorrow
            // 
            this.tpTomorrow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tpTomorrow.Location = new System.Drawing.Point(4, 23);
            this.tpTomorrow.Margin = new System.Windows.Forms.Padding(0);
            this.tpTomorrow.Name = "tpTomorrow";
            this.tpTomorrow.Size = new System.Drawing.Size(756, 372);
            this.tpTomorrow.TabIndex = 1;
            this.tpTomorrow.Text = "Tomorrow";
            this.tpTomorrow.UseVisualStyleBackColor = true;
            // 
            // tpForthComing
            // 
            this.tpForthComing.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tpForthComing.Location = new System.Drawing.Point(4, 23);
            this.tpForthComing.Margin = new System.Windows.Forms.Padding(0);
            this.tpForthComing.Name = "tpForthComing";
            this.tpForthComing.Size = new System.Drawing.Size(756, 372);
            this.tpForthComing.TabIndex = 2;
            this.tpForthComing.Text = "ForthComing";
            this.tpForthComing.UseVisualStyleBackColor = true;
            // 
            // btnrefresh
            // 
            this.btnrefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnrefresh.Location = new System.Drawing.Point(678, 400);
            this.btnrefresh.Margin = new System.Windows.Forms.Padding(0);
            this.btnrefresh.Name = "btnrefresh";
            this.btnrefresh.Size = new System.Drawing.Size(86, 23);
            this.btnrefresh.TabIndex = 3;
            this.btnrefresh.Text = "Refresh";
            this.btnrefresh.UseVisualStyleBackColor = true;
            this.btnrefresh.Click += new System.EventHandler(this.btnrefresh_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 120000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // cmbExchange
            // 
            this.cmbExchange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbExchange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExchange.FormattingEnabled = true;
            this.cmbExchange.Location = new System.Drawing.Point(690, 0);
            this.cmbExchange.Margin = new System.Windows.Forms.Padding(0);
            this.cmbExchange.Name = "cmbExchange";
            this.cmbExchange.Size = new System.Drawing.Size(70, 22);
            this.cmbExchange.TabIndex = 0;
            this.cmbExchange.SelectedIndexChanged += new System.EventHandler(this.cmbExchange_SelectedIndexChanged);
            // 
            // BoardMeetings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbExchange);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "BoardMeetings";
            this.Size = new System.Drawing.Size(764, 423);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// One row of the feed. MeetingDate keeps the raw yyyyMMdd text, and Token is 0 when no
        /// symbol matched. Only SeqNo stays writable.
        /// </summary>
        public class BoardMeetingData
        {
            /// <summary>
            /// Opened by CallUrl when the row's headline cell is clicked.
            /// </summary>
            public readonly string BmLink = "";
            public readonly string HeadLine = "";
            public readonly string MeetingDate = "";
            /// <summary>
            /// Set from GetToken. It is 0 when no series matched the ticker.
            /// </summary>
            public readonly int Token;
            /// <summary>
            /// Taken from the first field of the feed line.
            /// </summary>
            public string SeqNo = "0";
            public readonly string Ticker = "";
            public readonly string Xchg = "";
            /// <summary>
            /// Stores the arguments as given. ProcessData trims the text values before passing
            /// them.
            /// </summary>
            public BoardMeetingData(string exchange, string seq, string tick,
                string headLine, string bmlink, string mdate, int token)
            {
                Xchg = exchange;
                SeqNo = seq;
                Ticker = tick;
                HeadLine = headLine;
                BmLink = bmlink;
                MeetingDate = mdate;
                Token = token;
            }
        }
    }
}
