/*
 * A quick-search window that loads a symbol table into a grid and filters it as the user types.
 * The constructor forces the window handle into existence and starts a background worker whose
 * DoWork runs LoadData. LoadData binds the grid inside Invoke on the window's thread. Only when
 * that work completes is the typing-idle handler attached, so no search can run before the first
 * load. Each search starts from the full table in _loaddata. It strips exchange and F&O keywords
 * from the text, filters rows by them, then narrows by every remaining word against Ticker or Name
 * before rebinding the grid. A click on column 6 or Enter on a row sends that row's Token to
 * EventManager as "AddScripToken".
 */
using Core;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System;
using AppLogs;
using System.Data;
using System.Drawing;
using System.Data.Common;

namespace Controls
{
    public partial class FrmAdvancedSearch : WSForm
    {

        #region Variable
        /// <summary>
        /// Raises Idled after typing; its handler is attached only in bw_RunWorkerCompleted.
        /// </summary>
        private readonly TypeAssistant _assistant;
        private readonly BackgroundWorker _bw;
        private bool _isInitialLoad = true;
        /// <summary>
        /// Held by bw_DoWork around LoadData.
        /// </summary>
        private readonly object _lk = new object();
        /// <summary>
        /// Taken around each ProcessSearch call from the Idled handler, so those searches run one
        /// at a time.
        /// </summary>
        private readonly object _processingLock = new object();
        /// <summary>
        /// Row recorded on Enter by PreviewKeyDown; -1 means there was no current row.
        /// </summary>
        private int _enterRowIndex = -1;
        #endregion

        /// <summary>
        /// Unfiltered table that every search starts from; replaced by LoadData and by Reset.
        /// </summary>
        private DataTable _loaddata = new DataTable();

        #region Constructor
        public FrmAdvancedSearch()
        {
            InitializeComponent();
            _assistant = new TypeAssistant(300);
            _bw = new BackgroundWorker();
            _bw.DoWork += bw_DoWork;
            _bw.RunWorkerCompleted += bw_RunWorkerCompleted;
            // Records the row the user is on before the grid handles Enter and moves the current row.
            cDataGridView1.PreviewKeyDown += (s, args) =>
            {
                if (args.KeyCode == Keys.Enter)
                    _enterRowIndex = cDataGridView1.CurrentRow != null ? cDataGridView1.CurrentRow.Index : -1;
            };
            // The window handle is created here so the worker can marshal grid work to this thread.
            IntPtr handle = Handle;
            if (!_bw.IsBusy)
            {
                _bw.RunWorkerAsync();
            }
        }

        #endregion
        #region Background Worker Method OnFormClosing

        protected override void OnHandleDestroyed(EventArgs e)
        {
            SearchPanelUC.Instance.AdvSearch = null;
            _bw.Dispose();
            base.OnHandleDestroyed(e);
        }
        #endregion

        #region Background Worker Method
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            lock (_lk)
            {
                LoadData();
            }
        }

        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {            
            // The constructor starts the worker once, so this handler is added once; text typed
            // during the load starts no search until the next idle.
            _assistant.Idled += assitant_Idled;
        }

        private void assitant_Idled(object sender, EventArgs e)
        {
            // Searches start only at three or more characters, e.g. "NS" is ignored and "NSE" is
            // searched.
            if (!(textBox1.Text.Length <= 2))
                lock (_processingLock)
                {
                    ProcessSearch(textBox1, null);
                }
        }
        #endregion
        #region Background Worker Method HiddenColumns

