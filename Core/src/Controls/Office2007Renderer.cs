/*
 * Draws menu text, drop-down backgrounds and the image margin in the static colours. It reads them
 * on each paint, so a change shows at the next redraw.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Core.TSRenderer
{
    /// <summary>
    /// Renderer of the menus. Themes.LoadTheme sets its colours: the text of menu-bar and
    /// context-menu items, the context menus' background and the image margin's gradient.
    /// </summary>
    public class Office2007Renderer : ToolStripProfessionalRenderer
    {
        public static Color _textMenuStripItem = Color.FromArgb(21, 66, 139);
        public static Color _textContextMenuItem = Color.FromArgb(21, 66, 139);
        public static Color _contextMenuBack = Color.White;
        public static Color ImageMarginColor1 = Color.White;
        public static Color ImageMarginColor2 = Color.FromArgb(250, 250, 250);

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            // Items on the menu bar itself take the menu-strip colour. Items in any drop-down take
            // the context-menu colour, including the menu bar's own drop-downs.
            e.TextColor = e.ToolStrip is MenuStrip ? _textMenuStripItem : _textContextMenuItem;
            base.OnRenderItemText(e);
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            // Every drop-down gets a flat fill, and the return skips the base renderer's painting.
            if (e.ToolStrip is ToolStripDropDown)
            {
                using (var brush = new SolidBrush(_contextMenuBack))
                {
                    e.Graphics.FillRectangle(brush, e.AffectedBounds);
                }
                return;
            }
            base.OnRenderToolStripBackground(e);
        }

        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            // LinearGradientBrush throws on an empty rectangle, so a collapsed margin is skipped.
            // The base margin painting is replaced here, not called.
            if (e.AffectedBounds.Width <= 0 || e.AffectedBounds.Height <= 0) return;
            using (var brush = new LinearGradientBrush(e.AffectedBounds, ImageMarginColor1, ImageMarginColor2, LinearGradientMode.Horizontal))
            {
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
            }
        }
    }
}
