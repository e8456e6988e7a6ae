/*
 * When FeatureMaster accepts "TRENDSCANNER", opens FrmTrendScan with a one-element argument array
 * holding 2; the feature key differs from this command's ID.
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;
using AppLogs;

namespace Commands.Menus
{
    sealed class FNOATrendScanner: Command
    {
        public override string ID { get { return "FOTRENDSCANNER"; } }
        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("TRENDSCANNER"))
            {
                WorkSpace.Manager.Create("FrmTrendScan", new object[] { 2 }, WindowsBound.Get("FrmTrendScan"));
            }
        }
    }
}
