/*
 * When FeatureMaster accepts "CIRCUITBRKRS", opens FrmCircuitbreaker at stored bounds, passing the
 * invoker as an IEventSource, or null when it is not one. The feature key differs from the ID.
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;

namespace Commands.Menus
{
    sealed class ToolsCircuitBreaker : Command
    {
        public override string ID { get { return "CIRCUITBREAKER"; } }
        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("CIRCUITBRKRS"))
            {
                WorkSpace.Manager.Create("FrmCircuitbreaker", obj as IEventSource, WindowsBound.Get("FrmCircuitbreaker"));
            }
        }
    }
}
