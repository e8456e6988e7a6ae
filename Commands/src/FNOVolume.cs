/*
 * Binds the ID "WORKSHEET" to opening FrmVolume through the "Prog" Create overload at stored
 * bounds.
 */
using Core;

namespace Commands.Menus
{
    sealed class FNOVolume: Command
    {
        public override string ID { get { return "WORKSHEET"; } }
        public override void Action(object obj)
        {
            WorkSpace.Manager.Create("Prog","FrmVolume",null,WindowsBound.Get("FrmVolume"));
        }
    }
}
