/*
 * Opens FrmLiveScanner with its saved bounds and the argument as an IEventSource. No FeatureMaster
 * check gates this window.
 */
using System;
using Core;

namespace Commands.Menus
{
    class ToolsLiveScanner : Command
    {
        public override void Action(object obj)
        {
            WorkSpace.Manager.Create("FrmLiveScanner", obj as IEventSource, WindowsBound.Get("FrmLiveScanner"));
        }

        public override string ID
        {
            get { return "LIVESCANNER"; }
        }
    }
}
