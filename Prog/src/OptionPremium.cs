/*
 * Shows a table of option premium rows fetched from the analytics HTTP endpoint, for the chosen
 * exchange and an Index/stocks/All filter. btnGo_Click formats the request URL.
 * GetPremiunDatafromServer awaits the typed response, and CalOptPremium rebuilds _optPrem (token
 * to row values) and _activetoks (row order), sorts them and repaints. A background thread started
 * in OnLoad repeats the fetch every 30 seconds on the UI thread, reusing whatever URL Go last
 * built. Painting, sorting, selection and double-click all map a row index to a token through
 * _activetoks, so it and _optPrem must hold the same tokens.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Controls;
using Symbols;
using System.Net.Http;
using Newtonsoft.Json;
using Core.Table;
using AppLogs;
using System.Net.Http.Headers;
using System.Threading;

namespace Prog
{
    // ReSharper disable once InconsistentNaming
    public class OptionPremium : UserControl
    {
        /// <summary>
        /// Supplies the row context menu and receives the selected and double-clicked tokens.
        /// </summary>
        readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Keyed by option token; rebuilt only in CalOptPremium, where a repeated token keeps its
        /// first entry.
        /// </summary>
        readonly Dictionary<int, OptPremVal> _optPrem = new Dictionary<int, OptPremVal>();
        readonly List<int> _toks = new List<int>();
        List<int> _underlytokens = new List<int>();
        Thread _t;
        Table _tbl1;
        /// <summary>
        /// Row order of the table: row i shows _activetoks[i]. It is sorted in place by the Sorter.
        /// </summary>
        List<int> _activetoks;
        TableManager _tm;
        bool _proceed = true;
        int _mid;
        string _xch;
        /// <summary>
        /// {0} takes the exchange name and {1} the filter item text ("Index", "stocks" or "All").
        /// </summary>
        string optionpremiumStaticUrl = LoginManager.HttpProtocal + LoginManager.AnalyticsIP + "//api/optionpremium/{0}/{1}?top=100&perunderperoptype=1";
        /// <summary>
        /// Stays empty until btnGo_Click formats it. Timed refreshes reuse the stored value.
        /// </summary>
        string optPremiumUrl = "";
        /// <summary>
        /// Cleared on handle destruction so the polling loop stops.
        /// </summary>
        bool _threadProceed = true;
        /// <summary>
        /// The column IDs here are the strings matched in tbl1_PaintCell and SortDerivative.
        /// </summary>
        readonly TableColumn[] _col       = new[]       {
                    new TableColumn("Exchange", 15, 0, true),
                    new TableColumn("Ticker", 90, 1, true),
                    new TableColumn("EXPIRYDATE", 80, 2, true, true),
                    new TableColumn("StrikePrice", 75, 3, true, true),
                    new TableColumn("OPTIONTYPE", 45, 4, true, true),
                    new TableColumn("UNDERSYMBOLPRICE", 80, 5, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
                    new TableColumn("OPTPRICE", 75, 6, true, true),
                    new TableColumn("OPTPREMIUM", 95, 7, true, true),
                    new TableColumn("SYMBOL_TOTVOL", 110, 8, true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark),
                        };
        private readonly Sorter _st = new Sorter();
        /// <summary>
        /// The initial sort is by premium with _sortOrder 1. SortDerivative reverses the comparison
        /// for positive orders.
        /// </summary>
        private string _fieldId = "OPTPREMIUM";
        private int _sortOrder = 1;
        public OptionPremium()
        {
            Init();
        }

        /// <summary>
        /// Order matters: InitializeComponent creates the controls, and InitTable needs them to
        /// fill the exchange list and create _tbl1. The filter is set to "All" before the first
        /// fetch so the URL has a value. The thread is only created here; OnLoad starts it.
        /// </summary>
        private void Init()
        {
            _underlytokens = new List<int>();
            _activetoks = new List<int>();
            InitializeComponent();
            InitTable();
           
            cboindexscrips.Items.Clear();
            
            cboindexscrips.Items.Add("Index");
            cboindexscrips.Items.Add("stocks");
            cboindexscrips.Items.Add("All");
            cboindexscrips.SelectedIndex = 2;
            // The fetch is async, so this returns at its first await and the rows arrive later.
            btnGo_Click(null, null);
            _t = new Thread(ThreadStartMethod)
                     {
                         IsBackground = true,
                         Name = "Intraday High low",
                     };
        }
        /// <summary>
        /// Sleeps before each fetch, so the first timed refresh comes 30 seconds after load. Invoke
        /// runs the fetch on the UI thread, where its continuation also resumes before touching the
        /// table.
        /// </summary>
        private void ThreadStartMethod()
        {
            while (_threadProceed)
            {
                Thread.Sleep(30 * 1000);
                if (InvokeRequired)  Invoke(new MethodInvoker (()=> GetPremiunDatafromServer()));
                else GetPremiunDatafromServer();
                
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Started here rather than in Init, once the control is loading and Invoke has a
            // window handle to marshal to.
            _t.Start();
            Logs.WriteFeatureCount("OPTPREMIUM");
        }
        /// <summary>
        /// The flag ends the loop, and Abort also ends a thread that is still sleeping. Removing
        /// the table from its list detaches it from the table manager.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            _threadProceed = false;
            if (_t != null)
            {
                _t.Abort();
            }
            if (_tbl1 != null)
                _tbl1.RemoveTableList(_tbl1);
            if (_t != null)
            {
                _t.Abort();
            }
            _proceed = false;
            base.OnHandleDestroyed(e);
        }
        private void GetTokens()
        {
            // Replaces _underlytokens with the token list for market _mid.
            _underlytokens = Symbols.Symbols.CashInFOwithIndex(_mid);
        }

        /// <summary>
        /// Exchanges are listed only when the entitlement is above UserDiamond. Otherwise _xch
        /// stays null and the URL's first slot is empty.
        /// </summary>
        private void InitTable()
        {
            cboXch.Items.Clear();
            if (LoginManager.Entitlement > FeatureMaster.UserDiamond)
            { 
                for(int i=0; i<UC.GetBrokerMktCount(); i++) cboXch.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i))); ;
            }
            // This fires cboXch_SelectedIndexChanged, because InitializeComponent wired it
            // earlier. At this point the filter combo has no items yet, so the handler does not
            // reset the filter. With no exchange listed, none is selected.
            if (cboXch.Items.Count > 0)
            {
                cboXch.SelectedIndex = 0;
                _xch = cboXch.SelectedItem.ToString();
                _mid = UC.GetMarketID(_xch);
            }

            // Creates the grid on the shared table manager, hooks the row events and places the
            // grid in pnlview.
            _tm = TableManagers.Get();
            _tbl1 = new Table(_tm, _col) { IsDragDropEnable = true };
            _tbl1.PaintCell += tbl1_PaintCell;
            _tbl1.DoubleClick += tbl1_DoubleClick;
            _tbl1.SortColumn += tbl1_SortColumn;
            _tbl1.RowSelectionChanged += tbl1_RowSelectionChanged;
            _tbl1.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            pnlview.Controls.Add(_tbl1.Grid);

        }
        void tbl1_DoubleClick(int rowIndex)
        {
            // Guards against header or out-of-range rows before looking up the token.
            if (rowIndex < 0 || _activetoks.Count <= rowIndex) return;
            int tok = _activetoks[rowIndex];
            _cMenuSym.DoubleClickEvent(tok);
        }

        void DefaultSort()
        {
            // Uses the current _fieldId and _sortOrder, so a column the user chose is kept across
            // refreshes.
            _st.InsertionSort(_activetoks, SortDerivative);
        }       
        void tbl1_SortColumn()
        {
            // _fieldId is set before the check. Choosing Exchange therefore leaves it at
            // "Exchange", for which SortDerivative returns 0 on every pair, and later refreshes
            // keep server order.
            _fieldId = _tbl1.SortColumnId;
            if (_fieldId == null || _fieldId == "Exchange" ) return;
            _sortOrder = _tbl1.SortOrderColumn;
            _st.InsertionSort(_activetoks, SortDerivative);
        }
            
        /// <summary>
        /// Compares two tokens by the current column. Numeric columns read _optPrem, and Ticker and
        /// OPTIONTYPE compare symbol text ordinally. IDs with no case, such as EXPIRYDATE, leave
        /// both values 0 and return 0.
        /// </summary>
        int SortDerivative(int x, int y)
        {
            if (string.IsNullOrEmpty(_fieldId)) return 0;
            double xValue, yValue;
            xValue = yValue = 0;
            string xText = "", yText = "";
            switch (_fieldId)
            { 
                case "UNDERSYMBOLPRICE":
                     xValue = _optPrem[x].Underprice;
                     yValue = _optPrem[y].Underprice;
                     break;
                case "StrikePrice":
                     // Strike is stored as text, so it is parsed back for a numeric order. As
                     // text, "1000" would sort before "950".
                     xValue = float.Parse (_optPrem[x].Strike);
                     yValue = float.Parse (_optPrem[y].Strike);
                     break;
                case "OPTPRICE":
                     xValue = _optPrem[x].Optprice;
                     yValue = _optPrem[y].Optprice;
                     break;
                case "OPTPREMIUM":
                     xValue = _optPrem[x].Premium;
                     yValue = _optPrem[y].Premium;
                     break;
                case "SYMBOL_TOTVOL":
                     xValue = _optPrem[x].Volume;
                     yValue = _optPrem[y].Volume;
                     break;
                case "OPTIONTYPE":
                case "Ticker":
                     xText = ""; yText = "";
                     switch (_fieldId)
                     {
                         case "Ticker": 
                             xText = Symbols.Symbols.Ticker(x);
                             yText = Symbols.Symbols.Ticker(y);
                             break;
                         case "OPTIONTYPE":
                             xText = Symbols.Symbols.OPType(x);
                             yText = Symbols.Symbols.OPType(y);
                             break;
                     }
                     if (_sortOrder > 0) 
                         return string.Compare(yText, xText, StringComparison.Ordinal);
                     else return string.Compare(xText, yText, StringComparison.Ordinal);
            }
            // With _sortOrder 1 and premiums x=2.5, y=4.0, this returns 4.0.CompareTo(2.5) = 1,
            // placing the larger value first.
            if (_sortOrder > 0)
                return yValue.CompareTo(xValue);
            else return xValue.CompareTo(yValue);
        }

        /// <summary>
        /// Records the token on the menu and the table, stores it as the last selected token, and
        /// raises SymbolChanged so other views follow it.
        /// </summary>
        void tbl1_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || _activetoks.Count <= rowIndex)
                return;
            int tok = _activetoks[rowIndex];

            _cMenuSym.selectedToken = tok;
            _tbl1.selectedToken = tok;

            if (rowIndex >= 0) _tbl1.ClearSelection(_tbl1);

            LoginManager.LastTokenSelected = tok;
            EventManager.Invoke("SymbolChanged", tok);

        }

        /// <summary>
        /// Maps the row to a token and fills the cell from _optPrem. Prices use the token's own
        /// format string.
        /// </summary>
        void tbl1_PaintCell(PaintCellArgs e)
        {
            if (_optPrem == null || _optPrem.Count<= 0 || _activetoks.Count <=0 || _activetoks==null)
                return;
            int tok = _activetoks[e.Row];
            // A non-positive token is treated as no row.
            if (tok <= 0)
                return;

            switch (e.ID)
            {
                case "Exchange":
                    e.CellValue = _optPrem[tok].ExchangeName;
                    break;
                case "Ticker":
                    e.CellValue = _optPrem[tok].ticker;
                    break;
                case "UNDERSYMBOLPRICE":
                    e.CellValue = _optPrem[tok].Underprice.ToString(Symbols.Symbols.PriceFormatString(tok));
                    break;
                case "OPTIONTYPE":
                    e.CellValue = _optPrem[tok].OptType;
                    break;
                case "StrikePrice":
                    e.CellValue = _optPrem[tok].Strike;
                    break;
                case "OPTPRICE":
                    e.CellValue = _optPrem[tok].Optprice.ToString(Symbols.Symbols.PriceFormatString(tok));
                    break;
                case "OPTPREMIUM":
                    // N2 plus a percent sign, so 3.456 shows as "3.46%".
                    e.CellValue = _optPrem[tok].Premium.ToString("N2") + "%";
                    break;
                case "SYMBOL_TOTVOL":
                    // N0 adds group separators with no decimals, so 1234567 shows as "1,234,567"
                    // in en-US.
                    e.CellValue = _optPrem[tok].Volume.ToString("N0");
                    break;
                case "EXPIRYDATE":
                    e.CellValue = _optPrem[tok].ExpDate;
                    break;
            }
        }
                
        /// <summary>
        /// Because the fetch is async void, the button is enabled again as soon as the request is
        /// in flight, not when data arrives.
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            btnGo.Enabled = false;
            optPremiumUrl = string.Format(optionpremiumStaticUrl, _xch, cboindexscrips.SelectedItem);
            GetPremiunDatafromServer();
            btnGo.Enabled = true;
        }
        /// <summary>
        /// On null or empty data, only the row count drops to 0, and the dictionaries keep their
        /// old contents. Otherwise both collections are rebuilt together, so their counts match
        /// when RowCount is set.
        /// </summary>
        private void CalOptPremium(List<PremiumData> data)
        {
            if(data == null || data.Count <=0)
            {
                _tbl1.RowCount = 0;
                _tbl1.InvalidateTable();
                return;
            }
            _optPrem.Clear();    
            _activetoks.Clear();
            foreach (var p in data)
            {
                double clp = p.spotPrice;
                double optpr = p.OptionPrice;
                double strk = p.strikePrice;
                double prem = p.OptionPremium;
                long vol = p.volume;
                string expdate = p.expiry;
                int tok = p.token;
                string tk = p.ticker;
                string opttype = p.optionType;
                // The exchange name comes from the local symbol data for the token, not from the
                // response.
                string mktname = Symbols.Symbols.MarketName(tok);
                    if (!_optPrem.ContainsKey(tok))
                    {
                        _optPrem.Add(tok, new OptPremVal(clp, strk.ToString(), optpr, prem, vol, expdate, tk, opttype, mktname));
                       
                    }

                    if (!_activetoks.Contains(tok))
                    {
                        _activetoks.Add(tok);
                    }
            }
            // Sorts before setting RowCount so the repaint shows the final order.
            DefaultSort();
            _tbl1.RowCount = _optPrem.Count;
            _tbl1.InvalidateTable();
            btnGo.Enabled = true;
        }
        /// <summary>
        /// Read-only snapshot of one row, built once per fetch.
        /// </summary>
        public class OptPremVal
        {
            public readonly double Underprice;
            public readonly string Strike;
            public readonly double Optprice;
            public readonly double Premium;
            public readonly long Volume;
            public readonly string ExpDate;
            public readonly string ticker;
            public readonly string OptType;
            public readonly string ExchangeName;
           
            public OptPremVal(double clp, string strk, double optpr, double prem, long vol, string expdate, string tk, string opttype, string mktname)
            {
                Underprice = clp;
                Strike = strk;
                Optprice = optpr;
                Premium = prem;
                Volume = vol;
                ExpDate = expdate;
                OptType = opttype;
                ticker = tk;
                ExchangeName = mktname;
            }
        }
        /// <summary>
        /// Exceptions from the request or the table update are logged and not rethrown. A null
        /// response empties the table.
        /// </summary>
        private async void GetPremiunDatafromServer()
        {
            try
            {
                Premium premiumData = await EndPointService.GetApiDataAsync<Premium>(optPremiumUrl);
                {
                    if(premiumData != null)
                    {
                        CalOptPremium(premiumData.data);
                    }
                    else
                    {
                        _tbl1.RowCount = 0;
                        _tbl1.InvalidateTable();
                    } 
                }
            }
            catch (Exception e)
            {
                Logs.Write(e);
            }
        }

        /// <summary>
        /// Updates the exchange and market id and resets the filter to its first item. The URL is
        /// rebuilt only by Go, so the change takes effect on the next click.
        /// </summary>
        private void cboXch_SelectedIndexChanged(object sender, EventArgs e)
        {
            _xch = cboXch.SelectedItem.ToString();
            _mid = UC.GetMarketID(_xch);
            if (cboindexscrips.Items.Count > 0)
            {
                cboindexscrips.SelectedIndex = 0;
                cboindexscrips_SelectedIndexChanged(null, null);
            }

            btnGo.Enabled = true;
        }

        /// <summary>
        /// Intentionally empty: a filter change is applied only through btnGo_Click.
        /// </summary>
        private void cboindexscrips_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        CTableLayoutPanel tableLayoutPanel1;
        CPanel pnlview;
        ComboBox cboXch;
        CLabel lblupdt;
        private Button btnAddWL;
        private Button btnGo;
        private ComboBox cboindexscrips;
        /// <summary>
        /// Layout grid: row 0 holds the exchange combo, filter combo, Go and a hidden watchlist
        /// button; row 1 holds the table panel across all columns; row 2 holds the update note.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            tableLayoutPanel1 = new CTableLayoutPanel(components);
            pnlview = new CPanel();
            cboXch = new ComboBox();
            lblupdt = new CLabel();
            btnAddWL = new System.Windows.Forms.Button();
            this.btnGo = new System.Windows.Forms.Button();
            this.cboindexscrips = new System.Windows.Forms.ComboBox();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute,108F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
            tableLayoutPanel1.Controls.Add(pnlview, 0, 1);
            tableLayoutPanel1.Controls.Add(cboXch, 0, 0);
            tableLayoutPanel1.Controls.Add(lblupdt, 0, 2);
            tableLayoutPanel1.Controls.Add(this.btnAddWL, 3, 0);
            tableLayoutPanel1.Controls.Add(this.cboindexscrips, 1, 0);
            tableLayoutPanel1.Controls.Add(this.btnGo, 2, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(413, 295);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlview
            // 
            pnlview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tableLayoutPanel1.SetColumnSpan(pnlview, 4);
            pnlview.Dock = DockStyle.Fill;
            pnlview.Location = new System.Drawing.Point(3, 25);
            pnlview.Name = "pnlview";
            pnlview.Size = new System.Drawing.Size(407, 247);
            pnlview.TabIndex = 0;
            // 
            // cboXch
            // 
            cboXch.DropDownStyle = ComboBoxStyle.DropDownList;
            cboXch.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cboXch.FormattingEnabled = true;
            cboXch.Location = new System.Drawing.Point(0,0);
            cboXch.Margin = new Padding(0);
            cboXch.Name = "cboXch";
            cboXch.Size = new System.Drawing.Size(68, 22);
            cboXch.TabIndex = 1;
            cboXch.SelectedIndexChanged += new System.EventHandler(cboXch_SelectedIndexChanged);
            // 
            // lblupdt
            // 

            lblupdt.Anchor = AnchorStyles.Left;
            lblupdt.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(lblupdt, 3);
            lblupdt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblupdt.ForeColor = System.Drawing.Color.Blue;
            lblupdt.Location = new System.Drawing.Point(3, 278);
            lblupdt.Name = "lblupdt";
            lblupdt.Size = new System.Drawing.Size(159, 14);
            lblupdt.TabIndex = 5;
            lblupdt.Text = "* Updates every 30 seconds";
            // 
            // btnAddWL
            // 
            this.btnAddWL.Anchor = AnchorStyles.Top|AnchorStyles.Right;
            this.btnAddWL.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddWL.Location = new System.Drawing.Point(295, 0);
            this.btnAddWL.Margin = new Padding(0);
            this.btnAddWL.Name = "btnAddWL";
            this.btnAddWL.Size = new System.Drawing.Size(118, 22);
            this.btnAddWL.TabIndex = 4;
            this.btnAddWL.Text = "Add to WatchList";
            this.btnAddWL.UseVisualStyleBackColor = true;
            this.btnAddWL.Visible = false;
            // 
            // btnGo
            // 
            this.btnGo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGo.Location = new System.Drawing.Point(178, 0);
            this.btnGo.Margin = new Padding(0);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(32, 22);
            this.btnGo.TabIndex = 3;
            this.btnGo.Text = "Go";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // cboindexscrips
            // 
            this.cboindexscrips.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboindexscrips.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboindexscrips.FormattingEnabled = true;
            this.cboindexscrips.Location = new System.Drawing.Point(70, 0);
            this.cboindexscrips.Margin = new System.Windows.Forms.Padding(0);
            this.cboindexscrips.Name = "cboindexscrips";
            this.cboindexscrips.Size = new System.Drawing.Size(108, 22);
            this.cboindexscrips.TabIndex = 6;
            this.cboindexscrips.SelectedIndexChanged += new System.EventHandler(this.cboindexscrips_SelectedIndexChanged);
            // 
            // OptionPremium
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "OptionPremium";
            Size = new System.Drawing.Size(413, 295);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);

        }
        #endregion
    }
}
