/*
 * Shows a grid of market-breadth figures for the indices of one exchange: scrip count, advances,
 * declines, unchanged, average change and advance/decline ratio. Picking an exchange in the combo
 * box builds a heat-map URL, and GetIndicesDatafromServer fetches it asynchronously.
 * CalculateIndicesMap then runs on the UI thread, rebuilds the row data in _indicesmap and the
 * display order in _toks, sorts, and resizes the table. A background thread started in OnLoad
 * repeats the fetch every minute. Painting, sorting, clicks and CSV export all reach a row's data
 * through _toks into _indicesmap.
 */
using System.Collections.Generic;

namespace Controls
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using AppLogs;
    using Core;
    using Core.Table;
    using Strings;
    using Images;
    using WL;
    using Symbols;
    using Prog;

    public class IndicesMap : UserControl
    {
        /// <summary>
        /// Static, so every instance shares these four lists. getAdvDecUnchangeLit replaces all of
        /// them on each count-cell click, and tbl_CellClick reads them right after.
        /// </summary>
        private static List<int> IsList = new List<int>();
        private static List<int> IadvList = new List<int>();
        private static List<int> IdecList = new List<int>();
        private static List<int> IuChgList = new List<int>();
        private TableManager _tm;
        private Table _tbl;
        private int _mid;
        /// <summary>
        /// Display order of row keys. Sorting reorders only this list, and grid row r shows
        /// _indicesmap[_toks[r]].
        /// </summary>
        private readonly List<int> _toks;
        /// <summary>
        /// Row data keyed by the position numbers that CalculateIndicesMap assigns.
        /// </summary>
        private readonly Dictionary<int, IndicesPerfData> _indicesmap;
        /// <summary>
        /// Column IDs are matched as strings in the paint, sort and click switches. Positions 2–5
        /// (SCRIPS, Adv, Dec, Uch) are the columns ColCursor marks with a hand cursor.
        /// </summary>
        private readonly TableColumn[] _col = new TableColumn[]{
             new TableColumn("Exchange", 25, 0, true, false),
              new TableColumn("INDICE", 115, 1, true, false),
              new TableColumn("SCRIPS", 50,2,true,true),
              new TableColumn("Adv", 50,3,true,true),
              new TableColumn("Dec", 50,4,true,true),
              new TableColumn("Uch", 50,5,true,true),
              new TableColumn("Avg Chg", 60,6,true,true),
              new TableColumn("ADVDECRATIO", 60,7, true, true)
        };
        /// <summary>
        /// Sort direction. SortMember sorts descending for any value &gt;= 0 and ascending for
        /// negative values, so the default 1 means descending.
        /// </summary>
        private int _so = 1;
        /// <summary>
        /// Column ID used by SortMember. It is reset to "Avg Chg" on every exchange change but kept
        /// across timed refreshes.
        /// </summary>
        private string _sc = "Avg Chg";
        private Thread _t;
        private readonly SecCmenu _cMenuInd = new SecCmenu();
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        private readonly object _lk = new object();
        readonly bool _colfill;
        /// <summary>
        /// While true, the next tbl_SortColumn call re-sorts by the stored _sc/_so instead of
        /// reading the table's sort column, then clears itself. It is set after each load and each
        /// exchange change.
        /// </summary>
        private bool _FirstSortChgPer;
        /// <summary>
        /// The {0} placeholder receives the upper-cased market name in cboXch_SelectedIndexChanged
        /// and in Process.
        /// </summary>
        private readonly string HeatmapIndexStaticUrl = LoginManager.HttpProtocal + LoginManager.AnalyticsIP + "/api/HeatMap/{0}?groupType=i";
        private string heatMapIndexUrl = "";
        private int marketcount;
        /// <summary>
        /// Static and reset by every constructor. Holds the tokens last passed to the on-demand
        /// subscription in tbl_CellClick.
        /// </summary>
        private static List<int> _oldTokens;
        private System.ComponentModel.IContainer components;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox cboXch;
        private Core.CPanel pnlResult;
        private Core.CLabel lblNote;
        private CPanel pnltoolbtn;
        private CPanel pnlhelp;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.StatusStrip img;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;

        /// <summary>
        /// Both constructors assign _colfill before TableCreation, which reads it. They only create
        /// the refresh thread; OnLoad starts it.
        /// </summary>
        public IndicesMap()
        {
            InitializeComponent();
            _colfill = true;
            _toks = new List<int>();
            _indicesmap = new Dictionary<int, IndicesPerfData>();
            _oldTokens = new List<int>();
            TableCreation();
            InitCombo();
        }

        public IndicesMap(bool colfill)
        {
            InitializeComponent();
            _toks = new List<int>();
            _colfill = colfill;
            _indicesmap = new Dictionary<int, IndicesPerfData>();
            _oldTokens = new List<int>();

            TableCreation();
            InitCombo();
        }


        /// <summary>
        /// Takes the table manager keyed by this type's name and wires every grid event to the
        /// handlers below. It adds the help button, adds the copy-to-Excel button only when the
        /// feature is accepted, and prepares the hidden loading strip.
        /// </summary>
        private void TableCreation()
        {
            _FirstSortChgPer = true;
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, _col);
            _tbl.FillLastColumn = _colfill;
            _tbl.IsDragDropEnable = true;
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.CellClick += tbl_CellClick;
            _tbl.MouseEntered += tbl_MouseEntered;
            _tbl.SortColumn += tbl_SortColumn;
            _tbl.MouseLeaved += tbl_MouseLeaved;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.ContextMenuStripRow = _cMenuInd.MkMenu();
            pnlResult.Controls.Add(_tbl.Grid);   
            
            var toolStrip =new CToolStrip();
                var helpBtn = new ToolStripButton(Images.Get("HELP"))
                {
                    ToolTipText = Strings.Get("HELP")
                };
                helpBtn.Click +=tb_Click;
                toolStrip.Items.Add(helpBtn);
                toolStrip.BackColor = Color.Transparent;
                toolStrip.GripStyle = ToolStripGripStyle.Hidden;
                toolStrip.Cursor = Cursors.Hand;
                pnlhelp.Controls.Add(toolStrip);
                
                

            if (FeatureMaster.AcceptedSilent("IDXCOPYTOEXCEL")) LoadXl();
            Imageload();
            img.Visible = false;

        }

        /// <summary>
        /// Replaces every item of the status strip, including the designer's label, with a single
        /// loading label. The strip is shown while a fetch is pending and hidden again by
        /// CalculateIndicesMap.
        /// </summary>
        private void Imageload()
        {
            

            var oImage = Images.Get("DOWNLOADING");
            var oToolStripLabel = new ToolStripStatusLabel("Loading... Please wait...", oImage)
            {
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
                Font=new Font("Arial", 8, FontStyle.Bold),
                ForeColor=Color.Blue,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                Alignment=ToolStripItemAlignment.Left,
                Width=70
            };
            img.Items.Clear();
            img.Items.Add(oToolStripLabel);


        }



        /// <summary>
        /// Opens the "IMP" menu link through the shell. A missing or empty link does nothing.
        /// </summary>
        private void tb_Click(object sender, EventArgs e)
        {
            if (!FeatureMaster.MenuLinks.ContainsKey("IMP")) return;

            var link = FeatureMaster.MenuLinks["IMP"];
            if (link == "") return;

            System.Diagnostics.Process.Start(link);
        }

       
        private void LoadXl()
        {

            var toolStrip = new CToolStrip();
            var copyBtn = new ToolStripButton(Images.Get("COPYTOEXCEL"))
            {
                ToolTipText = Strings.Get("COPYTOEXCEL")
            };
            copyBtn.Click += OnCopyExcel;
            toolStrip.Items.Add(copyBtn);
            toolStrip.BackColor = Color.Transparent;
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Cursor = Cursors.Hand;
            pnltoolbtn.Controls.Add(toolStrip);
        }
        /// <summary>
        /// Writes a tab-separated file in UTF-16: the column titles (each followed by a tab), then
        /// one line per row whose Mid equals the current _mid. The loop walks keys 0..Count-1, so
        /// lines follow load order, not the grid's sort. The ratio is written as a number even
        /// where the grid shows ALL ADV or ALL DCL. A write error is shown in a message box instead
        /// of being thrown.
        /// </summary>
        private void OnCopyExcel(object sender, EventArgs e)
        {

            if (!FeatureMaster.Accepted("COPYTOEXCEL"))
            {
                return;
            }
            var saveFileDialog = new SaveFileDialog
            {
                AddExtension = true,
                Filter = @"CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt"
            };
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;

            var fPath = saveFileDialog.FileName;
            if (fPath.Trim() == "") return;


            var header = "";
            header = _col.Aggregate(header, (current, t) => current + (t.HeaderText + "\t"));

            var sbRow = new System.Text.StringBuilder();
            for (int i = 0; i < _indicesmap.Count; i++)
            {
                if (_indicesmap.ContainsKey(i))
                {
                    if (_mid == _indicesmap[i].Mid)
                    {
                        sbRow.AppendLine(UC.GetMarketName(_indicesmap[i].Mid) + "\t" +
                                      _indicesmap[i].Index + "\t" +
                                      _indicesmap[i].Scrips + "\t" +
                                      _indicesmap[i].Adv + "\t" +
                                      _indicesmap[i].Dec + "\t" +
                                      _indicesmap[i].Unchg + "\t" +
                                      _indicesmap[i].Achgpc.ToString("N2")+"\t"+
                                      _indicesmap[i].Advdecratio.ToString("N2"));
                    }
                }
            }

            var sbHeaderNRow = header + "\r\n" + sbRow;
            try
            {
                using (var m_streamWriter = new System.IO.StreamWriter(new System.IO.FileStream(fPath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite), System.Text.Encoding.Unicode))
                {
                    m_streamWriter.Write(sbHeaderNRow);
                }
            }
            catch (Exception ex)
            {
                ConfirmBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Sorts _toks in place with Sorter.InsertionSort, using SortMember as the comparer over
        /// row keys.
        /// </summary>
        private void tbl_SortColumn()
        {
            var fs = new Sorter();

            // After a load, sort by the column already stored rather than the table's header
            // state, then clear the flag.
            if (_FirstSortChgPer)
            {
                fs.InsertionSort(_toks, SortMember);
                _FirstSortChgPer = false;
                return;
            }
            _sc = _tbl.SortColumnId;
            // With no sort column reported by the table, the current order stays as it is.
            if (_sc == null) return;
            _so = _tbl.SortOrderColumn;
            fs.InsertionSort(_toks, SortMember);

        }

        /// <summary>
        /// Compares two row keys by the column in _sc. Example for Adv with _so = 1: x has 5 and y
        /// has 3, so q.CompareTo(p) = 3.CompareTo(5) = -1 and x sorts first (descending). An empty
        /// map returns 0.
        /// </summary>
        private int SortMember(int x, int y)
        {
            var val1 = "";
            var val2 = "";
            if (_indicesmap.Count <= 0) return 0;
            switch (_sc)
            {
                case "SCRIPS":
                    {
                        int p = _indicesmap[x].Scrips;
                        int q = _indicesmap[y].Scrips; ;
                        if (_so >= 0) return (q.CompareTo(p));
                        return (p.CompareTo(q));
                    }
                case "Adv":
                    {
                        int p = _indicesmap[x].Adv;
                        int q = _indicesmap[y].Adv; ;
                        if (_so >= 0) return (q.CompareTo(p));
                        return (p.CompareTo(q));
                    }
                case "Dec":
                    {
                        int p = _indicesmap[x].Dec;
                        int q = _indicesmap[y].Dec; ;
                        if (_so >= 0) return (q.CompareTo(p));
                        return (p.CompareTo(q));
                    }
                case "Uch":
                    {
                        int p = _indicesmap[x].Unchg;
                        int q = _indicesmap[y].Unchg; ;
                        if (_so >= 0) return (q.CompareTo(p));
                        return (p.CompareTo(q));
                    }
                case "SYMBOL_TOTVALCR":
                    {
                        Double p = _indicesmap[x].To;
                        double q = _indicesmap[y].To; ;
                        if (_so >= 0) return (q.CompareTo(p));
                        return (p.CompareTo(q));
                    }
                case "Avg Chg":
                    {
                        Double p = _indicesmap[x].Achgpc;
                        double q = _indicesmap[y].Achgpc; ;
                        if (_so >= 0) return (q.CompareTo(p));
                        return (p.CompareTo(q));
                    }
                case "ADVDECRATIO":
                    {
                        Double p = _indicesmap[x].Advdecratio;
                        double q = _indicesmap[y].Advdecratio; ;
                        if (_so >= 0) return (q.CompareTo(p));
                        return (p.CompareTo(q));
                    }
                // INDICE compares names with string.CompareTo, which is culture-sensitive. Column
                // IDs without a case here (such as Exchange) leave both strings empty and compare
                // equal.
                case "INDICE":
                    {
                        val1 = _indicesmap[x].Index;
                        val2 = _indicesmap[y].Index;
                        break;
                    }
            }
            if (_so >= 0) return val2.CompareTo(val1);
            return val1.CompareTo(val2);
        }

        /// <summary>
        /// Passes the double-clicked row's index name to the symbol menu. Out-of-range rows and
        /// empty names are ignored.
        /// </summary>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= _toks.Count) return;
            if (!_indicesmap.ContainsKey(_toks[rowIndex])) return;
            var indexname = _indicesmap[_toks[rowIndex]].Index;
            if (indexname == "") return;
            _cMenuSym.DoubleClickEventIndex(indexname);

        }

        /// <summary>
        /// Publishes the selected index name to the instance menu and to the static
        /// SecCmenu.IdxName. It clears LoginManager.LastTokenSelected and raises "IndicesChanged"
        /// with the upper-cased name.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= _toks.Count) return;
            if (!_indicesmap.ContainsKey(_toks[rowIndex])) return;
            var indexname = _indicesmap[_toks[rowIndex]].Index;
            _cMenuInd.idxname = indexname;
            SecCmenu.IdxName = indexname;
            LoginManager.LastTokenSelected = 0;
            EventManager.Invoke("IndicesChanged", indexname.ToUpper());
        }

        private void tbl_MouseEntered(int rowIndex, int colIndex)
        {
            ColCursor(colIndex);

        }

        private void tbl_MouseLeaved(int rowIndex, int colIndex)
        {
            ColCursor(colIndex);
        }

        /// <summary>
        /// Columns 2–5 are the only ones tbl_CellClick acts on, so the hand cursor marks them as
        /// clickable.
        /// </summary>
        private void ColCursor(int colIndex)
        {
            if (colIndex == 2 || colIndex == 3 || colIndex == 4 || colIndex == 5)
            {
                _tbl.Grid.Cursor = Cursors.Hand;
            }
            else
            {
                _tbl.Grid.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Splits the given tokens into all, advancing, declining and unchanged, using each token's
        /// live SYMBOL_CHANGEPC value. Non-positive tokens are skipped. A value that fails to parse
        /// leaves x at 0, so "1.5" goes to advances, "-0.2" to declines, and an empty string to
        /// unchanged.
        /// </summary>
        private void getAdvDecUnchangeLit(List<int> sectorTokens)
        {
            var toks = sectorTokens != null ? sectorTokens.ToArray() : null;
            IsList = new List<int>();
            IadvList = new List<int>();
            IdecList = new List<int>();
            IuChgList = new List<int>();

            foreach (var t in toks)
            {
                if (t <= 0) continue;
                IsList.Add(t);

                float x;
                float.TryParse(Data.Symbol.Value(t, "SYMBOL_CHANGEPC"), out x);
                if (x > 0)
                {
                    IadvList.Add(t);
                }
                else if (x < 0)
                {
                    IdecList.Add(t);
                }
                else if (x == 0)
                {
                    IuChgList.Add(t);
                }
            }
        }
        /// <summary>
        /// Opens a scrip-list window for the clicked count cell. It looks up the tokens mapped to
        /// the row's index and refuses the action when there are more than
        /// FeatureMaster.TotalSymbol.
        /// </summary>
        private void tbl_CellClick(int rowIndex, int columnIndex, string columnId)
        {

            if (rowIndex < 0 || columnIndex < 0 || columnId == "" || _toks.Count <= 0) return;
            if (rowIndex >= _toks.Count) return;
            if (!_indicesmap.ContainsKey(_toks[rowIndex])) return;
          
            var Indices = _indicesmap[_toks[rowIndex]].Index;
            var mappedtoken = SIMap.MappedTokensList(_mid, Indices);
            
            if (mappedtoken.Count > FeatureMaster.TotalSymbol)
            {
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
                return;
            }
            // With on-demand subscription, the new tokens are requested and the UI thread then
            // pauses for one second before change percentages are read.
            if (LoginManager.IsOnDemandSubscribe)
            {
                Data.DataParseSnap.AddOnDemandFnOTokens(mappedtoken);
                // Previous tokens are released only when a previous list exists and its size
                // differs from the new one. Same-size lists are left subscribed.
                if (_oldTokens.Count > 0 && _oldTokens.Count != mappedtoken.Count)
                {
                    BList.RemoveTradeFnOToken(_oldTokens);
                }
                _oldTokens = mappedtoken.ToList();
                Thread.Sleep(1000);
            }
            getAdvDecUnchangeLit(mappedtoken);

            // cal becomes the title suffix: SCRIPS shows as "ALL", and other counts keep their
            // column ID. Clicks on any other column return before anything is opened.
            var cal = columnId;
            List<int> scriplist;
            switch (columnId)
            {
                case "SCRIPS":
                    scriplist = IsList;
                    cal = "ALL";
                    break;
                case "Adv":
                    scriplist = IadvList;
                    break;
                case "Dec":
                    scriplist = IdecList;
                    break;
                case "Uch":
                    scriplist = IuChgList;
                    break;
                default:
                    return;
            }
                
            // The list is handed to SList before the window is created, and the title event comes
            // last. Clicking Dec, for example, sends {index name, " - Dec"}.
            SList.DisplayScripList(scriplist);
            WorkSpace.Manager.Create("Controls", "FrmScripList", null, WindowsBound.Get("FrmScripList"));


            string[] args = { _indicesmap[_toks[rowIndex]].Index, " - " + cal };
            EventManager.Invoke("UpdateScripList", args);
        }

        /// <summary>
        /// Fills the combo with market names by broker position. The same position-to-market
        /// mapping, UC.GetBrokerMktID(i), is used when a selection changes. When the broker reports
        /// 3 markets, only the first two are listed.
        /// </summary>
        private void InitCombo()
        {
            cboXch.Items.Clear();
            marketcount = UC.GetBrokerMktCount();

            if (marketcount == 3)
                marketcount = UC.GetBrokerMktCount() - 1;
            
            for (int i = 0; i < marketcount; i++)
            {
                    cboXch.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }

            _t = new Thread(Run)
            {
                IsBackground = true,
                Name = "Indices Map Thread"
            };
        }

        /// <summary>
        /// Waits a full minute before each refresh, so the first data comes from the combo
        /// selection in OnLoad, not from this loop.
        /// </summary>
        private void Run()
        {
            while (_proceed)
            {
                Thread.Sleep(60000);
                Process();
            }
        }

        /// <summary>
        /// Supplies the text and colour of one cell from the row reached through _toks. Rows
        /// outside _toks or missing from the map are left unpainted.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
             if (e.Row < 0 || _toks.Count <= 0) return;
            if (e.Row >= _toks.Count || _indicesmap == null) return;
            int rwidx = e.Row;
            if (!_indicesmap.ContainsKey(_toks[rwidx])) return;
              
            string val = "";
            switch (e.ID)
            {

                case "Exchange":
                    val = UC.GetMarketName(_indicesmap[_toks[rwidx]].Mid);
                        break;
                    
                case "INDICE":
                    val = _indicesmap[_toks[rwidx]].Index;
                    
                    break;
                case "SCRIPS":
                    val = _indicesmap[_toks[rwidx]].Scrips.ToString();
                    break;
                case "Adv":
                    val = _indicesmap[_toks[rwidx]].Adv.ToString();
                    break;
                case "Dec":
                    val = _indicesmap[_toks[rwidx]].Dec.ToString();
                    break;
                case "Uch":
                    val = _indicesmap[_toks[rwidx]].Unchg.ToString();
                    break;
                case "SYMBOL_TOTVALCR":
                    val = _indicesmap[_toks[rwidx]].To.ToString("N2");
                    break;

                case "Avg Chg":
                    val = _indicesmap[_toks[rwidx]].Achgpc.ToString("N2");
                    break;
                case "ADVDECRATIO":
                    // A ratio of 0 means Dec or Adv was 0 (see CalculateIndicesMap). Adv 0 and Dec
                    // 0 give "0.00"; Adv 7 and Dec 0 give "ALL ADV"; Adv 0 and Dec 4 give "ALL
                    // DCL"; Adv 6 and Dec 4 give "1.50".
                    if (_indicesmap[_toks[rwidx]].Advdecratio == 0 && _indicesmap[_toks[rwidx]].Dec == 0 && _indicesmap[_toks[rwidx]].Adv == 0)
                        val = "0.00";
                    else if (_indicesmap[_toks[rwidx]].Advdecratio == 0 && _indicesmap[_toks[rwidx]].Dec == 0)
                        val = "ALL ADV";
                    else if (_indicesmap[_toks[rwidx]].Advdecratio == 0 && _indicesmap[_toks[rwidx]].Adv == 0)
                        val = "ALL DCL";
                    else
                        val = _indicesmap[_toks[rwidx]].Advdecratio.ToString("N2");
                    break;
            }

            // Negative averages take the down colour. "0.00" and "NA" keep the default colour, and
            // anything else takes the up colour.
            if (e.ID.StartsWith("Avg Chg"))
            {
                if (val.StartsWith("-"))
                {
                    e.TextColor = TableDefaults.ChangeDownColor;
                }
                else if (!val.StartsWith("0.00") && !val.StartsWith("NA"))
                {
                    e.TextColor = TableDefaults.ChangeUpColor;
                }
            }
            // Numeric ratios of 1 or more are shown as up and lower ratios as down, so "0.00"
            // takes the down colour.
            if (e.ID.StartsWith("ADVDECRATIO"))
            {
                switch (val)
                {
                    case "ALL ADV":
                        e.TextColor = TableDefaults.ChangeUpColor;
                        break;
                    case "ALL DCL":
                        e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                    default:
                        e.TextColor = float.Parse(val) >= 1 ? TableDefaults.ChangeUpColor : TableDefaults.ChangeDownColor;
                        break;
                }
            }
            e.CellValue = val;
        }

        /// <summary>
        /// Setting SelectedIndex fires cboXch_SelectedIndexChanged, which performs the first fetch.
        /// The configured default exchange is used only if the combo has that many items; otherwise
        /// it falls back to 0.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.cboXch.SelectedIndex = this.cboXch.Items.Count > LoginManager.SetDefaultExchangeID ? LoginManager.SetDefaultExchangeID : 0;

            _t.Start();
            Logs.WriteFeatureCount("INDICESMAP");
        }


        /// <summary>
        /// For an inactive market it shows a message, sets _mid to 0 and leaves the previous rows
        /// on screen. Process later treats _mid 0 as market 1. Otherwise it shows the loading
        /// strip, clears the rows, restores the Avg Chg descending sort and fetches.
        /// </summary>
        private void cboXch_SelectedIndexChanged(object sender, EventArgs e)
        {
            _mid = UC.GetBrokerMktID(cboXch.SelectedIndex);


            var Mname = UC.GetMarketName(_mid);
            if (!UC.IsActiveMarket(_mid))
            {
                ConfirmBox.Show(Strings.Get("XCHNOSUBSC") + " " + Mname + " " + Strings.Get("XCH"));
                _mid = 0;
                return;
            }

            img.Visible = true;
           
            heatMapIndexUrl = string.Format(HeatmapIndexStaticUrl, Mname.ToUpper());

            _indicesmap.Clear();
            _toks.Clear();
            TableInvalidate();

            _FirstSortChgPer = true;
            _sc = "Avg Chg";
            _so = 1;
            GetIndicesDatafromServer();
        }

        /// <summary>
        /// Runs on the refresh thread. GetIndicesDatafromServer returns at its first await, so the
        /// lock covers only choosing the market, building the URL and starting the request.
        /// </summary>
        private void Process()
        {
            lock (_lk)
            {
                if (_mid == 0)
                {
                    _mid = 1;
                }

                var Mname = UC.GetMarketName(_mid);

                heatMapIndexUrl = string.Format(HeatmapIndexStaticUrl, Mname.ToUpper());

                GetIndicesDatafromServer();

            }
            _FirstSortChgPer = true;


        }

        /// <summary>
        /// async void: exceptions are logged here because no caller can observe them, and a null
        /// response leaves the grid unchanged. CalculateIndicesMap copes with either thread by
        /// marshalling itself.
        /// </summary>
        private async void GetIndicesDatafromServer()
        {
            try
            {

                var Data = await EndPointService.GetApiDataAsync<HeatMapResponse>(heatMapIndexUrl);
                if (Data != null)
                {
                    CalculateIndicesMap(Data.data);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }



        /// <summary>
        /// Rebuilds every row from the response on the UI thread. If SIMap reports no indices for
        /// the market, it shows an empty grid.
        /// </summary>
        private void CalculateIndicesMap(List<HeatMapData> Indicesdata)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => CalculateIndicesMap(Indicesdata)));
                return;
            }

            var intoindex = SIMap.Indices(_mid, "M");

            _toks.Clear();
            _indicesmap.Clear();

            if (intoindex == null || intoindex.Length == 0)
            {
                TableInvalidate();
                return;
            }

            // Only the Mid of the element read below is used, and every element is built with
            // _mid. If rowIndex runs past the list, the exception is logged and that entry is
            // skipped.
            var permarketindices = Indicesdata.Where(s => s.SectorName != null).Select(s => new IndicesPerfData(_mid, s.SectorName)).ToList();

            int adv = 0, dec = 0, unchg = 0;
            var listofsymbol = new List<int>();
            var listofadvsymbol = new List<int>();
            var listofdecsymbol = new List<int>();
            var listofuchgsymbol = new List<int>();

            int rowIndex = 0;

            foreach (var data in Indicesdata)
            {
                try
                {
                    var i = permarketindices[rowIndex];

                    var toks = SIMap.MappedTokensList(i.Mid, data.SectorName);
                    // Sectors with no mapped tokens get no row and do not advance rowIndex.
                    if (toks == null || toks.Count <= 0) continue;

                    var perfData = new IndicesPerfData(i.Mid, data.SectorName);
                    perfData.Scrips = data.NumberOfScripts;
                    perfData.ScripList = listofsymbol;

                    float icp = data.AvgChange;

                    perfData.Adv = adv = data.Advances;
                    perfData.Dec = dec = data.Declines;
                    perfData.Unchg = unchg = data.Unchanged;
                    // Ratio as a double; for example, 30 advances and 20 declines give 1.5. Zero
                    // declines store 0, which tbl_PaintCell shows as "ALL ADV" or "0.00".
                    if (dec != 0)
                    {
                        perfData.Advdecratio = (double)adv / (double)dec;
                    }
                    else
                    {
                        perfData.Advdecratio = 0;
                    }
                    perfData.AdvancedList = listofadvsymbol;
                    perfData.DeclinedList = listofdecsymbol;
                    perfData.UnChangedList = listofuchgsymbol;
                    perfData.Achgpc = icp;
                    // Keys are row positions, not symbol tokens. rowIndex only advances for rows that
                    // were added, so keys run 0..n-1 in insertion order, and the export loop
                    // relies on that.
                    _toks.Add(rowIndex);
                    _indicesmap.Add(rowIndex, perfData);
                    rowIndex++;
                }
                catch (Exception ex)
                {
                    Logs.Write("Indices map loading issue:\t" + ex.InnerException);
                }
            }
            // Sorts with the stored column before the row count changes, so the first paint
            // already shows sorted order.
            _FirstSortChgPer = true;
            tbl_SortColumn();
            // The method moves itself to the UI thread at its start, so this check normally takes
            // the direct path.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(TableInvalidate));
            }
            else
            {
                TableInvalidate();
            }
            img.Visible = false;
        }

        private readonly object _lkt = new object();

        /// <summary>
        /// Sets the grid's row count from _toks and repaints it. The lock keeps two callers from
        /// interleaving these two steps.
        /// </summary>
        private void TableInvalidate()
        {
            lock (_lkt)
            {
                if (_tbl == null) return;
                _tbl.RowCount = _toks.Count;
                _tbl.InvalidateTable();
            }
        }

        /// <summary>
        /// Ends the Run loop and aborts the refresh thread once the window handle goes away.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            _proceed = false;
            if (_t != null) _t.Abort();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Read by Run on each pass and cleared in OnHandleDestroyed.
        /// </summary>
        private bool _proceed = true;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 3×3 grid. The exchange combo and the two button panels sit in the top row,
        /// the result panel spans the middle row, and the update note and loading strip fill the
        /// bottom row.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.cboXch = new System.Windows.Forms.ComboBox();
            this.pnlResult = new Core.CPanel();
            this.pnltoolbtn = new CPanel();
            this.pnlhelp = new CPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblNote = new Core.CLabel();
            this.img = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.img.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35));
            this.tableLayoutPanel1.Controls.Add(this.cboXch, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlResult, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnltoolbtn, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlhelp, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(490, 336);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cboXch
            // 
            this.cboXch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXch.FormattingEnabled = true;
            this.cboXch.Location = new System.Drawing.Point(0, 0);
            this.cboXch.Margin = new System.Windows.Forms.Padding(0);
            this.cboXch.Name = "cboXch";
            this.cboXch.Size = new System.Drawing.Size(70, 22);
            this.cboXch.TabIndex = 0;
            this.cboXch.SelectedIndexChanged += new System.EventHandler(this.cboXch_SelectedIndexChanged);
            // 
            // pnlResult
            // 
            this.pnlResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.pnlResult, 3);
            this.pnlResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResult.Location = new System.Drawing.Point(0, 25);
            this.pnlResult.Margin = new System.Windows.Forms.Padding(0);
            this.pnlResult.Name = "pnlResult";
            this.pnlResult.Size = new System.Drawing.Size(490, 286);
            this.pnlResult.TabIndex = 1;
            // 
            // pnltoolbtn
            // 
            this.pnltoolbtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnltoolbtn.Location = new System.Drawing.Point(428, 0);
            this.pnltoolbtn.Margin = new System.Windows.Forms.Padding(0);
            this.pnltoolbtn.Name = "pnltoolbtn";
            this.pnltoolbtn.Size = new System.Drawing.Size(27, 25);
            this.pnltoolbtn.TabIndex = 3;
            // 
            // pnlhelp
            // 
            this.pnlhelp.Location = new System.Drawing.Point(457, 2);
            this.pnlhelp.Margin = new System.Windows.Forms.Padding(2);
            this.pnlhelp.Name = "pnlhelp";
            this.pnlhelp.Size = new System.Drawing.Size(29, 19);
            this.pnlhelp.TabIndex = 4;
            
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.lblNote);
            this.flowLayoutPanel1.Controls.Add(this.img);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 311);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(428, 25);
            this.flowLayoutPanel1.TabIndex = 14;
            // 
            // lblNote
            // 
            this.lblNote.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNote.AutoSize = true;
            this.lblNote.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNote.ForeColor = System.Drawing.Color.Blue;
            this.lblNote.Location = new System.Drawing.Point(3, 5);
            this.lblNote.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(122, 14);
            this.lblNote.TabIndex = 2;
            this.lblNote.Text = "* Updates every minute.";
            // 
            // img
            // 
            this.img.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.img.GripMargin = new System.Windows.Forms.Padding(0);
            this.img.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.img.Location = new System.Drawing.Point(128, 0);
            this.img.Name = "img";
            this.img.Size = new System.Drawing.Size(181, 22);
            this.img.TabIndex = 13;
            this.img.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel1.Margin = new System.Windows.Forms.Padding(9, 2, 0, 0);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(124, 20);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // IndicesMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "IndicesMap";
            this.Size = new System.Drawing.Size(490, 336);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.img.ResumeLayout(false);
            this.img.PerformLayout();
            this.ResumeLayout(false);

        }
    }


}
