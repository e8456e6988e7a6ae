/*
 * Shows one instrument's movement per chosen interval in a virtual grid, with that instrument's
 * day figures in a strip of labels beneath it. The constructors build the layout, grid and
 * toolbars and subscribe to two events. Given a token, they then start the movement process and
 * fill the caption and labels. The grid is given only a row count, and tbl_PaintCell pulls each
 * cell from the SymbolMovement object when asked, showing the last stored entry first. Picking
 * another symbol or interval restarts that process. The UpdateSymbolMovement event refreshes the
 * row count, UpdateSTS refreshes the labels, and both subscriptions and the process end when the
 * handle is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;
using System.Windows.Forms;
using SDlg;
using AppLogs;
using Core.Table;
using Strings;
using Symbols;
using Images;

namespace Prog
{
    /// <summary>
    /// This window shows an instrument's movement per interval in a virtual grid, with day totals
    /// for the instrument below it.
    /// </summary>
    public class SymMovement : WndFrame
    {
        /// <summary>
        /// Holds the entry being painted or exported. tbl_PaintCell and OnCopyExcel both overwrite
        /// it on every row, so its value means nothing between calls.
        /// </summary>
        private SymbolMovementData _data;
        /// <summary>
        /// Source of the movement entries. The grid reads it through Count and MovementData and the
        /// export through Symdata, while StartProcess and StopProcess bracket each symbol or
        /// interval.
        /// </summary>
        private SymbolMovement _obj;
        /// <summary>
        /// Cached entry count that drives Tbl.RowCount and the reversed index in tbl_PaintCell.
        /// LoadData, ChangeSymbolOrTime and UpdateSymbolMovement refresh it, so a stale value lasts
        /// only until the next of these.
        /// </summary>
        private int _rCount;
        /// <summary>
        /// The grid is given only a row count and asks tbl_PaintCell for the text of each cell it
        /// draws.
        /// </summary>
        public Table Tbl;
        /// <summary>
        /// Interval picker. Its selected item, converted to a string, is what StartProcess
        /// receives.
        /// </summary>
        private ToolStripComboBox _tc;
        /// <summary>
        /// Column manager from TableManagers.Get(). OnCopyExcel reads its ColumnsList for the
        /// export's headers and column order.
        /// </summary>
        public TableManager Tm;
        /// <summary>
        /// Instrument token. The data process, SetCaption and SetLableValues all read it, and
        /// UpdateSTS compares incoming tokens against it, so it must be set before LoadData runs.
        /// </summary>
        public int Token;
        /// <summary>
        /// Readonly, so only a constructor can set it. The parameterless constructor leaves it
        /// false. InitTable copies it into Tbl.FillLastColumn, so it must be assigned before
        /// InitTable.
        /// </summary>
        private readonly bool _colfill;
        private System.ComponentModel.IContainer components;
        private CTableLayoutPanel tableLayoutPanel1;
        private CLabel lblOpen;
        private CLabel lblClose;
        private CLabel lblHigh;
        private CLabel lblLow;
        private CLabel lblLTPrice;
        private CLabel lblTVol;
        private CLabel lblAvgPrice;
        private CLabel lblTValue;
        private CLabel lblVOpen;
        private CLabel lblVClose;
        private CLabel lblVTVal;
        private CLabel lblVTotVol;
        private CLabel lblVAvgPrice;
        private CLabel lblVLTPrice;
        private CLabel lblVHigh;
        private CLabel lblVLow;
        private SplitContainer splitContainer1;
        private CPanel panel1;
        /// <summary>
        /// The column IDs here must match the case labels in tbl_PaintCell and OnCopyExcel. A
        /// column without a matching case stays blank and is left out of export rows.
        /// </summary>
        private readonly TableColumn[] _col = new[]
        {
            new TableColumn("SYMBOL_TIME", 90, 0, true, false, "SYMBOL_TIME"),
            new TableColumn("SYMBOL_OPEN", 70, 1, true, true, "SYMBOL_OPEN"),
            new TableColumn("SYMBOL_HIGH", 70, 2, true, true, "SYMBOL_HIGH"),
            new TableColumn("SYMBOL_LOW", 70, 3, true, true, "SYMBOL_LOW"),
            new TableColumn("CLOSE", 70, 4, true, true, "CLOSE"),
            new TableColumn("SYMBOL_CLOP", 50, 5, true, true, "CL_OP"),
            new TableColumn("SYMBOL_CHANGEPC", 50, 6, true, true, "SYMMOVCHGPER"),
            new TableColumn("SYMBOL_ATOTVOL", 65, 7, true, true, "SYMBOL_ATOTVOL"),
            new TableColumn("SYMBOL_ATOTVOLCHGPC", 95, 8, true, true, "SYMBOL_ATOTVOLCHGPC"),
            new TableColumn("SYMBOL_ATOTVAL", 100, 9, true, true, "SYMBOL_ATOTVAL"),
            new TableColumn("SYMBOL_APRICE", 85, 10, true, true, "SYMBOL_APRICE"),
            new TableColumn("SYMBOL_APRICECHGPC", 105, 11, true, true, "SYMBOL_APRICECHGPC"),
            new TableColumn("SYMBOL_OI", 90, 12, true, true, "SYMBOL_OI"),
            new TableColumn("SYMBOL_CHANGEOI", 90, 13, true, true, "SYMBOL_CHANGEOI"),
            new TableColumn("SYMBOL_CHANGEOICHGPC", 90, 14, true, true, "SYMBOL_CHANGEOICHGPC"),
        };

        /// <summary>
        /// This constructor loads no data and sets no labels, and Token stays 0.
        /// </summary>
        public SymMovement()
        {
            InitializeComponent();
            InitTable();
            InitProcess();
            // Without a token the caption is only the localized title, with the same leading space
            // SetCaption uses.
            CaptionText = " " + Strings.Strings.Get("SYMBOLMOVEMENT");
        }
        /// <summary>
        /// Same as the two-argument form with the last column not stretched.
        /// </summary>
        public SymMovement(int tok)
        {
            _colfill = false;
            Token = tok;
            InitializeComponent();
            InitTable();
            InitProcess();
            LoadData();
            SetCaption();
            SetLableValues();
        }

        /// <summary>
        /// The fields are assigned first because InitTable reads _colfill and the last three calls
        /// read Token. LoadData must follow InitTable, since it uses _tc and _obj, which InitTable
        /// creates.
        /// </summary>
        public SymMovement(int tok, bool colfill)
        {
            _colfill = colfill;
            Token = tok;
            InitializeComponent();
            InitTable();
            InitProcess();
            LoadData();
            SetCaption();
            SetLableValues();
        }

        /// <summary>
        /// Adds the grid to panel1, so InitializeComponent must already have run. It then adds the
        /// three toolbar groups and finally creates the data object.
        /// </summary>
        private void InitTable()
        {
            Tm = TableManagers.Get();
            Tbl = new Table(Tm, _col) {IsDragDropEnable = true};
            Tbl.FillLastColumn = _colfill;
            panel1.Controls.Add(Tbl.Grid);
            AddToolBarItems(MkToolBarExcel());
            AddToolBarItems(MkToolBarRight());
            // This builds the interval combo box (_tc), which LoadData and ChangeSymbolOrTime
            // read.
            AddToolBarItems(MkToolBarLeft(), ToolStripItemAlignment.Right);

            _obj = new SymbolMovement();
        }

        /// <summary>
        /// Hooks the paint callback and two named events. OnHandleDestroyed removes exactly these
        /// two event subscriptions, so any event added here needs a matching removal there.
        /// </summary>
        private void InitProcess()
        {
            Tbl.PaintCell += tbl_PaintCell;
            EventManager.Add("UpdateSymbolMovement", UpdateSymbolMovement);
            EventManager.Add("UpdateSTS", UpdateSTS);
            Logs.WriteFeatureCount("SYMBOLMOVEMENT");
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            // With no rows loaded, cells are left unpainted.
            if (_rCount <= 0) return;
            // Grid rows are drawn in reverse of the stored order. Row 0 shows the last entry, so
            // with 5 entries row 0 reads MovementData(4) and row 4 reads MovementData(0).
            _data = _obj.MovementData(_rCount - 1 - e.Row);
            // A null entry leaves the cell with no value and no color from this method.
            if (_data == null) return;
            // An ID without a case sets no value in this call, but it can still reach the color
            // check below.
            switch (e.ID)
            {
                case "SYMBOL_TIME":
                    e.CellValue = _data.Time;
                    break;
                case "SYMBOL_OPEN":
                    e.CellValue = _data.Open;
                    break;
                case "SYMBOL_LOW":
                    e.CellValue = _data.Low;
                    break;
                case "SYMBOL_HIGH":
                    e.CellValue = _data.High;
                    break;
                case "CLOSE":
                    e.CellValue = _data.Close;
                    break;
                case "SYMBOL_CLOP":
                    e.CellValue = _data.Opcl;
                    break;
                case "SYMBOL_ATOTVOL":
                    e.CellValue = _data.TVol;
                    break;
                case "SYMBOL_ATOTVAL":
                    e.CellValue = _data.TVal;
                    break;
                case "SYMBOL_APRICE":
                    e.CellValue = _data.AvgPrice;
                    break;
                case "SYMBOL_OI":
                    e.CellValue = _data.Openint;
                    break;
                case "SYMBOL_CHANGEOI":
                    e.CellValue = _data.OpenintChg;
                    break;
                case "SYMBOL_CHANGEPCOI":
                    e.CellValue = _data.OpenintChgPC;
                    break;
                case "SYMBOL_CHANGEPC":
                    e.CellValue = _data.ChgPC;
                    break;
                case "SYMBOL_ATOTVOLCHGPC":
                    e.CellValue = _data.ChgAQty;
                    break;
                case "SYMBOL_ATOTVALCHGPC":
                    e.CellValue = _data.ChgAValue;
                    break;
                case "SYMBOL_APRICECHGPC":
                    e.CellValue = _data.ChgAPrice;
                    break;
                case "SYMBOL_CHANGEOICHGPC":
                    e.CellValue = _data.ChgOIChg;
                    break;
            }
            // These are prefix matches, so SYMBOL_CHANGEOICHGPC is colored as well. The cell value
            // must already be set by the switch above.
            if (e.ID.StartsWith("SYMBOL_CLOP") ||
                e.ID.StartsWith("SYMBOL_CHANGEOI") ||
                e.ID.StartsWith("SYMBOL_CHANGEPC") ||
                e.ID.StartsWith("SYMBOL_CHANGEPCOI"))
            {
                // For example, "-1.25" gets the down color, "2.10" the up color, and "0.00" or
                // "NA" neither.
                if (e.CellValue.StartsWith("-"))
                {
                    e.TextColor = TableDefaults.ChangeDownColor;
                }
                else
                {
                    // Values starting with "0.00" or "NA" keep the default color. Anything else
                    // that is not negative gets the up color.
                    if (!e.CellValue.StartsWith("0.00") && !e.CellValue.StartsWith("NA"))
                        e.TextColor = TableDefaults.ChangeUpColor;
                }
            }
        }

        /// <summary>
        /// The event may be raised on a non-UI thread. Row count and repaint are marshalled onto
        /// the control's thread.
        /// </summary>
        private void UpdateSymbolMovement(object ob)
        {
            // Both branches do the same three steps, and the Invoke branch returns so the work is
            // not done twice. Invoke blocks the raising thread until the UI thread has run the
            // delegate.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                    {
                        _rCount = _obj.Count();
                        Tbl.RowCount = _rCount;
                        Tbl.InvalidateTable();
                    }
                    ));
                return;
            }
            _rCount = _obj.Count();
            Tbl.RowCount = _rCount;
            Tbl.InvalidateTable();
        }


        /// <summary>
        /// Starts the data process for the initial Token and interval. With no entries it returns
        /// before touching the grid, so the grid keeps its initial row count.
        /// </summary>
        private void LoadData()
        {
            // This needs _tc and _obj, which are both created in InitTable, so InitTable must run
            // first.
            _obj.StartProcess(Token, _tc.SelectedItem.ToString());
            _rCount = _obj.Count();
            if (_rCount <= 0) return;
            Tbl.RowCount = _rCount;
            Tbl.InvalidateTable();
        }

        private void ChangeSymbolOrTime()
        {
            // The running process is stopped before restarting with the current Token and the
            // selected interval.
            _obj.StopProcess();
            _obj.StartProcess(Token, _tc.SelectedItem.ToString());
            _rCount = _obj.Count();
            // Unlike LoadData, an empty result sets the row count to 0. Otherwise rows from the
            // previous symbol or interval would stay in the grid.
            if (_rCount <= 0)
            {
                Tbl.RowCount = 0;
                Tbl.InvalidateTable();
                return;
            }
            Tbl.RowCount = _rCount;
            Tbl.InvalidateTable();
        }


        /// <summary>
        /// Cancelling the dialog leaves everything unchanged. On OK, Token is replaced first
        /// because the restart, the labels and the caption all read it.
        /// </summary>
        private void SelectSymbol(object sender, EventArgs e)
        {

            var dlg = SymbolsSelectionDialog.Instance(true);
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            Token = dlg.Token;
            ChangeSymbolOrTime();
            SetLableValues();
            SetCaption();

        }

        /// <summary>
        /// Every interval change restarts the process for the current Token, with no check that the
        /// value actually differs.
        /// </summary>
        private void tc_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeSymbolOrTime();
        }

        /// <summary>
        /// Adds the symbol picker button. Its click opens the selection dialog in SelectSymbol.
        /// </summary>
        private ToolStripItem[] MkToolBarRight()
        {
            var lbl = new CToolButton("PICKER", "SYMBOLSELECTOR", NullEventSource.Source);
            lbl.Click += SelectSymbol;
            return new ToolStripItem[] { lbl };
        }

        /// <summary>
        /// Returns the interval combo box followed by its caption label. InitTable adds both with
        /// right alignment.
        /// </summary>
        private ToolStripItem[] MkToolBarLeft()
        {
            var items = new List<ToolStripItem>();
            _tc = new ToolStripComboBox("Frequency")
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                AutoSize = false,
                Width = 40,
                Height = 2
            };
            // Items are ints, and StartProcess gets their string form, so choosing 15 passes "15".
            _tc.Items.Add(1);
            _tc.Items.Add(5);
            _tc.Items.Add(10);
            _tc.Items.Add(15);
            _tc.Items.Add(30);
            _tc.Items.Add(60);
            // The default of 5 is selected before the change handler is attached. Otherwise it
            // would call ChangeSymbolOrTime while _obj is still null, since _obj is created only
            // after the toolbars are built.
            _tc.SelectedIndex = 1;
            _tc.SelectedIndexChanged += tc_SelectedIndexChanged;
            items.Add(_tc);
            var lbl = new ToolStripLabel("Frequency");
            items.Add(lbl);
            return items.ToArray();
        }

        /// <summary>
        /// Only the Excel button is returned and added to the window's toolbar.
        /// </summary>
        private ToolStripItem[] MkToolBarExcel()
        {
            var excelbutton = new ToolStripButton(Images.Images.Get("COPYTOEXCEL")) { ToolTipText = Strings.Strings.Get("COPYTOEXCEL") };
            var toolstrip2 = new ToolStrip();
            excelbutton.Click += OnCopyExcel;
            toolstrip2.Items.Add(excelbutton);
            toolstrip2.BackColor = System.Drawing.Color.Transparent;
            toolstrip2.GripStyle = ToolStripGripStyle.Hidden;
            toolstrip2.Cursor = Cursors.Hand;
            return new ToolStripItem[] { excelbutton };
        }

        /// <summary>
        /// Exports the movement entries to a tab-separated file the user names. A failed
        /// COPYTOEXCEL feature check, a cancelled dialog or a blank name ends it without a message.
        /// </summary>
        private void OnCopyExcel(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("COPYTOEXCEL")) return;
            // Both filter choices get the same tab-separated content.
            var saveFileDialog1 = new SaveFileDialog { AddExtension = true, Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt" };
            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
            var st = saveFileDialog1.FileName;
            // A name made only of whitespace is rejected as well.
            if(st.Trim() == "") return;
            var str = new System.Text.StringBuilder();
            // The loop walks this list directly, but it also checks _rCount, the count cached at
            // the last refresh.
            var list = _obj.Symdata;

            // The header and every row follow Tm.ColumnsList in its current order, so a reordered
            // grid exports in that order. Each field ends with a tab, including the last one.
            var head = Tm.ColumnsList.Aggregate("", (current, t) => current + (t.HeaderText + "\t"));

            for (var j = 0; j < list.Count; j++)
            {
                // An empty movement set, or a null entry anywhere in the list, abandons the export
                // without writing a file.
                if (_rCount <= 0) return;
                // Rows are written in the same reversed order as the grid, so the file matches
                // what is on screen.
                _data = list[list.Count - 1 - j];
                if (_data == null) return;
                
                foreach (var tbtr in Tm.ColumnsList.Select(t2 => t2.ID))
                {
                    switch (tbtr)
                    {
                        case "SYMBOL_TIME":
                            str.Append(_data.Time + "\t");
                            break;
                        case "SYMBOL_OPEN":
                            str.Append(_data.Open + "\t");
                            break;
                        case "SYMBOL_LOW":
                            str.Append(_data.Low + "\t");
                            break;
                        case "SYMBOL_HIGH":
                            str.Append(_data.High + "\t");
                            break;
                        case "CLOSE":
                            str.Append(_data.Close + "\t");
                            break;
                        case "SYMBOL_CLOP":
                            str.Append(_data.Opcl + "\t");
                            break;
                        case "SYMBOL_ATOTVOL":
                            str.Append(_data.TVol + "\t");
                            break;
                        case "SYMBOL_ATOTVAL":
                            str.Append(_data.TVal + "\t");
                            break;
                        case "SYMBOL_APRICE":
                            str.Append(_data.AvgPrice + "\t");
                            break;
                        case "SYMBOL_OI":
                            str.Append(_data.Openint + "\t");
                            break;
                        case "SYMBOL_CHANGEOI":
                            str.Append(_data.OpenintChg + "\t");
                            break;
                        case "SYMBOL_CHANGEPCOI":
                            str.Append(_data.OpenintChgPC + "\t");
                            break;
                        case "SYMBOL_CHANGEPC":
                            str.Append(_data.ChgPC + "\t");
                            break;
                        case "SYMBOL_ATOTVOLCHGPC":
                            str.Append(_data.ChgAQty + "\t");
                            break;
                        case "SYMBOL_ATOTVALCHGPC":
                            str.Append(_data.ChgAValue + "\t");
                            break;
                        case "SYMBOL_APRICECHGPC":
                            str.Append(_data.ChgAPrice + "\t");
                            break;
                        case "SYMBOL_CHANGEOICHGPC":
                            str.Append(_data.ChgOIChg + "\t"); 
                            break;
                    }
                }
                // Each row ends with CRLF. With two columns, a row reads value, tab, value, tab,
                // CRLF.
                str.Append("\r\n");
            }
            // The header line goes first with its own CRLF, followed by the rows in grid order.
            var dstr = head + "\r\n" + str;
            try
            {
                // FileMode.Create overwrites any existing file. The text is written as UTF-16 with
                // a byte order mark. Write errors are shown to the user in a message box.
                using (var file = new System.IO.StreamWriter(new System.IO.FileStream(st, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite), System.Text.Encoding.Unicode)) 
                    file.Write(dstr);
            }
            catch (Exception ex)
            {
                // The exception text is shown under the localized COPYTOEXCEL title, and no file
                // content is retried.
                MessageBox.Show(ex.Message, Strings.Strings.Get("COPYTOEXCEL"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SetCaption()
        {
            // For series "XX" the caption uses the symbol name instead of the ticker.
            var tsymbol = (Symbols.Symbols.Series(Token) == "XX") ? Symbols.Symbols.Name(Token) : Symbols.Symbols.Ticker(Token);
            // For a token in market "M" with ticker "ABC", the caption becomes the localized title
            // followed by " - M.ABC".
            var msg = Strings.Strings.Get("SYMBOLMOVEMENT") + " - " + Symbols.Symbols.MarketName(Token) + "." + tsymbol;
            CaptionText = " " + msg;
        }

        private void UpdateSTS(object obj)
        {
            // A payload that does not parse yields 0, which the check below rejects. Only updates
            // for the shown Token refresh the labels.
            int.TryParse(obj.ToString(), out int token);
            if (Token != token || token <= 0) return;
            if (InvokeRequired)
            {
                // The labels are rewritten on the UI thread. The token check above runs on the
                // raising thread.
                Invoke(new MethodInvoker(() => { SetLableValues(); }));
                return;
            }
            SetLableValues();
        }

        /// <summary>
        /// Reads each day figure for the current Token from Data.Symbol by field name. The
        /// constructors, SelectSymbol and UpdateSTS call it, and each call rewrites every value
        /// label.
        /// </summary>
        private void SetLableValues()
        {
            lblVOpen.Text = Data.Symbol.Value(Token, "SYMBOL_OPEN");
            lblVClose.Text = Data.Symbol.Value(Token, "SYMBOL_CLOSE");
            lblVHigh.Text = Data.Symbol.Value(Token, "SYMBOL_HIGH");
            // High and low always use fixed green and red backgrounds, whatever the value.
            lblVHigh.BackColor = System.Drawing.Color.FromArgb(0, 221, 00);
            lblVLow.Text = Data.Symbol.Value(Token, "SYMBOL_LOW");
            lblVLow.BackColor = System.Drawing.Color.FromArgb(255, 62, 62);
            var ltprice = Data.Symbol.Value(Token, "SYMBOL_TPRICE");
            var tick = Data.Symbol.Value(Token, "SYMBOL_TICK");
            switch (tick)
            {
                // A "+" or "-" tick adds an arrow and color to the last traded price. Any other
                // tick shows the plain price in black.
                case "+":
                    lblVLTPrice.Text = @"▲ " + ltprice;
                    lblVLTPrice.ForeColor = System.Drawing.Color.Green;
                    break;
                case "-":
                    lblVLTPrice.Text = @"▼ " + ltprice;
                    lblVLTPrice.ForeColor = System.Drawing.Color.Red;
                    break;
                default:
                    lblVLTPrice.ForeColor = System.Drawing.Color.Black;
                    // Reads SYMBOL_TPRICE again instead of reusing ltprice.
                    lblVLTPrice.Text = Data.Symbol.Value(Token, "SYMBOL_TPRICE");
                    break;
            }
            // The backgrounds for price and volume come from TableDefaults, unlike the fixed
            // colors used for high and low.
            lblVLTPrice.BackColor = TableDefaults.PriceDark;
            lblVTotVol.Text = Data.Symbol.Value(Token, "SYMBOL_TOTVOL");
            lblVTotVol.BackColor = TableDefaults.VolumeDark;
            lblVTotVol.ForeColor = System.Drawing.Color.Blue;
            lblVAvgPrice.Text = Data.Symbol.Value(Token, "SYMBOL_AVG");
            // Total value is volume times average price. For example, 1200 × 45.5 = 54600, shown
            // as "54,600" with grouping from the current culture. A value that does not parse
            // counts as 0.
            double.TryParse(Data.Symbol.Value(Token, "SYMBOL_TOTVOL"), out double qty);
            double.TryParse(Data.Symbol.Value(Token, "SYMBOL_AVG"), out double apq);
            lblVTVal.Text = (qty * apq).ToString("n0");
        }

        /// <summary>
        /// This stops the data process and unsubscribes while the handle still exists. After this
        /// point, Invoke from a late event would fail.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            _obj.StopProcess();
            EventManager.Remove("UpdateSymbolMovement", UpdateSymbolMovement);
            EventManager.Remove("UpdateSTS", UpdateSTS);
            base.OnHandleDestroyed(e);
        }
        /// <summary>
        /// Releases the designer container if one exists, then passes to the base class. The data
        /// process is stopped earlier, in OnHandleDestroyed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. A horizontal split puts panel1, the grid's host, above an 8-column,
        /// 2-row label table. Panel2 is fixed, so resizing the window changes only the grid's
        /// height. Caption labels sit in even columns and value labels in the odd column to their
        /// right.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.lblVTVal = new Core.CLabel();
            this.lblVTotVol = new Core.CLabel();
            this.lblVAvgPrice = new Core.CLabel();
            this.lblVLTPrice = new Core.CLabel();
            this.lblVHigh = new Core.CLabel();
            this.lblOpen = new Core.CLabel();
            this.lblClose = new Core.CLabel();
            this.lblHigh = new Core.CLabel();
            this.lblLow = new Core.CLabel();
            this.lblLTPrice = new Core.CLabel();
            this.lblTVol = new Core.CLabel();
            this.lblAvgPrice = new Core.CLabel();
            this.lblTValue = new Core.CLabel();
            this.lblVOpen = new Core.CLabel();
            this.lblVClose = new Core.CLabel();
            this.lblVLow = new Core.CLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new Core.CPanel();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(623, 30);
            // 
            // TableContainer
            // 
            this.TableContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TableContainer.Controls.Add(this.splitContainer1);
            this.TableContainer.Location = new System.Drawing.Point(0, 30);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(623, 212);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Outset;
            this.tableLayoutPanel1.ColumnCount = 8;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.lblVTVal, 7, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblVTotVol, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblVAvgPrice, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblVLTPrice, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblVHigh, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblOpen, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblClose, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblHigh, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblLow, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblLTPrice, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblTVol, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblAvgPrice, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblTValue, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblVOpen, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblVClose, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblVLow, 3, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(617, 45);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblVTVal
            // 
            this.lblVTVal.AutoSize = true;
            this.lblVTVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVTVal.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVTVal.Location = new System.Drawing.Point(518, 23);
            this.lblVTVal.Margin = new System.Windows.Forms.Padding(0);
            this.lblVTVal.Name = "lblVTVal";
            this.lblVTVal.Size = new System.Drawing.Size(97, 20);
            this.lblVTVal.TabIndex = 15;
            this.lblVTVal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVTotVol
            // 
            this.lblVTotVol.AutoSize = true;
            this.lblVTotVol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVTotVol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVTotVol.Location = new System.Drawing.Point(360, 23);
            this.lblVTotVol.Margin = new System.Windows.Forms.Padding(0);
            this.lblVTotVol.Name = "lblVTotVol";
            this.lblVTotVol.Size = new System.Drawing.Size(94, 20);
            this.lblVTotVol.TabIndex = 14;
            this.lblVTotVol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVAvgPrice
            // 
            this.lblVAvgPrice.AutoSize = true;
            this.lblVAvgPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVAvgPrice.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVAvgPrice.Location = new System.Drawing.Point(518, 2);
            this.lblVAvgPrice.Margin = new System.Windows.Forms.Padding(0);
            this.lblVAvgPrice.Name = "lblVAvgPrice";
            this.lblVAvgPrice.Size = new System.Drawing.Size(97, 19);
            this.lblVAvgPrice.TabIndex = 13;
            this.lblVAvgPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVLTPrice
            // 
            this.lblVLTPrice.AutoSize = true;
            this.lblVLTPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVLTPrice.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVLTPrice.Location = new System.Drawing.Point(360, 2);
            this.lblVLTPrice.Margin = new System.Windows.Forms.Padding(0);
            this.lblVLTPrice.Name = "lblVLTPrice";
            this.lblVLTPrice.Size = new System.Drawing.Size(94, 19);
            this.lblVLTPrice.TabIndex = 12;
            this.lblVLTPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVHigh
            // 
            this.lblVHigh.AutoSize = true;
            this.lblVHigh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVHigh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVHigh.Location = new System.Drawing.Point(202, 2);
            this.lblVHigh.Margin = new System.Windows.Forms.Padding(0);
            this.lblVHigh.Name = "lblVHigh";
            this.lblVHigh.Size = new System.Drawing.Size(94, 19);
            this.lblVHigh.TabIndex = 10;
            this.lblVHigh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOpen
            // 
            this.lblOpen.AutoSize = true;
            this.lblOpen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOpen.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpen.Location = new System.Drawing.Point(2, 2);
            this.lblOpen.Margin = new System.Windows.Forms.Padding(0);
            this.lblOpen.Name = "lblOpen";
            this.lblOpen.Size = new System.Drawing.Size(50, 19);
            this.lblOpen.TabIndex = 0;
            this.lblOpen.Text = "Open";
            this.lblOpen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblClose
            // 
            this.lblClose.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblClose.AutoSize = true;
            this.lblClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClose.Location = new System.Drawing.Point(13, 26);
            this.lblClose.Margin = new System.Windows.Forms.Padding(0);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(39, 14);
            this.lblClose.TabIndex = 1;
            this.lblClose.Text = "Close";
            this.lblClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblHigh
            // 
            this.lblHigh.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblHigh.AutoSize = true;
            this.lblHigh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHigh.Location = new System.Drawing.Point(169, 4);
            this.lblHigh.Margin = new System.Windows.Forms.Padding(0);
            this.lblHigh.Name = "lblHigh";
            this.lblHigh.Size = new System.Drawing.Size(31, 14);
            this.lblHigh.TabIndex = 2;
            this.lblHigh.Text = "High";
            // 
            // lblLow
            // 
            this.lblLow.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblLow.AutoSize = true;
            this.lblLow.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLow.Location = new System.Drawing.Point(169, 26);
            this.lblLow.Margin = new System.Windows.Forms.Padding(0);
            this.lblLow.Name = "lblLow";
            this.lblLow.Size = new System.Drawing.Size(31, 14);
            this.lblLow.TabIndex = 3;
            this.lblLow.Text = "Low";
            // 
            // lblLTPrice
            // 
            this.lblLTPrice.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblLTPrice.AutoSize = true;
            this.lblLTPrice.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLTPrice.Location = new System.Drawing.Point(304, 4);
            this.lblLTPrice.Margin = new System.Windows.Forms.Padding(0);
            this.lblLTPrice.Name = "lblLTPrice";
            this.lblLTPrice.Size = new System.Drawing.Size(54, 14);
            this.lblLTPrice.TabIndex = 4;
            this.lblLTPrice.Text = "L.T.Price";
            // 
            // lblTVol
            // 
            this.lblTVol.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblTVol.AutoSize = true;
            this.lblTVol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTVol.Location = new System.Drawing.Point(300, 26);
            this.lblTVol.Margin = new System.Windows.Forms.Padding(0);
            this.lblTVol.Name = "lblTVol";
            this.lblTVol.Size = new System.Drawing.Size(58, 14);
            this.lblTVol.TabIndex = 5;
            this.lblTVol.Text = "T.Volume";
            // 
            // lblAvgPrice
            // 
            this.lblAvgPrice.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblAvgPrice.AutoSize = true;
            this.lblAvgPrice.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvgPrice.Location = new System.Drawing.Point(457, 4);
            this.lblAvgPrice.Margin = new System.Windows.Forms.Padding(0);
            this.lblAvgPrice.Name = "lblAvgPrice";
            this.lblAvgPrice.Size = new System.Drawing.Size(59, 14);
            this.lblAvgPrice.TabIndex = 6;
            this.lblAvgPrice.Text = "Avg.Price";
            // 
            // lblTValue
            // 
            this.lblTValue.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblTValue.AutoSize = true;
            this.lblTValue.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTValue.Location = new System.Drawing.Point(470, 26);
            this.lblTValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblTValue.Name = "lblTValue";
            this.lblTValue.Size = new System.Drawing.Size(46, 14);
            this.lblTValue.TabIndex = 7;
            this.lblTValue.Text = "T.Value";
            // 
            // lblVOpen
            // 
            this.lblVOpen.AutoSize = true;
            this.lblVOpen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVOpen.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVOpen.Location = new System.Drawing.Point(54, 2);
            this.lblVOpen.Margin = new System.Windows.Forms.Padding(0);
            this.lblVOpen.Name = "lblVOpen";
            this.lblVOpen.Size = new System.Drawing.Size(94, 19);
            this.lblVOpen.TabIndex = 8;
            this.lblVOpen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVClose
            // 
            this.lblVClose.AutoSize = true;
            this.lblVClose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVClose.Location = new System.Drawing.Point(54, 23);
            this.lblVClose.Margin = new System.Windows.Forms.Padding(0);
            this.lblVClose.Name = "lblVClose";
            this.lblVClose.Size = new System.Drawing.Size(94, 20);
            this.lblVClose.TabIndex = 9;
            this.lblVClose.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblVLow
            // 
            this.lblVLow.AutoSize = true;
            this.lblVLow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVLow.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVLow.Location = new System.Drawing.Point(202, 23);
            this.lblVLow.Margin = new System.Windows.Forms.Padding(0);
            this.lblVLow.Name = "lblVLow";
            this.lblVLow.Size = new System.Drawing.Size(94, 20);
            this.lblVLow.TabIndex = 11;
            this.lblVLow.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(2, 2);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Size = new System.Drawing.Size(617, 206);
            this.splitContainer1.SplitterDistance = 157;
            this.splitContainer1.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(617, 157);
            this.panel1.TabIndex = 0;
            // 
            // SymMovement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SymMovement";
            this.Size = new System.Drawing.Size(623, 242);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
