/*
 * Cascades the MDI child windows of the main form through LayoutMdi(MdiLayout.Cascade) when the
 * CASCADE command runs.
 */
using System.Windows.Forms;
using Core;

namespace Commands.Menus
{
    public class WindowsCascade : Command
    {
        public override string ID
        {
            get { return "CASCADE"; }
        }

        public override void Action(object obj)
        {
            AppFrame.AppForm.LayoutMdi(MdiLayout.Cascade);
        }
    }
}
