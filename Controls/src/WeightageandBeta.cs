/*
 * Loads a per-market text file of stocks with their weightage and beta, splits the stocks into a
 * leading grid and a lagging grid by each stock's current change, and keeps both grids repainted.
 * Choosing a market in the combo resolves a market id and calls Fileprocess. Fileprocess fills the
 * token-keyed dictionary and the two token lists, sorts them by weightage and invalidates the
 * tables on the control's thread. The grids draw each cell on demand through PaintCell, reading
 * the lists and the dictionary, and UpdateSTS events repaint both grids under a lock. Selecting a
 * row publishes its token, a double click opens a detailed quote, and an optional toolbar button
 * exports both lists to a tab-separated file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Table;
using Data;
using Images;
using Strings;
using Symbols;

namespace Controls
{
    public class WeightageandBeta : WndFrame
    {
        /// <summary>
        /// Market id chosen in the combo. It names the data file, scopes symbol lookups in Gettoken
        /// and picks the index header in TableInvalidate. It stays 0 until a selection is made.
        /// </summary>
        private int _mid;
        private TableManager _tmpos;
        private TableManager _tmneg;
        private Table _tblpos;
        private Table _tblneg;
        private readonly Sorter _st;
        /// <summary>
        /// Ends in a backslash, so Fileprocess appends "&lt;mid&gt;.iw.txt" to it directly.
        /// </summary>
        private readonly string _path = LoginManager.AllUsersPath + "\\Data\\";

        /// <summary>
        /// Column IDs are the e.ID values PaintValue switches on, and OnCopyExcel builds the
        /// leading section's header from the visible columns of this array.
        /// </summary>
        private readonly TableColumn[] _colpos =
        {
            new TableColumn( "Name", 170, 0, true ),
            new TableColumn( "SYMBOL_TPRICE", 65, 1, true, true,
                TableDefaults.PriceLight, TableDefaults.PriceDark ),
            new TableColumn( "WEIGHTAGE", 65, 2, true, true, Color.FromArgb( 225, 255, 225 ), Color.FromArgb( 200, 255, 200 ) ),
            new TableColumn( "SYMBOL_CHANGE", 65, 3, false ,true),
            new TableColumn( "PUSHUP", 70, 4, false, true, Color.FromArgb( 225, 255, 225 ), Color.FromArgb( 200, 255, 200 ) ),
            new TableColumn( "BETA", 65, 5, true, true)
        };
      
        /// <summary>
        /// Same layout as _colpos for the lagging grid, with PULLDOWN in place of PUSHUP and
        /// different weightage cell colours.
        /// </summary>
        private readonly TableColumn[] _colneg =
        {
            new TableColumn( "Name", 170, 0, true ),
            new TableColumn( "SYMBOL_TPRICE", 65, 1, true, true,
                TableDefaults.PriceLight, TableDefaults.PriceDark ),
            new TableColumn( "WEIGHTAGE", 65, 3, true, true, Color.FromArgb( 255, 210, 195 ), Color.FromArgb( 255, 200, 180 ) ),
            new TableColumn( "SYMBOL_CHANGE", 65, 3, false,true ),
            new TableColumn( "PULLDOWN", 70, 4, false, true, Color.FromArgb( 255, 210, 195 ), Color.FromArgb( 255, 200, 180 ) ),
            new TableColumn( "BETA", 65, 5, true ,true)
        };

        /// <summary>
        /// Tokens of the leading stocks in display order. Row i of the leading grid is _pos[i] in
        /// painting, selection, double click and export.
        /// </summary>
        private readonly List<int> _pos;
        /// <summary>
        /// Tokens of the lagging stocks, indexed by row of the lagging grid in the same way as
        /// _pos.
        /// </summary>
        private readonly List<int> _neg;
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Weightage and beta per token for the file currently loaded. The lists can hold tokens
        /// missing from it, so every reader checks ContainsKey first.
        /// </summary>
        private readonly Dictionary<int, Weightage> _weightageBeta;
        /// <summary>
        /// Taken only around the refresh in UpdateSTS.
        /// </summary>
        private readonly object _lk = new object();

        private IContainer components;
        private CTableLayoutPanel tableLayoutPanel1;
        private CPanel Pnlposwt;
        private CLabel lblInd;
        private CPanel Pnlngwt;
        private CFlowLayoutPanel flowLayoutPanel1;
        private CLabel lblChg;
        private CTableLayoutPanel tableLayoutPanel2;
        private CLabel lbltot1;
        private CLabel lblNote;
        private ComboBox Cbowtage;
        private CFlowLayoutPanel cFlowLayoutPanel1;
        private CPanel pnlImg;

        #region Constructor
        public WeightageandBeta()
        {
            InitializeComponent();
            _st = new Sorter();
            _pos = new List<int>();
            _neg = new List<int>();
            _weightageBeta = new Dictionary<int, Weightage>();
            // TableCreation hooks PaintCell and selection handlers that read _pos, _neg and the
            // dictionary, so those must exist first. ComboLoad only adds items and selects none,
            // so no file is read until OnLoad sets SelectedIndex.
            TableCreation();
            ComboLoad();
        }

        /// <summary>
        /// Both managers are fetched with the same key, the type name, so the two grids share
        /// whatever that key's manager holds.
        /// </summary>
        private void TableCreation()
        {
            _tmpos = TableManagers.Get(GetType().Name);
            _tmneg = TableManagers.Get(GetType().Name);
            _tblpos = new Table(_tmpos, _colpos);
            _tblneg = new Table(_tmneg, _colneg);
            // Each grid has its own paint, selection and double-click handlers, and each handler
            // indexes only its own list.
            _tblpos.PaintCell += tblpos_PaintCell;
            _tblneg.PaintCell += tblneg_PaintCell;
            _tblpos.RowSelectionChanged += tblpos_RowSelectionChanged;
            _tblneg.RowSelectionChanged += tblneg_RowSelectionChanged;
            _tblpos.DoubleClick += tblpos_DoubleClick;
            _tblneg.DoubleClick += tblneg_DoubleClick;
            // Both grids get menus from the same SymCMenu, which acts on the selectedToken set
            // during row selection.
            _tblpos.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _tblneg.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            // Pnlposwt and Pnlngwt exist only after InitializeComponent, so this method must run
            // after it.
            Pnlposwt.Controls.Add(_tblpos.Grid);
            Pnlngwt.Controls.Add(_tblneg.Grid);
            // The silent check only decides whether the export button is built; OnCopyExcel checks
            // the feature again when clicked.
            if (FeatureMaster.AcceptedSilent("IDXCOPYTOEXCEL"))
            {
                LoadXl();
            }
        }

        /// <summary>
        /// Rows with a non-positive token are ignored; Gettoken returns 0 for an empty symbol name.
        /// </summary>
        private void tblpos_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= _pos.Count)
            {
                return;
            }
            var tk = _pos[rowIndex];
            if (tk <= 0)
            {
                return;
            }
            // The context menu gets the token before SymbolChanged is raised, so menu actions act
            // on the row just selected.
            _cMenuSym.selectedToken = tk;
            _tblpos.selectedToken = tk;
            EventManager.Invoke("SymbolChanged", tk);
        }

        /// <summary>
        /// Mirrors tblpos_RowSelectionChanged against _neg and the lagging table. The shared menu
        /// takes whichever grid's row was selected last.
        /// </summary>
        private void tblneg_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= _neg.Count)
            {
                return;
            }
            var tk = _neg[rowIndex];
            if (tk <= 0)
            {
                return;
            }
            _cMenuSym.selectedToken = tk;
            _tblneg.selectedToken = tk;
            EventManager.Invoke("SymbolChanged", tk);
        }

        #endregion

        //double click
        private void tblpos_DoubleClick(int rowIndex)
        {
            // Unlike row selection, a non-positive token is not filtered here and goes on to
            // ShowDetailQuote.
            if (rowIndex < 0 || _pos == null || _pos.Count <= 0 || rowIndex >= _pos.Count)
            {
                return;
            }

            var t = _pos[rowIndex];
            ShowDetailQuote(t); 
        }

        private void tblneg_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _neg == null || _neg.Count <= 0 || rowIndex >=_neg.Count)
            {
                return;
            }

            var t = _neg[rowIndex];
            ShowDetailQuote(t); 
        }

        private void ShowDetailQuote(int t)
        {
            // The feature is checked on every double click, so a refused feature simply does
            // nothing.
            if (!FeatureMaster.Accepted("DETAILEDQUOTE"))
            {
                return;
            }

            // The window bounds are looked up under the same form name that is passed to Create.
            WorkSpace.Manager.Create("FrmCTXDetailedView", t, WindowsBound.Get("FrmCTXDetailedView"));
        }

        #region ParticipantBlock

        /// <summary>
        /// The combo index is the broker market index, so Cbowtage_SelectedIndexChanged maps it
        /// back with the same UC.GetBrokerMktID(i).
        /// </summary>
        private void ComboLoad()
        {
            // Clearing first keeps the items aligned with broker market indexes if this runs
            // again.
            Cbowtage.Items.Clear();
            for (var i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                // Item i shows the name of market UC.GetBrokerMktID(i). For example, if index 0
                // maps to market 1, item 0 shows market 1's name.
                Cbowtage.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }
        }

        #region Excel
        /// <summary>
        /// Builds a one-button toolbar whose click runs OnCopyExcel and places it in pnlImg, next
        /// to the combo.
        /// </summary>
        private void LoadXl()
        {
            var cMarketWatch = new CToolStrip();
            var toolStripExportButton = new ToolStripButton(Images.Images.Get("COPYTOEXCEL"))
            {
                ToolTipText = Strings.Strings.Get("COPYTOEXCEL")
            };
            toolStripExportButton.Click += OnCopyExcel;
            cMarketWatch.Items.Add(toolStripExportButton);
            // Transparent with no grip, so the strip shows only the button inside the small panel.
            cMarketWatch.BackColor = Color.Transparent;
            cMarketWatch.GripStyle = ToolStripGripStyle.Hidden;
            cMarketWatch.Cursor = Cursors.Hand;
            pnlImg.Controls.Add(cMarketWatch);
        }

        private void OnCopyExcel(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("COPYTOEXCEL"))
            {
                return;
                }
            // Fields are joined with tabs whatever extension is chosen.
            var dlg = new SaveFileDialog
            {
                AddExtension = true,
                Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt"
            };
            // Cancelling the dialog returns before anything is built or written.
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            var csvPath = dlg.FileName;
            // A name made only of spaces is also ignored.
            if (csvPath.Trim() == "")
            {
                return;
            }
            var header = "";
            var data = new StringBuilder();
            // The header comes from the visible columns, but each data row holds only name, price,
            // weightage and beta.
            header = _colpos.Where( coln => coln.Visible).Aggregate(header,
              (current, t) => current + (t.HeaderText + "\t"));
            if (_weightageBeta == null)
            {
                return;
            }
            foreach (var tk in _pos)
            {
                // Tokens not in the dictionary are skipped, so the file can have fewer rows than
                // the grid.
                if (!_weightageBeta.ContainsKey(tk))
                {
                    continue;                    
                }
                // A row looks like "NAME\t123.45\t3.10\t0.85": the price string as stored, then
                // the weightage and beta in F2 under the current culture, so 3.1 becomes "3.10".
                data.AppendLine(Symbols.Symbols.Name(tk) + "\t" + Symbol.Value(tk, "SYMBOL_TPRICE") + "\t" +
                                _weightageBeta[tk].weightage.ToString("F2") + "\t" +
                                _weightageBeta[tk].Beta.ToString("F2"));
            }
            // Two blank lines separate the leading section from the lagging one.
            var content = header + "\r\n" + data + "\r\n\r\n";
            // The header and the builder are reset and reused for the lagging section, so its rows
            // are not appended to the leading ones.
            header = "";
            data.Clear();
            header = _colneg.Where(coln => coln.Visible).Aggregate(header,
                (current, t) => current + (t.HeaderText + "\t"));
            foreach (var tk in _neg)
            {
                if (!_weightageBeta.ContainsKey(tk))
                {
                    continue;
                }
                data.AppendLine(Symbols.Symbols.Name(tk) + "\t" + Symbol.Value(tk, "SYMBOL_TPRICE") + "\t" +
                                _weightageBeta[tk].weightage.ToString("F2") + "\t" +
                                _weightageBeta[tk].Beta.ToString("F2"));
            }
            // The file ends up as the leading header and rows, two blank lines, then the lagging
            // header and rows, then two more blank lines.
            content = content + header + "\r\n" + data + "\r\n\r\n";
            try
            {
                // FileMode.Create truncates an existing file, and Encoding.Unicode writes UTF-16
                // with a byte order mark.
                var csvWriter = new StreamWriter(new FileStream(csvPath, FileMode.Create,
                    FileAccess.ReadWrite), Encoding.Unicode);
                // Disposing the writer also closes the FileStream it wraps, so the file is
                // released even if Write throws.
                using (csvWriter)
                {
                    csvWriter.Write(content);
                }
            }
            catch (Exception ex)
            {
                // Failures such as a locked or read-only path only show the message, and the
                // method returns normally.
                ConfirmBox.Show(ex.Message);
            }
        }
        #endregion
        #endregion
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Cbowtage.Items.Count > 0)
            {
                // The default exchange ID is used as a combo index when it is in range, else the
                // first market. Setting it raises SelectedIndexChanged, which loads the file. This
                // happens here, not in the constructor, because Fileprocess calls Invoke, which
                // needs the window handle.
                Cbowtage.SelectedIndex = Cbowtage.Items.Count > LoginManager.SetDefaultExchangeID
                    ? LoginManager.SetDefaultExchangeID
                    : 0;  
            }            
            // Paired with the Remove in OnHandleDestroyed, so refreshes stop once the handle is
            // gone.
            EventManager.Add("UpdateSTS",UpdateSTS);
            Logs.WriteFeatureCount("WEIGHTAGEBETA");
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateSTS", UpdateSTS);
            base.OnHandleDestroyed(e);
        }

        private void UpdateSTS(object obj)
        {
            // A non-numeric payload parses to 0 and is ignored. Any valid token refreshes both
            // whole tables, not only that symbol's row.
            int.TryParse(obj.ToString(), out int tk);
            if (tk <= 0)
            {
                return;
            }

            // TableInvalidate only reads the lists and resets row counts. It does not reload the
            // file, so the split into leading and lagging stays as last computed.
            lock (_lk)
            {
                TableInvalidate();
            }
        }
        #region Combo On Index Changed
        private void Cbowtage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, for example after the items are
            // cleared.
            var i = Cbowtage.SelectedIndex;
            if (i < 0)
            {
                return;
            }

            // Uses the same index-to-market mapping as ComboLoad, so the selected name and _mid
            // refer to the same market.
            _mid = UC.GetBrokerMktID(i);
            var mktname = UC.GetMarketName(_mid);
            // For an inactive market only the message is shown; the lists and dictionary keep the
            // previous market's data.
            if (!UC.IsActiveMarket(_mid))
            {
                // The message is two localized strings placed around the market name.
                ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + mktname + " " + Strings.Strings.Get("XCH"));
                return;
            }
            Fileprocess();
        }
        #endregion

        #region File Open and Reading Lines
        /// <summary>
        /// Reads "&lt;AllUsersPath&gt;\Data\&lt;_mid&gt;.iw.txt", one stock per CRLF line with
        /// tab-separated symbol name, weightage and beta. For example, _mid 2 reads "2.iw.txt".
        /// </summary>
        private void Fileprocess()
        {
            var path = _path + _mid + ".iw.txt";
            // The dictionary is cleared before the file checks, but the lists only after them. On
            // a missing or empty file the lists keep old tokens with no entries, and PaintValue
            // and the export skip those.
            _weightageBeta.Clear();
            if (!File.Exists(path))
            {
                return;
            }
            // The whole file is read at once, and a file with no text ends processing before the
            // lists are touched.
            var item = File.ReadAllText(path);
            if (item == "")
            {
                return;
            }
            // Only CRLF separates rows, and blank lines are dropped by RemoveEmptyEntries.
            var rows = item.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);            
            _pos.Clear();
            _neg.Clear();
            for (var i = 0; i < rows.Length; i++)
            {
                var vals = rows[i].Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                // Lines with fewer than three fields are dropped. RemoveEmptyEntries means an
                // empty field shifts the later ones left.
                if (vals.Length >= 3)
                {
                    var tk = Gettoken(vals[0]);                    
                    // A value that fails to parse under the current culture becomes 0.
                    float.TryParse(vals[1], out float sw);
                    float.TryParse(vals[2], out float sb);
                    // For a duplicate symbol the first line's weightage and beta are kept.
                    if (!_weightageBeta.ContainsKey(tk))
                    {
                        _weightageBeta.Add(tk, new Weightage(tk, sw, sb));
                    }

                    // The change comes from live symbol data, not the file, so the same file can
                    // split differently at different times.
                    float.TryParse(Symbol.Value(tk, "SYMBOL_CHANGE"), out float change);
                    // A zero or unparsable change counts as leading.
                    if (change >= 0)
                    {
                            // This Add sits outside the ContainsKey check, so a symbol repeated in
                            // the file appears in its grid once per line, each row showing the
                            // first line's values.
                            _pos.Add(tk);    
                    }

                    if (change < 0)
                    {
                        _neg.Add(tk);
                    }
                }               
            }
            // Both lists are ordered by weightage, largest first; the comparer names do not change
            // that.
            _st.InsertionSort(_pos, SortleaderDesc);
            _st.InsertionSort(_neg, SortlaggardsAsc);
            // Invoke runs TableInvalidate on the control's thread and waits for it, because
            // TableInvalidate sets label text and table row counts.
            Invoke((MethodInvoker)(TableInvalidate));
        }
        #endregion
        #region Gettoken 
        private int Gettoken(string symName)
        {
            // Symbols are looked up as EQ series on the selected market.
            return (symName == "") ? 0 : Symbols.Symbols.Token(_mid, symName, "EQ");
        }        
        #endregion
        #region Tablepopulate
        /// <summary>
        /// Rebuilds both lists from the dictionary alone without rereading the file. The lists are
        /// filled in dictionary order and then sorted.
        /// </summary>
        private void Tablepopulate()
        {
            _pos.Clear();
            _neg.Clear();
            foreach (var wt in _weightageBeta.Values)
            {
                var tk = wt.Token;
                float.TryParse(Symbol.Value(tk, "SYMBOL_TPRICE"), out float price);
                float.TryParse(Symbol.Value(tk, "SYMBOL_CHANGE"), out float change);
                // The split here is by weightage times change, not change alone. For example, 2.5
                // * -4 = -10 puts the stock in _neg.
                var pushup = wt.weightage * change;
                // A zero product, from a zero change or a zero weightage, counts as leading.
                if (pushup >= 0)
                {
                    _pos.Add(tk);                   
                }

                if (pushup < 0 )
                {
                    _neg.Add(tk);
                }                             
            }
            _st.InsertionSort(_pos, SortleaderDesc);
            _st.InsertionSort(_neg, SortlaggardsAsc);
            Invoke((MethodInvoker)(TableInvalidate));
        }       
        #endregion
        #region Sort

        /// <summary>
        /// Every token in the lists at sort time has a dictionary entry, because both builders add
        /// a token only together with an entry or from one. The indexer therefore does not throw
        /// here.
        /// </summary>
        private int SortleaderDesc(int x, int y)
        {
            var flt =_weightageBeta[x].weightage;
            // The y-to-x comparison gives descending order: weights 3.1 and 1.2 sort as 3.1, 1.2.
            // Parsing the string back gives the same sign CompareTo returned.
            return int.Parse(_weightageBeta[y].weightage.CompareTo(flt).ToString());
        }

        /// <summary>
        /// Has the same body as SortleaderDesc, so it also compares y's weightage against x's.
        /// </summary>
        private int SortlaggardsAsc(int x, int y)
        {           
            var flt =_weightageBeta[x].weightage;
            return int.Parse(_weightageBeta[y].weightage.CompareTo(flt).ToString());
        }

        #endregion
        #region Invalidate

        private void TableInvalidate()
        {
            var positon = "";
            var index = "";
            // Only markets 1 and 2 have an index name here.
            switch (_mid)
            {
                case 1:
                    positon = "NIFTY 50";
                    index = "NIFTY 50";
                    break;

                case 2:
                    positon = index = "SENSEX";
                    break;
            }
            var i = Index.IndexPosition(positon);
            // For market 2 this reads "SENSEX: <current value>   ", and the trailing spaces
            // separate it from lblChg in the flow panel.
            lblInd.Text = index + ": " + Index.Value(i, "INDEX_CURRENTVALUE") + "   ";
            float.TryParse(Index.Value(i, "INDEX_CHANGE"), out float change);
            // For example, a change of -45.5 with a percent string of -0.21 shows
            // "-45.50(-0.21%)". The percent is shown exactly as stored.
            lblChg.Text = change.ToString("N2") + "(" + Index.Value(i, "INDEX_CHANGE_PERCENT") + "%)";
            // A zero change leaves the colour from the previous refresh.
            if (change > 0)
            {
                lblChg.ForeColor = TableDefaults.ChangeUpColor;
            }
            else if (change < 0)
            {
                lblChg.ForeColor = TableDefaults.ChangeDownColor;
            }            
            
            if (_tblpos != null && _pos != null)
            {
                // RowCount is set from the list before invalidating, so painting never asks for a
                // row past the list end.
                _tblpos.RowCount = _pos.Count;                
                _tblpos.InvalidateTable();
            }

            if (_tblneg != null && _neg != null)
            {
                _tblneg.RowCount = _neg.Count;
                
                _tblneg.InvalidateTable();
            }
                       
        }
        #endregion
        #region PaintCell
        private void tblpos_PaintCell(PaintCellArgs e)
        {
            // Guards against paint calls for rows that no longer exist after the lists are
            // rebuilt.
            if (e.Row < 0 || _pos == null || _pos.Count <= 0 || e.Row >= _pos.Count)
            {
                return;
            }
            PaintValue(e, _pos);
        }

        /// <summary>
        /// Mirrors tblpos_PaintCell for the lagging grid and _neg.
        /// </summary>
        private void tblneg_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || _neg == null || _neg.Count <= 0 || e.Row >= _neg.Count)
            {
                return;
            }
            PaintValue(e, _neg);
        }

        private void PaintValue(PaintCellArgs e, List<int> val)
        {
            var value = "";
            // Callers have already checked e.Row against the list, so this index is in range.
            var t = val[e.Row];
            // Returning here leaves CellValue unset for tokens with no weightage entry.
            if (_weightageBeta==null || !_weightageBeta.ContainsKey(t))
            {
                return;
            }
            // SYMBOL_CHANGE, PUSHUP and PULLDOWN match no case, so those cells get an empty
            // string.
            switch (e.ID)
            {
                case "Name":
                    value = Symbols.Symbols.Name(t);
                    break;

                case "SYMBOL_TPRICE":
                    value = Symbol.Value(t, "SYMBOL_TPRICE");

                    break;

                case "WEIGHTAGE":
                    value = _weightageBeta[t].weightage.ToString("F2");
                    break;

                case "BETA":
                    value = _weightageBeta[t].Beta.ToString("F2");
                   
                    break;
            }
            // Assigned after the switch, so unmatched IDs still receive the empty string set
            // above.
            e.CellValue = value;
        }
        #endregion

        #region DISPOSE

        /// <summary>
        /// Only the designer container is disposed here before the base call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Lays out three rows (25 px, stretch and 17 px) in two equal columns: index labels top
        /// left, the combo and export panel top right, the leading and lagging grid panels side by
        /// side in the stretching row, and the note bottom left. The combo's SelectedIndexChanged
        /// handler is wired here, which is why ComboLoad and OnLoad can drive file loading through
        /// it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tableLayoutPanel1 = new CTableLayoutPanel(components);
            Pnlposwt = new CPanel();
            Pnlngwt = new CPanel();
            tableLayoutPanel2 = new CTableLayoutPanel(components);
            lbltot1 = new CLabel();
            lblNote = new CLabel();
            flowLayoutPanel1 = new CFlowLayoutPanel(components);
            lblInd = new CLabel();
            lblChg = new CLabel();
            cFlowLayoutPanel1 = new CFlowLayoutPanel(components);
            Cbowtage = new ComboBox();
            pnlImg = new CPanel();
            TableContainer.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            cFlowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // ToolBarContainer
            // 
            ToolBarContainer.Size = new Size(667, 28);
            // 
            // TableContainer
            // 
            TableContainer.Controls.Add(tableLayoutPanel1);
            TableContainer.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            TableContainer.Location = new Point(0, 28);
            TableContainer.Margin = new Padding(0);
            TableContainer.Padding = new Padding(0);
            TableContainer.Size = new Size(667, 216);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(Pnlposwt, 0, 1);
            tableLayoutPanel1.Controls.Add(Pnlngwt, 1, 1);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 2);
            tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 0, 0);
            tableLayoutPanel1.Controls.Add(cFlowLayoutPanel1, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 17F));
            tableLayoutPanel1.Size = new Size(667, 216);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // Pnlposwt
            // 
            Pnlposwt.BorderStyle = BorderStyle.FixedSingle;
            Pnlposwt.Dock = DockStyle.Fill;
            Pnlposwt.Location = new Point(0, 25);
            Pnlposwt.Margin = new Padding(0, 0, 1, 0);
            Pnlposwt.Name = "Pnlposwt";
            Pnlposwt.Size = new Size(332, 174);
            Pnlposwt.TabIndex = 1;
            // 
            // Pnlngwt
            // 
            Pnlngwt.BorderStyle = BorderStyle.FixedSingle;
            Pnlngwt.Dock = DockStyle.Fill;
            Pnlngwt.Location = new Point(334, 25);
            Pnlngwt.Margin = new Padding(1, 0, 0, 0);
            Pnlngwt.Name = "Pnlngwt";
            Pnlngwt.Size = new Size(333, 174);
            Pnlngwt.TabIndex = 3;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.Controls.Add(lbltot1, 1, 0);
            tableLayoutPanel2.Controls.Add(lblNote, 0, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 199);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.Size = new Size(333, 17);
            tableLayoutPanel2.TabIndex = 9;
            // 
            // lbltot1
            // 
            lbltot1.Anchor = AnchorStyles.Right;
            lbltot1.AutoEllipsis = true;
            lbltot1.AutoSize = true;
            lbltot1.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lbltot1.Location = new Point(333, 0);
            lbltot1.Margin = new Padding(0);
            lbltot1.Name = "lbltot1";
            lbltot1.Size = new Size(0, 16);
            lbltot1.TabIndex = 6;
            lbltot1.TextAlign = ContentAlignment.MiddleRight;
            lbltot1.Visible = false;
            // 
            // lblNote
            // 
            lblNote.Anchor = AnchorStyles.Left;
            lblNote.AutoEllipsis = true;
            lblNote.AutoSize = true;
            lblNote.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblNote.ForeColor = Color.Blue;
            lblNote.Location = new Point(3, 1);
            lblNote.Name = "lblNote";
            lblNote.Size = new Size(135, 14);
            lblNote.TabIndex = 8;
            lblNote.Text = "* Updates every minute";
            lblNote.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(lblInd);
            flowLayoutPanel1.Controls.Add(lblChg);
            flowLayoutPanel1.Dock = DockStyle.Fill;
            flowLayoutPanel1.Font = new Font("Arial", 8.25F);
            flowLayoutPanel1.Location = new Point(0, 0);
            flowLayoutPanel1.Margin = new Padding(0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(333, 25);
            flowLayoutPanel1.TabIndex = 0;
            flowLayoutPanel1.WrapContents = false;
            // 
            // lblInd
            // 
            lblInd.Anchor = AnchorStyles.Left;
            lblInd.AutoSize = true;
            lblInd.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblInd.Location = new Point(0, 0);
            lblInd.Margin = new Padding(0);
            lblInd.Name = "lblInd";
            lblInd.Size = new Size(0, 19);
            lblInd.TabIndex = 2;
            lblInd.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblChg
            // 
            lblChg.Anchor = AnchorStyles.Left;
            lblChg.AutoSize = true;
            lblChg.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblChg.Location = new Point(0, 0);
            lblChg.Margin = new Padding(0);
            lblChg.Name = "lblChg";
            lblChg.Size = new Size(0, 19);
            lblChg.TabIndex = 0;
            // 
            // cFlowLayoutPanel1
            // 
            cFlowLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cFlowLayoutPanel1.Controls.Add(Cbowtage);
            cFlowLayoutPanel1.Controls.Add(pnlImg);
            cFlowLayoutPanel1.Font = new Font("Arial", 8.25F);
            cFlowLayoutPanel1.Location = new Point(567, 0);
            cFlowLayoutPanel1.Margin = new Padding(0);
            cFlowLayoutPanel1.Name = "cFlowLayoutPanel1";
            cFlowLayoutPanel1.Size = new Size(100, 25);
            cFlowLayoutPanel1.TabIndex = 10;
            // 
            // Cbowtage
            // 
            Cbowtage.Anchor = AnchorStyles.Right;
            Cbowtage.DropDownStyle = ComboBoxStyle.DropDownList;
            Cbowtage.FormattingEnabled = true;
            Cbowtage.Location = new Point(0, 1);
            Cbowtage.Margin = new Padding(0);
            Cbowtage.Name = "Cbowtage";
            Cbowtage.Size = new Size(70, 22);
            Cbowtage.TabIndex = 0;
            Cbowtage.SelectedIndexChanged += Cbowtage_SelectedIndexChanged;
            // 
            // pnlImg
            // 
            pnlImg.Location = new Point(71, 0);
            pnlImg.Margin = new Padding(1, 0, 0, 0);
            pnlImg.Name = "pnlImg";
            pnlImg.Size = new Size(27, 25);
            pnlImg.TabIndex = 0;
            // 
            // WeightageandBeta
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Margin = new Padding(0);
            Name = "WeightageandBeta";
            Size = new Size(667, 244);
            TableContainer.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            cFlowLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

    }
}
