/*
 * Binds "DWDRESEARCHRPT" to opening FrmDwdReseachRpt with no argument at its stored bounds.
 */
using Core;

namespace Commands.Menus
{
    sealed class ToolsFrmDwdReseachRpt: Command
    {
        public override string ID { get { return "DWDRESEARCHRPT"; } }
        public override void Action(object obj)
        {
            WorkSpace.Manager.Create("FrmDwdReseachRpt", null, WindowsBound.Get("FrmDwdReseachRpt"));
        }
    }
}
