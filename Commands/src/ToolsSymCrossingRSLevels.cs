/*
 * When FeatureMaster accepts "RSSYMCROSS", a key unlike the ID "SCRSLEVELS", opens FrmSCRSLevels,
 * passing the invoking object uncast.
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;

namespace Commands.Menus
{
    public class ToolsSymCrossingRSLevels : Command
    {
        public override string ID { get { return "SCRSLEVELS"; } }
        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("RSSYMCROSS"))
            {
                WorkSpace.Manager.Create("FrmSCRSLevels", obj, WindowsBound.Get("FrmSCRSLevels"));
            }
        }
    }
}
