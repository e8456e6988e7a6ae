/*
 * Wraps a WinForms DataGridView in a table whose body cells are drawn from PaintCell handlers. Its
 * columns, fonts, colours and sort state come from a TableManager and are written back to it as
 * the user changes them. The constructor applies the manager through Customize, where the
 * ColumnsList setter builds or updates grid columns in SetColumns, and then sets heights, grid
 * options, handlers, the header menu and the theme. Grid events become the class's own events and
 * update the TableColumn array: widths, display order, sort column and direction. Every table
 * built joins a static list so selections can be cleared across tables, and under Mono extra
 * resize and scroll handlers reach a private grid field so sideways scrolling and the filled last
 * column behave as on Windows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Core.Table
{
    /// <summary>
    /// Grid column index i is read as entry i of ColumnsList throughout: painting, clicks, widths,
    /// display order and header texts all pair them by position.
    /// </summary>
    [Serializable]
    public class Table
    {
        /// <summary>
        /// The one grid this table drives; every handler in InitEvents is attached to it, and Grid
        /// exposes it to callers.
        /// </summary>
        private readonly DataGridView _grid = new CDataGridView();

        /// <summary>
        /// Shown on a right click over a body cell once set through ContextMenuStripRow; null means
        /// no row menu.
        /// </summary>
        private ContextMenuStrip _contextMenuRow = null;
        /// <summary>
        /// Built in the constructor and rebuilt when the grid's RightToLeft changes, so its item
        /// texts are read again from Strings.
        /// </summary>
        private ContextMenuStrip _contextMenuHeader;
        /// <summary>
        /// Holds whatever array ColumnsList was last given; null entries are skipped when building
        /// columns and when painting.
        /// </summary>
        private TableColumn[] _cols = null;

        /// <summary>
        /// Row where a drag began (set in grid_MouseDown) and the row it was dropped on (set in
        /// grid_DragDrop).
        /// </summary>
        public int DragDropSourceIndex;
        public int DragDropTargetIndex;
        /// <summary>
        /// Row the drag pointer is over, or -1 for none; grid_CellPainting draws a red line above
        /// this row.
        /// </summary>
        private int _dragDropCurrentIndex = -1;
        /// <summary>
        /// Box around the press point that the pointer must leave before a drag starts;
        /// Rectangle.Empty means no drag is armed.
        /// </summary>
        private Rectangle _dragDropRectangle;

        /// <summary>
        /// Grid column index last right-clicked in the header, read by the Remove and Customize
        /// menu items; -1 until then.
        /// </summary>
        private int _selectedColumnIndex = -1;

        /// <summary>
        /// Starting heights only; SetHeightProperty and the font setters replace them.
        /// </summary>
        private int _headerHeight = 22;
        private int _rowHeight = AllRowHeight;
        /// <summary>
        /// Floor for both header and row heights in the font setters, and the row fallback in
        /// SetHeightProperty.
        /// </summary>
        private const int AllRowHeight = 20;
        /// <summary>
        /// A grid column's own minimum width, which a column gets back once it no longer fills.
        /// </summary>
        private const int ColumnMinimumWidth = 5;
        /// <summary>
        /// Mono's first drawn column, a place in display order; Windows has no such field.
        /// </summary>
        private static readonly System.Reflection.FieldInfo MonoFirstColumn = typeof(DataGridView).GetField("first_col_index", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        private Font _headerFont;
        private Font _itemsFont;
        private Color _itemsColor;
        private Color _headerColor;
        private Color _headerBackColor;
        private Color _selectionBackColor;

        /// <summary>
        /// Settings store for this table; sort, font and theme changes are written back into it.
        /// </summary>
        private TableManager _tableManager;
        /// <summary>
        /// Read by the F6 key, where values below 1000 make the key do nothing; nothing in this
        /// class assigns it.
        /// </summary>
        public int selectedToken;
        /// <summary>
        /// Key under which Customize registers the manager with TableManagers.
        /// </summary>
        private string _source = "";
        /// <summary>
        /// Gate for all drag-and-drop handlers, set through IsDragDropEnable; the grid's AllowDrop
        /// is already switched on in the constructor.
        /// </summary>
        private bool _isDrag = false;
        /// <summary>
        /// Every table built registers here and stays until RemoveTableList takes it out; the
        /// ClearSelection methods walk this list.
        /// </summary>
        private static List<Table> tableLists = new List<Table>();

        /// <summary>
        /// Sort column name, with _sortOrder holding the direction as grid_Sorted encodes it: -1
        /// ascending, 1 descending, 0 none.
        /// </summary>
        private string _sortColumnId;
        private int _sortOrder;
        /// <summary>
        /// True until the first Sorted event, which clears the glyph put on the sort column
        /// restored from the manager.
        /// </summary>
        private bool _first = true;
        private bool _fillLastColumn = true;

        /// <summary>
        /// Off until a click on a body row or the AllowRowSelect setter turns it on; while off,
        /// cell painting ignores selection.
        /// </summary>
        private bool _allowRowSelect;

        /// <summary>
        /// Raised from the matching grid handlers below; PaintCell lets a subscriber supply the
        /// text, colours, styles and images for each body cell.
        /// </summary>
        public event OnPaintCell PaintCell;
        public event OnRowSelectionChanged RowSelectionChanged;
        public event OnSortColumn SortColumn;
        public event OnCellClick CellClick;
        public event OnCellDoubleClick DoubleClick;
        public event OnCellMouseEnter MouseEntered;
        public event OnCellMouseLeave MouseLeaved;
        public event OnPreviewKey PreviewKey;

        public delegate void OnRowSelectionChanged(int rowIndex);
        public delegate void OnSortColumn();
        public delegate void OnCellClick(int rowIndex, int columnIndex, string columnId);
        public delegate void OnCellDoubleClick(int rowIndex);
        public delegate void OnCellMouseEnter(int rowIndex, int colIndex);
        public delegate void OnCellMouseLeave(int rowIndex, int colIndex);
        public delegate void OnPaintCell(PaintCellArgs e);
        public delegate void OnPreviewKey(PreviewKeyDownEventArgs e);

        #region Constructor

        public Table(TableManager manager, TableColumn[] columns)
        {
            // A manager with no saved columns takes the caller's set; one that has them keeps its
            // own and columns is ignored.
            if (manager.ColumnsList == null)
            {
                manager.ColumnsList = columns;
            }
            // Must come first: it sets _tableManager and builds the columns and fonts that the
            // later steps and ThemeChanged read.
            Customize(manager);
            _grid.AllowDrop = true;

            // Overwrites the heights the font setters just measured with ones derived from
            // TableDefaults' font sizes; SetGridProperty then copies them to the grid.
            SetHeightProperty();
            SetGridProperty();
            InitEvents();
            _contextMenuHeader = MkHeaderMenu();
            // Starts with no cell borders at all.
            ShowGrid = false;

            // Runs the theme step now as well as on each later change, so the theme defaults apply
            // from the start.
            EventManager.Add("ThemeChanged", ThemeChanged);
            ThemeChanged(null);
            AddTableList();
        }

        /// <summary>
        /// Heights are the rounded font size plus 12 for the header and plus 10 for rows, e.g. a
        /// 9pt items font gives 19-pixel rows; a size that rounds to 0 falls back to 22 and 20.
        /// Convert.ToInt32 rounds half to even, so 8.5 becomes 8.
        /// </summary>
        private void SetHeightProperty()
        {
            _headerHeight = Convert.ToInt32(TableDefaults.HeaderFont.Size) != 0 ? Convert.ToInt32(TableDefaults.HeaderFont.Size) + 12 : 22;
            _rowHeight = Convert.ToInt32(TableDefaults.ItemsFont.Size) != 0 ? Convert.ToInt32(TableDefaults.ItemsFont.Size) + 10 : AllRowHeight;
            _grid.RowTemplate.Height = _rowHeight;
        }

        private void AddTableList()
        {
            if (!tableLists.Contains(this))
            {
                tableLists.Add(this);
            }
        }

        /// <summary>
        /// Acts on tb, not on this instance; null or an absent table is ignored.
        /// </summary>
        public void RemoveTableList(Table tb)
        {
            if (tb == null)
            {
                return;
            }
            if (tableLists.Contains(tb))
            {
                tableLists.Remove(tb);
            }
        }

        /// <summary>
        /// Clears every registered table's selection except tb's; with tb null it clears all of
        /// them. A table that throws is skipped so the rest are still cleared.
        /// </summary>
        public void ClearSelection(Table tb)
        {
            foreach (Table t in tableLists)
            {
                try
                {
                    if (tb != null && t == tb)
                    {
                        continue;
                    }
                    t.Grid.ClearSelection();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Clears only tb's selection, and only while tb is in the shared list; null clears
        /// nothing.
        /// </summary>
        public void ClearSelectionSpecifytable(Table tb)
        {
            foreach (Table t in tableLists)
            {
                try
                {
                    if (tb != null && t == tb)
                    {
                        t.Grid.ClearSelection();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Clears every registered table's selection, swallowing a failure in any one of them.
        /// </summary>
        public static void ClearSelection()
        {
            foreach (Table t in tableLists)
            {
                try
                {
                    t.Grid.ClearSelection();
                }
                catch (Exception)
                {
                }
            }
        }

        private void ThemeChanged(object obj)
        {
            // Does nothing until the columns exist.
            if (_cols == null)
            {
                return;
            }
            // Text and header colours are reset to TableDefaults only when black under ThemeId 0
            // or white under ThemeId 1, so other chosen colours survive a theme change.
            if ((LoginManager.ThemeId == 0 && (_tableManager.ItemsColor == Color.Black || _itemsColor == Color.Black))
                || (LoginManager.ThemeId == 1 && (_tableManager.ItemsColor == Color.White || _itemsColor == Color.White)))
            {
                _tableManager.ItemsColor = _itemsColor = TableDefaults.ItemsColor;
            }
            if ((LoginManager.ThemeId == 0 && _tableManager.HeaderColor == Color.Black) || (LoginManager.ThemeId == 1 && _tableManager.HeaderColor == Color.White))
            {
                _tableManager.HeaderColor = HeaderColor = TableDefaults.HeaderForeColor;
            }
            // Header back, background and selection colours are always reset, in both the manager
            // and the grid.
            _tableManager.HeaderBackColor = HeaderBackColor = TableDefaults.HeaderBackColor;
            _grid.BackgroundColor = Themes.Color1;
            _tableManager.SelectionBackColor = SelectionBackColor = TableDefaults.SelectionBackColor;
            _grid.DefaultCellStyle.SelectionBackColor = TableDefaults.SelectionBackColor;
            // Each column's RowColor and AlternateRowColor are the two fills cell painting
            // alternates between.
            foreach (TableColumn t in _cols)
            {
                if (t != null)
                {
                    t.AlternateRowColor = TableDefaults.AlternateRowColor;
                    t.RowColor = TableDefaults.RowColor;
                }
            }
            InvalidateTable();
        }

        /// <summary>
        /// Has no body, and InitEvents does not attach it.
        /// </summary>
        public void GotFocus(object sender, EventArgs e)
        {
        }

        private void InitEvents()
        {
            _grid.CellPainting += grid_CellPainting;
            _grid.ColumnDisplayIndexChanged += grid_ColumnDisplayIndexChanged;
            _grid.MouseClick += grid_MouseClick;
            _grid.CellClick += grid_CellClick;
            _grid.RightToLeftChanged += grid_RightToLeftChanged;
            _grid.SortCompare += grid_SortCompare;
            _grid.Sorted += grid_Sorted;
            _grid.CellDoubleClick += grid_CellDoubleClick;
            _grid.CellMouseEnter += grid_CellMouseEnter;
            _grid.CellMouseLeave += grid_CellMouseLeave;
            _grid.RowStateChanged += grid_RowStateChanged;
            _grid.PreviewKeyDown += grid_PreviewKeyDown;
            _grid.ColumnWidthChanged += grid_ColumnWidthChanged;
            _grid.Resize += grid_Resize;
            _grid.VisibleChanged += grid_VisibleChanged;
            // MonoFirstColumn is non-null only where the grid type has that private field, so
            // Windows gets neither Scroll handler.
            if (MonoFirstColumn != null)
            {
                _grid.Scroll += grid_Scroll;
                // Requires the grid to already own a horizontal scroll bar among its child
                // controls.
                _grid.Controls.OfType<HScrollBar>().First().Scroll += grid_Scroll;
            }

            _grid.MouseDown += grid_MouseDown;
            _grid.MouseMove += grid_MouseMove;
            _grid.DragDrop += grid_DragDrop;
            _grid.DragOver += grid_DragOver;
            _grid.DragLeave += grid_DragLeave;
        }

        private void grid_DragLeave(object sender, EventArgs e)
        {
            _grid.Invalidate();
        }

        private void grid_MouseDown(object sender, MouseEventArgs e)
        {
            // A left click gives the grid the keys, as on Windows. Mono moves the focus on a click
            // only while the clicked window already holds it, so once another window had the keys
            // (the Short Key Manager, a popup) they stayed with it, or with none after it closed,
            // and never reached this window's KeyPreview.
            if (e.Button == MouseButtons.Left)
            {
                _grid.Focus();
            }
            // Past the focus step, the rest only arms a drag, and only when IsDragDropEnable was
            // set.
            if (!_isDrag)
            {
                return;
            }
            if (_grid.AllowDrop)
            {
                // ColumnIndex -1 is accepted, so a press on a row outside any column still arms a
                // drag; a header press does not. The box is SystemInformation.DragSize centred on
                // the press, e.g. a 4x4 size pressed at (50, 30) starts at (48, 28).
                if (_grid.HitTest(e.X, e.Y).ColumnIndex >= -1 && _grid.HitTest(e.X, e.Y).RowIndex > -1)
                {
                    var dragSize = SystemInformation.DragSize;
                    _dragDropRectangle = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
                    DragDropSourceIndex = _grid.HitTest(e.X, e.Y).RowIndex;
                }
                else
                {
                    _dragDropRectangle = Rectangle.Empty;
                }
            }
            else
            {
                _dragDropRectangle = Rectangle.Empty;
            }
        }

        private void grid_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_isDrag)
            {
                return;
            }
            if (!_grid.AllowDrop)
            {
                return;
            }
            // Starts the drag once the left button is held and the pointer has left the armed box;
            // the row itself is the drag data that grid_DragDrop reads back.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && _dragDropRectangle != Rectangle.Empty && !_dragDropRectangle.Contains(e.X, e.Y))
            {
                _grid.DoDragDrop(_grid.Rows[DragDropSourceIndex], DragDropEffects.Move);
            }
        }

        private void grid_DragOver(object sender, DragEventArgs e)
        {
            if (!_isDrag)
            {
                return;
            }
            if (!_grid.AllowDrop)
            {
                return;
            }
            e.Effect = DragDropEffects.Move;
            // DragEventArgs holds screen coordinates, so they are turned into client ones before
            // the hit test; -1 means the pointer is over no row.
            int currentIndex = _grid.HitTest(_grid.PointToClient(new Point(e.X, e.Y)).X, _grid.PointToClient(new Point(e.X, e.Y)).Y).RowIndex;
            // Repaints only when the hovered row changes, which moves the red insertion line drawn
            // in grid_CellPainting.
            if (_dragDropCurrentIndex != currentIndex)
            {
                _dragDropCurrentIndex = currentIndex;
                _grid.Invalidate();
            }
        }

        private void grid_DragDrop(object sender, DragEventArgs e)
        {
            if (!_isDrag)
            {
                return;
            }
            if (!_grid.AllowDrop)
            {
                return;
            }
            if (e.Effect == DragDropEffects.Move)
            {
                Point clientPoint = _grid.PointToClient(new Point(e.X, e.Y));
                DragDropTargetIndex = _grid.HitTest(clientPoint.X, clientPoint.Y).RowIndex;
                // A drop outside any row (target -1) does nothing.
                if (DragDropTargetIndex > -1 && _dragDropCurrentIndex <= _grid.RowCount - 1)
                {
                    // Cleared before the move so the insertion line is no longer drawn.
                    _dragDropCurrentIndex = -1;
                    DataGridViewRow rowToMove = e.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;
                    try
                    {
                        // Only a row still belonging to this grid is moved, so data dragged in
                        // from elsewhere is ignored; the target index is the one hit-tested before
                        // the removal. The moved row is then selected and made current in column
                        // 0.
                        if (rowToMove == null || rowToMove.DataGridView != _grid) return;
                        _grid.Rows.RemoveAt(DragDropSourceIndex);
                        _grid.Rows.Insert(DragDropTargetIndex, rowToMove);
                        _grid.Rows[DragDropTargetIndex].Selected = true;
                        _grid.CurrentCell = _grid[0, DragDropTargetIndex];
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Write-only switch; since AllowDrop is already true, this flag alone decides whether the
        /// drag handlers act.
        /// </summary>
        public bool IsDragDropEnable
        {
            set
            {
                _isDrag = value;
            }
        }

        private void grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Runs the resize logic first, since a width change moves where the horizontal bar
            // must stop.
            grid_Resize(sender, e);
            // Persists the width by grid column index, which matches the ColumnsList position
            // under the ordering rule in SetColumns. The filled column's stretched width is not
            // its own, so its stored width stays the one it returns to.
            if (e.Column.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill) return;
            _tableManager.ColumnsList[e.Column.Index].Width = e.Column.Width;
        }

        /// <summary>
        /// Under Mono the grid scrolls sideways by whole columns: it draws from the left edge of the
        /// column that holds the scroll bar's value, and the value stops at the columns' width less
        /// the bar's LargeChange, which Mono takes as the grid's width less the row headers' width
        /// (hidden or not) and the vertical bar's. Where a wide column held that stop, the last
        /// columns stayed cut at the right edge or under the vertical bar (Volume Scanner's Avg
        /// Price, the R/S panel's values). The row headers are never shown, and their width changes
        /// nothing on Windows while they are hidden, so it is set for the bar to stop at the first
        /// column from which the rest fit beside the vertical bar. Mono sizes the bar after raising
        /// Resize and ColumnWidthChanged, and after Resize draws from the column that holds the
        /// bar's value, which it keeps when the bar goes: where every column fits beside the
        /// vertical bar at its own width (the filled one at its minimum), the value goes back to
        /// the start, as Windows drops its offset with the bar. Elsewhere Mono trims the value to
        /// the bar's new stop only while painting, after Resize has chosen the column at the old
        /// value, so a grid enlarged at the bar's end kept its first column and a blank band on
        /// the right (Underlying Futures, R/S Levels): under Mono the value is trimmed here, as
        /// Windows shrinks its offset to keep the last column at the right edge.
        /// </summary>
        private void grid_Resize(object sender, EventArgs e)
        {
            int width = _grid.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
            int rest = 0;
            // Only visible columns count; hidden ones take no width.
            var shown = _grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();
            // Walks from the rightmost shown column leftward while they fit: with width 483 and
            // columns of 100, 200, 150 and 120 in display order, 120, 150 and 200 fit (rest 470)
            // and 100 does not.
            foreach (var column in shown.OrderByDescending(c => c.DisplayIndex))
            {
                if (rest + column.Width > width) break;
                rest += column.Width;
            }
            // In the example the row headers get 483 - 470 - 1 = 12 pixels; the floor of 4 holds
            // when the trailing columns fill the width exactly.
            _grid.RowHeadersWidth = Math.Max(4, width - rest - 1);
            var bar = _grid.Controls.OfType<HScrollBar>().First();
            // If all shown columns fit, the filled one counted at its minimum, the bar returns to
            // 0 on both platforms. Otherwise, under Mono only, the value is capped at the total
            // width less rest: 570 - 470 = 100 in the example, the left edge of the first column
            // of the fitting tail.
            if (shown.Sum(c => c.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill ? c.MinimumWidth : c.Width) <= width)
                bar.Value = 0;
            else if (MonoFirstColumn != null)
                bar.Value = Math.Min(bar.Value, shown.Sum(c => c.Width) - rest);
        }

        /// <summary>
        /// Mono places the grid's scroll bars only while they can be seen, so a bar that came
        /// while the grid was hidden, on a tab page not yet chosen (World Markets' Commodity and
        /// ADR), stayed at the top-left over the first heads until the next resize. The grid is
        /// laid out again when it shows, as Windows does on its own.
        /// </summary>
        private void grid_VisibleChanged(object sender, EventArgs e)
        {
            _grid.PerformLayout();
        }

        /// <summary>
        /// Under Mono the grid draws from the column at MonoFirstColumn, which Mono finds from the
        /// horizontal bar's value by adding every column's width in index order, hidden ones too,
        /// while the bar spans the shown columns only: where hidden columns come before shown ones
        /// (a watch list's Token, Name, Series and time, and the twelve after Exp. Date) the bar's
        /// end drew from a column well short of the one grid_Resize stops it at, and Prev Open,
        /// OI-Combined Fut, 5 Days Avg Vol and Prev OI stayed out of reach. The column is found
        /// again from the shown columns after Mono's: after the bar's Scroll, which Mono handles
        /// first, and after the grid's, which follows Mono's when a resize or a key moves it.
        /// </summary>
        private void grid_Scroll(object sender, ScrollEventArgs e)
        {
            // A bar Scroll gives the value being scrolled to in e.NewValue; a grid Scroll reads
            // the bar's current value.
            int left = sender is HScrollBar ? e.NewValue : _grid.Controls.OfType<HScrollBar>().First().Value;
            var columns = _grid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).ToList();
            // The lambda subtracts each visible column's width from left in display order and
            // stops at the first whose right edge passes it; hidden columns neither subtract nor
            // match but still count in the index. E.g. left 150 with visible widths 100 and 80
            // gives 50, then -30, so the second column is first.
            int first = columns.FindIndex(c => c.Visible && (left -= c.Width) < 0);
            // A value past every column finds none and leaves Mono's own choice.
            if (first < 0) return;
            MonoFirstColumn.SetValue(_grid, first);
            _grid.Invalidate();
        }

        private void grid_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Subscribers see every key first, before any handling below.
            if (PreviewKey != null)
            {
                PreviewKey(e);
            }
            // With Ctrl alone held and CUSTOMIZATION on, any key ends here, so Ctrl combinations
            // never reach Home/End or the shared event. The items font grows or shrinks by one
            // point within 6 to 14: at 14, plus gives 15 and is refused.
            if (FeatureMaster.Accepted("CUSTOMIZATION") && Control.ModifierKeys == Keys.Control)
            {
                float fontSize = ItemsFont.Size;
                if (e.KeyCode == Keys.Oemplus || e.KeyCode == Keys.Add)
                {
                    fontSize = fontSize + 1;
                    if (fontSize < 15)
                    {
                        Customize(_tableManager, fontSize);
                    }

                }
                if (e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Subtract)
                {
                    fontSize = fontSize - 1;
                    if (fontSize > 5)
                    {
                        Customize(_tableManager, fontSize);

                    }
                }
                return;
            }
            // KeyData must be exactly F6, with no modifier held.
            if (e.KeyData == Keys.F6 && FeatureMaster.Accepted("MBP"))
            {
                if (selectedToken < 1000)
                {
                    return;
                }
                WorkSpace.Manager.Create("FrmCTXSnapQuote", selectedToken, WindowsBound.Get("FrmCTXSnapQuote"));
                return;
            }
            if (e.Control && e.Shift && e.KeyData == Keys.F1)
            {
                if (selectedToken < 1000)
                {
                    return;
                }
                LoginManager.LastTokenSelected = selectedToken;
                TradeFactory.SpreadOrder(LoginManager.LastTokenSelected);
                return;
            }
            // Home and End jump to column 0 of the first or last row and are not passed on; in an
            // empty grid they fall through.
            if (_grid.RowCount > 0)
            {
                switch (e.KeyCode)
                {
                    case Keys.Home:
                        _grid.CurrentCell = _grid.Rows[0].Cells[0];
                        return;
                    case Keys.End:
                        _grid.CurrentCell = _grid.Rows[_grid.RowCount - 1].Cells[0];
                        return;
                }
            }

            // All other keys reach the program-wide PreviewKeyDown event with the original
            // arguments.
            EventManager.Invoke("PreviewKeyDown", e);
        }

        private void grid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (MouseLeaved != null)
            {
                MouseLeaved(e.RowIndex, e.ColumnIndex);
            }
        }

        /// <summary>
        /// Forwards the grid's indices unchanged, including -1 for header cells.
        /// </summary>
        private void grid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (MouseEntered != null)
            {
                MouseEntered(e.RowIndex, e.ColumnIndex);
            }
        }

        #endregion Constructor

        #region HeaderMenu

        /// <summary>
        /// The three items' texts and images come from Strings and Images, so rebuilding the menu
        /// picks up any text changes.
        /// </summary>
        private ContextMenuStrip MkHeaderMenu()
        {
            var contexMenu = new CCMenu();
            ToolStripMenuItem menu = new ToolStripMenuItem(Strings.Strings.Get("ADDREMOVECOLUMNS"), Images.Images.Get("ADDREMOVECOLUMNS"));
            menu.Click += AddRemoveColumns;
            contexMenu.Items.Add(menu);
            menu = new ToolStripMenuItem(Strings.Strings.Get("REMOVECOLUMN"), Images.Images.Get("REMOVESYMBOL"));
            menu.Click += RemoveColumn;
            contexMenu.Items.Add(menu);
            menu = new ToolStripMenuItem(Strings.Strings.Get("CUSTOMIZECOLUMN"), Images.Images.Get("CUSTOMIZE"));
            menu.Click += CustomizeColumn;
            contexMenu.Items.Add(menu);
            return contexMenu;
        }

        private void AddRemoveColumns(object sender, EventArgs e)
        {
            // The dialog returns the edited column set, which the ColumnsList setter applies to
            // the grid at once.
            ColumnsList = AddRemoveColumn.Show(ColumnsList);
        }

        private void RemoveColumn(object sender, EventArgs e)
        {
            // Hides the right-clicked column in the stored array and reapplies the whole array, so
            // the grid column's Visible follows.
            if (_selectedColumnIndex < 0) return;
            _cols[_selectedColumnIndex].Visible = false;
            ColumnsList = _cols;
        }

        private void CustomizeColumn(object sender, EventArgs e)
        {
            // Relies on _selectedColumnIndex from a header right-click; the returned column
            // replaces the entry in place and is shown on repaint, not through SetColumns.
            ColumnsList[_selectedColumnIndex] = Core.Table.CustomizeColumn.Show(ColumnsList[_selectedColumnIndex]);
            _grid.Invalidate();
        }

        #endregion HeaderMenu

        #region Customize

        /// <summary>
        /// Applies every setting of the manager to this table, then registers the manager under its
        /// Source. SortOrderColumn is set before SortColumnId because that setter reads the order
        /// to choose the glyph.
        /// </summary>
        public void Customize(TableManager tableManager)
        {
            _tableManager = tableManager;
            ColumnsList = tableManager.ColumnsList;
            HeaderFont = tableManager.HeaderFont;
            ItemsFont = tableManager.ItemsFont;
            SortOrderColumn = tableManager.SortOrder;
            SortColumnId = tableManager.SortedColumnId;
            Source = tableManager.Source;
            HeaderBackColor = tableManager.HeaderBackColor;
            HeaderColor = tableManager.HeaderColor;
            ItemsColor = tableManager.ItemsColor;
            SelectionBackColor = tableManager.SelectionBackColor;
            _grid.Invalidate();
            TableManagers.Set(_source, tableManager);
        }

        /// <summary>
        /// Keyboard zoom variant: builds a new items font of size t with the old name and style and
        /// stores it back in the manager, so the size is kept with the other settings; Source is
        /// left as it was.
        /// </summary>
        private void Customize(TableManager tableManager, float t)
        {
            _tableManager = tableManager;
            ColumnsList = tableManager.ColumnsList;
            HeaderFont = tableManager.HeaderFont;
            ItemsFont = new Font(tableManager.ItemsFont.Name, t, tableManager.ItemsFont.Style);
            SortOrderColumn = tableManager.SortOrder;
            SortColumnId = tableManager.SortedColumnId;
            tableManager.ItemsFont = ItemsFont;
            HeaderBackColor = tableManager.HeaderBackColor;
            HeaderColor = tableManager.HeaderColor;
            ItemsColor = tableManager.ItemsColor;
            SelectionBackColor = tableManager.SelectionBackColor;
            _grid.Invalidate();
            TableManagers.Set(_source, tableManager);
        }
        #endregion Customize

        #region Events

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (DoubleClick != null)
            {
                DoubleClick(e.RowIndex);
            }
        }

        private void grid_Sorted(object sender, EventArgs e)
        {
            // Without DYNAMICSORTING a header click changes nothing stored and raises no
            // SortColumn.
            if (!FeatureMaster.Accepted("DYNAMICSORTING"))
            {
                return;
            }
            // On the first Sorted event only, the glyph that SortColumnId put on the saved sort
            // column is cleared.
            if (_sortColumnId != null && _first)
            {
                var column = _grid.Columns[_sortColumnId];
                if (column != null) column.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            _first = false;
            if (_grid.SortedColumn == null)
            {
                return;
            }
            SortOrder order = _grid.SortOrder;
            // Ascending maps to -1, descending to 1, none to 0. Table and manager both get the
            // value and column name, order first so the glyph set by SortColumnId matches the new
            // direction.
            int sortOrder = order == SortOrder.Ascending ? -1 : order == SortOrder.Descending ? 1 : 0;
            SortOrderColumn = _tableManager.SortOrder = sortOrder;
            SortColumnId = _tableManager.SortedColumnId = _grid.SortedColumn.Name;
            if (SortColumn != null)
            {
                SortColumn();
            }
        }

        /// <summary>
        /// Reports every pair of cells as equal and handled, so the grid's own comparison ranks no
        /// row above another by value; the chosen column and direction reach callers through
        /// grid_Sorted.
        /// </summary>
        private void grid_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            e.SortResult = 0;
            e.Handled = true;
        }

        /// <summary>
        /// Any assignment, even of the same array, rebuilds through SetColumns; the getter hands
        /// out the live array, so edits to its entries show only after a reassignment or repaint.
        /// </summary>
        public TableColumn[] ColumnsList
        {
            get
            {
                return _cols;
            }
            set
            {
                _cols = value;
                SetColumns();
            }
        }

        private void SetColumns()
        {
            // First pass: each non-null entry updates the grid column named by its ID or appends a
            // new one; header text, tooltip and alignment are set only when the column is added.
            foreach (TableColumn t in _cols)
            {
                if (t == null) continue;
                if (_grid.Columns.Contains(t.ID))
                {
                    var column = _grid.Columns[t.ID];
                    if (column != null)
                    {
                        column.Visible = t.Visible;
                        column.Width = t.Width;
                    }
                }
                else
                {
                    int index = _grid.Columns.Add(t.ID, t.HeaderText);
                    _grid.Columns[index].Visible = t.Visible;
                    _grid.Columns[index].Width = t.Width;
                    if (t.TootipHeaderText != null)
                    {
                        _grid.Columns[index].ToolTipText = t.TootipHeaderText;
                    }
                    if (t.IsAlignRight)
                    {
                        _grid.Columns[index].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                    else
                    {
                        _grid.Columns[index].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    }
                }
            }

            // Places columns in ascending DisplayOrder, so with distinct orders each move shifts
            // only columns at or right of its target and earlier places hold; the value is written
            // again when the grid did not keep the first write.
            foreach (TableColumn t in _cols.Where(x => x != null).OrderBy(x => x.DisplayOrder).ToArray())
            {
                string colName = t.ID;
                if (_grid.Columns[colName].DisplayIndex != t.DisplayOrder)
                {
                    _grid.Columns[colName].DisplayIndex = t.DisplayOrder;
                    if (_grid.Columns[colName].DisplayIndex != t.DisplayOrder)
                    {
                        _grid.Columns[colName].DisplayIndex = t.DisplayOrder;
                    }
                }
            }
            if (_fillLastColumn)
            {
                // GetLastColumn with no state filter returns the last column by display order,
                // hidden or not, and that column absorbs the spare width. Where the other columns
                // leave less than its own width, it keeps that width and the grid scrolls to it.
                var lastColumn = LastColumn();
                if (lastColumn != null)
                {
                    // The fill column never narrows below its stored width, looked up in _cols by
                    // grid column index.
                    lastColumn.MinimumWidth = _cols[lastColumn.Index].Width;
                    lastColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
            }
            _grid.Invalidate();
        }

        /// <summary>
        /// The last column by display order, hidden or not, as GetLastColumn with no state filter
        /// gives it on Windows; Mono's GetLastColumn always returns null, so no column filled.
        /// </summary>
        private DataGridViewColumn LastColumn()
        {
            return _grid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).LastOrDefault();
        }

        /// <summary>
        /// Turning it on only records the flag, and a column starts filling at the next SetColumns
        /// or display-order change. Turning it off gives the last column its grid minimum of 5 and
        /// its stored width back.
        /// </summary>
        public bool FillLastColumn
        {
            get => _fillLastColumn;
            set
            {
                _fillLastColumn = value;
                if (_fillLastColumn)
                {
                    return;
                }
                var lastColumn = LastColumn();
                if (lastColumn == null) return;
                lastColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                lastColumn.MinimumWidth = ColumnMinimumWidth;
                lastColumn.Width = ColumnsList[lastColumn.Index].Width;
            }
        }

        /// <summary>
        /// Pairs grid column i with _cols[i] and reads each text from Strings by column ID; the
        /// grid needs at least as many columns as the array.
        /// </summary>
        private void SetColumnHeaderText()
        {
            for (int i = 0; i < _cols.Length; i++)
            {
                _grid.Columns[i].HeaderText = Strings.Strings.Get(_cols[i].ID);
            }
        }

        #endregion Events

        #region Properties

        /// <summary>
        /// The header height follows the measured font height, never below 20: a measure of 17
        /// gives 20, one of 24 gives 24.
        /// </summary>
        public Font HeaderFont
        {
            get
            {
                return _headerFont;
            }
            set
            {
                _headerFont = value;
                _grid.ColumnHeadersDefaultCellStyle.Font = _headerFont;
                {
                    int headerHeight = MeasureRowHeight(_headerFont);
                    HeaderHeight = headerHeight > AllRowHeight ? headerHeight : AllRowHeight;
                }
            }
        }

        /// <summary>
        /// Same floor of 20 as the header; the RowHeight setter then resizes every existing row.
        /// </summary>
        public Font ItemsFont
        {
            get
            {
                return _itemsFont;
            }
            set
            {
                _itemsFont = value;
                _grid.DefaultCellStyle.Font = _itemsFont;
                {
                    int rowHeight = MeasureRowHeight(_itemsFont);
                    RowHeight = rowHeight > AllRowHeight ? rowHeight : AllRowHeight;
                }
            }
        }

        public Color ItemsColor
        {
            get
            {
                return _itemsColor;
            }
            set
            {
                _itemsColor = value;
            }
        }

        public string Source
        {
            get
            {
                return _source;
            }
            set
            {
                _source = value;
            }
        }

        /// <summary>
        /// Sets the grid's column count directly, outside the ColumnsList bookkeeping.
        /// </summary>
        public int ColumnCount
        {
            get
            {
                return _grid.ColumnCount;
            }
            set
            {
                _grid.ColumnCount = value;
            }
        }

        public Color HeaderColor
        {
            get
            {
                return _headerColor;
            }
            set
            {
                _headerColor = value;
                _grid.ColumnHeadersDefaultCellStyle.ForeColor = _headerColor;
            }
        }

        public Color HeaderBackColor
        {
            get
            {
                return _headerBackColor;
            }
            set
            {
                _headerBackColor = value;
                _grid.ColumnHeadersDefaultCellStyle.BackColor = _headerBackColor;
            }
        }

        /// <summary>
        /// The value goes to DefaultCellStyle.BackColor; cell painting takes its selection fill
        /// from TableDefaults.SelectionBackColor.
        /// </summary>
        public Color SelectionBackColor
        {
            get
            {
                return _selectionBackColor;
            }
            set
            {
                _selectionBackColor = value;
                _grid.DefaultCellStyle.BackColor = _selectionBackColor;
            }
        }

        public int HeaderHeight
        {
            get
            {
                return _headerHeight;
            }
            set
            {
                _headerHeight = value;
                _grid.ColumnHeadersHeight = _headerHeight;
            }
        }

        /// <summary>
        /// Applies to new rows through the template and walks every existing row, so the cost grows
        /// with the row count.
        /// </summary>
        public int RowHeight
        {
            get
            {
                return _rowHeight;
            }
            set
            {
                _rowHeight = value;
                _grid.RowTemplate.Height = _rowHeight;
                for (int i = 0; i < _grid.Rows.Count; i++)
                {
                    _grid.Rows[i].Height = _rowHeight;
                }
            }
        }

        public int RowCount
        {
            get
            {
                return _grid.RowCount;
            }
            set
            {
                _grid.RowCount = value;
            }
        }

        /// <summary>
        /// A null name, or one not among the grid columns, is stored without touching any glyph;
        /// otherwise the glyph is ascending when SortOrderColumn is -1 and descending for any other
        /// value, 0 included.
        /// </summary>
        public string SortColumnId
        {
            get
            {
                return _sortColumnId;
            }
            set
            {
                _sortColumnId = value;
                if (_sortColumnId == null || !_grid.Columns.Contains(_sortColumnId))
                {
                    return;
                }
                var column = _grid.Columns[_sortColumnId];
                if (column != null) column.HeaderCell.SortGlyphDirection = SortOrderColumn == -1 ? SortOrder.Ascending : SortOrder.Descending;
            }
        }

        public int SortOrderColumn
        {
            get
            {
                return _sortOrder;
            }
            set
            {
                _sortOrder = value;
            }
        }

        /// <summary>
        /// Guards only against a grid with no columns; the index itself is passed through.
        /// </summary>
        public void InvalidateColumn(int col)
        {
            if (_grid.ColumnCount > 0)
            {
                _grid.InvalidateColumn(col);
            }
        }

        /// <summary>
        /// Indices at or past RowCount are ignored.
        /// </summary>
        public void InvalidateRow(int row)
        {
            if (_grid.RowCount == 0 || _grid.RowCount <= row)
            {
                return;
            }
            _grid.InvalidateRow(row);
        }
        public void InvalidateTable()
        {
            _grid.Invalidate();
        }

        /// <summary>
        /// Negative indices, as for row headers, give an empty ID.
        /// </summary>
        public string GetColumnID(int colIndex)
        {
            if (colIndex >= 0)
            {
                return _grid.Columns[colIndex].Name;
            }
            return "";
        }

        public bool HeaderVisible
        {
            get
            {
                return _grid.ColumnHeadersVisible;
            }
            set
            {
                _grid.ColumnHeadersVisible = value;
            }
        }

        public bool AllowColumnResize
        {
            get
            {
                return _grid.AllowUserToResizeColumns;
            }
            set
            {
                _grid.AllowUserToResizeColumns = value;
            }
        }

        /// <summary>
        /// Exposes the grid itself, so callers can change it beyond what these members track.
        /// </summary>
        public DataGridView Grid
        {
            get
            {
                return _grid;
            }
        }

        public DataGridViewCell CurrentCell
        {
            get
            {
                return _grid.CurrentCell;
            }

            set
            {
                _grid.CurrentCell = value;
            }
        }

        public ContextMenuStrip ContextMenuStripRow
        {
            get
            {
                return _contextMenuRow;
            }
            set
            {
                _contextMenuRow = value;
            }
        }

        /// <summary>
        /// Write-only. false removes every cell border; true keeps only the right border, giving
        /// vertical lines between columns.
        /// </summary>
        public bool ShowGrid
        {
            set
            {
                if (!value)
                {
                    _grid.AdvancedCellBorderStyle.All = DataGridViewAdvancedCellBorderStyle.None;
                }
                else
                {
                    _grid.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
                    _grid.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.Single;
                    _grid.AdvancedCellBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
                    _grid.AdvancedCellBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
                }
                _grid.Invalidate();
            }
        }

        /// <summary>
        /// First selected row, or -1; SetGridProperty turns MultiSelect off, so at most one row is
        /// selected.
        /// </summary>
        public int SelectedRowIndex
        {
            get
            {
                if (_grid.SelectedRows.Count > 0)
                {
                    return _grid.SelectedRows[0].Index;
                }
                return -1;
            }
        }

        /// <summary>
        /// Also copies the value into the shared LoginManager.AllowRowSelect, then repaints the
        /// selected row so its fill switches between selection and row colour.
        /// </summary>
        public bool AllowRowSelect
        {
            get
            {
                return _allowRowSelect;
            }
            set
            {
                _allowRowSelect = value;
                LoginManager.AllowRowSelect = _allowRowSelect;
                if (SelectedRowIndex != -1)
                {
                    _grid.InvalidateRow(SelectedRowIndex);
                }
            }
        }

        /// <summary>
        /// Fixed grid options: full-row single selection, no user row edits, columns reorderable
        /// and resizable, row headers hidden, editing from code only, and header visual styles off
        /// so the colours set here are used. The heights written here are the ones
        /// SetHeightProperty just set.
        /// </summary>
        private void SetGridProperty()
        {
            _grid.Dock = DockStyle.Fill;

            _grid.BorderStyle = BorderStyle.None;
            _grid.MultiSelect = false;
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.AllowUserToOrderColumns = true;
            _grid.AllowUserToResizeColumns = true;
            _grid.AllowUserToResizeRows = false;
            _grid.RowHeadersVisible = false;
            _grid.EditMode = DataGridViewEditMode.EditProgrammatically;
            _grid.BackgroundColor = Themes.Color1;
            _grid.EnableHeadersVisualStyles = false;
            _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            _grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            _grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            _grid.ColumnHeadersHeight = _headerHeight;
            _grid.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;

            _grid.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
            _grid.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.Single;
            _grid.AdvancedCellBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
            _grid.AdvancedCellBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
            _grid.ColumnHeadersDefaultCellStyle.BackColor = _headerBackColor;
            _grid.ColumnHeadersDefaultCellStyle.ForeColor = _headerColor;
            _grid.ColumnHeadersDefaultCellStyle.Font = _headerFont;
            _grid.DefaultCellStyle.SelectionBackColor = _selectionBackColor;
            _grid.RowTemplate.Resizable = DataGridViewTriState.True;
            _grid.RowTemplate.Height = _rowHeight;
            _grid.RowTemplate.DefaultCellStyle.Font = _itemsFont;
        }

        /// <summary>
        /// Each branch makes scrollIndex the first shown row (the equal case writes lastRow, the
        /// same value), and 0 is written again for the top row.
        /// </summary>
        public void SetScrollIndex(int scrollIndex)
        {
            int lastRow = _grid.Rows.GetLastRow(DataGridViewElementStates.Displayed);
            if (scrollIndex == lastRow)
            {
                _grid.FirstDisplayedScrollingRowIndex = lastRow;
            }
            else if (scrollIndex > lastRow)
            {
                _grid.FirstDisplayedScrollingRowIndex = scrollIndex;

            }
            else if (scrollIndex < lastRow)
            {
                _grid.FirstDisplayedScrollingRowIndex = scrollIndex;
            }
            if (scrollIndex == 0)
            {
                _grid.FirstDisplayedScrollingRowIndex = 0;
            }
        }
        private void grid_RightToLeftChanged(object sender, EventArgs e)
        {
            // After a RightToLeft change the header texts and header menu are read again from
            // Strings.
            SetColumnHeaderText();
            _contextMenuHeader = MkHeaderMenu();
        }

        private void grid_MouseClick(object sender, MouseEventArgs e)
        {
            int row = 0;
            int col = 0;
            // With e null the hit test is skipped and row and column stay 0, so the click ends by
            // selecting row 0.
            if (e != null)
            {
                row = _grid.HitTest(e.X, e.Y).RowIndex;
                col = _grid.HitTest(e.X, e.Y).ColumnIndex;
            }
            // A click of any button on a body row turns on selection painting for good and tells
            // RowSelectionChanged subscribers; clicks on the header or empty space do neither.
            if (row >= 0)
            {
                if (!_allowRowSelect)
                {
                    _allowRowSelect = true;
                    _grid.InvalidateRow(row);
                }
                if (row >= 0)
                {
                    if (RowSelectionChanged != null)
                    {
                        RowSelectionChanged(row);
                    }
                }
            }
            // Only the right button goes on to the menus.
            if (e != null && e.Button != MouseButtons.Right)
            {
                return;
            }
            if (e != null)
            {
                // Right click on a header: remember the column for the header menu items and show
                // that menu at the pointer.
                if (row < 0 && col >= 0)
                {
                    if (_contextMenuHeader == null) return;
                    _selectedColumnIndex = col;
                    _contextMenuHeader.Show(_grid, e.Location);
                    return;
                }
                // Right click on a cell: show the row menu if one is set, and select that row.
                if (row >= 0 && col >= 0)
                {
                    if (_contextMenuRow != null)
                    {
                        _contextMenuRow.Show(_grid, e.Location);
                    }
                    if (row < 0)
                    {
                        return;
                    }
                    _grid.Rows[row].Selected = true;
                }
            }
            else
            {
                _grid.Rows[row].Selected = true;
            }
        }

        private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Passes the ID stored in ColumnsList at the grid column's index.
            if (CellClick != null && ColumnsList != null && ColumnsList.Length >= e.ColumnIndex)
            {
                CellClick(e.RowIndex, e.ColumnIndex, ColumnsList[e.ColumnIndex].ID);
            }
        }

        private void grid_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Fires only when a row becomes selected, not when it is deselected; negative row
            // indices are skipped.
            if (e.StateChanged == DataGridViewElementStates.Selected && e.Row.Selected)
            {
                if (RowSelectionChanged != null)
                {
                    if (e.Row.Index >= 0)
                    {
                        RowSelectionChanged(e.Row.Index);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps _cols' DisplayOrder in step after a column moves: 1 to 3 pulls orders 2 and 3 down
        /// to 1 and 2, 3 to 1 pushes orders 1 and 2 up to 2 and 3, and the moved column then takes
        /// its new index.
        /// </summary>
        private void grid_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            int orgDis = _cols[e.Column.Index].DisplayOrder;
            int newDis = e.Column.DisplayIndex;
            // Returns at once when the stored order already equals the grid's, as for a column
            // SetColumns has just placed.
            if (orgDis == newDis) return;
            bool r = newDis > orgDis;
            for (int i = 0; i < _cols.Length; i++)
            {
                int dis = _cols[i].DisplayOrder;
                if (r)
                {
                    if (orgDis < dis && dis <= newDis)
                    {
                        _cols[i].DisplayOrder = dis - 1;
                    }
                    continue;
                }
                if (dis >= newDis && dis < orgDis)
                {
                    _cols[i].DisplayOrder = dis + 1;
                }
            }
            if (orgDis != newDis)
            {
                _cols[e.Column.Index].DisplayOrder = e.Column.DisplayIndex;
            }
            // A column that was filling returns to its stored width and grid minimum, the column
            // now last by display order fills instead, and reassigning ColumnsList reapplies every
            // column.
            if (e.Column.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill)
            {
                e.Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                e.Column.MinimumWidth = ColumnMinimumWidth;
                e.Column.Width = _cols[e.Column.Index].Width;
            }
            if (FillLastColumn)
            {
                var columns = LastColumn();
                if (columns != null) columns.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            ColumnsList = _cols;
        }

        private void grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells keep the grid's own painting; every body cell is painted here and
            // marked handled.
            if (e.RowIndex < 0)
            {
                return;
            }
            e.Handled = true;
            int rowIndex = e.RowIndex;
            int colIndex = e.ColumnIndex;
            string colID = GetColumnID(colIndex);
            Graphics g = e.Graphics;
            Rectangle rect = e.CellBounds;
            var font = e.CellStyle.Font;

            if (_itemsFont != null)
            {
                font = _itemsFont;
            }

            // Once Handled is set, a cell with no column entry is left unpainted.
            if (_cols == null) return;
            if (_cols[colIndex] == null) return;
            // Even rows take RowColor and odd rows AlternateRowColor, e.g. row 3 uses the
            // alternate.
            var rowColor = ((rowIndex & 1) == 0) ? _cols[colIndex].RowColor : _cols[colIndex].AlternateRowColor;

            var e1 = new PaintCellArgs(colID, rowIndex, rowColor, _itemsColor)
            {
                Graphics = g,
                Rect = rect,
                TextColor = _itemsColor,
                FillColor = rowColor,
                SelectionColor = TableDefaults.SelectionBackColor,
                Selected = (e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected
            };
            // Subscribers may change colours, text, style flags and images in e1, or set Handled
            // to draw the cell themselves, which ends painting here.
            if (PaintCell != null) PaintCell(e1);
            if (e1.Handled) return;
            // Only the first matching style applies: bold with underline, bold, underline, then
            // regular; each builds a new font from the items font, disposed at the end.
            if (e1.TextBold && e1.TextUnderline)
            {
                font = new Font(font.FontFamily, font.Size, FontStyle.Bold | FontStyle.Underline);
            }
            else if (e1.TextBold)
            {
                font = new Font(font.FontFamily, font.Size, FontStyle.Bold);
            }
            else if (e1.TextUnderline)
            {
                font = new Font(font.FontFamily, font.Size, FontStyle.Underline);
            }
            else if (e1.TextRegular)
            {
                font = new Font(font.FontFamily, font.Size, FontStyle.Regular);
            }
            // The selection colour is used only while row selection is on; otherwise a selected
            // row keeps its row colour.
            var nowBrush = _allowRowSelect ? new SolidBrush(e1.Selected ? e1.SelectionColor : e1.FillColor) : new SolidBrush(e1.FillColor);
            var txtBrush = new SolidBrush(e1.TextColor);
            g.FillRectangle(nowBrush, rect);
            // The border is drawn after the fill so the fill does not cover it.
            e.Paint(rect, DataGridViewPaintParts.Border);
            var value = e1.CellValue;
            // Text goes to the far edge for right-aligned columns and for an Arabic UI, never
            // wraps, and ends in an ellipsis when too long.
            var rightToLeft = _cols[colIndex].IsAlignRight || Strings.Strings.IsArabic;
            var sf = new StringFormat
            {
                Alignment = rightToLeft ? StringAlignment.Far : StringAlignment.Near,
                LineAlignment = StringAlignment.Center,
                FormatFlags = StringFormatFlags.NoWrap,
                Trimming = StringTrimming.EllipsisCharacter
            };

            // SYMBOL_TICK shows an up, down or equal image chosen by the value's first character
            // instead of its text; any other first character draws nothing.
            if (colID == "SYMBOL_TICK")
            {
                if (value.StartsWith("+"))
                {
                    DrawImage(g, rect, Images.Images.Get("TICKUP"));
                }
                else if (value.StartsWith("-"))
                {
                    DrawImage(g, rect, Images.Images.Get("TICKDOWN"));
                }
                else if (value.StartsWith("="))
                {
                    DrawImage(g, rect, Images.Images.Get("TICKEQUAL"));
                }
            }
            else
            {
                g.DrawString(value, font, txtBrush, rect, sf);
            }
            // An image column's picture is centred over any text already drawn.
            if (e1.IsImageColumn && e1.ImageColumnImage != null)
            {
                DrawImage(g, rect, e1.ImageColumnImage);
            }
            // In the FLAG column only the first matching flag draws. News with announcement draws
            // the news image, then the announcement flag in a rectangle shifted left by the news
            // image's width.
            if (colID == "FLAG" && e1.DrawAnnNewsImage)
            {
                Rectangle r = rect;
                Image annImage = Images.Images.Get("NEWS");
                DrawImageAnnFlag(g, rect, annImage, false, "0");
                r.X = r.X - annImage.Width;
                DrawImageAnnFlag(g, r, Images.Images.Get("ANNFLAG"), false, "0");
            }
            else if (colID == "FLAG" && e1.DrawAnnImage)
            {
                DrawImageAnnFlag(g, rect, Images.Images.Get("ANNFLAG"), false, "0");
            }
            else if (colID == "FLAG" && e1.DrawNewsImage)
            {
                DrawImageAnnFlag(g, rect, Images.Images.Get("NEWS"), false, "0");
            }
            else if (colID == "FLAG" && e1.DrawFavoriteImage)
            {
                // The favourite case looks up its image by the name in DrawMenuImage.
                DrawImageAnnFlag(g, rect, Images.Images.Get(e1.DrawMenuImage), false, "0");
            }
            else if (colID == "FLAG" && e1.DrawHoldingdata)
            {
                DrawImageAnnFlag(g, rect, Images.Images.Get("ANNFLAG"), true, "0");
            }

            // Every cell of the hovered drag row gets a one-pixel red line just above it.
            if (_dragDropCurrentIndex > -1 && e.RowIndex == _dragDropCurrentIndex && _dragDropCurrentIndex <= _grid.RowCount - 1)
            {
                var p = new Pen(Color.Red, 1);
                e.Graphics.DrawLine(p, e.CellBounds.Left, e.CellBounds.Top - 1, e.CellBounds.Right, e.CellBounds.Top - 1);
                p.Dispose();
            }
            nowBrush.Dispose();
            txtBrush.Dispose();
            sf.Dispose();
            // Only a font made for this cell is disposed; the items font and the style's font are
            // shared.
            if (font != _itemsFont && font != e.CellStyle.Font)
            {
                font.Dispose();
            }
        }

        /// <summary>
        /// Centres the image at its own size: a 16-pixel image in a 60-pixel cell starts 22 pixels
        /// in, and a larger image gets a negative offset and spills over both sides. Null graphics,
        /// an empty rectangle or a null image draws nothing.
        /// </summary>
        static void DrawImage(Graphics g, Rectangle rect, Image img)
        {
            if (g == null || rect == Rectangle.Empty || img == null)
            {
                return;
            }
            Rectangle r = rect;
            r.X = rect.X + ((rect.Width - img.Width) / 2);
            r.Y = rect.Y + ((rect.Height - img.Height) / 2);
            r.Width = img.Width;
            r.Height = img.Height;
            g.DrawImageUnscaled(img, r);
        }

        /// <summary>
        /// Places the image at its own size against the cell's right edge, or its left edge for an
        /// Arabic UI, centred vertically; null or empty inputs draw nothing.
        /// </summary>
        static void DrawImageAnnFlag(Graphics g, Rectangle rect, Image img, bool holdingdata = false, string qty = "0")
        {
            if (rect == Rectangle.Empty || g == null || img == null)
            {
                return;
            }
            Rectangle r = rect;
            r.X = Strings.Strings.IsArabic ? r.X : rect.Right - img.Width;
            r.Y = rect.Y + ((rect.Height - img.Height) / 2);
            r.Width = img.Width;
            r.Height = img.Height;
            g.DrawImageUnscaled(img, r);
        }

        #endregion Properties

        /// <summary>
        /// Measures a lower-case alphabet and the digits in the font, truncates the height and adds
        /// 4: a height of 15.6 gives 19, which the font setters then raise to 20.
        /// </summary>
        private int MeasureRowHeight(Font f)
        {
            SizeF sSize = _grid.CreateGraphics().MeasureString("abcdefghijklmnopqrstuvwxyz0123456789", f);
            float width = sSize.Width;
            float height = sSize.Height;
            return (int)height + 4;
        }
    }
}
