/*
 * Tiles the main form's MDI child windows vertically through LayoutMdi(MdiLayout.TileVertical)
 * when VERTICAL runs.
 */
using System.Windows.Forms;
using Core;

namespace Commands.Menus
{
    public class WindowsVertical : Command
    {
        public override string ID
        {
            get { return "VERTICAL"; }
        }

        public override void Action(object obj)
        {
            AppFrame.AppForm.LayoutMdi(MdiLayout.TileVertical);
        }
    }
}
