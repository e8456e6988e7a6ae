/*
 * Shows one grid row per breadth kind, taken from the feed's snapshot (Data.MB.GetMBValues). The
 * constructor raises Data.MB.isMB, subscribes to "UpdateMB" and fills the rows at once. Each
 * update re-reads the whole snapshot on the UI thread into _rows, and the cell painter reads only
 * that list. OnHandleDestroyed undoes the subscription and the flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;

namespace Prog
{
    /// <summary>
    /// Market breadth as the feed gives it (Data.MB): a row for each breadth kind (cash, F&amp;O, BSE
    /// cash) with its advancing, declining and unchanged counts, their ratio, and the volume and
    /// value of the advancing and declining side. The Market Breadth window (FrmMktBreadth) and the
    /// dashboard host it; the feed sends breadth only while one is open (Data.MB.isMB).
    /// </summary>
    public class FrmMarketBreadth : WndFrame
    {
        /// <summary>
        /// Maps the feed's kind key to the name shown in the Market column; any other key is shown
        /// as the character itself.
        /// </summary>
        private static readonly Dictionary<char, string> Kinds = new Dictionary<char, string>
        {
            { 'C', "NSE Cash" }, { 'F', "NSE F&O" }, { 'B', "BSE Cash" }
        };

        private readonly Table _tbl;
        /// <summary>
        /// Rows as last read, sorted by kind key; PaintCell indexes into this list, not into the
        /// feed.
        /// </summary>
        private List<KeyValuePair<char, Dictionary<char, Data.MB.MBData>>> _rows =
            new List<KeyValuePair<char, Dictionary<char, Data.MB.MBData>>>();

        private readonly TableColumn[] _cols =
        {
            new TableColumn("Market", 80, 0, true, false),
            new TableColumn("Advances", 65, 1, true, true),
            new TableColumn("Declines", 65, 2, true, true),
            new TableColumn("Unchanged", 65, 3, true, true),
            new TableColumn("ADVDECRATIO", 75, 4, true, true),
            new TableColumn("Adv Volume", 90, 5, true, true),
            new TableColumn("Dec Volume", 90, 6, true, true),
            new TableColumn("Adv Value", 100, 7, true, true),
            new TableColumn("Dec Value", 100, 8, true, true),
        };

        public FrmMarketBreadth()
        {
            _tbl = new Table(TableManagers.Get(GetType().Name), _cols);
            _tbl.PaintCell += tbl_PaintCell;
            AddTableControl(_tbl.Grid);
            CaptionText = Strings.Strings.Get("MARKETBREADTH");
            // The flag is raised before the first RefreshRows, so the feed starts sending while
            // the grid shows whatever is already held.
            Data.MB.isMB = true;
            EventManager.Add("UpdateMB", UpdateMB);
            RefreshRows();
            AppLogs.Logs.WriteFeatureCount("MARKETBREADTH");
        }

        private void UpdateMB(object obj)
        {
            // An update can arrive after the window has gone; it is then dropped.
            if (IsDisposed) return;
            // The event may be raised off the UI thread, so the refresh is posted to the form's
            // thread.
            if (InvokeRequired)
                BeginInvoke((MethodInvoker)RefreshRows);
            else
                RefreshRows();
        }

        private void RefreshRows()
        {
            try
            {
                // Keys sort as characters, so 'B', 'C', 'F' give BSE Cash, NSE Cash, NSE F&O in
                // that order.
                _rows = Data.MB.GetMBValues.OrderBy(kv => kv.Key).ToList();
                _tbl.RowCount = _rows.Count;
                _tbl.InvalidateTable();
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "Market Breadth");
            }
        }

        private static Data.MB.MBData Level(Dictionary<char, Data.MB.MBData> levels, char level)
        {
            Data.MB.MBData d;
            // A level the feed has not sent is read as a zero entry, so its cells show 0, not
            // blank.
            return levels.TryGetValue(level, out d) ? d : new Data.MB.MBData(level, 0, 0, 0);
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            // The grid can ask for a row the current list does not have; such cells are left
            // unpainted.
            if (e.Row < 0 || e.Row >= _rows.Count) return;
            var row = _rows[e.Row];
            var adv = Level(row.Value, 'A');
            var dec = Level(row.Value, 'D');
            switch (e.ID)
            {
                case "Market":
                    e.CellValue = Kinds.ContainsKey(row.Key) ? Kinds[row.Key] : row.Key.ToString();
                    break;
                case "Advances":
                    e.CellValue = adv.point.ToString();
                    e.TextColor = TableDefaults.ChangeUpColor;
                    break;
                case "Declines":
                    e.CellValue = dec.point.ToString();
                    e.TextColor = TableDefaults.ChangeDownColor;
                    break;
                case "Unchanged":
                    e.CellValue = Level(row.Value, 'U').point.ToString();
                    break;
                case "ADVDECRATIO":
                    // For example, 30 advances and 12 declines give 2.50; with no declines the
                    // cell stays empty rather than dividing by zero.
                    e.CellValue = dec.point > 0 ? ((double)adv.point / dec.point).ToString("N2") : "";
                    break;
                case "Adv Volume":
                    e.CellValue = adv.vol.ToString("n0");
                    break;
                case "Dec Volume":
                    e.CellValue = dec.vol.ToString("n0");
                    break;
                case "Adv Value":
                    e.CellValue = adv.val.ToString("n0");
                    break;
                case "Dec Value":
                    e.CellValue = dec.val.ToString("n0");
                    break;
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Both constructor steps are reversed, so updates stop reaching this instance.
            EventManager.Remove("UpdateMB", UpdateMB);
            Data.MB.isMB = false;
            base.OnHandleDestroyed(e);
        }
    }
}
