/*
 * A panel that fills its whole parent and paints a vertical gradient from Table.Themes.Color2 at
 * the top to Color1 at the bottom. Because ResizeRedraw is set, the gradient is repainted to fit
 * after each resize.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace Core
{
	public class HostPanel : CPanel
	{
		public HostPanel()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint, true);
			Dock = DockStyle.Fill;
			Padding = new Padding(5);
		} 
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle r = ClientRectangle;
			Color bottomColor = Table.Themes.Color1;
			Color topColor = Table.Themes.Color2;
			// The brush is built from the current client rectangle, so the gradient always spans
			// the panel's full height.
			LinearGradientBrush backBrush = new LinearGradientBrush(r, topColor, bottomColor, LinearGradientMode.Vertical);
			g.FillRectangle(backBrush, r);
			backBrush.Dispose();
		}
	}
}
