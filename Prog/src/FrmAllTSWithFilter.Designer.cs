using Controls;
using Core;
using Symbols;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WL;

namespace Prog
{
    class FrmAllTSWithFilter : Core.WndFrame
    {
        private readonly List<int> _rows = new List<int>(500000);
        private readonly List<int> _toks;
        private bool OR = false;
        private bool QTY = false;
        private bool VAL = false;
        private Button _btnApplyFilter;
        private Button _btnRemove;
        private ComboBox _cboExchange;
        private ComboBox _cboindex;
        private ComboBox _cboInstrument;
        private CCheckBox _chHide;
        private CCheckBox _chBeep;
        private CCheckBox _chkQty;
        private CCheckBox _chkTotVal;
        private CGroupBox _groupBox1;
        private bool _isMsg;
        private int _mid;
        private int _cboInsIndex;
        private int _oldselInd;
        private int _oldselXch;
        private CPanel _panel1;
        private CPanel _pnlConditions;
        private int _qty;
        private CRadioButton _rboAnd;
        private CRadioButton _rboOr;
        private int _rcount;
        private int _selXch;
        private int _selind;
        private Core.Table.Table _tbl;
        private CTableLayoutPanel _tblAts;
        private Core.Table.TableManager _tm;
        private double _tval;
        private InputQuantity _txtQty;
        private InputPrice _txtTotVal;
        private System.Windows.Forms.Timer _timer1;
        private readonly bool _colfill;
        private System.ComponentModel.IContainer components;
        private CPanel pnlhelp;
        private int _rowselection;
        private int _selcnt;
        private Task _flTask;
        private bool AND = true;
        private string _selIndName = "";
        private string _selXchname = "";
        private bool _isbeep = true;
        private List<int> _subscribeList = new List<int>();
        private readonly SymCMenu _cmenu = new SymCMenu();

        #region Initialization

        public FrmAllTSWithFilter()
        {
            InitializeComponent();
            _toks = new List<int>();
            InitializeTable();
            _chBeep.Checked = false;
            CaptionText = Strings.Strings.Get("TIMESALES");
        }

        public FrmAllTSWithFilter(bool colfill)
        {
            _colfill = colfill;
            InitializeComponent();
            _toks = new List<int>();
            InitializeTable();
            _chBeep.Checked = false;
            CaptionText = Strings.Strings.Get("TIMESALES");
        }

        private void LoadStoredData()
        {
            string loadStoreString = Store.Get("AllTSFilter");
            if (string.IsNullOrEmpty(loadStoreString))
                return;
            string[] loadStoreArray = loadStoreString.Split(new string[] { "," }, StringSplitOptions.None);
            if (loadStoreArray.Length != 9)
                return;

            _chkQty.Checked = bool.Parse(loadStoreArray[0]);
            _chkTotVal.Checked = bool.Parse(loadStoreArray[1]);
            _cboInstrument.SelectedIndex = int.Parse(loadStoreArray[2]);
            _rboAnd.Checked = bool.Parse(loadStoreArray[3]);
            _rboOr.Checked = bool.Parse(loadStoreArray[4]);
            _cboExchange.SelectedIndex = int.Parse(loadStoreArray[5]);
            if (_cboindex.Items.Count > 0)
            {
                if (loadStoreArray[6] == "-1")
                    loadStoreArray[6] = "0";
                _cboindex.SelectedIndex = int.Parse(loadStoreArray[6]);
            }
            _txtQty.Text = loadStoreArray[7];
            _txtTotVal.Text = loadStoreArray[8];
        }

        private readonly Core.Table.TableColumn[] _cols = new Core.Table.TableColumn[]
        {
            new Core.Table.TableColumn("SYMBOL_TIME", 60, 0, true, false),
            new Core.Table.TableColumn("Exchange", 15, 1, true, false),
            new Core.Table.TableColumn("SYMBOL_ID", 100, 2, true, false),
            new Core.Table.TableColumn("SYMBOL_TPRICE", 65, 3, true, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
            new Core.Table.TableColumn("SYMBOL_VOLUME", 50, 4, true, true),
            new Core.Table.TableColumn("SYMBOL_CHANGEPC", 50, 5, true, true),
            new Core.Table.TableColumn("SYM_TOTVAL", 80, 6, true, true),
            new Core.Table.TableColumn("SYMBOL_HIGH", 60, 7, true, true),
            new Core.Table.TableColumn("SYMBOL_LOW", 60, 8, true, true),
        };

        private void InitializeTable()
        {
            _tm = Core.Table.TableManagers.Get(GetType().Name);
            _tbl = new Core.Table.Table(_tm, _cols) { IsDragDropEnable = true };
            _tbl.FillLastColumn = _colfill;
            _tbl.PaintCell += tbl_PaintCell;
            _panel1.Controls.Add(_tbl.Grid);
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.ContextMenuStripRow = _cmenu.MkMenu(true);
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                _cboExchange.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }
            _cboExchange.Items.Add("Watch List");

            _cboExchange.SelectedIndex = 0;

            LoadInstrumentCombo();

            var ts = new ToolStrip();
            var tb = new ToolStripButton(Images.Images.Get("HELP"));
            tb.ToolTipText = Strings.Strings.Get("HELP");
            tb.Click += tb_Click;
            ts.Items.Add(tb);

            ts.BackColor = System.Drawing.Color.Transparent;
            ts.GripStyle = ToolStripGripStyle.Hidden;
            ts.Cursor = Cursors.Hand;
            pnlhelp.Controls.Add(ts);
        }

