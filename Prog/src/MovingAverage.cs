/*
 * Lists a watch list's symbols with exchange, name, price, tick, change, change percent and 14-,
 * 50-, 100- and 200-day moving averages. The parameterless and single-token constructors pick the
 * list from a combo box filled on load; the list constructor takes tokens directly and hides that
 * picker. _token holds the raw list, and LoadData copies into _ftoken only the tokens the live
 * scanner has data for. _ftoken then maps table rows for painting, selection, double-click,
 * sorting and export. Cells are drawn on demand by tbl_PaintCell, and UpdateSymbol events trigger
 * a repaint on every fourth event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Core;
using Core.Table;
using Controls;
using AppLogs;
using Strings;
using Symbols;
using Data;
using ExData;
using Images;
using WL;

namespace Prog
{
    public class MovingAverage : WndFrame
    {   
        readonly SymCMenu _cMenuSym = new SymCMenu();
        IContainer components;

        /// <summary>
        /// Rows in display order: row i shows _ftoken[i]. LoadData rebuilds it, and sorting
        /// reorders it in place.
        /// </summary>
        private readonly List<Int32> _ftoken = new List<Int32>();

        /// <summary>
        /// Current sort column id and sort order. In SortNumber, a negative order sorts ascending.
        /// </summary>
        private String _sc = "";
        private Int32 _so;

        public Int32 t;
        private Table _tbl1;
        private TableManager _tm1;
        private List<Int32> _token;
        /// <summary>
        /// True only for the list constructor. It decides whether OnLoad fills the combo box and
        /// whether tokens are re-read from a watch-list name.
        /// </summary>
        private readonly bool _iswks;
        /// <summary>
        /// Counts UpdateSymbol events since the last repaint.
        /// </summary>
        private Int32 _count;

        private String _wlName = "";
        /// <summary>
        /// Column IDs are matched as strings in tbl_PaintCell and SortNumber, and passed to
        /// Strings.Get for the export header. Renaming one means changing all three places
        /// together.
        /// </summary>
        private readonly TableColumn[] col = {
            new TableColumn("Exchange", 15,   0, true, false),
            new TableColumn("Name", 150,   1, true, false),
            new TableColumn("SYMBOL_TPRICE", 65,  2, true, true, TableDefaults.PriceLight,TableDefaults.PriceDark),
            new TableColumn("SYMBOL_TICK", 20,  3, true, true),
            new TableColumn("SYMBOL_CHANGE", 65,  4, true, true),
            new TableColumn("SYMBOL_CHANGEPC", 65,  5, true, true), 
            new TableColumn("14DMAVG", 75,  6, true, true),            
            new TableColumn("50DMVG", 75,  7, true, true),
            new TableColumn("100DMVG", 80,  8, true, true), 
            new TableColumn("200DMVG", 65,  9, true, true)
        };

        public MovingAverage()
        {
            InitializeComponent();
            InitTable();
            ToolBarVisible = true;
            CaptionText = Strings.Strings.Get("MOVINGAVERAGE");
        }

        public MovingAverage(Int32 tok)
        {
            t = tok;
            InitializeComponent();
            InitTable();
            ToolBarVisible = true;
            CaptionText = Strings.Strings.Get("MOVINGAVERAGE");
        }

        /// <summary>
        /// Read by InitTable into FillLastColumn; it stays false for the first two constructors.
        /// </summary>
        private readonly Boolean _colfill;

        public MovingAverage(List<Int32> t, String wl, Boolean colfill)
        {
            // Set before InitTable, which copies it into the table's FillLastColumn.
            _colfill = colfill;
            InitializeComponent();

            _iswks = true;
            _token = t;
            _wlName = wl;
            InitTable();
            // The copy-to-Excel button is built only when this feature is accepted; OnCopyExcel
            // checks the feature again when clicked.
            if (FeatureMaster.AcceptedSilent("MATOXL"))
            {
                tableLayoutPanel1.Visible = true;
                pnlImage.Visible = true;
                LoadXL();
            }
        }

        private void InitTable()
        {
            _tm1 = TableManagers.Get(GetType().Name);
            _tbl1 = new Table(_tm1, col);

            _tbl1.IsDragDropEnable = true;
            _tbl1.FillLastColumn = _colfill;
            _tbl1.PaintCell += tbl_PaintCell;
            _tbl1.DoubleClick += tbl_DoubleClick;
            _tbl1.RowSelectionChanged += tbl1_RowSelectionChanged;
            _tbl1.SortColumn += tbl1_SortColumn;
            _tbl1.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            // Paired with the removal in OnHandleDestroyed.
            EventManager.Add("UpdateSymbol", UpdateSymbol);
            panel1.Controls.Add(_tbl1.Grid);
        }

        private void tbl1_SortColumn()
        {
            Sorter sr = new Sorter();
            _sc = _tbl1.SortColumnId;
            // A null sort column id leaves the row order unchanged.
            if (_sc == null)
                return;
            _so = _tbl1.SortOrderColumn;
            // Reorders _ftoken in place with SortNumber as the comparator. The visible rows follow
            // because cells are painted from _ftoken.
            sr.InsertionSort(_ftoken, SortNumber);
        }

        /// <summary>
        /// Comparator for the current sort column. Price and change columns are parsed from their
        /// text with Double.TryParse; text not numeric in the current culture counts as 0. Columns not
        /// listed here leave both values at 0 and compare as equal.
        /// </summary>
        private Int32 SortNumber(Int32 x, Int32 y)
        {
            Double xt = 0, yt = 0;
            String sx = "", sy = "";
            if (_sc == "Name")
            {
                sx = Symbols.Symbols.Name(x);
                sy = Symbols.Symbols.Name(y);
                if (_so < 0)
                    return sx.CompareTo(sy);
                return sy.CompareTo(sx);
            }
            if (_sc == "SYMBOL_TPRICE")
            {
                Double.TryParse(Symbol.Value(x, "SYMBOL_TPRICE"), out xt);
                Double.TryParse(Symbol.Value(y, "SYMBOL_TPRICE"), out yt);
            }
            else if (_sc == "SYMBOL_CHANGE")
            {
                Double.TryParse(Symbol.Value(x, "SYMBOL_CHANGE"), out xt);
                Double.TryParse(Symbol.Value(y, "SYMBOL_CHANGE"), out yt);
            }
            else if (_sc == "SYMBOL_CHANGEPC")
            {
                Double.TryParse(Symbol.Value(x, "SYMBOL_CHANGEPC"), out xt);
                Double.TryParse(Symbol.Value(y, "SYMBOL_CHANGEPC"), out yt);
            }
            else if (_sc == "14DMAVG")
            {
                xt = LiveScannerData.GetMovingAvg(x, 14);
                yt = LiveScannerData.GetMovingAvg(y, 14);
            }
            else if (_sc == "50DMVG")
            {
                xt = LiveScannerData.GetMovingAvg(x, 50);
                yt = LiveScannerData.GetMovingAvg(y, 50);
            }
            else if (_sc == "100DMVG")
            {
                xt = LiveScannerData.GetMovingAvg(x, 100);
                yt = LiveScannerData.GetMovingAvg(y, 100);
            }
            else if (_sc == "200DMVG")
            {
                xt = LiveScannerData.GetMovingAvg(x, 200);
                yt = LiveScannerData.GetMovingAvg(y, 200);
            }
            // Example on the price column with _so = -1: 10.5 against 9 returns 1. With a positive
            // _so the operands swap and the same pair returns -1.
            if (_so < 0)
                return xt.CompareTo(yt);

            return yt.CompareTo(xt);
        }

        private void tbl1_RowSelectionChanged(Int32 rowIndex)
        {
            // Ignores indexes outside _ftoken, including negative ones.
            if (rowIndex < 0 || rowIndex > _ftoken.Count - 1)
                return;

            // The selected token is pushed to the context menu, the table and LoginManager, then
            // broadcast as SymbolChanged.
            _cMenuSym.selectedToken = _ftoken[rowIndex];
            _tbl1.selectedToken = _ftoken[rowIndex];
            LoginManager.LastTokenSelected = _ftoken[rowIndex];
            EventManager.Invoke("SymbolChanged", _cMenuSym.selectedToken);
        }

        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex > _ftoken.Count - 1)
                return;

            Int32 tt = _ftoken[rowIndex];
            _cMenuSym.DoubleClickEvent(tt);
        }

        private void LoadXL()
        {
            ToolStripButton bb;
            // Builds a one-button tool strip inside pnlImage, which the list constructor makes
            // visible before calling this.
            ToolStrip ts = new ToolStrip();
            bb = new ToolStripButton(Images.Images.Get("COPYTOEXCEL"));
            bb.ToolTipText = Strings.Strings.Get("COPYTOEXCEL");
            bb.Click += OnCopyExcel;
            ts.Items.Add(bb);
            ts.BackColor = Color.Transparent;
            ts.GripStyle = ToolStripGripStyle.Hidden;
            ts.Cursor = Cursors.Hand;
            pnlImage.Controls.Add(ts);
        }

        private void OnCopyExcel(Object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("COPYTOEXCEL")) return;
            String fn = "";
            var dlg = new SaveFileDialog
            {
                AddExtension = true,
                Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt"
            };

            if (dlg.ShowDialog() != DialogResult.OK) return;

            fn = dlg.FileName;

            // A blank or whitespace-only file name writes nothing.
            if (fn.Trim() == "") return;

            // One line per row of _ftoken in the current sort order, ending with CRLF. Fields are
            // tab-separated, moving averages have two decimals, and change percent gets a trailing
            // %.
            StringBuilder sb = new StringBuilder();
            for (Int32 i = 0; i < _ftoken.Count; i++)
            {
                Int32 tok = _ftoken[i];
                sb.Append(Symbols.Symbols.MarketName(tok) + "\t" + Symbols.Symbols.Name(tok) + "\t" +
                    Symbol.Value(tok, "SYMBOL_TPRICE") + "\t" + Symbol.Value(tok, "SYMBOL_CHANGE") + "\t" +
                    Symbol.Value(tok, "SYMBOL_CHANGEPC") + "%\t" + LiveScannerData.GetMovingAvg(tok, 14).ToString("F2") + "\t" + LiveScannerData.GetMovingAvg(tok, 50).ToString("F2") + "\t" +
                    LiveScannerData.GetMovingAvg(tok, 100).ToString("F2") + "\t" + LiveScannerData.GetMovingAvg(tok, 200).ToString("F2") + "\r\n");
            }
            String sk = "";
            for (int j = 0; j < col.Length; j++)
            {
                // The header uses each column's localized text and leaves out any column whose
                // text is a single space.
                if (Strings.Strings.Get(col[j].ID) != " ")
                    sk += Strings.Strings.Get(col[j].ID) + "\t";
            }

            String output = sk + "\r\n" + sb;

            try
            {
                // FileMode.Create replaces an existing file, and Encoding.Unicode writes UTF-16
                // little-endian with a byte-order mark. Any exception while writing is shown in a
                // ConfirmBox.
                using (StreamWriter sw = new StreamWriter(new FileStream(fn, FileMode.Create, FileAccess.ReadWrite), Encoding.Unicode))
                {
                    sw.Write(output);
                }
            }
            catch (Exception ex)
            {
                ConfirmBox.Show(ex.Message);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Picker mode fills the combo box. List mode hides the picker and lets panel1 take
            // both rows of tableLayoutPanel2.
            if (_iswks == false)
            {
                LoadWatchList();
            }
            else
            {
                label1.Visible = false;
                cbmarket.Visible = false;
                btnapply.Visible = false;
                tableLayoutPanel1.SetRowSpan(panel1, 2);
            }   
            // btnapply1 loads from the selected or given list, then GetToken re-reads by _wlName
            // in picker mode and calls LoadData again.
            btnapply1(); 
            GetToken();          
            AppLogs.Logs.WriteFeatureCount("MOVINGAVERAGE");
        }

        private void GetToken()
        {
            if (_iswks == false)
            {
                // In list mode the constructor's token list is kept as it is.
                _token = WList.GetWLItems(_wlName);
            }
            LoadData();
        }

        private void btnapply1()
        {
            try
            {

                if (_iswks == false)
                {
                    // With no selection, for example when no watch lists exist, the table is left
                    // untouched.
                    if (cbmarket.SelectedIndex < 0)
                    {
                        return;
                    }
                    String wlname = cbmarket.SelectedItem.ToString();
                    _token = WList.GetWLItems(wlname);
                    _wlName = wlname;
                }
                // SetCaption writes to Parent.Text, so the control needs a parent by now; an
                // exception here is logged by the catch.
                SetCaption();
                _ftoken.Clear();

                // An empty or missing list sets the row count to zero instead of calling LoadData.
                if (_token == null || _token.Count == 0)
                {
                    _tbl1.RowCount = 0;
                    _tbl1.InvalidateTable();
                    return;
                }

                LoadData();
            }
            catch (Exception e)
            {
                Logs.Write(e, "Moving Average");
            }
        }

        private void btnapply_Click(object sender, System.EventArgs e)
        {
            btnapply1();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Unsubscribes so EventManager stops calling into a control whose handle is gone.
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            base.OnHandleDestroyed(e);
        }

        private void UpdateSymbol(Object obj)
        {
            // Invoke runs the body on the UI thread and blocks the caller until it finishes.
            // _count goes 1, 2, 3 on the first three events; the fourth resets it and repaints,
            // giving one repaint per four events.
            Invoke((MethodInvoker)(() =>
            {
                if (_count == 3)
                {
                    _count = 0;
                    _tbl1.InvalidateTable();
                    return;
                }
                _count++;
            }));
        }

        private void cbmarket_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cbmarket.SelectedIndex < 0)
            {
                return;
            }
            // The selected name is trimmed before the list is reloaded.
            _wlName = cbmarket.SelectedItem.ToString().Trim();
            GetToken();
        }

        private void LoadWatchList()
        {
            String[] wlname = WList.GetWL();
            if (wlname == null || wlname.Length == 0)
                return;
            foreach (String s in wlname)
                cbmarket.Items.Add(s);
            // Reselects the current _wlName if the combo holds it; otherwise the first watch list
            // is chosen.
            if (cbmarket.Items.Contains(_wlName))
            {
                cbmarket.SelectedItem = _wlName;
                return;
            }
            cbmarket.SelectedIndex = 0;
        }

        private void LoadData()
        {
            // Filtering keeps the input order and any duplicates; tokens without live scanner data
            // get no row.
            _ftoken.Clear();
            SetCaption();
            if (_token == null)
                return;

            for (int e = 0; e < _token.Count; e++)
            {
                if (LiveScannerData.IsTokenAvailable(_token[e]) == false)
                    continue;

                _ftoken.Add(_token[e]);
            }
            _tbl1.RowCount = _ftoken.Count;
            _tbl1.InvalidateTable();                
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            if (_ftoken == null || _ftoken.Count <= 0)
                return;

            // The table may ask for a row index past the end of _ftoken; such cells are skipped.
            if (e.Row >= _ftoken.Count)
                return;

            Int32 tok = _ftoken[e.Row];
            // Tokens with no live scanner items leave the cell unset.
            if (LiveScannerData.GetLSItems(tok) == null)
                return;

            String val = "";
            if (e.ID == "Exchange")
                val = Symbols.Symbols.MarketName(tok);
            else if (e.ID == "Name")
                val = Symbols.Symbols.Name(tok);
            else if (e.ID == "SYMBOL_TPRICE")
            {
                val = Symbol.Value(tok, e.ID);
            }
            else if (e.ID == "SYMBOL_TICK")
                val = Symbol.Value(tok, e.ID);
            else if (e.ID == "SYMBOL_CHANGE")
                val = Symbol.Value(tok, e.ID);
            else if (e.ID == "SYMBOL_CHANGEPC")
                val = Symbol.Value(tok, e.ID);
            else if (e.ID == "14DMAVG")
                val = LiveScannerData.GetMovingAvg(tok, 14).ToString("F2");
            else if (e.ID == "50DMVG")
                val = LiveScannerData.GetMovingAvg(tok, 50).ToString("F2");
            else if (e.ID == "100DMVG")
                val = LiveScannerData.GetMovingAvg(tok, 100).ToString("F2");
            else if (e.ID == "200DMVG")
                val = LiveScannerData.GetMovingAvg(tok, 200).ToString("F2");

            // Matches both SYMBOL_CHANGE and SYMBOL_CHANGEPC. For example, "-1.25" gets the down
            // colour, "0.00" or "NA" keeps the default, and "2.10" gets the up colour.
            if (e.ID.StartsWith("SYMBOL_CHANGE"))
            {
                if (val.StartsWith("-"))
                    e.TextColor = TableDefaults.ChangeDownColor;
                else if (val.StartsWith("0.00") || val.StartsWith("NA"))
                { }
                else
                    e.TextColor = TableDefaults.ChangeUpColor;
            }
            e.CellValue = val;
        }

        private void SetCaption()
        {
            // The caption goes on the parent control, combining the localized title with the
            // current watch-list name.
            Parent.Text = Strings.Strings.Get("MOVINGAVERAGE") + " [WatchList - " + _wlName + "]";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.tableLayoutPanel2 = new Core.CTableLayoutPanel();
            this.cbmarket = new System.Windows.Forms.ComboBox();
            this.label1 = new Core.CLabel();
            this.panel1 = new Core.CPanel();
            this.btnapply = new System.Windows.Forms.Button();
            this.pnlImage = new Core.CPanel();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(517, 30);
            // 
            // TableContainer
            // 
            this.TableContainer.Controls.Add(this.pnlImage);
            this.TableContainer.Controls.Add(this.tableLayoutPanel2);
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Location = new System.Drawing.Point(0, 30);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(517, 276);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(513, 24);
            this.tableLayoutPanel1.TabIndex = 0;
            this.tableLayoutPanel1.Visible = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 302F));
            this.tableLayoutPanel2.Controls.Add(this.cbmarket, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnapply, 2, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(2, 26);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(513, 248);
            this.tableLayoutPanel2.TabIndex = 4;
            // 
            // cbmarket
            // 
            this.cbmarket.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbmarket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbmarket.FormattingEnabled = true;
            this.cbmarket.Location = new System.Drawing.Point(108, 222);
            this.cbmarket.Margin = new System.Windows.Forms.Padding(0);
            this.cbmarket.Name = "cbmarket";
            this.cbmarket.Size = new System.Drawing.Size(100, 22);
            this.cbmarket.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 226);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "Change Watchlist";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel2.SetColumnSpan(this.panel1, 3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(516, 219);
            this.panel1.TabIndex = 4;
            // 
            // btnapply
            // 
            this.btnapply.Location = new System.Drawing.Point(217, 222);
            this.btnapply.Name = "btnapply";
            this.btnapply.Size = new System.Drawing.Size(92, 22);
            this.btnapply.TabIndex = 5;
            this.btnapply.Text = "Apply";
            this.btnapply.UseVisualStyleBackColor = true;
            this.btnapply.Click += new System.EventHandler(this.btnapply_Click);
            // 
            // pnlImage
            // 
            this.pnlImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlImage.Location = new System.Drawing.Point(490, 0);
            this.pnlImage.Margin = new System.Windows.Forms.Padding(0);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new System.Drawing.Size(28, 22);
            this.pnlImage.TabIndex = 6;
            this.pnlImage.Visible = false;
            // 
            // MovingAverage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MovingAverage";
            this.Size = new System.Drawing.Size(517, 306);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private Core.CTableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.ComboBox cbmarket;
        private Core.CLabel label1;
        private Core.CPanel panel1;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CPanel pnlImage;
        private System.Windows.Forms.Button btnapply;

        #endregion
    }
}
