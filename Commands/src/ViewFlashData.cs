/*
 * Asks WorkSpace.Accepted about "FrmNewFlash" with the invoker as an IEventSource. If that returns
 * true it stops; otherwise it builds and shows a new FrmNewFlash directly, bypassing
 * WorkSpace.Manager and WindowsBound.
 */
using System;

using Core;
using Prog;

namespace Commands.Menus
{
    sealed class ViewFlashData: Command
    {
        public override string ID { get { return "NEWFLASH"; } }
        public override void Action(Object obj)
        {
            {
                if (WorkSpace.Accepted("FrmNewFlash", obj as IEventSource))
                {
                    return;
                }
                else
                {
                    FrmNewFlash fnf = new FrmNewFlash();
                    fnf.Show();
                }
            }
        }
    }
}
