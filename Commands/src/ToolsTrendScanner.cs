/*
 * Opens FrmTrendScan with the invoker as an IEventSource, without the feature check or argument
 * array used by "FOTRENDSCANNER".
 */
using System;
using System.Windows.Forms;

using Core;
using Controls;
using AppLogs;

namespace Commands.Menus
{
    sealed class ToolsTrendScanner: Command
    {
        public override string ID { get { return "TRENDSCANNER"; } }
        public override void Action(Object obj)
        {
            WorkSpace.Manager.Create("FrmTrendScan", obj as IEventSource, WindowsBound.Get("FrmTrendScan"));
        }
    }
}
