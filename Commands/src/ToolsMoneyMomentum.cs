/*
 * When FeatureMaster accepts "MONEYMOMENTUM", opens FrmMoneyMomentum via the "Controls" overload
 * with no argument at its stored bounds.
 */
using Core;

namespace Commands.Menus
{
    sealed class ToolsMoneyMomentum: Command
    {
        public override string ID { get { return "MONEYMOMENTUM"; } }
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("MONEYMOMENTUM"))
            {
                WorkSpace.Manager.Create("Controls", "FrmMoneyMomentum", null, WindowsBound.Get("FrmMoneyMomentum"));
            }
        }
    }
}
