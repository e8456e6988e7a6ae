/*
 * Shows an array of price bars (date, open, low, high, close, volume) in a grid inside a framed
 * window, newest first, and can export them to a text file. The constructor sorts the bars, sets
 * the table's row count and hooks its cell-paint event. Cells are therefore filled on demand: each
 * paint asks GetData for the text of one row and column ID. The single toolbar button runs the
 * export, which writes translated column headers and then one tab-separated line per bar.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Charting.ChartData;
using Core;
using Core.Table;
using Strings;

namespace Charting.Graph
{
    public class ChartDataView : WndFrame
    {
        private readonly TableManager _tm;
        private readonly Table _tbl;
        private readonly SymbolData[] _symd;
        // ReSharper disable once ConvertToConstant.Local
        private const bool DisableItems = false;
        private readonly int _scalePrec;

        /// <summary>
        /// Each column's first argument is its ID. GetData switches on this ID, and the export uses
        /// it as the key for its translated header.
        /// </summary>
        private readonly TableColumn[] _col = new[]
                                             {
                                                new TableColumn("SYMBOL_DATETIME", 140, 0, true, false),
                                                new TableColumn("SYMBOL_OPEN", 65, 1, true, true),
                                                new TableColumn("SYMBOL_LOW", 65, 2, true, true),
                                                new TableColumn("SYMBOL_HIGH", 65, 3, true, true),
                                                new TableColumn("SYMBOL_TCLOSE", 65, 4, true, true),
                                                new TableColumn("INDEX_VOLUME", 65, 5, true, true)
                                             };

        public ChartDataView(SymbolData[] symd, int sp)
        {
            // With a null array the constructor stops here, so no table, toolbar or grid is
            // created.
            if (symd == null) return;
            _scalePrec = sp;
            _tm = TableManagers.Get();
            _tbl = new Table(_tm, _col);
            _symd = symd.OrderBy(item => item.DateTime).ToArray();
            // This descending sort replaces the result of the line above, so row 0 is always the
            // latest bar.
            _symd = symd.OrderByDescending(item => item.DateTime).ToArray();
            _tbl.RowCount = _symd.Length;
            _tbl.PaintCell += tbl_PaintCell;
            AddTableControl(_tbl.Grid);
            AddToolBarItems(MkToolBar());
            ToolBarVisible = true;
        }

        private ToolStripItem[] MkToolBar()
        {
            var ret = new List<ToolStripItem>();
            var btn = new CToolButton("COPYTOEXCEL", "COPYTOEXCEL",null);
            btn.Click += OnCopyExcel;
            ret.Add(btn);
            return ret.ToArray();
        }

        private void OnCopyExcel(object sender, EventArgs e)
        {
            // The export runs only when FeatureMaster accepts the COPYTOEXCEL key; otherwise the
            // click does nothing.
            if (!FeatureMaster.Accepted("COPYTOEXCEL"))
                return;
            var save = new SaveFileDialog {AddExtension = true, Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt"};
            if (save.ShowDialog() != DialogResult.OK)
                return;
                                 
            var fn = save.FileName;
            if (fn.Trim() == "")
                return;

            var data = "";
            var colstr = "";
            // Each translated header is followed by a tab, so the header line ends with a trailing
            // tab before its CRLF.
            colstr = _col.Aggregate(colstr, (current, t) => current + (Strings.Strings.Get(t.ID) + "\t"));
            // Rows use each value's default ToString rather than the grid's rounded text, in
            // column order, and end with CRLF.
            data = _symd.Aggregate(data, (current, t) => current + (t.DateTime + "\t" + t.Open + "\t"
                                                                      + t.Low + "\t" + t.High + "\t"
                                                                      + t.Close + "\t"
                                                                      + t.Vol + "\r\n"
                                                    ));
            var write = colstr + "\r\n" + data;
            try
            {
                // FileMode.Create overwrites an existing file. The content is written as UTF-16
                // and is tab separated, whichever extension was chosen.
                const FileMode fm = FileMode.Create;
                using (var fw = new StreamWriter(
                    new FileStream(fn, fm, FileAccess.ReadWrite),
                    Encoding.Unicode))
                    fw.Write(write);
            }
            catch (Exception ex)
            {
                // Any write failure is shown to the user.
                MessageBox.Show(ex.Message);
                return;
            }
        }

        private string GetData(int r, string c)
        {
            var item = _symd[r];
            var x = "";
            // With _scalePrec 2 the format is "f2", so a price of 1234.5 shows as "1234.50".
            var format = "f" + _scalePrec;
            switch (c)
            {
                case "SYMBOL_DATETIME":
                    x = item.DateTime.ToString("dd-MM-yyyy HH:mm");
                    break;

                case "SYMBOL_OPEN":
                    x =
                        item.Open.ToString(format);
                    break;

                case "SYMBOL_LOW":
                    x =
                        item.Low.ToString(format);
                    break;

                case "SYMBOL_HIGH":
                    x =
                        item.High.ToString(format);
                    break;

                case "SYMBOL_TCLOSE":
                    x =
                        item.Close.ToString(format);
                    break;

                case "INDEX_VOLUME":
                    // "N0" gives whole numbers with culture group separators, e.g. 1234567 becomes
                    // "1,234,567" under en-US.
                    x = item.Vol.ToString("N0");
                    break;
            }
            // An unrecognised column ID yields an empty string.
            return x;
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            // Guards GetData from indexing an empty array.
            if (_tbl.RowCount == 0) return;
            e.CellValue = GetData(e.Row, e.ID);
        }
    }
}
