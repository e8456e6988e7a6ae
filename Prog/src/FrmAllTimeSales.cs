/*
 * Shows trades from Data.Trades in a table, newest first. The constructor builds the table and
 * then subscribes to the "UpdateTS" and "GlobalFontChanged" events, and OnHandleDestroyed removes
 * both. Each "UpdateTS" event only resets the row count and repaints. Cell text is fetched on
 * demand in tbl_PaintCell, which maps each grid row to a trade index and computes some columns.
 */
using Core;
using Core.Table;
using Strings;
using System;
using System.Windows.Forms;

namespace Prog
{

    public class FrmAllTimeSales : WndFrame
    {
        private Table _tbl;
        private TableManager _tm;
        public int token;
        public int mid;
        /// <summary>
        /// SYM_TOTVAL and Exchange are not read directly from the trade store; tbl_PaintCell
        /// derives them from other trade fields.
        /// </summary>
        private readonly TableColumn[] cols = new[]
		{
			new TableColumn("SYMBOL_TIME", 65, 0, true, false),
			new TableColumn("Exchange", 15, 1, true, false),
			new TableColumn("SYMBOL_ID", 80, 2, true, false),
            new TableColumn("SYMBOL_TPRICE", 65, 3, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
			new TableColumn("SYMBOL_VOLUME", 50, 4, true, true),
            new TableColumn("SYM_TOTVAL", 80, 5, true, true)
		};

        public FrmAllTimeSales()

        {
            InitializeComponent();
            InitializeTable();
            // Subscribing after InitializeTable means an early "UpdateTS" always finds _tbl
            // already created.
            EventManager.Add("UpdateTS", UpdateTS);
            EventManager.Add("GlobalFontChanged", CustFontChanged);
            CaptionText = Strings.Strings.Get("TIMESALES");
        }

        void CustFontChanged(object obj)
        {
            _tbl.Customize(_tm);
        }
        /// <summary>
        /// Handlers are removed here so EventManager stops calling into a form whose handle is
        /// gone.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateTS", UpdateTS);
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            base.OnHandleDestroyed(e);
        }

        private void InitializeTable()
        {
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, cols);
            _tbl.PaintCell += tbl_PaintCell;
            AddTableControl(_tbl.Grid);
        }

        ToolStripItem[] MkToolBarRight()
        {
            CToolButton btnPicker = new CToolButton("PICKER", "SYMBOLSELECTOR", NullEventSource.Source);
            btnPicker.Click += SelectSymbol;
            return new[] { btnPicker };
        }

        void SelectSymbol(object sender, EventArgs e)
        {
            int mkt = SelectMarketDialog.Show();
            mid = mkt;
            SetCaption();
        }

        private void SetCaption()
        {
            CaptionText = Strings.Strings.Get("TIMESALES") + " - ";
        }

        /// <summary>
        /// Invoke moves the update onto the UI thread when the event is raised elsewhere, and
        /// blocks the caller until the table has been updated.
        /// </summary>
        private void UpdateTS(object obj)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
               {
                   _tbl.RowCount = Data.Trades.Count();
                   _tbl.InvalidateTable();
               }));
                return;
            }

            _tbl.RowCount = Data.Trades.Count();
            _tbl.InvalidateTable();
        }
        private void tbl_PaintCell(PaintCellArgs e)
        {
            // Reverses the order so the top row holds the highest trade index: with RowCount 10,
            // row 0 reads index 10 and row 9 reads index 1.
            int rowID = _tbl.RowCount - e.Row;
            string val;
            switch (e.ID)
            {
                case "SYM_TOTVAL":
                    // Both values must parse as numbers, because double.Parse throws otherwise;
                    // price 12.5 and volume 100 give "1,250.00" under an en-US culture.
                    double price = double.Parse(Data.Trades.Value(rowID, "SYMBOL_TPRICE"));
                    double qty = double.Parse(Data.Trades.Value(rowID, "SYMBOL_VOLUME"));
                    val = (price * qty).ToString("N2");
                    break;
                case "Exchange":
                    int token;
                    // If the stored token does not parse, TryParse leaves 0, and MarketName is
                    // asked about token 0. This local token hides the public field of the same
                    // name.
                    int.TryParse(Data.Trades.Value(rowID, "SYMBOL_TK"), out token);
                    val = Symbols.Symbols.MarketName(token);
                    break;
                case "SYMBOL_ID":
                    val = Data.Trades.Value(rowID, e.ID);
                    break;
                default:
                    val = Data.Trades.Value(rowID, e.ID);
                    break;
            }
            e.CellValue = val;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmAllTimeSales
            // 
            this.Name = "FrmAllTimeSales";
            this.Size = new System.Drawing.Size(378, 309);
            this.ResumeLayout(false);
        }
    }
}
