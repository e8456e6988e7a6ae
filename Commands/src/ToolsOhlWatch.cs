/*
 * Opens FrmOhlWatch via the "Controls" Create overload with no argument and its stored bounds,
 * only when FeatureMaster accepts "OHLWATCH".
 */
using System;
using System.Windows.Forms;

using Core;

namespace Commands.Menus
{
    public class ToolsOhlWatch : Command
    {
        public override string ID { get { return "OHLWATCH"; } }
        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("OHLWATCH"))
            {
                WorkSpace.Manager.Create("Controls", "FrmOhlWatch", null, WindowsBound.Get("FrmOhlWatch"));
            }
        }
    }
}
