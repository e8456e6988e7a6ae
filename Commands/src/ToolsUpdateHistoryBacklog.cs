/*
 * Binds the ID "UPDATEHISTORYBACKLOG" to a Command whose Action performs no steps.
 */
using System;
using System.Windows.Forms;

using Core;

namespace Commands.Menus
{
    sealed class ToolsUpdateHistoryBacklog : Command
    {
        public override string ID { get { return "UPDATEHISTORYBACKLOG"; } }
        public override void Action(Object obj)
        {
        }
    }
}
