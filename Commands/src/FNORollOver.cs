/*
 * Binds "FNOROLLOVER" to opening FrmRollOver with no argument at its stored window bounds.
 */
using Core;

namespace Commands.Menus
{
    sealed class FNORollOver: Command
    {
        public override string ID { get { return "FNOROLLOVER"; } }
        public override void Action(object obj)
        {
            WorkSpace.Manager.Create("FrmRollOver", null, WindowsBound.Get("FrmRollOver"));
        }
    }
}
