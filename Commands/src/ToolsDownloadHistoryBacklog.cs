/*
 * Binds the ID "DWDHISTORYBACKLOG" to a Command whose Action performs no steps.
 */
using System;
using System.Windows.Forms;

using Core;

namespace Commands.Menus
{
    public class ToolsDownloadHistoryBacklog : Command
    {
        public override string ID { get { return "DWDHISTORYBACKLOG"; } }
        public override void Action(Object obj)
        {
        }
    }
}
