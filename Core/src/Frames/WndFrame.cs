using System.Drawing;
using System.Windows.Forms;

namespace Core
{
    /// <summary>
    /// The frame of a view that a window or a workspace hosts: a tool bar on top
    /// (ToolBarContainer) and the table area below it (TableContainer). CaptionText is the view's
    /// title, for the window that shows it.
    /// </summary>
    public class WndFrame : UserControl
    {
        protected readonly CToolStrip ToolBarContainer;
        protected readonly CPanel TableContainer;

        public WndFrame()
        {
            SuspendLayout();
            TableContainer = new CPanel { Name = "TableContainer", Dock = DockStyle.Fill };
            ToolBarContainer = new CToolStrip { Name = "ToolBarContainer", Dock = DockStyle.Top };
            Controls.Add(TableContainer);
            Controls.Add(ToolBarContainer);
            ResumeLayout(false);
        }

        public string CaptionText { get; set; }

        /// <summary>
        /// As WSForm.Accept, for a view that answers a window's request itself.
        /// </summary>
        public virtual bool Accept(object args)
        {
            return false;
        }

        public virtual bool Accept(IEventSource eventSrc)
        {
            return false;
        }

        public bool ToolBarVisible
        {
            get { return ToolBarContainer.Visible; }
            set { ToolBarContainer.Visible = value; }
        }

        public Color ToolBarBackcolor
        {
            get { return ToolBarContainer.BackColor; }
            set { ToolBarContainer.BackColor = value; }
        }

        protected void AddToolBarItems(ToolStripItem[] items, ToolStripItemAlignment alignment = ToolStripItemAlignment.Left)
        {
            if (items == null) return;
            foreach (var item in items)
            {
                item.Alignment = alignment;
            }
            ToolBarContainer.Items.AddRange(items);
        }

        /// <summary>
        /// Puts the control (a table's grid) into the table area, filling it.
        /// </summary>
        protected void AddTableControl(Control control)
        {
            control.Dock = DockStyle.Fill;
            TableContainer.Controls.Add(control);
            control.BringToFront();
        }

        /// <summary>
        /// Puts a symbol layout (the tiles view of a table) into the table area in front of the
        /// grid; AddTableControl brings the grid back.
        /// </summary>
        protected void AddSymbolLayoutControl(Control control)
        {
            AddTableControl(control);
        }
    }
}
