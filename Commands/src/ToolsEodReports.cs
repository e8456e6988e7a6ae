/*
 * Opens FrmEodReports via the "Controls" Create overload with no argument and stored bounds, only
 * when FeatureMaster accepts "EODREPORT".
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;

namespace Commands.Menus
{
    sealed class ToolsEodReports : Command
    {
        public override string ID { get { return "EODREPORT"; } }
        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("EODREPORT"))
            {
                WorkSpace.Manager.Create("Controls", "FrmEodReports", null, WindowsBound.Get("FrmEodReports"));
            }
        }
    }
}
