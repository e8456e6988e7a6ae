using System.Windows.Forms;
using Core;

namespace Controls
{
    /// <summary>
    /// The settings menu's shortcut key window: the ShortCutKeyMgr panel, which closes it on save. One is open at a time.
    /// </summary>
    public class FrmShortCutKeyMgr : WSForm
    {
        public FrmShortCutKeyMgr()
        {
            var view = new ShortCutKeyMgr { Dock = DockStyle.Fill };
            Controls.Add(view);
            Text = Strings.Strings.Get("SHORTKEYMANAGER");
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }
    }
}
