/*
 * Arranges the icons of minimized MDI child windows in the main form through
 * LayoutMdi(MdiLayout.ArrangeIcons) when ARRANGEICONS runs.
 */
using System.Windows.Forms;
using Core;

namespace Commands.Menus
{
    public class WindowsArrangeIcons : Command
    {
        public override string ID
        {
            get { return "ARRANGEICONS"; }
        }

        public override void Action(object obj)
        {
            AppFrame.AppForm.LayoutMdi(MdiLayout.ArrangeIcons);
        }
    }
}
