/*
 * Binds the ID "DWDUPDATEXL" to opening Frmdwdupdatexl with no argument at the bounds stored for
 * that form.
 */
using System;
using System.Windows.Forms;

using Core;

namespace Commands.Menus
{
    sealed class ToolFrmDownloadxl: Command
    {
        public override string ID { get { return "DWDUPDATEXL"; } }
        public override void Action(Object obj)
        {
            WorkSpace.Manager.Create("Frmdwdupdatexl", null, WindowsBound.Get("Frmdwdupdatexl"));
        }
    }
}
