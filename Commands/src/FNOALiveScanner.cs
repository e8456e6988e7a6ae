/*
 * When FeatureMaster accepts "LIVESCANNER", opens FrmLiveScanner with a one-element argument array
 * holding 1; the feature key differs from the command ID "FOLIVESCANNER".
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;
using AppLogs;

namespace Commands.Menus
{
    sealed class FNOALiveScanner: Command
    {
        public override string ID { get { return "FOLIVESCANNER"; } }
        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("LIVESCANNER"))
            {
                WorkSpace.Manager.Create("FrmLiveScanner", new object[] { 1 }, WindowsBound.Get("FrmLiveScanner"));
            }
        }
    }
}