        private void tb_Click(object sender, EventArgs e)
        {
            if (FeatureMaster.MenuLinks.ContainsKey("ATS"))
            {
                string importantNotesPagePath = FeatureMaster.MenuLinks["ATS"];
                if (importantNotesPagePath == "") return;
                System.Diagnostics.Process.Start(importantNotesPagePath);
            }

        }

        private void LoadInstrumentCombo()
        {
            _cboInstrument.Items.Clear();
            _cboInstrument.Items.Add("Equity");

            if (FeatureMaster.PEFO == 'A')
            {
                string[] instr = { "Stock Futures", "Stock Options", "Index Futures", "Index Options", "Currency Futures", "Currency Options", "Commodity Futures" };
                _cboInstrument.Items.AddRange(instr);
            }
            else
            {
                string[] instr = { "Stock Futures", "Index Futures", "Currency Futures", "Commodity Futures" };
                _cboInstrument.Items.AddRange(instr);
            }
            _cboInstrument.SelectedIndex = 0;
        }



        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || _rows.Count <= rowIndex) return;

            _rowselection = _rows[_rows.Count - 1 - rowIndex];

            int t;
            int.TryParse(Data.Trades.Value(_rowselection, "SYMBOL_TK"), out t);
            _cmenu.selectedToken = t;
            _tbl.ContextMenuStripRow = _cmenu.MkMenu(true);

