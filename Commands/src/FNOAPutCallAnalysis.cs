/*
 * When FeatureMaster accepts "NIFTYPCANLY", opens FrmNiftyPutCall via the "Controls" overload,
 * passing the invoker as an IEventSource, or null when it is not one.
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;

namespace Commands.Menus
{
    class FNOAPutCallAnalysis : Command
    {
        public override string ID { get { return "NIFTYPCANLY"; } }
        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("NIFTYPCANLY"))
            {
                WorkSpace.Manager.Create("Controls", "FrmNiftyPutCall", obj as IEventSource, WindowsBound.Get("FrmNiftyPutCall"));
            }
        }
    }
}