        private void HideColumns()
        {
            // Columns[s] yields null for a name the bound table lacks, so those entries are
            // skipped below.
            IEnumerable<DataGridViewColumn> column = from s in new[] { "Token", "Ticker", "ExType", "Series", "StrikePrice", "OPType", "ExpDate", "Segment","InstType","FOMonth","ExtSeries"}
                                                     select cDataGridView1.Columns[s];

            foreach (var d in column.Where(c => c != null))
                d.Visible = false;
        }
        #endregion
        #region LoadData and display in datagridview
        private void LoadData()
        {
            try
            {
                
                // The table is read on the worker thread, but every grid change goes through
                // Invoke because the grid belongs to the window's thread.
                _loaddata = Symbols.Symbols.QSScripTable;
                cDataGridView1.Invoke(new System.Action(() =>
                {


                    cDataGridView1.DataSource = _loaddata;
                    HideColumns();
                    // SetDefaultSetings runs after HideColumns and leaves visible only the four
                    // columns it lists.
                    SetDefaultSetings();
                    ColumnDisplayWidth();
                    if (cDataGridView1 != null)
                    {
                        // Fixes the on-screen order of the three named columns regardless of their
                        // order in the table.
                        cDataGridView1.Columns["Name"].DisplayIndex = 0;
                        cDataGridView1.Columns["Instrument"].DisplayIndex = 1;
                        cDataGridView1.Columns["Exchange"].DisplayIndex = 2;

                    }
                }));

            }
            catch (Exception ex)
            {
                // On failure only a message is shown and the grid stays unbound.
                MessageBox.Show("Error loading the file for processing..");
            }
        }
        #endregion

