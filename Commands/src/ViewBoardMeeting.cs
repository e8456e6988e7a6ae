/*
 * When FeatureMaster accepts BOARDMEETINGS, opens FrmBoardMeeting with its saved WindowsBound
 * bounds. The argument is ignored and null is passed as the source.
 */
using System;
using Core;

namespace Commands.Menus
{
    class ViewBoardMeeting : Command
    {
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("BOARDMEETINGS"))
                WorkSpace.Manager.Create("FrmBoardMeeting", null, WindowsBound.Get("FrmBoardMeeting"));
        }

        public override string ID
        {
            get { return "BOARDMEETINGS"; }
        }
    }
}
