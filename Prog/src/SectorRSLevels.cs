/*
 * Shows each index of a chosen exchange with its current value and change beside the level columns
 * SL3 to RL3, and colours each cell by where the current value sits against that level. Picking an
 * exchange in the toolbar combo sets _mid and loads the index names. FetchRSData then fills
 * _outData and _indexname, and the _outData count becomes the table's row count. Painting pulls
 * its data: tbl_PaintCell asks GetNetCompValue for each cell, which reads levels from _outData and
 * live values from Data.Index, so an UpdateIndex event only has to invalidate the table. The same
 * lookup feeds the tab-separated export, and the three event subscriptions made in InitTable are
 * removed when the handle is destroyed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Controls;
using Core;
using Core.Table;
using Data;
using ExData;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Symbols;
using WL;

namespace Prog
{
    public class SectorRSLevels : WndFrame
    {
        /// <summary>
        /// Per-index level values, kept as the strings returned by EODDatas.GetMRSdata; they are
        /// parsed with Convert.ToSingle only when a cell is painted.
        /// </summary>
        public struct SRSData
        {
            public string pp;
            public string rl1;
            public string rl2;
            public string rl3;
            public string sl1;
            public string sl2;
            public string sl3;
        }
        /// <summary>
        /// Passed to Table.FillLastColumn; it stays false when the parameterless constructor is
        /// used.
        /// </summary>
        readonly bool _colfill;
        readonly Controls.SecCmenu _cMenuInd = new SecCmenu();
        readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Levels keyed by index name; only indices that pass the checks in CalculateMRSLevels get
        /// an entry.
        /// </summary>
        readonly Dictionary<string, SRSData> _outData = new Dictionary<string, SRSData>();
        private string[] _indName;
        /// <summary>
        /// Row-to-name map: row r shows _indexname[r]. It is rebuilt from _outData's keys on each
        /// fetch, so its length equals _outData.Count after every fetch.
        /// </summary>
        readonly List<string> _indexname = new List<string>();
        /// <summary>
        /// Exchange ID whose data is shown; it changes only when an active market is picked.
        /// </summary>
        private int _mid;
        private Table _tbl;
        private ToolStripComboBox _tc;
        private TableManager _tm;
        private CTableLayoutPanel tableLayoutPanel1;
        private CPanel pnlTable;
        private IContainer components;
        /// <summary>
        /// The column IDs here are the keys switched on in tbl_PaintCell, GetNetCompValue and
        /// GetValue; the export leaves out INDEX_ID.
        /// </summary>
        readonly TableColumn[] _col = {
                            new TableColumn("Exchange", 15, 0,true,false),
                new TableColumn("INDEX_NAME", 120, 1, true,false),               
                new TableColumn("INDEX_ID", 100, 2, false, false),
                new TableColumn("INDEX_CURRENTVALUE", 70, 3,true,true,TableDefaults.PriceLight,TableDefaults.PriceDark),
                new TableColumn("INDEX_CHANGE", 50,4,true,true),
                new TableColumn("SL3", 76,5,true,true),
                new TableColumn("SL2", 76,6,true,true),
                new TableColumn("SL1", 76,7,true,true),
                new TableColumn("PP", 76,8,true,true),
                new TableColumn("RL1", 76,9,true,true),
                new TableColumn("RL2", 76,10,true,true),
                new TableColumn("RL3", 76, 11, true, true)
        };

        public SectorRSLevels()
        {
            InitTable();
        }

        /// <summary>
        /// col1 sets whether the grid fills its last column; this overload also sets the caption.
        /// </summary>
        public SectorRSLevels(bool col1)
        {
            _colfill = col1;
            InitTable();
            CaptionText = Strings.Strings.Get("SRSLEVELSINDV");
        }
       
       private void InitTable()
        {
            int mktcount = UC.GetBrokerMktCount();
            // Must run first, because pnlTable, which the grid is added to below, is created here.
            InitializeComponent();
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, _col) { FillLastColumn = _colfill, IsDragDropEnable = true };
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.ContextMenuStripRow = _cMenuInd.MkMenu();
            // Each Add here is paired with a Remove in OnHandleDestroyed.
            EventManager.Add("UpdateIndex", UpdateIndex);
            EventManager.Add("ThemeChanged", ThemeChanged);
            EventManager.Add("GlobalFontChanged", CustFontChanged);
            pnlTable.Controls.Add(_tbl.Grid);
            // MkToolBarLeft creates _tc, so it must run before the item-count check below.
            AddToolBarItems(MkToolBarLeft(), System.Windows.Forms.ToolStripItemAlignment.Right);
            // The default exchange position is applied only when the combo has that many entries.
            // The change handler is already attached by now, so setting the index can load that
            // exchange's data at once.
            if (_tc.Items.Count > LoginManager.SetDefaultExchangeID)
            {
                _tc.SelectedIndex = LoginManager.SetDefaultExchangeID;
            }
        }

        private void ThemeChanged(object obj)
        {
            ToolBarBackcolor = Themes.Color1;
        }

        private void CustFontChanged(object obj)
        {
            _tbl.Customize(_tm);
        }

        /// <summary>
        /// Ignores -1 (no selection) and rows past the current name list, then gives the row
        /// context menu the index name and its position token.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {

            if ((rowIndex == -1) || (rowIndex >= _indexname.Count))
                return;
            string iName = _indexname[rowIndex];
            int token = Index.IndexPosition(iName);
            _cMenuInd.selectedToken = token;
            _cMenuInd.idxname = iName;
            SecCmenu.IdxName = iName;
            LoginManager.LastTokenSelected = 0;
        }
        /// <summary>
        /// Opens the index named on the double-clicked row through the symbol menu; empty names are
        /// ignored.
        /// </summary>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0) return;
            string symbol = _indexname[rowIndex];
            if (symbol == "") return;
            _cMenuSym.DoubleClickEventIndex(symbol);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Loads data for whatever exchange the combo holds; with nothing selected the handler
            // returns at once.
            tc_SelectedIndexChanged(null, null);
            AppLogs.Logs.WriteFeatureCount("SRSLEVELS");
        }

        /// <summary>
        /// Called for each cell. Each level branch compares the index's current value (empty counts
        /// as 0) with that cell's level. SL3 and SL2 fill dark red, and SL1 light red, when 0 &lt;
        /// value &lt;= level; RL1 to RL3 fill green when value &gt; 0 and value &gt;= level. For
        /// example, value 100 with SL2 102 gives a dark red SL2 cell, and RL1 98 turns green.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            if ((e.Row < 0)||(e.Row >= _indexname.Count))
                return;
            string colid = e.ID;
            string iname = _indexname[e.Row];
            string compvalue = GetNetCompValue(iname, colid);


            // Fetched for every cell, because each level branch compares against it.
            string ltp_str = GetNetCompValue(iname, "INDEX_CURRENTVALUE");
            if (colid == "SL3")
            {
                if (ltp_str == "")
                    ltp_str = "0.0";
                var ltp = Convert.ToSingle(ltp_str);
                if (compvalue == "")
                    compvalue = "0.0";
                Single comp = Convert.ToSingle(compvalue);
                // A zero level counts as absent and is shown as "--"; the ltp > 0 test keeps an
                // index with no current value from being coloured.
                if (comp != 0)
                {
                    if ((ltp > 0) && (ltp <= comp))
                    {
                        e.FillColor = Color.FromArgb(192, 0, 0);
                        e.TextColor = Color.White;
                    }
                }
                else
                    compvalue = "--";
            }
            else if (colid == "SL2")
            {
                if (ltp_str == "")
                    ltp_str = "0.0";
                var ltp = Convert.ToSingle(ltp_str); 
                if (compvalue == "")
                    compvalue = "0.0";
                Single comp = Convert.ToSingle(compvalue);


                if (comp != 0)
                {
                    if ((ltp > 0) && (ltp <= comp))
                    {
                        e.FillColor = Color.FromArgb(192, 0, 0);
                        e.TextColor = Color.White;

                    }
                }
                else
                    compvalue = "--";
            }
            else if (colid == "SL1")
            {
                if (ltp_str == "")
                    ltp_str = "0.0";
                var ltp = Convert.ToSingle(ltp_str);
                if (compvalue == "")
                    compvalue = "0.0";
                Single comp = Convert.ToSingle(compvalue);

                if (comp != 0)
                {
                    if ((ltp > 0) && (ltp <= comp))
                    {
                        e.FillColor = Color.FromArgb(255, 128, 128);
                        e.TextColor = Color.White;

                    }
                }
                else
                    compvalue = "--";
            }
            else if (colid == "PP")
            {
                // Unlike the other level columns, the level values are parsed without the
                // empty-string fallback, so this branch relies on every level being present.
                if (ltp_str == "")
                    ltp_str = "0.0";
                var ltp = Convert.ToSingle(ltp_str);
                Single pp = Convert.ToSingle(GetNetCompValue(iname, "PP"));
                Single sl1 = Convert.ToSingle(GetNetCompValue(iname, "SL1"));
                Single rl1 = Convert.ToSingle(GetNetCompValue(iname, "RL1"));

                // Only the displayed text gets "--"; the comparisons below use the parsed levels.
                if (compvalue == "")
                   compvalue = "--";
                // Light green when the value lies strictly between PP and RL1, light red when it
                // lies strictly between SL1 and PP. For example, with PP 100 and RL1 105, a value
                // of 102 gives green, while a value of exactly 100 gets no fill.
                if ((ltp > pp) && (ltp < rl1))
                {

                    e.FillColor = Color.FromArgb(204, 255, 153);
                }
                else if ((ltp < pp) && (ltp > sl1))
                {

                     e.FillColor = Color.FromArgb(255, 204, 204);
                }
            }
            else if (colid == "RL1")
            {
                if (ltp_str == "")
                    ltp_str = "0.0";
                var ltp = Convert.ToSingle(ltp_str);
                if (compvalue == "")
                    compvalue = "0.0";
                Single comp = Convert.ToSingle(compvalue);

                if (comp != 0)
                {
                    if ((ltp > 0) && (ltp >= comp))
                    {
                        e.FillColor = Color.FromArgb(0, 192, 0);
                        e.TextColor = Color.White;
                    }
                }
                else
                    compvalue = "--";
            }
         else   if (colid == "RL2")
            {
                if (ltp_str == "")
                    ltp_str = "0.0";
                var ltp = Convert.ToSingle(ltp_str);
                if (compvalue == "")
                    compvalue = "0.0";
                Single comp = Convert.ToSingle(compvalue);

                if (comp != 0)
                {
                    if ((ltp > 0) && (ltp >= comp))
                    {
                        e.FillColor = Color.Green;
                        e.TextColor = Color.White;
                    }
                }
                else
                    compvalue = "--";
            }
         else if (colid == "RL3")
         {
             if (ltp_str == "")
                 ltp_str = "0.0";
             var ltp = Convert.ToSingle(ltp_str);
             if (compvalue == "")
                 compvalue = "0.0";
             Single comp = Convert.ToSingle(compvalue);

             if (comp != 0)
             {
                 if ((ltp > 0) && (ltp >= comp))
                 {
                     e.FillColor = Color.Green;
                     e.TextColor = Color.White;
                 }
             }
             else
                 compvalue = "--";
         }
         // Text starting with "-" gets the down colour, and text starting with "0.00" keeps the
         // default colour. So "-0.50" is coloured down, "0.00" stays plain and "1.25" is coloured
         // up.
         if (colid == ("INDEX_CHANGE"))
            {
                if (compvalue.StartsWith("-"))
                {
                    e.TextColor = TableDefaults.ChangeDownColor;
                }
                else if (!compvalue.StartsWith("0.00"))
                {
                    e.TextColor = TableDefaults.ChangeUpColor;
                }

            }
            
            // Level cells show the stored string, or "--" when it was empty or parses to zero.
            e.CellValue = compvalue;
        }

        /// <summary>
        /// Resolves a cell's text. The seven level columns come from _outData via GetValue,
        /// INDEX_NAME is the name itself and Exchange is the current market's name. Any other ID,
        /// such as the current value, change or ID, is read from Data.Index at the index's
        /// position.
        /// </summary>
        private string GetNetCompValue(string n, string colId)
        {
            string s;
            switch (colId)
            {
                    case "SL2":
                    s = GetValue(n, colId);
                    break;
                    case "SL1":
                    s = GetValue(n, colId);
                    break;
                    case "SL3":
                    s = GetValue(n, colId);
                    break;
                    case "PP":
                    s = GetValue(n, colId);
                    break;
                    case "RL1":
                    s = GetValue(n, colId);
                    break;
                    case "RL2":
                    s = GetValue(n, colId);
                    break;
                    case "RL3":
                    s = GetValue(n, colId);
                    break;
                    case "INDEX_NAME":
                    s = n;
                    break;
                case "Exchange":
                    s = UC.GetMarketName(_mid);
                    break;
                    default:
                    s = Data.Index.Value(Index.IndexPosition(n), colId);
                    break;
            }
            return s;
        }

        /// <summary>
        /// Returns "" when the index has no stored levels or colid is not a level column; callers
        /// treat "" as missing.
        /// </summary>
        private string GetValue(string iname, string colid)
        {
            var s = "";
            if (!_outData.ContainsKey(iname))
                return "";
            var result = _outData[iname];
            switch (colid)
            {
                case "SL3":
                    s = result.sl3;
                    break;
                case "SL2":
                    s = result.sl2;
                    break;
                   case "SL1":
                    s = result.sl1;
                    break;
                   case "PP":
                    s = result.pp;
                    break;
                   case "RL1":
                    s = result.rl1;
                    break;
                   case "RL2":
                    s = result.rl2;
                    break;
                   case "RL3":
                    s = result.rl3;
                    break;
           }
            return s;
        }

        /// <summary>
        /// Runs the repaint on the UI thread with Invoke; the repaint re-reads live values through
        /// tbl_PaintCell, so nothing is stored here.
        /// </summary>
        private void UpdateIndex(object obj)
        {
            Invoke(new MethodInvoker (() =>
            {
                _tbl.InvalidateTable();
                
            }));
        }

        /// <summary>
        /// Opens the table manager's customize step and applies its result to the grid.
        /// </summary>
        void OnCustomizeClick(object sender, EventArgs e)
        {
            _tbl.Customize(_tm.CustomizeTable());
        }

        /// <summary>
        /// Rebuilds both collections from _indName; an exception that escapes the loop is logged
        /// and keeps whatever was gathered so far.
        /// </summary>
        private void FetchRSData()
        {
            // Clearing first means a failed fetch never mixes in rows from the previously selected
            // exchange.
            _outData.Clear();
            _indexname.Clear();
            try
            {
                foreach (string iname in _indName)
                    CalculateMRSLevels(iname);
                foreach (KeyValuePair<string, SRSData> output in _outData)
                {
                    _indexname.Add(output.Key);
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        /// <summary>
        /// Stores an index's levels only when all seven are non-null and not all exactly "0.0". The
        /// name is upper-cased for the lookup but stored as given. A repeated name makes
        /// Dictionary.Add throw; the exception is logged and the first entry stays.
        /// </summary>
        private void CalculateMRSLevels(string iname)
        {
            try
            {
                MRSData mms = EODDatas.GetMRSdata(_mid,iname.ToUpper ());

                if (mms.pp == null || mms.rl1 == null || mms.rl2 == null || mms.sl1 == null || mms.sl2 == null || mms.rl3 == null || mms.sl3 == null)
                {
                    return;
                }
                // This is an exact string match, so levels such as "0" or "0.00" are not skipped
                // here; tbl_PaintCell later shows them as "--".
                if (mms.pp == "0.0" && mms.rl1 == "0.0" && mms.rl2 == "0.0" && mms.sl1 == "0.0" && mms.sl2 == "0.0" && mms.rl3 == "0.0" && mms.sl3 == "0.0")
                {
                    return;
                }
                SRSData srsOutPut;
                srsOutPut.sl2 = mms.sl2;
                srsOutPut.sl1 = mms.sl1;
                srsOutPut.sl3 = mms.sl3;
                srsOutPut.pp = mms.pp;
                srsOutPut.rl1 = mms.rl1;
                srsOutPut.rl2 = mms.rl2;
                srsOutPut.rl3 = mms.rl3;
                _outData.Add(iname, srsOutPut);
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        } 
       /// <summary>
       /// Removes the three subscriptions made in InitTable before the base teardown.
       /// </summary>
       protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateIndex", UpdateIndex);
            EventManager.Remove("ThemeChanged", ThemeChanged);
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            base.OnHandleDestroyed(e);
        }
        /// <summary>
        /// Builds the toolbar items: an optional copy button, then the exchange combo.
        /// </summary>
        private ToolStripItem[] MkToolBarLeft()
        {
            var l1 = new List<ToolStripItem>();
           
            _tc = new ToolStripComboBox("Frequency") {Font = new Font("Arial", 8.25f)};
            _tc.DropDownStyle = ComboBoxStyle.DropDownList;
            _tc.AutoSize = false;
            _tc.Width = 70;
            _tc.Height = 22;
            // Entries follow broker market order, so combo index i matches UC.GetBrokerMktID(i) in
            // tc_SelectedIndexChanged.
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                _tc.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
                
            }

            _tc.SelectedIndexChanged += tc_SelectedIndexChanged;

            // The button is added only when the feature is silently accepted; OnCopyExcel checks
            // the feature again on each click.
            if (FeatureMaster.AcceptedSilent("IDXCOPYTOEXCEL"))
            {
                var b1 = new ToolStripButton(Images.Images.Get("COPYTOEXCEL")) {ToolTipText = Strings.Strings.Get ("COPYTOEXCEL")};
                b1.Click += OnCopyExcel;
                l1.Add(b1);
            }
            l1.Add(_tc);
            return l1.ToArray();
        }
        /// <summary>
        /// Writes the grid as UTF-16 tab-separated text, even under the .csv filter: first a header
        /// row of column header texts, then one line for each entry in _indexname.
        /// </summary>
        private void OnCopyExcel(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("COPYTOEXCEL"))
                return;
            var fileDlg = new SaveFileDialog { AddExtension = true, Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt" };
            if (fileDlg.ShowDialog() != DialogResult.OK)
                return;
            string fileName = fileDlg.FileName;
            if (fileName.Trim() == "")
                return;

            string headerrow = "";
            StringBuilder sb = new StringBuilder();
            // INDEX_ID is dropped from both the header and the rows so the columns line up. Values
            // are raw GetNetCompValue strings, so missing levels export as empty rather than "--".
            headerrow =_col.Where(coln=>coln.ID !="INDEX_ID").Aggregate(headerrow, (current, t) => current + (t.HeaderText + "\t"));
            foreach (string t in _indexname)
            {
                String eachrow = _col.Where(coln => coln.ID != "INDEX_ID").Aggregate("", (current, col) => current + (GetNetCompValue(t, col.ID) + "\t"));


                sb.AppendLine(eachrow);
            }

            // The header ends with CRLF, and each row ends with AppendLine's newline.
            var newcmpRawData = headerrow + "\r\n" + sb;
            try
            {
                // FileMode.Create overwrites an existing file; a write error is shown to the user.
                using (var myStream = new StreamWriter(new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite), Encoding.Unicode))
                {

                    myStream.Write(newcmpRawData);
                }
            }
            catch (Exception ex)
            {
                ConfirmBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// For an inactive market, this empties the grid and shows a message, leaving _mid and the
        /// stored data unchanged. For an active market, it loads that market's index names from
        /// SIMap and fetches again.
        /// </summary>
        private void tc_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = _tc.SelectedIndex;
            if(index<0)
                return;
            if(index >= 0 && index < UC.GetBrokerMktCount() )
            {
                int _mktid = UC.GetBrokerMktID(index);
                string mktnam = UC.GetMarketName(_mktid);
                if (!UC.IsActiveMarket(_mktid))
                {
                    _tbl.RowCount = 0;
                    _tbl.InvalidateTable();
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + mktnam + " " + Strings.Strings.Get("XCH"));
                }
                else
                {
                _mid = _mktid;
               
                _indName = SIMap.Indices(false, _mid, "M");
                // With no index list, the previous rows stay on screen.
                if (_indName == null)
                    return;
                FetchRSData();
                // The row count is set after the fetch, so every painted row has an _indexname
                // entry.
                _tbl.RowCount = _outData.Count;
                _tbl.InvalidateTable();

                }
            }
            else
                return;
        }

        /// <summary>
        /// Lays out a one-column, two-row panel with the table panel in the second row, and sets
        /// the control's font, size and grey background.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tableLayoutPanel1 = new CTableLayoutPanel(this.components);
            this.pnlTable = new CPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new Size(210, 30);
            // 
            // TableContainer
            // 
            this.TableContainer.Location = new Point(0, 30);
            this.TableContainer.Size = new Size(210, 143);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlTable, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 30);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 123F));
            this.tableLayoutPanel1.Size = new Size(210, 143);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlTable
            // 
            this.pnlTable.Dock = DockStyle.Fill;
            this.pnlTable.Location = new Point(3, 3);
            this.pnlTable.Name = "pnlTable";
            this.pnlTable.Size = new Size(204, 137);
            this.pnlTable.TabIndex = 2;
            // 
            // SectorRSLevels
            // 
            this.AutoScaleDimensions = new SizeF(6F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(224, 224, 224);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SectorRSLevels";
            this.Size = new Size(210, 173);
            this.ToolBarBackcolor = Color.FromArgb(224, 224, 224);
            this.Controls.SetChildIndex(this.ToolBarContainer, 0);
            this.Controls.SetChildIndex(this.TableContainer, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
