/*
 * When FeatureMaster accepts "ONLYBUYORSELL", opens Frmonlybuyersandsellers at stored bounds,
 * passing the invoker as an IEventSource, or null when it is not one.
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;

namespace Commands.Menus
{
    sealed class ToolsOnlyBuyerandSeller : Command
    {
        public override string ID { get { return "ONLYBUYORSELL"; } }
        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("ONLYBUYORSELL"))
            {
                WorkSpace.Manager.Create("Frmonlybuyersandsellers", obj as IEventSource, WindowsBound.Get("Frmonlybuyersandsellers"));
            }
        }
    }
}
