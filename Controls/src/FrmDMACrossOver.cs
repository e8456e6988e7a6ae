/*
 * Finds the symbols of one index whose two chosen moving averages crossed, and lists them in a
 * table filled on demand. Picking an exchange reloads its indices; Go reads the choices, runs the
 * DMAReq load and fetch off the UI thread, then passes DMAReq's crossing tokens and per-token
 * values to ShowCrossings back on the UI thread. The table holds only a row count: tbl_PaintCell
 * maps a row to a token through _rows and reads its values from _data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Table;
using Symbols;

namespace Controls
{
    /// <summary>
    /// The DMA crossover report: the symbols of an index whose shorter moving average crossed the
    /// longer one upwards (or downwards) on the last report date, as DMAReq gets them from the
    /// data server. One is open at a time.
    /// </summary>
    public class FrmDMACrossOver : WSForm
    {
        /// <summary>
        /// Choices for both averages; the form starts on 50 and 200.
        /// </summary>
        private static readonly string[] Periods = { "5", "10", "20", "50", "100", "200" };
        private readonly TableColumn[] _cols =
        {
            new TableColumn("Symbol", 150, 0, true, false),
            new TableColumn("DMA 1", 90, 1, true, true),
            new TableColumn("DMA 2", 90, 2, true, true),
            new TableColumn("Prev. DMA 1", 90, 3, true, true),
            new TableColumn("Prev. DMA 2", 90, 4, true, true)
        };
        private Table _tbl;
        /// <summary>
        /// Row i shows token _rows[i]; each finished request replaces the whole list.
        /// </summary>
        private List<int> _rows = new List<int>();
        private Dictionary<int, DMACross> _data = new Dictionary<int, DMACross>();
        /// <summary>
        /// Market ids in the order of cboXch's items, so an item's index picks its id.
        /// </summary>
        private List<int> _mids = new List<int>();
        private FlowLayoutPanel pnlTop;
        private ComboBox cboXch;
        private ComboBox cboIndex;
        private ComboBox cboP1;
        private ComboBox cboP2;
        private CRadioButton rbUp;
        private CRadioButton rbDown;
        private Button btnGo;
        private CPanel pnlTable;

        public FrmDMACrossOver()
        {
            InitializeComponent();
            _tbl = new Table(TableManagers.Get(), _cols);
            _tbl.PaintCell += tbl_PaintCell;
            pnlTable.Controls.Add(_tbl.Grid);
            for (int i = 0; i < UC.GetActiveMktCount(); i++)
            {
                _mids.Add(UC.GetAciveMktID(i));
                cboXch.Items.Add(UC.GetMarketName(_mids[i]));
            }
            // The change handler is already wired in InitializeComponent, so selecting the first
            // exchange here also fills the index list.
            if (cboXch.Items.Count > 0) cboXch.SelectedIndex = 0;
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        private void cboXch_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboIndex.Items.Clear();
            string[] indices = SIMap.Indices(_mids[cboXch.SelectedIndex], "M");
            if (indices != null) cboIndex.Items.AddRange(indices);
            if (cboIndex.Items.Count > 0) cboIndex.SelectedIndex = 0;
        }

        private void btnGo_Click(object sender, EventArgs e)
        {
            if (cboXch.SelectedIndex < 0 || cboIndex.SelectedIndex < 0) return;
            int mid = _mids[cboXch.SelectedIndex];
            // Read on the UI thread before the task starts, since the worker must not touch
            // controls.
            string index = cboIndex.Text, p1 = cboP1.Text, p2 = cboP2.Text;
            bool up = rbUp.Checked;
            // Go stays off until ShowCrossings runs, so a second click cannot start another
            // request meanwhile.
            btnGo.Enabled = false;
            Task.Run(() =>
            {
                DMAReq.LoadSymInfo(mid, index, p1, p2, up);
                DMAReq.Getdata(SIMap.MappedTokensList(mid, index) ?? new List<int>(), mid);
            }).ContinueWith(t =>
            {
                if (t.IsFaulted) Logs.Write(t.Exception.InnerException, "DMA CrossOver");
                // A faulted task shows no rows; Distinct drops repeated tokens, so crossings 7, 7,
                // 9 give rows 7 and 9.
                ShowCrossings(t.IsFaulted ? new List<int>() : DMAReq.CrossTok.Distinct().ToList(), p1, p2);
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void ShowCrossings(List<int> rows, string p1, string p2)
        {
            // The window may have closed while the task ran.
            if (IsDisposed) return;
            btnGo.Enabled = true;
            _rows = rows;
            // Null gives an empty map, so every row paints blank.
            _data = DMAReq.DMACrossdata ?? new Dictionary<int, DMACross>();
            _tbl.Grid.Columns["DMA 1"].HeaderText = p1 + " DMA " + DMAReq.getdate;
            _tbl.Grid.Columns["DMA 2"].HeaderText = p2 + " DMA " + DMAReq.getdate;
            _tbl.Grid.Columns["Prev. DMA 1"].HeaderText = p1 + " DMA " + DMAReq.getpdate;
            _tbl.Grid.Columns["Prev. DMA 2"].HeaderText = p2 + " DMA " + DMAReq.getpdate;
            _tbl.RowCount = _rows.Count;
            _tbl.InvalidateTable();
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            DMACross d;
            // Rows past the list, or tokens with no data, stay unpainted.
            if (e.Row >= _rows.Count || !_data.TryGetValue(_rows[e.Row], out d)) return;
            switch (e.ID)
            {
                case "Symbol": e.CellValue = PortfolioManagement.FrameScripToken(d.token); break;
                case "DMA 1": e.CellValue = d.Dma1; break;
                case "DMA 2": e.CellValue = d.Dma2; break;
                case "Prev. DMA 1": e.CellValue = d.PDma1; break;
                case "Prev. DMA 2": e.CellValue = d.PDma2; break;
            }
        }

        private static ComboBox Choice(int width, params string[] items)
        {
            // DropDownList limits Text to listed items, which btnGo_Click reads as index and
            // periods.
            var cbo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = width };
            cbo.Items.AddRange(items);
            return cbo;
        }

        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.FlowLayoutPanel();
            this.cboXch = Choice(70);
            this.cboIndex = Choice(150);
            this.cboP1 = Choice(50, Periods);
            this.cboP2 = Choice(50, Periods);
            this.rbUp = new Core.CRadioButton { AutoSize = true, Checked = true, Text = "Crossing up" };
            this.rbDown = new Core.CRadioButton { AutoSize = true, Text = "Crossing down" };
            this.btnGo = new System.Windows.Forms.Button { Text = "Go", Width = 50 };
            this.pnlTable = new Core.CPanel();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.AddRange(new System.Windows.Forms.Control[] { this.cboXch, this.cboIndex, this.cboP1, this.cboP2, this.rbUp, this.rbDown, this.btnGo });
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(580, 30);
            // Grows to a second line where its items wrap (wider fonts), so Go stays in sight.
            this.pnlTop.AutoSize = true;
            this.cboP1.SelectedItem = "50";
            this.cboP2.SelectedItem = "200";
            this.cboXch.SelectedIndexChanged += new System.EventHandler(this.cboXch_SelectedIndexChanged);
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // pnlTable
            // 
            this.pnlTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTable.Name = "pnlTable";
            // 
            // FrmDMACrossOver
            // 
            this.ClientSize = new System.Drawing.Size(580, 340);
            this.Controls.Add(this.pnlTable);
            this.Controls.Add(this.pnlTop);
            this.Name = "FrmDMACrossOver";
            this.Text = Strings.Strings.Get("DMACRSOSSOVER");
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
