/*
 * Opens FrmIntradayHL via the "Controls" Create overload at its stored bounds, only when
 * FeatureMaster accepts "INTRAHL".
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;
using AppLogs;

namespace Commands.Menus
{
    sealed class ToolsIntradayHL : Command
    {
        public override string ID { get { return "INTRAHL"; } }
        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("INTRAHL"))
            {
                WorkSpace.Manager.Create("Controls", "FrmIntradayHL", null, WindowsBound.Get("FrmIntradayHL"));
            }
        }
    }
}
