/*
 * Shows one ranked end-of-day report for a chosen exchange in a table. The constructor lists only
 * the active exchanges that have records, fills the report picker and wires both pickers to
 * ShowReport. OnLoad selects the first entry of each, which gives the first fill. ShowReport ranks
 * the exchange's tokens with the static Report into _rows, and the table paints row i from
 * _rows[i]. Selecting a row passes its token to the table, the symbol menu and LoginManager, then
 * raises SymbolChanged. Report is static and public, so it ranks without a window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Table;
using ExData;

namespace Controls
{
    /// <summary>
    /// Reports on the previous trading day of an exchange, from the end-of-day records the program
    /// downloads at sign-in (ExData.EODDatas): the top gainers and losers by % change, the most
    /// active scrips by traded quantity, the highest gross delivery share and the largest rises and
    /// falls in open interest. FrmEodReports and the flash panel's EOD tab host it.
    /// </summary>
    public class EodReports : WndFrame
    {
        /// <summary>
        /// Each report: which scrips it lists and the value it ranks them by, highest first.
        /// </summary>
        private static readonly KeyValuePair<string, Func<int, double>>[] Reports =
        {
            new KeyValuePair<string, Func<int, double>>("Top Gainers", t => EODDatas.GetPDayChgper(t) > 0 ? EODDatas.GetPDayChgper(t) : double.NaN),
            new KeyValuePair<string, Func<int, double>>("Top Losers", t => EODDatas.GetPDayChgper(t) < 0 ? -EODDatas.GetPDayChgper(t) : double.NaN),
            new KeyValuePair<string, Func<int, double>>("Most Active", t => EODDatas.GetPDayVol(t) > 0 ? EODDatas.GetPDayVol(t) : double.NaN),
            new KeyValuePair<string, Func<int, double>>("Highest Delivery %", t => EODDatas.GetPDayGDD(t) > 0 ? DeliveryPc(t) : double.NaN),
            new KeyValuePair<string, Func<int, double>>("OI Gainers", t => EODDatas.Getchginopenint(t) > 0 ? EODDatas.Getchginopenint(t) : double.NaN),
            new KeyValuePair<string, Func<int, double>>("OI Losers", t => EODDatas.Getchginopenint(t) < 0 ? -EODDatas.Getchginopenint(t) : double.NaN)
        };

        /// <summary>
        /// The IDs are the keys tbl_PaintCell switches on; a column whose ID it lacks is left
        /// blank.
        /// </summary>
        private readonly TableColumn[] _col =
        {
            new TableColumn("Ticker", 100, 0, true, false),
            new TableColumn("CLOSE", 65, 1, true, true),
            new TableColumn("CHGATCLOSE", 60, 2, true, true),
            new TableColumn("CHGPCATCLOSE", 60, 3, true, true),
            new TableColumn("TOTALTRADEDQTY", 85, 4, true, true),
            new TableColumn("GDDPER", 65, 5, true, true),
            new TableColumn("OPENINT", 80, 6, true, true),
            new TableColumn("CHGINOPENINT", 80, 7, true, true)
        };
        private readonly Table _tbl;
        private readonly SymCMenu _cmenusym = new SymCMenu();
        /// <summary>
        /// Tokens of the report shown, in rank order; ShowReport replaces the list whole and never
        /// edits it.
        /// </summary>
        private List<int> _rows = new List<int>();
        /// <summary>
        /// Parallel to cboExchange's items: item i is the exchange whose market id is _mids[i], so
        /// both lists are filled together.
        /// </summary>
        private readonly List<int> _mids = new List<int>();
        private readonly ComboBox cboExchange = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 70, Margin = new Padding(0, 1, 3, 0) };
        private readonly ComboBox cboReport = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 130, Margin = new Padding(0, 1, 3, 0) };
        private readonly CLabel lblDate = new CLabel { AutoSize = true, Margin = new Padding(3, 5, 3, 0) };

        public EodReports()
        {
            ToolBarVisible = false;
            var pickers = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 25, Margin = new Padding(0) };
            pickers.Controls.Add(cboExchange);
            pickers.Controls.Add(cboReport);
            pickers.Controls.Add(lblDate);

            _tbl = new Table(TableManagers.Get(GetType().Name), _col) { AllowRowSelect = true, FillLastColumn = true };
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            // Indices outside _rows, such as a negative one, are ignored.
            _tbl.DoubleClick += r => { if (r >= 0 && r < _rows.Count) _cmenusym.DoubleClickEvent(_rows[r]); };
            _tbl.ContextMenuStripRow = _cmenusym.MkMenu(true);
            AddTableControl(_tbl.Grid);
            TableContainer.Controls.Add(pickers);

            // Only the active exchanges that have end-of-day records.
            for (int i = 0; i < UC.GetActiveMktCount(); i++)
            {
                int mid = UC.GetAciveMktID(i);
                // An exchange without records gets neither an item nor an id, which keeps the two
                // lists aligned.
                if (EODDatas.GetEODMktData(mid) == null) continue;
                _mids.Add(mid);
                cboExchange.Items.Add(UC.GetMarketName(mid));
            }
            foreach (var r in Reports) cboReport.Items.Add(r.Key);
            // A change in either picker rebuilds the whole report.
            cboExchange.SelectedIndexChanged += (s, e) => ShowReport();
            cboReport.SelectedIndexChanged += (s, e) => ShowReport();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Setting an index raises SelectedIndexChanged, so each of these lines may run
            // ShowReport. With no exchange listed, the exchange picker stays unselected and the
            // table stays empty.
            if (cboExchange.Items.Count > 0) cboExchange.SelectedIndex = 0;
            cboReport.SelectedIndex = 0;
            Logs.WriteFeatureCount("EODREPORT");
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            _tbl.RemoveTableList(_tbl);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Gross delivery as a share of traded quantity: 40,000 of 100,000 gives 40. A zero
        /// quantity gives 0 instead of dividing.
        /// </summary>
        private static double DeliveryPc(int token)
        {
            double vol = EODDatas.GetPDayVol(token);
            return vol > 0 ? EODDatas.GetPDayGDD(token) / vol * 100 : 0;
        }

        /// <summary>
        /// The scrips of the exchange that the report lists, ranked highest first.
        /// </summary>
        public static List<int> Report(int mid, int report)
        {
            // report indexes Reports, 0 to 5 in picker order, and a NaN rank drops the scrip. For
            // example, Top Losers on changes of -3, +2 and -5 ranks them 3, NaN and 5, so the -5
            // scrip comes first and the +2 one is left out. With no records the list is empty.
            var rank = Reports[report].Value;
            return (EODDatas.GetEODMktData(mid) ?? new List<int>())
                .Select(t => new { t, v = rank(t) })
                .Where(x => !double.IsNaN(x.v))
                .OrderByDescending(x => x.v)
                .Select(x => x.t)
                .ToList();
        }

        private void ShowReport()
        {
            // With either picker unselected the table empties, but the date label keeps its text.
            if (cboExchange.SelectedIndex < 0 || cboReport.SelectedIndex < 0)
            {
                _rows = new List<int>();
            }
            else
            {
                int mid = _mids[cboExchange.SelectedIndex];
                _rows = Report(mid, cboReport.SelectedIndex);
                // An empty date clears the label; any other is turned into a time by LoginManager
                // and shown as day, short month and year.
                string date = EODDatas.GetLTDfromEODfile(mid);
                lblDate.Text = date == "" ? "" : "As on " + LoginManager.GetTime(date).ToString("dd-MMM-yyyy");
            }
            // The row count sets how many rows the table asks for, and invalidating repaints them
            // through tbl_PaintCell.
            _tbl.RowCount = _rows.Count;
            _tbl.InvalidateTable();
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            // Ignores any row the table asks for beyond the current list.
            if (e.Row < 0 || e.Row >= _rows.Count) return;
            int t = _rows[e.Row];
            switch (e.ID)
            {
                case "Ticker":
                    // Futures are named by their contract, the rest by ticker.
                    e.CellValue = Symbols.Symbols.Series(t) == "XX" ? Symbols.Symbols.Name(t) : Symbols.Symbols.Ticker(t);
                    break;
                case "CLOSE": e.CellValue = EODDatas.GetPDayClose(t).ToString("N2"); break;
                // The change columns colour their text through Signed; the others keep the default
                // colour.
                case "CHGATCLOSE": e.CellValue = Signed(e, EODDatas.GetPDayChg(t), "N2"); break;
                case "CHGPCATCLOSE": e.CellValue = Signed(e, EODDatas.GetPDayChgper(t), "N2"); break;
                case "TOTALTRADEDQTY": e.CellValue = EODDatas.GetPDayVol(t).ToString("N0"); break;
                case "GDDPER": e.CellValue = DeliveryPc(t).ToString("N2"); break;
                case "OPENINT": e.CellValue = EODDatas.GetOpenint(t).ToString("N0"); break;
                case "CHGINOPENINT": e.CellValue = Signed(e, EODDatas.Getchginopenint(t), "N0"); break;
            }
        }

        /// <summary>
        /// Sets the cell's colour as a side effect: the down colour below zero, the up colour
        /// above, and no change at zero. It returns the value as text.
        /// </summary>
        private static string Signed(PaintCellArgs e, double value, string format)
        {
            if (value < 0) e.TextColor = TableDefaults.ChangeDownColor;
            else if (value > 0) e.TextColor = TableDefaults.ChangeUpColor;
            return value.ToString(format);
        }

        private void tbl_RowSelectionChanged(int row)
        {
            if (row < 0 || row >= _rows.Count) return;
            // One token is set in three places at once, so the table, the symbol menu and
            // LoginManager agree on the selection.
            _tbl.selectedToken = _cmenusym.selectedToken = LoginManager.LastTokenSelected = _rows[row];
            EventManager.Invoke("SymbolChanged", _rows[row]);
        }
    }
}
