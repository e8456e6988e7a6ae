using System.Drawing;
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

    public class CToolStripPanel : ToolStripPanel
    {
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
