using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Core
{
    /// <summary>
    /// A window's tool bar: no grip, drawn by ToolStripOverride.
    /// </summary>
    public class CToolStrip : ToolStrip
    {
        public CToolStrip()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            Renderer = new ToolStripOverride();
        }
    }

    /// <summary>
    /// A panel of tool strips, laid out as Windows lays one out: its strips flow along its
    /// orientation, and a hidden strip's row takes no room. Mono flows a strip by the Dock that
    /// the panel and the strip had when last set (the designer sets the strip's Dock last), and
    /// keeps a row for a hidden strip.
    /// </summary>
    public class CToolStripPanel : ToolStripPanel
    {
        protected override void OnLayout(LayoutEventArgs e)
        {
            bool across = Orientation == Orientation.Horizontal;
            foreach (var strip in Controls.OfType<ToolStrip>())
                strip.LayoutStyle = across ? ToolStripLayoutStyle.HorizontalStackWithOverflow : ToolStripLayoutStyle.VerticalStackWithOverflow;
            base.OnLayout(e);
            int at = across ? DisplayRectangle.Top + RowMargin.Top : DisplayRectangle.Left + RowMargin.Left;
            foreach (ToolStripPanelRow row in Rows)
            {
                var shown = row.Controls.Where(c => c.Visible).ToList();
                if (shown.Count == 0) continue;
                int start = shown.Min(c => across ? c.Top - c.Margin.Top : c.Left - c.Margin.Left);
                int end = shown.Max(c => across ? c.Bottom + c.Margin.Bottom : c.Right + c.Margin.Right);
                foreach (var strip in shown)
                    strip.Location = across ? new Point(strip.Left, strip.Top + at - start) : new Point(strip.Left + at - start, strip.Top);
                at += end - start + (across ? RowMargin.Vertical : RowMargin.Horizontal);
            }
        }
    }

    public class CToolStripButton : ToolStripButton
    {
    }

    public class CToolStripDropDownButton : ToolStripDropDownButton
    {
    }

    public class CToolStripSplitButton : ToolStripSplitButton
    {
    }

    /// <summary>
    /// A tool bar button made from a string key and an image key: the image shows on the bar and
    /// the string is its tool tip, unless showToolTip is false. The event source is kept in Tag.
    /// </summary>
    public class CToolButton : ToolStripButton
    {
        public CToolButton(string textKey, string imageKey, IEventSource eventSource, bool showToolTip = true)
        {
            Name = textKey;
            Text = string.IsNullOrEmpty(textKey) ? "" : Strings.Strings.Get(textKey);
            Image = string.IsNullOrEmpty(imageKey) ? null : Images.Images.Get(imageKey);
            DisplayStyle = Image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
            ImageTransparentColor = Color.Magenta;
            AutoToolTip = false;
            ToolTipText = showToolTip ? Text : "";
            Tag = eventSource;
        }
    }

    /// <summary>
    /// A context-menu item made like CToolButton, from a string key and an image key.
    /// </summary>
    public class CMenuItem : ToolStripMenuItem
    {
        public CMenuItem(string textKey, string imageKey, IEventSource eventSource)
            : base(Strings.Strings.Get(textKey), string.IsNullOrEmpty(imageKey) ? null : Images.Images.Get(imageKey))
        {
            Name = textKey;
            Tag = eventSource;
        }
    }

    /// <summary>
    /// A menu item captioned with the string of its key; the key is its Name.
    /// </summary>
    public class CMenu : ToolStripMenuItem
    {
        public CMenu(string key)
        {
            Name = key;
            Text = Strings.Strings.Get(key);
        }
    }

    /// <summary>
    /// A context menu, drawn by the themed menu renderer.
    /// </summary>
    public class CCMenu : ContextMenuStrip
    {
        public CCMenu()
        {
            Renderer = new TSRenderer.Office2007Renderer();
        }
    }
}