            if (rowIndex >= 0)
            {
                _tbl.ClearSelection(_tbl);
            }
            _tbl.selectedToken = t;
            LoginManager.LastTokenSelected = t;
            _selcnt++;
            if (_selcnt > 1)
            {
                EventManager.Invoke("TradesWithCharts", t);
                _selcnt--;
            }
        }

        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _rows.Count <= rowIndex) return;

            _rowselection = _rows[_rows.Count - 1 - rowIndex];

            int t;
            int.TryParse(Data.Trades.Value(_rowselection, "SYMBOL_TK"), out t);
            _cmenu.DoubleClickEvent(t);
        }


        protected override void OnHandleDestroyed(EventArgs e)
        {

            EventManager.Remove("UpdateTS", UpdateTs);

            if (_subscribeList.Count > 0)
            {
                BList.RemoveTradeFnOToken(_subscribeList);
                _subscribeList.Clear();
            }

            Store.Insert("AllTSFilter", _chkQty.Checked + "," + _chkTotVal.Checked + "," + _cboInstrument.SelectedIndex + "," + _rboAnd.Checked
                 + "," + _rboOr.Checked + "," + _cboExchange.SelectedIndex + "," + _cboindex.SelectedIndex + "," + _txtQty.Text.Trim() + "," + _txtTotVal.Text.Trim());


            base.OnHandleDestroyed(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            _txtQty.Text = TrendProcess.Tsqty.ToString();
            _txtTotVal.Text = TrendProcess.Tsval.ToString();
            _chkQty.Checked = TrendProcess.tsfqty;
            _chkTotVal.Checked = TrendProcess.tsfval;
            ApplyFilter();

            if (_cboExchange.Items.Count > 0)
                _cboExchange.SelectedIndex = 0;
            EventManager.Add("UpdateTS", UpdateTs);
            LoadStoredData();
            AppLogs.Logs.WriteFeatureCount("ALLTIMESALES");
            _btnApplyFilter.Enabled = false;
            ApplyFilter();
            IndexFilteringData();

            base.OnLoad(e);
        }

        private void UpdateTs(object obj)
        {
            RboCheckChanged(true);
        }


        private void tbl_PaintCell(Core.Table.PaintCellArgs e)
        {
            int row;
            lock (_rows)
            {
                if (_rows.Count == 0) return;
                var idx = _rows.Count - e.Row - 1;
                if (idx < 0 || idx >= _rows.Count) return;
                row = _rows[idx];
            }
            e.Selected = _rowselection == row;
            int t;
            int.TryParse(Data.Trades.Value(row, "SYMBOL_TK"), out t);
            string val;
            switch (e.ID)
            {
                case "Exchange":
                    val = Data.Symbol.Value(t, "Exchange");
                    break;
                case "SYMBOL_ID":
                    val = Symbols.Symbols.Series(t) != "XX" ? Symbols.Symbols.Ticker(t) : Data.Trades.Value(row, e.ID);
                    string colors = Data.Trades.Value(row, "SYMBOL_TICK");
                    if (colors.Equals("-"))
                        e.TextColor = Core.Table.TableDefaults.ChangeDownColor;
                    else if (colors.Equals("+"))
                        e.TextColor = Core.Table.TableDefaults.ChangeUpColor;
                    break;
                case "SYMBOL_HIGH":
                    val = Data.Symbol.Value(t, "SYMBOL_HIGH");
                    break;
                case "SYMBOL_LOW":
                    val = Data.Symbol.Value(t, "SYMBOL_LOW");
                    break;
                case "SYMBOL_CHANGEPC":
                    val = Data.Trades.Value(row, e.ID);
                    if (val.StartsWith("-"))
                        e.TextColor = Core.Table.TableDefaults.ChangeDownColor;
                    else if (!val.StartsWith("0.00") && !val.StartsWith("NA"))
                        e.TextColor = Core.Table.TableDefaults.ChangeUpColor;
                    break;
                case "SYM_TOTVAL":
                    if (Symbols.Symbols.OPType(t).StartsWith("C") || Symbols.Symbols.OPType(t).StartsWith("P"))
                    {
                        double tprice = double.Parse(Data.Trades.Value(row, "SYMBOL_TPRICE"));
                        double vol = double.Parse(Data.Trades.Value(row, "SYMBOL_VOLUME"));
                        double strikeprice = double.Parse(Symbols.Symbols.StrikePrice(t));
                        double calculatedval = (tprice + strikeprice) * vol;
                        val = calculatedval.ToString("n0");
                    }
                    else
                    {
                        double totval;
                        double.TryParse(Data.Trades.Value(row, "SYMBOL_TOTVAL"), out totval);
                        val = totval.ToString("n0");
                    }
                    break;
                default:
                    val = Data.Trades.Value(row, e.ID);
                    break;
            }

            e.CellValue = val;
        }

        private void FilterProcess()
        {
            try
            {
                int c = 0;
                int tot = Data.Trades.Count();
                for (int i = _rcount + 1; i <= tot; i++)
                {
                    if (i != c)
                    {
                        int t;
                        int.TryParse(Data.Trades.Value(i, "SYMBOL_TK"), out t);
                        if (t > 0)
                        {
                            c = i;
                            if (_cboInsIndex == Symbols.Symbols.InstrumentType(t) && _selXchname.ToUpper() != "WATCH LIST")
                            {
                                var tok = t;
                                if ((_toks != null) && _toks.Contains(tok))
                                    lock (_rows) FilterQtyandVolume(i, t);
                            }
                            else if ((_toks != null) && _toks.Contains(t))
                            {
                                lock (_rows) FilterQtyandVolume(i, t);
                            }
                        }
                    }
                }

                _rcount = tot;
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        private void FilterQtyandVolume(int i, int tok)
        {
            double tprice;
            double.TryParse(Data.Trades.Value(i, "SYMBOL_TPRICE"), out tprice);
            double vol;
            double.TryParse(Data.Trades.Value(i, "SYMBOL_VOLUME"), out vol);
            double totval;
            double.TryParse(Data.Trades.Value(i, "SYMBOL_TOTVAL"), out totval);
            if (Symbols.Symbols.OPType(tok).StartsWith("C") || Symbols.Symbols.OPType(tok).StartsWith("P"))
            {
                double strikeprice;
                double.TryParse(Symbols.Symbols.StrikePrice(tok), out strikeprice);
                totval = (strikeprice + tprice) * vol;
            }
            if (QTY && VAL)
            {
                if (AND)
                {
                    if (vol > _qty && totval > _tval)
                    {
                        _rows.Add(i);
                        if (_isbeep)
                        {
                            SetSound();
                            return;
                        }
                    }
                }
                else if (OR)
                {
                    if (vol > _qty || totval > _tval)
                    {
                        _rows.Add(i);
                        if (_isbeep)
                        {
                            SetSound();
                            return;
                        }

                    }
                }
            }
            else if (QTY)
            {
                if (vol > _qty)
                {
                    _rows.Add(i);
                    if (_isbeep)
                    {
                        SetSound();
                        return;
                    }
                }

            }
            else if (VAL)
            {
                if (totval > _tval)
                {
                    _rows.Add(i);
                    if (_isbeep)
                    {
                        SetSound();
                        return;
                    }
                }
            }
            else
            {
                _rows.Add(i);
            }
        }

        private static void SetSound()
        {
            Sound.SoundEffect(Sound.BeepSound);
        }

        private void RboCheckChanged(bool IsFromTSupdate)
        {
            if (!IsFromTSupdate)
            {
                UseWaitCursor = false;
            }
            PerformFilter();
        }

        #endregion

        #region Methods

        private void PerformFilter()
        {
            if (_flTask != null && _flTask.Status == TaskStatus.Running) return;
            if (_flTask != null && !_flTask.IsCompleted) return;

            _flTask = Task.Factory.StartNew(FilterProcess).ContinueWith(t =>
            {
                Invoke(new MethodInvoker(() =>
                {
                    InvalidateTable();
                    UseWaitCursor = false;
                }));
            });
        }

        private void chkQty_CheckedChanged(object sender, EventArgs e)
        {
            _txtQty.Enabled = _btnRemove.Enabled = _chkQty.Checked;
            _btnApplyFilter.Enabled = true;
            if (_chkTotVal.Checked) _btnRemove.Enabled = true;
            TrendProcess.tsfqty = _chkQty.Checked;
            if (_chkQty.Checked == false)
            { _txtQty.Text = TrendProcess.Tsqty.ToString(); }
        }

        private void chkTotVal_CheckedChanged(object sender, EventArgs e)
        {
            _txtTotVal.Enabled = _btnRemove.Enabled = _chkTotVal.Checked;
            _btnApplyFilter.Enabled = true;
            if (_chkQty.Checked) _btnRemove.Enabled = true;
            if (_chkTotVal.Checked == false)
            { _txtTotVal.Text = TrendProcess.Tsval.ToString(); }
        }

        private void chBeep_CheckedChanged(object sender, EventArgs e)
        {
            if (!_chBeep.Checked)
            {
                _timer1.Enabled = false;
                _isbeep = false;
                return;
            }
            _timer1.Enabled = false;
            _isbeep = true;
        }

        private void btnApplyFilter_Click(object sender, EventArgs e)
        {
            lock (_rows) _rows.Clear();
            _rcount = 0;
            _tbl.RowCount = 0;
            InvalidateTable();
            if ((_chkQty.Enabled) || (_chkTotVal.Enabled))
            {
                _btnApplyFilter.Enabled = false;
                ApplyFilter();
                IndexFilteringData();
            }
        }

        private void ApplyFilter()
        {
            lock (_rows) _rows.Clear();
            _rcount = 0;

            if (_chkQty.Checked)
            {
                Int32.TryParse(_txtQty.Text.Trim(), out _qty);
                TrendProcess.Tsqty = _qty;
            }
            else
                _qty = 0;
            if (_chkTotVal.Checked)
            {
                double.TryParse(_txtTotVal.Text.Trim(), out _tval);
                TrendProcess.Tsval = _tval;
            }
            else
                _tval = 0;

            TrendProcess.tsfqty = _chkQty.Checked;
            TrendProcess.tsfval = _chkTotVal.Checked;

            GetCondition();

        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            _tval = 0;
            _qty = 0;
            _chkQty.Checked = false;
            _chkTotVal.Checked = false;
            _txtTotVal.Text = TrendProcess.Tsval.ToString();
            _txtQty.Text = TrendProcess.Tsqty.ToString();
            _btnApplyFilter.Enabled = false;
            _btnRemove.Enabled = false;
            RboCheckChanged(false);
        }

        private void txtQty_TextChanged(object sender, EventArgs e)
        {
            _btnApplyFilter.Enabled = true;
        }

        private void txtTotVal_TextChanged(object sender, EventArgs e)
        {
            _btnApplyFilter.Enabled = true;
        }

        private void chHide_CheckedChanged_1(object sender, EventArgs e)
        {
            _pnlConditions.Height = _chHide.Checked ? 0 : 52;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            _timer1.Enabled = false;
            _isbeep = true;
        }

        #endregion

        #region Component Designer generated code

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _groupBox1 = new CGroupBox();
            _cboindex = new System.Windows.Forms.ComboBox();
            _cboExchange = new System.Windows.Forms.ComboBox();
            _cboInstrument = new System.Windows.Forms.ComboBox();
            _chHide = new CCheckBox();
            _chBeep = new CCheckBox();
            _tblAts = new CTableLayoutPanel(components);
            _rboOr = new CRadioButton();
            _rboAnd = new CRadioButton();
            _chkQty = new CCheckBox();
            _txtQty = new InputQuantity();
            _txtTotVal = new InputPrice();
            _btnRemove = new System.Windows.Forms.Button();
            _chkTotVal = new CCheckBox();
            _btnApplyFilter = new System.Windows.Forms.Button();
            _panel1 = new CPanel();
            _pnlConditions = new CPanel();
            _timer1 = new System.Windows.Forms.Timer(components);
            pnlhelp = new CPanel();
            TableContainer.SuspendLayout();
            _groupBox1.SuspendLayout();
            _tblAts.SuspendLayout();
            _pnlConditions.SuspendLayout();
            SuspendLayout();
            // 
            // ToolBarContainer
            // 
            ToolBarContainer.BackColor = System.Drawing.SystemColors.Control;
            ToolBarContainer.Size = new System.Drawing.Size(418, 28);
            // 
            // TableContainer
            // 
            TableContainer.BackColor = System.Drawing.SystemColors.Control;
            TableContainer.Controls.Add(_panel1);
            TableContainer.Location = new System.Drawing.Point(0, 28);
            TableContainer.Margin = new System.Windows.Forms.Padding(0);
            TableContainer.Size = new System.Drawing.Size(418, 227);
            // 
            // _groupBox1
            // 
            _groupBox1.Controls.Add(pnlhelp);
            _groupBox1.Controls.Add(_cboindex);
            _groupBox1.Controls.Add(_cboExchange);
            _groupBox1.Controls.Add(_cboInstrument);
            _groupBox1.Controls.Add(_chHide);
            _groupBox1.Controls.Add(_chBeep);
            _groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            _groupBox1.ForeColor = System.Drawing.Color.Black;
            _groupBox1.Location = new System.Drawing.Point(0, 255);
            _groupBox1.Margin = new System.Windows.Forms.Padding(0);
            _groupBox1.Name = "_groupBox1";
            _groupBox1.Padding = new System.Windows.Forms.Padding(0);
            _groupBox1.Size = new System.Drawing.Size(418, 32);
            _groupBox1.TabIndex = 11;
            _groupBox1.TabStop = false;
            // 
            // _cboindex
            // 
            _cboindex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _cboindex.DropDownWidth = 183;
            _cboindex.FormattingEnabled = true;
            _cboindex.Location = new System.Drawing.Point(260, 9);
            _cboindex.Margin = new System.Windows.Forms.Padding(0);
            _cboindex.Name = "_cboindex";
            _cboindex.Size = new System.Drawing.Size(110, 22);
            _cboindex.TabIndex = 11;
            _cboindex.SelectedIndexChanged += cboindex_SelectedIndexChanged;
            // 
            // _cboExchange
            // 
            _cboExchange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _cboExchange.FormattingEnabled = true;
            _cboExchange.Location = new System.Drawing.Point(180, 8);
            _cboExchange.Margin = new System.Windows.Forms.Padding(0);
            _cboExchange.Name = "_cboExchange";
            _cboExchange.Size = new System.Drawing.Size(75, 22);
            _cboExchange.TabIndex = 1;
            _cboExchange.SelectedIndexChanged += cboExchange_SelectedIndexChanged;
            // 
            // _cboInstrument
            // 
            _cboInstrument.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _cboInstrument.FormattingEnabled = true;
            _cboInstrument.Location = new System.Drawing.Point(62, 8);
            _cboInstrument.Margin = new System.Windows.Forms.Padding(0);
            _cboInstrument.Name = "_cboInstrument";
            _cboInstrument.Size = new System.Drawing.Size(110, 22);
            _cboInstrument.TabIndex = 12;
            _cboInstrument.SelectedIndexChanged += cboInstrument_SelectedIndexChanged;
            // 
            // _chHide
            // 
            _chHide.AutoSize = true;
            _chHide.Location = new System.Drawing.Point(7, 10);
            _chHide.Margin = new System.Windows.Forms.Padding(0);
            _chHide.Name = "_chHide";
            _chHide.Size = new System.Drawing.Size(47, 18);
            _chHide.TabIndex = 5;
            _chHide.Text = "Hide";
            _chHide.UseVisualStyleBackColor = false;
            _chHide.CheckedChanged += chHide_CheckedChanged_1;
            // 
            // _chBeep
            // 
            _chBeep.AutoSize = true;
            _chBeep.Checked = true;
            _chBeep.CheckState = System.Windows.Forms.CheckState.Checked;
            _chBeep.Location = new System.Drawing.Point(420, 10);
            _chBeep.Margin = new System.Windows.Forms.Padding(0);
            _chBeep.Name = "_chBeep";
            _chBeep.Size = new System.Drawing.Size(51, 18);
            _chBeep.TabIndex = 5;
            _chBeep.Text = "Beep";
            _chBeep.UseVisualStyleBackColor = false;
            _chBeep.CheckedChanged += chBeep_CheckedChanged;
            // 
            // _tblAts
            // 
            _tblAts.ColumnCount = 4;
            _tblAts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            _tblAts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            _tblAts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            _tblAts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tblAts.Controls.Add(_rboOr, 2, 1);
            _tblAts.Controls.Add(_rboAnd, 2, 0);
            _tblAts.Controls.Add(_chkQty, 0, 0);
            _tblAts.Controls.Add(_txtQty, 1, 0);
            _tblAts.Controls.Add(_txtTotVal, 1, 1);
            _tblAts.Controls.Add(_btnRemove, 3, 1);
            _tblAts.Controls.Add(_chkTotVal, 0, 1);
            _tblAts.Controls.Add(_btnApplyFilter, 3, 0);
            _tblAts.Dock = System.Windows.Forms.DockStyle.Fill;
            _tblAts.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _tblAts.Location = new System.Drawing.Point(0, 0);
            _tblAts.Margin = new System.Windows.Forms.Padding(0);
            _tblAts.Name = "_tblAts";
            _tblAts.RowCount = 2;
            _tblAts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            _tblAts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            _tblAts.Size = new System.Drawing.Size(418, 52);
            _tblAts.TabIndex = 3;
            // 
            // _rboOr
            // 
            _rboOr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            _rboOr.AutoSize = true;
            _rboOr.Location = new System.Drawing.Point(205, 30);
            _rboOr.Margin = new System.Windows.Forms.Padding(15, 0, 0, 0);
            _rboOr.Name = "_rboOr";
            _rboOr.Size = new System.Drawing.Size(40, 18);
            _rboOr.TabIndex = 7;
            _rboOr.Text = "OR";
            _rboOr.UseVisualStyleBackColor = true;
            _rboOr.CheckedChanged += rboOR_CheckedChanged;
            // 
            // _rboAnd
            // 
            _rboAnd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            _rboAnd.AutoSize = true;
            _rboAnd.Checked = true;
            _rboAnd.Location = new System.Drawing.Point(205, 4);
            _rboAnd.Margin = new System.Windows.Forms.Padding(15, 0, 0, 0);
            _rboAnd.Name = "_rboAnd";
            _rboAnd.Size = new System.Drawing.Size(45, 18);
            _rboAnd.TabIndex = 6;
            _rboAnd.TabStop = true;
            _rboAnd.Text = "And";
            _rboAnd.UseVisualStyleBackColor = true;
            _rboAnd.CheckedChanged += rboAnd_CheckedChanged;
            // 
            // _chkQty
            // 
            _chkQty.AutoSize = true;
            _chkQty.Dock = System.Windows.Forms.DockStyle.Fill;
            _chkQty.Location = new System.Drawing.Point(7, 0);
            _chkQty.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
            _chkQty.Name = "_chkQty";
            _chkQty.RightToLeft = System.Windows.Forms.RightToLeft.No;
            _chkQty.Size = new System.Drawing.Size(83, 26);
            _chkQty.TabIndex = 0;
            _chkQty.Text = "Quantity >";
            _chkQty.UseVisualStyleBackColor = true;
            _chkQty.CheckedChanged += chkQty_CheckedChanged;
            // 
            // _txtQty
            // 
            _txtQty.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _txtQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            _txtQty.Enabled = false;
            _txtQty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _txtQty.Location = new System.Drawing.Point(90, 3);
            _txtQty.Margin = new System.Windows.Forms.Padding(0);
            _txtQty.MaxLength = 10;
            _txtQty.Name = "_txtQty";
            _txtQty.Size = new System.Drawing.Size(100, 20);
            _txtQty.TabIndex = 3;
            _txtQty.Text = "1000";
            _txtQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            _txtQty.TextChanged += _txtQty_TextChanged;
            // 
            // _txtTotVal
            // 
            _txtTotVal.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _txtTotVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            _txtTotVal.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _txtTotVal.Location = new System.Drawing.Point(90, 29);
            _txtTotVal.Margin = new System.Windows.Forms.Padding(0);
            _txtTotVal.MaxLength = 10;
            _txtTotVal.Name = "_txtTotVal";
            _txtTotVal.Size = new System.Drawing.Size(100, 20);
            _txtTotVal.TabIndex = 4;
            _txtTotVal.Text = "1000000";
            _txtTotVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            _txtTotVal.TextChanged += _txtTotVal_TextChanged;
            // 
            // _btnRemove
            // 
            _btnRemove.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _btnRemove.Location = new System.Drawing.Point(337, 28);
            _btnRemove.Margin = new System.Windows.Forms.Padding(0);
            _btnRemove.Name = "_btnRemove";
            _btnRemove.Size = new System.Drawing.Size(81, 22);
            _btnRemove.TabIndex = 5;
            _btnRemove.Text = "Remove Filter";
            _btnRemove.UseVisualStyleBackColor = true;
            _btnRemove.Click += btnRemove_Click;
            // 
            // _chkTotVal
            // 
            _chkTotVal.AutoSize = true;
            _chkTotVal.Checked = true;
            _chkTotVal.CheckState = System.Windows.Forms.CheckState.Checked;
            _chkTotVal.Dock = System.Windows.Forms.DockStyle.Fill;
            _chkTotVal.Location = new System.Drawing.Point(7, 26);
            _chkTotVal.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
            _chkTotVal.Name = "_chkTotVal";
            _chkTotVal.RightToLeft = System.Windows.Forms.RightToLeft.No;
            _chkTotVal.Size = new System.Drawing.Size(83, 26);
            _chkTotVal.TabIndex = 1;
            _chkTotVal.Text = "T. Value >";
            _chkTotVal.UseVisualStyleBackColor = true;
            _chkTotVal.CheckedChanged += chkTotVal_CheckedChanged;
            // 
            // _btnApplyFilter
            // 
            _btnApplyFilter.Anchor = System.Windows.Forms.AnchorStyles.Right;
            _btnApplyFilter.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            _btnApplyFilter.Location = new System.Drawing.Point(337, 2);
            _btnApplyFilter.Margin = new System.Windows.Forms.Padding(0);
            _btnApplyFilter.Name = "_btnApplyFilter";
            _btnApplyFilter.Size = new System.Drawing.Size(81, 22);
            _btnApplyFilter.TabIndex = 2;
            _btnApplyFilter.Text = "Apply Filter";
            _btnApplyFilter.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            _btnApplyFilter.UseVisualStyleBackColor = true;
            _btnApplyFilter.Click += btnApplyFilter_Click;
            // 
            // _panel1
            // 
            _panel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            _panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            _panel1.Location = new System.Drawing.Point(2, 2);
            _panel1.Margin = new System.Windows.Forms.Padding(0);
            _panel1.Name = "_panel1";
            _panel1.Size = new System.Drawing.Size(414, 223);
            _panel1.TabIndex = 12;
            // 
            // _pnlConditions
            // 
            _pnlConditions.Controls.Add(_tblAts);
            _pnlConditions.Dock = System.Windows.Forms.DockStyle.Bottom;
            _pnlConditions.Location = new System.Drawing.Point(0, 287);
            _pnlConditions.Margin = new System.Windows.Forms.Padding(0);
            _pnlConditions.Name = "_pnlConditions";
            _pnlConditions.Size = new System.Drawing.Size(418, 52);
            _pnlConditions.TabIndex = 0;
            // 
            // _timer1
            // 
            _timer1.Interval = 5000;
            _timer1.Tick += timer1_Tick;
            // 
            // pnlhelp
            // 
            pnlhelp.Location = new System.Drawing.Point(383, 8);
            pnlhelp.Name = "pnlhelp";
            pnlhelp.Size = new System.Drawing.Size(32, 24);
            pnlhelp.TabIndex = 13;
            // 
            // FrmAllTSWithFilter
            // 
            Controls.Add(_groupBox1);
            Controls.Add(_pnlConditions);
            Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Name = "FrmAllTSWithFilter";
            Size = new System.Drawing.Size(418, 339);
            ToolBarBackcolor = System.Drawing.SystemColors.Control;
            Controls.SetChildIndex(ToolBarContainer, 0);
            Controls.SetChildIndex(_pnlConditions, 0);
            Controls.SetChildIndex(_groupBox1, 0);
            Controls.SetChildIndex(TableContainer, 0);
            TableContainer.ResumeLayout(false);
            _groupBox1.ResumeLayout(false);
            _groupBox1.PerformLayout();
            _tblAts.ResumeLayout(false);
            _tblAts.PerformLayout();
            _pnlConditions.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        #endregion

        private void _txtQty_TextChanged(object sender, EventArgs e)
        {
            _btnApplyFilter.Enabled = true;
        }

        private void _txtTotVal_TextChanged(object sender, EventArgs e)
        {
            _btnApplyFilter.Enabled = true;
        }

        private void cboindex_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selind = _cboindex.SelectedIndex;
            _selIndName = _cboindex.SelectedItem.ToString();
            _btnApplyFilter.Enabled = true;
            if (_selIndName.StartsWith("____"))
            {
                _cboindex.SelectedIndex = _selind - 1;
            }
            _oldidxname = _selIndName;
        }

        private void InvalidateTable()
        {
            var diff = _rows.Count - _tbl.RowCount;
            _tbl.RowCount = _rows.Count;            
            _tbl.InvalidateTable();
            if (_tbl.Grid.FirstDisplayedScrollingRowIndex != 0 && diff > 0)
            {
                _tbl.Grid.FirstDisplayedScrollingRowIndex = _tbl.Grid.FirstDisplayedScrollingRowIndex + diff;
            }
        }

        private void GetCondition()
        {
            AND = _rboAnd.Checked;
            OR = _rboOr.Checked;
            QTY = _chkQty.Checked;
            VAL = _chkTotVal.Checked;
        }

        private void rboAnd_CheckedChanged(object sender, EventArgs e)
        {
            _btnApplyFilter.Enabled = true;
        }

        private void rboOR_CheckedChanged(object sender, EventArgs e)
        {
            _btnApplyFilter.Enabled = true;
        }

        #region --FILTER DATA BY INDICES--

        private void PopulateSectors()
        {
            _cboindex.Items.Clear();
            var Indics = Symbols.SIMap.Indices(_mid, "M");
            var Sectors = Symbols.SIMap.Indices(_mid, "SR");
            if (Indics != null && Indics.Length != 0)
            {
                var tokens = Symbols.Symbols.CashTokens(_mid);
                foreach (var i in Indics)
                {
                    tokens = Symbols.SIMap.MappedTokensList(_mid, i);
                    if (tokens != null && tokens.Count <= FeatureMaster.TotalSymbol)
                    {
                        _cboindex.Items.Add(i);
                    }
                }

                tokens = Symbols.Symbols.CashInFO(_mid);
                if (tokens != null)
                {
                    _cboindex.Items.Add("Underlying FnO Scrips");
                }
            }

            if (Sectors != null && Sectors.Length != 0)
            {
                Array.Sort(Sectors);
                if (_cboindex.Items.Count > 1)
                {
                    _cboindex.Items.Add("__________________________");
                }
                var items = Sectors.Select(t => new { t, idxTokens = Symbols.SIMap.MappedTokensList(_mid, t) }).Where(
                    a => a.idxTokens != null && !(a.idxTokens.Count > FeatureMaster.TotalSymbol)).Select(a => a.t);
                foreach (var i in items)
                {
                    _cboindex.Items.Add(i);
                }
            }

            if (_cboindex.Items.Count > 0)
            {
                switch (_mid)
                {
                    case 1:
                        _cboindex.SelectedIndex = _cboindex.Items.IndexOf("Underlying FnO Scrips");
                        break;
                    case 2:
                        _cboindex.SelectedIndex = _cboindex.Items.IndexOf("SENSEX");
                        break;
                    default:
                        _cboindex.SelectedIndex = 0;
                        break;
                }
            }
            TrendProcess.Tsindices = _cboindex.SelectedIndex;
        }

        private void cboExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selXch = _cboExchange.SelectedIndex;
            _selXchname = _cboExchange.SelectedItem.ToString().Trim();
            _cboInstrument.Enabled = true;
            if (_selXch == 2)
            {
                _cboInstrument.SelectedItem = "Commodity Futures";
                _cboInstrument.Enabled = false;
            }

            else if (_cboInstrument.Items.Count > 0)
            {
                _cboInstrument.SelectedIndex = 0;
            }

            if (_selXch < UC.GetBrokerMktCount())
            {
                _mid = UC.GetBrokerMktID(_selXch);
                _cboindex.Enabled = true;
                _cboindex.Items.Clear();
                PopulateSectors();

                string xch = UC.GetMarketName(_mid);
                bool chk = UC.IsActiveMarket(_mid);
                if (!chk)
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " +
                        xch + " " + Strings.Strings.Get("XCH"));
            }

            if (LoginManager.Entitlement <= FeatureMaster.UserGold)
            {
                _cboExchange.Enabled = false;
                var names = WList.GetWL();
                _mid = 0;
                if (names != null && names.Length != 0)
                {
                    _cboindex.Items.Clear();
                    _cboindex.Items.AddRange(names);
                    _cboExchange.Items.Clear();
                    _cboindex.Enabled = true;
                    _cboindex.SelectedIndex = 0;
                }
            }
            else if (_selXch >= UC.GetBrokerMktCount())
            {
                _mid = 0;
                _cboindex.Enabled = true;
                _cboindex.Items.Clear();
                _cboindex.Items.AddRange(WList.GetWL());
                if (_cboindex.Items.Count > 0)
                    _cboindex.SelectedIndex = 0;
                _cboInstrument.Enabled = false;
            }
            EnableDisableIndexCombo();
            TrendProcess.Tsexg = _selXch;
        }

        private void EnableDisableIndexCombo()
        {
            if (_selXchname == "Watch List") return;
            if (_cboInsIndex == 1)
            {
                _cboindex.Enabled = true;
            }
            else
            {
                _cboindex.Enabled = false;
            }
        }

        private void cboInstrument_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_cboExchange.SelectedIndex < 0) return;
            if (_cboInstrument == null) return;
            _cboInsIndex = Core.Helper.GetInstrumentId(_cboInstrument.SelectedItem + "");
            EnableDisableIndexCombo();
            _btnApplyFilter.Enabled = true;
        }

        private void IndexFilteringData()
        {
            if (_cboindex.SelectedIndex < 0) { return; }
            _selind = _cboindex.SelectedIndex;
            _selIndName = _cboindex.SelectedItem.ToString();                        
            List<int> selectedChartList = new List<int>();
            if (LoginManager.Entitlement <= FeatureMaster.UserGold)
            {
                selectedChartList = WList.GetWLItems(_selIndName);
                LoadTokenList(selectedChartList);
            }
            else if (_selXch < UC.GetBrokerMktCount())
            {

                if (_cboInsIndex == 1)
                {
                    if (_selind == 0 && _selIndName == "All Markets")
                    {
                        selectedChartList = Symbols.Symbols.CashTokens(_mid);
                        LoadTokenList(selectedChartList);
                    }
                    else if (_selIndName == "Underlying FnO Scrips")
                    {
                        selectedChartList = Symbols.Symbols.CashInFO(_mid);
                        LoadTokenList(selectedChartList);
                    }
                    else
                    {
                        selectedChartList = Symbols.SIMap.MappedTokensList(_mid, _selIndName);
                        LoadTokenList(selectedChartList);
                    }
                }
                else
                {
                    selectedChartList=Symbols.Symbols.GetInstrumentTokens(_selXchname, _cboInsIndex);                                           
                    LoadTokenList(selectedChartList);
                }
            }
            else if (_selXch >= UC.GetBrokerMktCount())
            {
                selectedChartList = WList.GetWLItems(_selIndName);
                LoadTokenList(selectedChartList);
            }
            
            if (!AreListsEqual<int>(_subscribeList, selectedChartList))
            {
                if (_subscribeList.Count > 0)
                {
                    BList.RemoveTradeFnOToken(_subscribeList);
                    _subscribeList.Clear();
                }
                _subscribeList.AddRange(selectedChartList);
                Data.DataParseSnap.AddOnDemandFnOTokens(_subscribeList);

            }

            RboCheckChanged(false);
            TrendProcess.Tsindices = _selind;
            _oldselInd = _selind;
            _oldselXch = _selXch;
           
        }

        bool AreListsEqual<T>(List<T> list1, List<T> list2)
        {
            if (list1.Count != list2.Count) return false;
            for (int i = 0; i < list1.Count; i++)
            {
                if (!EqualityComparer<T>.Default.Equals(list1[i], list2[i])) return false;
            }

            return true;
        }

        private void LoadTokenList(List<int> indextok)
        {

            _toks.Clear();
            if (indextok == null || indextok.Count <= 0) { return; }
            _toks.AddRange(indextok);
            _isMsg = true;
        }


        #endregion
        private static string _oldidxname = "";
    }
}
