/*
 * Opens FrmFuture through WorkSpace.Manager with no argument, sized from the "FrmAllMarketFUT"
 * bounds entry rather than one keyed by the form name.
 */
using Core;

namespace Commands.Menus
{
    sealed class FNOAFutures: Command
    {
        public override string ID { get { return "UNDERLYINGFUT"; } }
        public override void Action(object obj)
        {
            WorkSpace.Manager.Create("FrmFuture", null, WindowsBound.Get("FrmAllMarketFUT"));
        }
    }
}
