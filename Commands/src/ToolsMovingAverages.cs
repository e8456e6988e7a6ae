/*
 * When FeatureMaster accepts "MOVINGAVERAGE", opens FrmMovingAverage at stored bounds, passing the
 * invoking object through uncast rather than as an IEventSource.
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;

namespace Commands.Menus
{
    sealed class ToolsMovingAverages : Command
    {
        public override string ID { get { return "MOVINGAVERAGE"; } }
        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("MOVINGAVERAGE"))
            {
                WorkSpace.Manager.Create("FrmMovingAverage", obj, WindowsBound.Get("FrmMovingAverage"));
            }
        }
    }
}
