/*
 * Shows a put/call history table for one symbol over a date range picked by the user, fetched as
 * text from the data service. On load, Fillvalues asks the service for a date, caps the To picker
 * at it and sets the range to the month before; GetData then calls LoadSymInfo, which downloads
 * tab-separated rows for the current token and range and stores them in _fsdata under that token.
 * GetData sets the table's row count, and the PaintCell handler fills each cell from
 * _optionHisDataList by row and column ID. The symbol can be changed through the text box or the
 * selection dialog, and GO reloads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Core;
using Core.Table;

using SDlg;

using AppLogs;

using Controls;

using Images;

using Symbols;

namespace Prog
{
    public class PutCallHistory : WndFrame
    {
        /// <summary>
        /// One downloaded row, kept as trimmed strings; the volume values are only converted to
        /// numbers when painted.
        /// </summary>
        public class OptionHisData 
        {
            public readonly String Ticker;
            public readonly String Tradeddate;
            public readonly String Combinedcalloptvol;
            public readonly String Combinedcalloptcon;
            public readonly String Combinedputoptvol;
            public readonly String Combinedputoptcon;
            public readonly String Putcallratio;
            public OptionHisData(String ticker, String tradeddate, String combinedCallOptvol, String combinedCallOptcon, String combinedPutOptvol, String combinedPutOptcon, String putCallRatio)
            {
                Ticker = ticker;
                Tradeddate = tradeddate;
                Combinedcalloptvol = combinedCallOptvol;
                Combinedcalloptcon = combinedCallOptcon;
                Combinedputoptvol = combinedPutOptvol;
                Combinedputoptcon = combinedPutOptcon;
                Putcallratio = putCallRatio;
            
            }
        }
        #region Fields
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Maps a token to its list of rows; LoadSymInfo clears it and fills only the current
        /// token's entry.
        /// </summary>
        private Dictionary<int, List<OptionHisData>> _fsdata;

        /// <summary>
        /// The list the table paints from; after a load it is the same list object stored in
        /// _fsdata for the token.
        /// </summary>
        private List<OptionHisData> _optionHisDataList = new List<OptionHisData>();
        /// <summary>
        /// Tokens indexed by table row for the row-selection handler; LoadSymInfo leaves only the
        /// current token in it.
        /// </summary>
        private List<int> _fstok;
        Table _optionHistbl;
        private DateTime _ltdDate;
        /// <summary>
        /// Static, so it is shared by all instances; AutoFillSymbols replaces it with
        /// Symbols.ScripTokenList, and the lost-focus handler looks typed text up in it.
        /// </summary>
        private static Dictionary<String,int> _allSymList=new Dictionary<String,int>();
        private String _txtsym = "";
        /// <summary>
        /// The first argument of each column matches a case label in PaintCell, so renaming one
        /// here requires changing the matching case too.
        /// </summary>
        private readonly TableColumn[] _col = new[]
                                             {new TableColumn("Tradeddate", 80, (int) ColIds.Tradeddate, true, false),
                                              new TableColumn("Call - Volume", 90, (int) ColIds.Call_Volume, true, true),
                                              new TableColumn("Put - Volume", 90, (int) ColIds.Put_Volume, true, true),
                                              new TableColumn("Call - Contract", 95, (int) ColIds.Call_Contract, true, true),
                                              new TableColumn("Put - Contract", 95, (int) ColIds.Put_Contract, true, true),
                                              new TableColumn("Put Call Ratio", 75, (int) ColIds.P_C_Ratio, true, true),
                                             };
        private TableManager _tm;
        private int _mid;
        private int _token;
        
        
        private ToolStripStatusLabel _tslblProgress;

        #endregion

        #region Constructor
        /// <summary>
        /// t is the token of the symbol to show; the caption is set here and again inside Init.
        /// </summary>
        public PutCallHistory(int t)
        {
            _token = t;
            SetCaption();
            Init();
        }

        #endregion
        #region Initialization
        /// <summary>
        /// InitializeComponent must run first, because TableCreation, AutoFillSymbols and Imageload
        /// all use the designer controls it creates.
        /// </summary>
        private void Init()
        {
            InitializeComponent();
            _fsdata = new Dictionary<int, List<OptionHisData>>();
            _fstok = new List<int>();
            _issymchanged = true;

            TableCreation();
            SetCaption();
            AutoFillSymbols();
            Imageload();
            // The downloading label stays hidden until GO is clicked.
            img.Visible = false;
        }
        private void Imageload()
        {
            Image statusImage = Images.Images.Get("DOWNLOADING");
            _tslblProgress = new ToolStripStatusLabel("Downloading...", statusImage);
            _tslblProgress.ImageScaling = ToolStripItemImageScaling.SizeToFit;
            _tslblProgress.Font = new Font("Arial", 8, FontStyle.Bold);
            _tslblProgress.ForeColor = Color.Blue;
            _tslblProgress.TextImageRelation = TextImageRelation.ImageBeforeText;
            _tslblProgress.Alignment = ToolStripItemAlignment.Left;
            _tslblProgress.Width = 70;
            img.Items.Add(_tslblProgress);
        }
        /// <summary>
        /// Order matters: Fillvalues sets the date range that LoadSymInfo, called through GetData,
        /// puts into the request.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            TableContainer.Visible = false;
            Fillvalues();
            GetData();
        }
        #endregion
        #region Loading
        /// <summary>
        /// Range of the last successful download, compared with the pickers in LoadSymInfo.
        /// </summary>
        DateTime _startdt;
        DateTime _enddt;
        private bool _issymchanged;
        
        /// <summary>
        /// Builds the request from the token's market id, ticker and picker dates, then parses the
        /// reply. Each line is split on tabs and lines with fewer than seven fields are skipped;
        /// field 1 goes through LoginManager.GetTime and is written as dd-MM-yyyy, and fields 0 and
        /// 2 to 6 are kept as strings. On a download error or an empty reply it returns before
        /// clearing anything, so the previous rows remain.
        /// </summary>
        private void LoadSymInfo()
        {
            string ticker = Symbols.Symbols.Ticker(_token);
            string marketname = Symbols.Symbols.MarketName(_token);
            _mid = UC.GetMarketID(marketname);
            // Setting the flag here makes the condition below true on every call, so each call
            // downloads.
            _issymchanged = true;

            if ((dateTimePicker1.Value < _startdt) || (dateTimePicker2.Value > _enddt) || _issymchanged)
            {
                // Ampersands in the ticker are sent as carets; a raw & would end the t parameter
                // of the query string.
                string tickerToUse = ticker.Replace('&', '^');
                // Both picker dates are sent as yyyyMMdd in the frm and to parameters.
                string reqString =
                "https://" + LoginManager.DataServerIP + "/DataService/imservice.aspx?cmd=PCHist&m=" + _mid + "&t=" +
                tickerToUse + "&frm=" + dateTimePicker1.Value.ToString("yyyyMMdd")
                + "&to=" + dateTimePicker2.Value.ToString("yyyyMMdd");
                var wc = new CWC();
                string data;
                try
                {
                    data = wc.DownloadString(reqString);
                    _issymchanged = false;
                }
                catch (Exception ex)
                {
                    data = "";
                    _issymchanged = true;
                    Logs.Write(ex, "Download Option History");
                }
                // An empty reply is handled like a failure: nothing below runs, so the stored rows
                // and range stay from the previous load.
                if (data == "") return;
                _fsdata.Clear();
                _fstok.Clear();

                _fstok.Add(_token);

                // The range is recorded only after a non-empty reply.
                _startdt = dateTimePicker1.Value;
                _enddt = dateTimePicker2.Value;
                // Rows are separated by CRLF, and empty entries are dropped, so a trailing line
                // break adds no row.
                string[] rows = data.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                // A fresh list is assigned before parsing; if no line qualifies it stays empty and
                // GetData leaves the row count unchanged.
                _optionHisDataList = new List<OptionHisData>();
                for (int i = 0; i < rows.Length; i++)
                {
                    string[] colvalues = rows[i].Split('\t');
                    if (colvalues.Length >= 7)
                    {
                        String tradedDate = LoginManager.GetTime(colvalues[1].Trim()).ToString("dd-MM-yyyy");
                        if (colvalues.Length >= 7)
                        {

                            string ticker1 = colvalues[0].Trim();
                            string combinedCallOptvol = colvalues[2].Trim();
                            string combinedCallOptcon = colvalues[3].Trim();
                            string combinedPutOptvol = colvalues[4].Trim();
                            string combinedPutOptcon = colvalues[5].Trim();
                            string putCallRatio = colvalues[6].Trim();


                            // The first valid row creates the token's list in _fsdata; later rows
                            // append to that same list, which _optionHisDataList keeps referring
                            // to.
                            if (_fsdata.ContainsKey(_token))
                            {
                                _optionHisDataList = _fsdata[_token];
                                _optionHisDataList.Add(new OptionHisData(ticker1, tradedDate, combinedCallOptvol,
                                                                         combinedCallOptcon, combinedPutOptvol, combinedPutOptcon,
                                                                         putCallRatio));
                            }
                            else
                            {
                                _optionHisDataList = new List<OptionHisData> { new OptionHisData(ticker1, tradedDate, combinedCallOptvol,
                                                                                                                                  combinedCallOptcon, combinedPutOptvol, combinedPutOptcon,
                                                                                                                                  putCallRatio) };
                                _fsdata.Add(_token, _optionHisDataList);
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region TableCreation
        /// <summary>
        /// Replaces panel2's contents with a new grid built from _col through the shared table
        /// manager, and attaches the table and symbol text box handlers.
        /// </summary>
        private void TableCreation()
        {
            panel2.Controls.Clear();
            _tm = TableManagers.Get();
            _optionHistbl = new Table(_tm, _col);
            _optionHistbl.PaintCell += OptionHistbl_PaintCell;
            _optionHistbl.RowSelectionChanged += OptionHistbl_RowSelectionChanged;
            _optionHistbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            txtsymbol.LostFocus += txtsymbol_LostFocus;
            // The select-all handler runs on a click in the text box.
            txtsymbol.Click += txtsymbol_GotFocus;

            panel2.Controls.Add(_optionHistbl.Grid);
        }

        void OptionHistbl_RowSelectionChanged(int rowIndex)
        {
            // Ignores negative or out-of-range rows and an empty token list; a token of 0 or less
            // is also ignored.
            if (rowIndex < 0 || _fstok == null || _fstok.Count <= 0 || rowIndex >= _fstok.Count) return;
            var t = _fstok[rowIndex];
            if (t <= 0) return;
            // The row's token is given to both the row context menu and the table.
            _cMenuSym.selectedToken = t;
            _optionHistbl.selectedToken = t;
        }

        void OptionHistbl_PaintCell(PaintCellArgs e)
        {

            // Rows beyond the loaded list are left unpainted.
            if (_optionHisDataList == null || _optionHisDataList.Count <= 0 || e.Row >= _optionHisDataList.Count) return;
            OptionHisData tr = _optionHisDataList[e.Row];
           
            switch (e.ID)
            {
               
                 case "Ticker":
                    e.CellValue = tr.Ticker;
                    break;
                case "Tradeddate":
                     e.CellValue = tr.Tradeddate;
                    break;
                case "Call - Volume":
                    // Volumes are parsed as Int64 and grouped, for example 1234567 becomes
                    // 1,234,567 in an English culture; the #,### format turns 0 into an empty
                    // string.
                    long combinedCallOptVol = Convert.ToInt64(tr.Combinedcalloptvol);
                    e.CellValue = combinedCallOptVol.ToString("#,###");
                     break;
                case "Put - Volume":
                    long combinedPutOptVol = Convert.ToInt64(tr.Combinedputoptvol);
                    e.CellValue = combinedPutOptVol.ToString("#,###");
                      break;
                case "Call - Contract":
                    e.CellValue = tr.Combinedcalloptcon;
                    break;

                case "Put - Contract":
                    e.CellValue = tr.Combinedputoptcon;
                    break;
                case "Put Call Ratio":
                    e.CellValue = tr.Putcallratio;
                    break;
                default:
                    e.CellValue = "";
                    break;
            }
            // The ratio cell is coloured by its sign: text starting with a minus sign gets the
            // down colour, and anything else gets the up colour.
            if (e.ID == "Put Call Ratio")
            {
                e.TextColor = (e.CellValue.StartsWith("-")
                                    ? TableDefaults.ChangeDownColor
                                    : TableDefaults.ChangeUpColor);
            }
        }
        #endregion


        /// <summary>
        /// Copies every symbol key from Symbols.ScripTokenList into the text box's suggestion list;
        /// any exception is logged.
        /// </summary>
        private void AutoFillSymbols()
        {
            try
            {
                _allSymList = Symbols.Symbols.ScripTokenList;
                var li = new string[_allSymList.Count];
                int i = 0;
                foreach (string ss in _allSymList.Keys)
                {
                    li[i] = ss;
                    i++;
                }
                txtsymbol.AutoCompleteCustomSource.AddRange(li);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }





        #region Events

        private void txtsymbol_GotFocus(object sender, EventArgs e)
        {
            txtsymbol.SelectAll();
        }

        /// <summary>
        /// On OK, the token comes from the dialog and the text box shows ticker.series-market;
        /// SetSymText then rewrites that text when the token is positive. No data is loaded until
        /// GO is pressed.
        /// </summary>
        private void btnSelect_Click_1(object sender, EventArgs e)
        {

            var frmsym = SymbolsSelectionDialog.Instance(true);
            if (frmsym.ShowDialog() != DialogResult.OK) return;
            _token = frmsym.Token;
            string series = Symbols.Symbols.Series(_token);
            string market = Symbols.Symbols.MarketName(_token);
            txtsymbol.Text = frmsym.TickerName + "." + series + "-" + market;
            btnGo.Focus();
            if (_token > 0)
            {
                SetSymText();
            }
        }
        /// <summary>
        /// For series other than XX the symbol itself is shown; for XX the text box shows the
        /// underlying token's name, series and market instead. If the underlying value does not
        /// parse, TryParse leaves 0 and that token is used.
        /// </summary>
        private void SetSymText()
        {
            string optiontype = Symbols.Symbols.Series(_token);
            if (optiontype != "XX")
            {
                txtsymbol.Text = Symbols.Symbols.Name(_token) + "." + optiontype + "-" + Symbols.Symbols.MarketName(_token);

            }
            else
            {
                int underLyingToken;

                Int32.TryParse(Symbols.Symbols.UnderLyingToken(_token), out underLyingToken);
                txtsymbol.Text = Symbols.Symbols.Name(underLyingToken) + "." + Symbols.Symbols.Series(underLyingToken) + "-" + Symbols.Symbols.MarketName(underLyingToken);
            }
        }


        /// <summary>
        /// Parses the reply as a single yyyyMMdd date, caps the To picker at it and selects it, and
        /// sets From one month earlier. A failed or empty download leaves the pickers at their
        /// defaults.
        /// </summary>
        private void Fillvalues()
        {
            
            var reqString = "https://" + LoginManager.DataServerIP + "/DataService/imservice.aspx?cmd=LTD&m=1";
            String data;
            var wc = new CWC();
            try
            {
                data = wc.DownloadString(reqString);
                _issymchanged = false;
            }
            catch (Exception ex)
            {
                data = "";
                _issymchanged = true;
                Logs.Write(ex, "Download PCR History");
            }
            if (data == "") return;

            _ltdDate = DateTime.ParseExact(data.Trim(), "yyyyMMdd", null);
            dateTimePicker2.MaxDate = _ltdDate;
            dateTimePicker2.Value = _ltdDate;
            // AddMonths clamps to the last day of the earlier month, so a date on the 31st moves
            // to the 30th, or to the end of February.
            dateTimePicker1.Value = _ltdDate.AddMonths(-1);

        }
        private void btnGo_Click(object sender, EventArgs e)
        {
            // GetData hides the label again once loading returns.
            img.Visible = true;
            GetData();

        }

        /// <summary>
        /// Typed text is trimmed, upper-cased and looked up in _allSymList; a miss sets _token to
        /// 0, and empty text leaves the token unchanged.
        /// </summary>
        private void txtsymbol_LostFocus(object sender, EventArgs e)
        {
            _txtsym = txtsymbol.Text.Trim().ToUpper();
            if (String.IsNullOrEmpty(_txtsym))
            {
                return;
            }
            if (_allSymList != null && _allSymList.ContainsKey(_txtsym))
            {
                _token = _allSymList[_txtsym];
                btnGo.Focus();
            }
            else
            {
                _token = 0;
            }

        }
        /// <summary>
        /// Updates the table only when rows were loaded; otherwise RowCount keeps its previous
        /// value.
        /// </summary>
        private void GetData()
        {
            LoadSymInfo();
            img.Visible = false;
            if (_optionHisDataList.Count == 0 || _optionHisDataList == null) return;
            _optionHistbl.RowCount = _optionHisDataList.Count;
            _optionHistbl.InvalidateTable();
        }
        /// <summary>
        /// The caption reads PCR History - market.ticker for the current _token.
        /// </summary>
        private void SetCaption()
        {
            CaptionText = " PCR History  - " + Symbols.Symbols.MarketName(_token) + "."
                            + Symbols.Symbols.Ticker(_token);
        }

        /// <summary>
        /// Numeric IDs given to the columns in _col, in display order.
        /// </summary>
        enum ColIds
        {
            Tradeddate,
            Call_Volume,
            Put_Volume,
            Call_Contract,
            Put_Contract,
            P_C_Ratio
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private CTableLayoutPanel tableLayoutPanel2;
        private StatusStrip img;
        private CPanel panel2;
        private CTableLayoutPanel tableLayoutPanel1;
        private DateTimePicker dateTimePicker2;
        private DateTimePicker dateTimePicker1;
        private CLabel label1;
        private CLabel label2;
        private Button btnGo;
        private TextBox txtsymbol;
        private Button btnSelect;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel2 = new CTableLayoutPanel();
            this.img = new StatusStrip();
            this.panel2 = new CPanel();
            this.tableLayoutPanel1 = new CTableLayoutPanel();
            this.label1 = new CLabel();
            this.dateTimePicker1 = new DateTimePicker();
            this.label2 = new CLabel();
            this.dateTimePicker2 = new DateTimePicker();
            this.btnGo = new Button();
            this.btnSelect = new Button();
            this.txtsymbol = new TextBox();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Dock = DockStyle.Fill;
            this.ToolBarContainer.Size = new Size(681, 369);
            this.ToolBarContainer.Visible = false;
            // 
            // TableContainer
            // 
            this.TableContainer.Location = new Point(0, 26);
            this.TableContainer.Size = new Size(681, 343);
            this.TableContainer.Visible = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.img, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(0, 26);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new Size(681, 343);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // img
            // 
            this.img.Anchor = AnchorStyles.Left;
            this.tableLayoutPanel2.SetColumnSpan(this.img, 2);
            this.img.Dock = DockStyle.None;
            this.img.Location = new Point(0, 323);
            this.img.Name = "img";
            this.img.Size = new Size(202, 20);
            this.img.TabIndex = 9;
            this.img.Text = "statusStrip1";
            // 
            // panel2
            // 
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(675, 317);
            this.panel2.TabIndex = 4;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 9;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 37F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 108F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 27F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 199F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 29F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 59F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 91F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dateTimePicker1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.dateTimePicker2, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtsymbol, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnSelect, 8, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnGo, 4, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tableLayoutPanel1.Size = new Size(681, 26);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(31, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "From";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "dd MMM yyyy";
            this.dateTimePicker1.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new Point(40, 3);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new Size(102, 20);
            this.dateTimePicker1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(148, 6);
            this.label2.Name = "label2";
            this.label2.Size = new Size(20, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "To";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.CustomFormat = "dd MMM yyyy";
            this.dateTimePicker2.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker2.Location = new Point(175, 3);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new Size(99, 20);
            this.dateTimePicker2.TabIndex = 1;
            // 
            // btnGo
            // 
            this.btnGo.Anchor = AnchorStyles.Left;
            this.btnGo.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnGo.Location = new Point(281, 1);
            this.btnGo.Margin = new Padding(3, 0, 0, 0);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new Size(37, 23);
            this.btnGo.TabIndex = 13;
            this.btnGo.Text = "GO";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new EventHandler(this.btnGo_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Anchor = AnchorStyles.Left;
            this.btnSelect.Location = new Point(608, 1);
            this.btnSelect.Margin = new Padding(3, 0, 0, 0);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new Size(26, 23);
            this.btnSelect.TabIndex = 7;
            this.btnSelect.Text = "...";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Visible = false;
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click_1);
            // 
            // txtsymbol
            // 
            this.txtsymbol.Anchor = AnchorStyles.Right;
            this.txtsymbol.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtsymbol.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.txtsymbol.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtsymbol.Location = new Point(546, 3);
            this.txtsymbol.Margin = new Padding(0);
            this.txtsymbol.Name = "txtsymbol";
            this.txtsymbol.Size = new Size(59, 20);
            this.txtsymbol.TabIndex = 6;
            this.txtsymbol.Visible = false;
            // 
            // PutCallHistory
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "OptionHis";
            this.Size = new Size(681, 369);
            this.Controls.SetChildIndex(this.ToolBarContainer, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.TableContainer, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel2, 0);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
