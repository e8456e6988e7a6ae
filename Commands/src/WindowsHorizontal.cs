/*
 * Tiles the main form's MDI child windows horizontally through LayoutMdi(MdiLayout.TileHorizontal)
 * when HORIZONTAL runs.
 */
using System.Windows.Forms;
using Core;

namespace Commands.Menus
{
    public class WindowsHorizontal : Command
    {
        public override string ID
        {
            get { return "HORIZONTAL"; }
        }

        public override void Action(object obj)
        {
            AppFrame.AppForm.LayoutMdi(MdiLayout.TileHorizontal);
        }
    }
}
