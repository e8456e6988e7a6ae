using System.ComponentModel;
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
