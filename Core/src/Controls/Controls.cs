using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Core
{
    // The controls the forms are drawn with. Each is the WinForms control it stands for; the
    // layout panels are double-buffered so that live updates do not flicker.

    public class CLabel : Label
    {
    }

    public class CButton : Button
    {
    }

    public class CCheckBox : CheckBox
    {
    }

    public class CRadioButton : RadioButton
    {
    }

    public class CGroupBox : GroupBox
    {
    }

    public class CPanel : Panel
    {
        public CPanel()
        {
            DoubleBuffered = true;
        }

        public CPanel(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }
    }

    public class CTableLayoutPanel : TableLayoutPanel
    {
        public CTableLayoutPanel()
        {
            DoubleBuffered = true;
        }

        public CTableLayoutPanel(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        /// <summary>
        /// Where a font stands in for the one a caption names (Mono draws Franklin Gothic Medium
        /// Cond and Microsoft Sans Serif in the wider DejaVu Sans, and scales the controls by its
        /// font but not the absolute columns), the control sizes itself to its caption, with no
        /// margin above or below it, and its column grows to hold the caption on one line: in the
        /// designed cell the caption wrapped and its second line was hidden, and a label 12 px
        /// high between its margins showed no line at all. In the fonts named, nothing changes.
        /// The width the columns grew by.
        /// </summary>
        public int FitCaptions(params Control[] controls)
        {
            float grown = 0;
            foreach (var control in controls.Where(c => c.Font.OriginalFontName != null && c.Font.Name != c.Font.OriginalFontName))
            {
                control.AutoSize = true;
                control.Margin = new Padding(control.Margin.Left, 0, control.Margin.Right, 0);
                var column = ColumnStyles[GetColumn(control)];
                float spanned = Enumerable.Range(GetColumn(control) + 1, GetColumnSpan(control) - 1).Sum(c => ColumnStyles[c].Width);
                float width = Math.Max(column.Width, control.PreferredSize.Width + control.Margin.Horizontal - spanned);
                grown += width - column.Width;
                column.Width = width;
            }
            return (int) grown;
        }
    }

    public class CFlowLayoutPanel : FlowLayoutPanel
    {
        public CFlowLayoutPanel()
        {
            DoubleBuffered = true;
        }

        public CFlowLayoutPanel(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }
    }

    public class CSplitContainer : SplitContainer
    {
    }

    /// <summary>
    /// The grid of the tables (Core.Table.Table) and of the order books.
    /// </summary>
    public class CDataGridView : DataGridView
    {
        public CDataGridView()
        {
            DoubleBuffered = true;
        }

        /// <summary>
        /// The books' grids as the tables set theirs: one whole row selected at a time, no row
        /// headers, no rows added, deleted or resized by the user, headers in the theme's colours.
        /// </summary>
        public void SetGridProperty()
        {
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            AllowUserToOrderColumns = true;
            RowHeadersVisible = false;
            EnableHeadersVisualStyles = false;
            BackgroundColor = Table.Themes.Color1;
        }
    }
}
