using System.Drawing;
using System.Windows.Forms;
using Core;

namespace MeltaLor
{
    /// <summary>
    /// The system messages window that OmsApi.ShowSystemMessages opens, or finds open by its
    /// name: it hosts one UCSystemMessages.
    /// </summary>
    public class SystemMessages : WSForm
    {
        public SystemMessages()
        {
            Name = "SystemMessages";
            Text = "System Messages";
            ClientSize = new Size(600, 300);
            Controls.Add(new UCSystemMessages { Dock = DockStyle.Fill });
        }
    }
}
