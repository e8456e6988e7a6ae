using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Table;

namespace Controls
{
    /// <summary>
    /// Business news: the items TPFnewsReq has fetched this session, newest first, with their
    /// date and time and headline. It reloads when TPFnewsReq raises "Tpfnews" for a new batch.
    /// A click on a headline opens the item's link when the item carries one. FrmTPFnews hosts
    /// it, and the workspaces place it beside the announcements.
    /// </summary>
    public class TPFnews : WndFrame
    {
        private readonly TableColumn[] _col =
        {
            new TableColumn("SYMBOL_TIME", 105, 0, true, false),
            new TableColumn("SYMBOL_HEADLINE", 400, 1, true, false)
        };
        private readonly Table _tbl;
        /// <summary>
        /// The news lines (tab-separated: id, ..., headline at 2, yyyyMMdd date at 4, time at 5),
        /// newest first.
        /// </summary>
        private List<string[]> _news = new List<string[]>();

        public TPFnews()
        {
            ToolBarVisible = false;
            _tbl = new Table(TableManagers.Get(GetType().Name), _col) { AllowRowSelect = true, FillLastColumn = true };
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.CellClick += tbl_CellClick;
            _tbl.MouseEntered += tbl_MouseEntered;
            _tbl.MouseLeaved += tbl_MouseEntered;
            AddTableControl(_tbl.Grid);
            LoadNews();
            EventManager.Add("Tpfnews", OnTpfnews);
        }

        /// <summary>
        /// The workspace form, as Ann's: the panel has no window title, so it shows its own. The
        /// news names no scrip, so the list the workspace passes selects nothing here.
        /// </summary>
        public TPFnews(bool isWorkSpace, string data, string watchlist) : this()
        {
            if (!isWorkSpace) return;
            TableContainer.Controls.Add(new CLabel
            {
                Text = Strings.Strings.Get("TPFNEWS"),
                Dock = DockStyle.Top,
                Height = 18,
                Font = new Font("Arial", 8.25F, FontStyle.Bold),
                ForeColor = TableDefaults.WatchlistControlTextcolor
            });
        }

        /// <summary>
        /// TPFnewsReq appends to its list on its own thread, so a copy that fails halfway is
        /// taken again at the next batch.
        /// </summary>
        private void LoadNews()
        {
            try
            {
                _news = TPFnewsReq.TPFAllNews.ToList()
                    .Select(l => l.Split('\t'))
                    .Where(f => f.Length >= 3)
                    .Reverse()
                    .ToList();
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "TPF news");
            }
            _tbl.RowCount = _news.Count;
            _tbl.InvalidateTable();
        }

        private void OnTpfnews(object obj)
        {
            if (IsDisposed) return;
            if (InvokeRequired && IsHandleCreated)
                BeginInvoke(new MethodInvoker(LoadNews));
            else if (!InvokeRequired)
                LoadNews();
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || e.Row >= _news.Count) return;
            var f = _news[e.Row];
            switch (e.ID)
            {
                case "SYMBOL_TIME":
                    // yyyyMMdd is shown as dd-MM-yyyy, as the announcements show it.
                    string d = f.Length > 4 ? f[4] : "";
                    if (d.Length >= 8) d = d.Substring(6, 2) + "-" + d.Substring(4, 2) + "-" + d.Substring(0, 4);
                    e.CellValue = d + (f.Length > 5 ? " " + f[5] : "");
                    break;
                case "SYMBOL_HEADLINE":
                    e.CellValue = f[2];
                    if (Link(f) != null) e.TextColor = Themes.CurrentThemeId() == 1 ? Color.FromArgb(0, 0, 255) : Color.FromArgb(54, 131, 165);
                    break;
            }
        }

        /// <summary>
        /// The first field of the item that is an http or https address, or null.
        /// </summary>
        private static string Link(string[] fields)
        {
            return fields.FirstOrDefault(s => s.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || s.StartsWith("https://", StringComparison.OrdinalIgnoreCase));
        }

        private void tbl_MouseEntered(int rowIndex, int colIndex)
        {
            _tbl.Grid.Cursor = colIndex == 1 && rowIndex >= 0 && rowIndex < _news.Count && Link(_news[rowIndex]) != null ? Cursors.Hand : Cursors.Default;
        }

        private void tbl_CellClick(int rowIndex, int columnIndex, string columnId)
        {
            if (columnId != "SYMBOL_HEADLINE" || rowIndex < 0 || rowIndex >= _news.Count) return;
            var link = Link(_news[rowIndex]);
            if (link == null) return;
            try
            {
                System.Diagnostics.Process.Start(link);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Logs.WriteFeatureCount("TPFNEWS");
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("Tpfnews", OnTpfnews);
            _tbl.RemoveTableList(_tbl);
            base.OnHandleDestroyed(e);
        }
    }
}
