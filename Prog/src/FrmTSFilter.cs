using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Core.Table;
using Data;
using AppLogs;

namespace Prog
{
    /// <summary>
    /// The time and sales of one symbol, filtered as the all-market filter (FrmAllTSWithFilter)
    /// filters every symbol's: only the trades whose quantity is above the quantity set and/or whose
    /// value is above the value set, newest first. The filter starts from the values that filter
    /// last used (TrendProcess). The T &amp; S Filter window (FrmCTXTSFilter) and the custom
    /// workspaces host it.
    /// </summary>
    public class FrmTSFilter : WndFrame
    {
        public int token;
        public Table Tbl;
        public TableManager tm;
        /// <summary>The token's trade rows (1 = its first trade) that pass, oldest first.</summary>
        private readonly List<int> _rows = new List<int>();
        private int _scanned;
        private double _qty, _tval;
        private readonly CheckBox _chkQty = new CheckBox { Text = "Qty >", AutoSize = true };
        private readonly CheckBox _chkTotVal = new CheckBox { Text = "Value >", AutoSize = true };
        private readonly TextBox _txtQty = new TextBox { Width = 80 };
        private readonly TextBox _txtTotVal = new TextBox { Width = 100 };
        private readonly Button _btnApply = new Button { Text = "Apply", AutoSize = true };

        private readonly TableColumn[] _cols =
        {
            new TableColumn("SYMBOL_TIME", 70, 0, true, false),
            new TableColumn("SYMBOL_TPRICE", 70, 1, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_VOLUME", 60, 2, true, true),
            new TableColumn("SYM_TOTVAL", 90, 3, true, true),
        };

        public FrmTSFilter() : this(0, false)
        {
        }

        public FrmTSFilter(int tok) : this(tok, false)
        {
        }

        public FrmTSFilter(int tok, bool colfill)
        {
            token = tok;
            tm = TableManagers.Get(GetType().Name);
            Tbl = new Table(tm, _cols) { FillLastColumn = colfill };
            Tbl.PaintCell += tbl_PaintCell;
            Tbl.selectedToken = token;
            var conditions = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30, Padding = new Padding(2) };
            conditions.Controls.AddRange(new Control[] { _chkQty, _txtQty, _chkTotVal, _txtTotVal, _btnApply });
            var host = new Panel { Dock = DockStyle.Fill };
            host.Controls.Add(Tbl.Grid);
            host.Controls.Add(conditions);
            AddTableControl(host);
            _chkQty.Checked = TrendProcess.tsfqty;
            _chkTotVal.Checked = TrendProcess.tsfval;
            _txtQty.Text = TrendProcess.Tsqty.ToString();
            _txtTotVal.Text = TrendProcess.Tsval.ToString();
            _btnApply.Click += (s, e) => ApplyFilter();
            ApplyFilter();
            EventManager.Add("UpdateSTS", UpdateSts);
            Logs.WriteFeatureCount("TSFILTER");
        }

        /// <summary>
        /// Reads the conditions and filters the token's trades again from the first.
        /// </summary>
        private void ApplyFilter()
        {
            if (!_chkQty.Checked || !double.TryParse(_txtQty.Text.Trim(), out _qty)) _qty = 0;
            if (!_chkTotVal.Checked || !double.TryParse(_txtTotVal.Text.Trim(), out _tval)) _tval = 0;
            _rows.Clear();
            _scanned = 0;
            SetCaption();
            FilterNewTrades();
        }

        /// <summary>
        /// A trade passes when it is above every condition checked; with none checked, all pass.
        /// An option's value is reckoned on strike plus premium, as the all-market filter does.
        /// </summary>
        private bool Passes(int row)
        {
            double price, vol, totval;
            double.TryParse(Trades.Value(token, row, "SYMBOL_TPRICE"), out price);
            double.TryParse(Trades.Value(token, row, "SYMBOL_VOLUME"), out vol);
            double.TryParse(Trades.Value(token, row, "SYMBOL_TOTVAL"), out totval);
            string opType = Symbols.Symbols.OPType(token);
            if (opType.StartsWith("C") || opType.StartsWith("P"))
            {
                double strike;
                double.TryParse(Symbols.Symbols.StrikePrice(token), out strike);
                totval = (strike + price) * vol;
            }
            return (!_chkQty.Checked || vol > _qty) && (!_chkTotVal.Checked || totval > _tval);
        }

        private void FilterNewTrades()
        {
            if (token <= 0) return;
            int count = Trades.Count(token);
            for (int row = _scanned + 1; row <= count; row++)
            {
                if (Passes(row)) _rows.Add(row);
            }
            _scanned = count;
            Tbl.RowCount = _rows.Count;
            Tbl.InvalidateTable();
        }

        private void UpdateSts(object obj)
        {
            if (!(obj is int) || (int)obj != token || IsDisposed) return;
            try
            {
                if (InvokeRequired)
                    BeginInvoke((MethodInvoker)FilterNewTrades);
                else
                    FilterNewTrades();
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "T&S Filter Update");
            }
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || e.Row >= _rows.Count) return;
            int row = _rows[_rows.Count - 1 - e.Row];
            e.CellValue = e.ID == "SYM_TOTVAL"
                ? (double.TryParse(Trades.Value(token, row, "SYMBOL_TOTVAL"), out double v) ? v.ToString("n0") : "")
                : Trades.Value(token, row, e.ID);
        }

        /// <summary>
        /// Shows another symbol's trades under the same conditions.
        /// </summary>
        public void SymbolChanged(int tok)
        {
            token = tok;
            Tbl.selectedToken = tok;
            ApplyFilter();
        }

        private void SetCaption()
        {
            CaptionText = token > 0 ? "T & S Filter - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token) : "T & S Filter";
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateSTS", UpdateSts);
            base.OnHandleDestroyed(e);
        }
    }
}