        #region Search by Ticker or Name


        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            _assistant.TextChanged();
        }




        private void ProcessSearch(object sender, EventArgs e)
        {
            try
            {
                var str = (sender as TextBox).Text;
                // Words are split on single spaces, e.g. "nse fut nifty" gives NSE, FUT, NIFTY; a
                // double space yields an empty word, which every Ticker and Name contains, so it
                // narrows nothing.
                var strArr = str.ToUpper().Split(' ').Select(x => x.Trim()).ToList();

                var isExch = false;
                var exch = Exchange.NSE;

                // Each Exchange name present as a whole word is removed from strArr; if several
                // appear, exch ends as the last one in enum order.
                foreach (var name in from Exchange val in Enum.GetValues(typeof(Exchange))
                                     let name = Enum.GetName(typeof(Exchange), val)
                                     where strArr.FindIndex((x) => x.Equals(name)) >= 0
                                     select name)
                {
                    isExch = true;
                    exch = (Exchange)Enum.Parse(typeof(Exchange), name);
                    str.Replace(name, "");
                    strArr.Remove((name));
                }

                var isType = false;
                var fAndO = FandO.FUT;

                // Same keyword extraction for FandO names; they are removed so they are not
                // matched against Ticker or Name later.
                foreach (var name in from FandO val in Enum.GetValues(typeof(FandO))
                                     let name = Enum.GetName(typeof(FandO), val)
                                     where strArr.FindIndex((x) => x.Equals(name)) >= 0
                                     select name)
                {
                    isType = true;
                    fAndO = (FandO)Enum.Parse(typeof(FandO), name);
                    str.Replace(name, "");
                    strArr.Remove((name));
                }





                // This starts as a reference to _loaddata, but each filter below builds a new
                // table with CopyToDataTable, so _loaddata itself is not changed.
                var filteredList = _loaddata;

                if (isExch)
                {
                    var name = Enum.GetName(typeof(Exchange), exch);

                    // CopyToDataTable throws when no row matches; the catch logs it and the grid
                    // keeps its previous contents.
                    filteredList = filteredList.AsEnumerable().Where(x => x.Field<string>("Exchange") == name).CopyToDataTable();

                }
                               
                if (isType)
                {
                    switch (fAndO)
                    {
                        case FandO.FUT:
                            // InstType codes per type: FUT 2,4,6,8; OPT 3,5,7,9; COM 8,9; CUR 6,7;
                            // EQT 1.
                            filteredList = filteredList.AsEnumerable().Where(x => x.Field<int>("InstType") == 2 || x.Field<int>("InstType") == 4 || x.Field<int>("InstType") == 6 || x.Field<int>("InstType") == 8).CopyToDataTable();
                            break;
                        case FandO.OPT:
                            filteredList = filteredList.AsEnumerable().Where(x => x.Field<int>("InstType") == 3 || x.Field<int>("InstType") == 5 || x.Field<int>("InstType") == 7 || x.Field<int>("InstType") == 9).CopyToDataTable();
                            break;
                        case FandO.COM:
                            filteredList = filteredList.AsEnumerable().Where(x => x.Field<int>("InstType") == 8 || x.Field<int>("InstType") == 9).CopyToDataTable();
                            break;

                        case FandO.CUR:
                            filteredList = filteredList.AsEnumerable().Where(x => x.Field<int>("InstType") == 6 || x.Field<int>("InstType") == 7).CopyToDataTable();
                            break;

                        case FandO.EQT:                          
                            filteredList = filteredList.AsEnumerable().Where(x => x.Field<int>("InstType") == 1).CopyToDataTable();
                            break;

                        
                    }
                }


                // Every remaining word must match, in Ticker or Name, case-insensitively; "NSE
                // REL" keeps NSE rows whose Ticker or Name contains "REL".
                if (filteredList.Rows.Count > 0 && (strArr.Count() > 0))
                {                   
                    foreach (var value in strArr)
                    {
                        var matches = filteredList.AsEnumerable().Where(x => x.Field<string>("Ticker").ToUpper().Contains(value) || x.Field<string>("Name").ToUpper().Contains(value));
                        // With no match, Clone gives an empty table with the same columns, so the
                        // grid shows headers and no rows and later words cannot fail.
                        filteredList = matches.Any() ? matches.CopyToDataTable() : filteredList.Clone();
                    }
                }

                

                cDataGridView1.Invoke(new System.Action(() =>
                {
                    cDataGridView1.DataSource = filteredList;
                }));

            }
            catch (Exception ex)
            {
                Logs.Instance.Trace(ex.ToString());
            }
        }
        #endregion

        #region Column Setting Method
        private void SetDefaultSetings()
        {
            // The column named by a single space is among those shown, with blue text.
            string[] shownColumns = { "Name", "Instrument", "Exchange", " " };

            var dgv = cDataGridView1 as DataGridView;
            
            cDataGridView1.Columns[" "].DefaultCellStyle.ForeColor = Color.Blue;

            foreach (DataGridViewColumn column in dgv.Columns)
            {
                cDataGridView1.Columns[column.Name].Visible = shownColumns.Contains(column.Name);
            }
        }

        private void ColumnDisplayWidth()
        {
            // Widths are applied by column position, not name, so they depend on the column order
            // of QSScripTable; columns past the seventh keep their width.
            int[] widths = { 0, 155, 57, 0, 0, 84, 30 };
            int i = 0;
            foreach (DataGridViewColumn column in cDataGridView1.Columns)
            {

                if (i < widths.Length)
                {

                    column.Width=widths[i];
                }

                i++;
            }
            AlignColumns();
        }

        private void AlignColumns()
        {
            // A name missing from the grid yields null and is skipped.
            var colNames = new[] { "Instrument", "Exchange", " " };

            foreach (var colName in colNames)
            {
                var column = cDataGridView1.Columns[colName] as DataGridViewColumn;

                if (column != null)
                {
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }
            }
        }
        #endregion
        #region Reset Button
        private void button1_Click(object sender, EventArgs e)
        {
            // Clearing the text raises TextChanged, but the Idled handler ignores text this short,
            // so no search runs.
            textBox1.Text = "";
            _loaddata = Symbols.Symbols.QSScripTable;


            // Repeats LoadData's binding steps with the full table.
            cDataGridView1.Invoke(new System.Action(() =>
            {
                cDataGridView1.DataSource = _loaddata;
                HideColumns();
                SetDefaultSetings();
                ColumnDisplayWidth();
                cDataGridView1.Columns["Name"].DisplayIndex = 0;
                cDataGridView1.Columns["Instrument"].DisplayIndex = 1;
                cDataGridView1.Columns["Exchange"].DisplayIndex = 2;
            }));

        }
        #endregion

        #region Send Message
        private void cDataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Column 6 is the column index in the bound order, not its display position.
                if (e.RowIndex > -1 && e.ColumnIndex == 6)
                {
                    int rowIndex = e.RowIndex;

                    // The Token cell must hold an integer string; otherwise int.Parse throws and
                    // the error is logged.
                    string token = cDataGridView1.Rows[rowIndex].Cells["Token"].Value.ToString();
                    EventManager.Invoke("AddScripToken", int.Parse(token));
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        private void cDataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // DataGridView may move the current row down on Enter before KeyPress is raised, so
                // the row recorded before the key was handled is used.
                int rowIndex = _enterRowIndex;
                // Skips the send when PreviewKeyDown found no current row.
                if (rowIndex >= 0)
                {
                    string token = cDataGridView1.Rows[rowIndex].Cells["Token"].Value.ToString();                 
                    EventManager.Invoke("AddScripToken", int.Parse(token));
                }
            }
        }
        #endregion
    }
}
