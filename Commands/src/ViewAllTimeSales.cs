/*
 * When FeatureMaster accepts "ALLTIMESALES", opens FrmAllTimeSaleFilter at stored bounds, passing
 * the invoker as an IEventSource, or null when it is not one.
 */
using System;
using System.Windows.Forms;

using Core;

namespace Commands.Menus
{
    sealed class ViewAllTimeSales : Command
    {
        public override string ID { get { return "ALLTIMESALESFILTER"; } }
        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("ALLTIMESALES"))
            {
                WorkSpace.Manager.Create("FrmAllTimeSaleFilter", obj as IEventSource, WindowsBound.Get("FrmAllTimeSaleFilter"));
            }
        }
    }
}
