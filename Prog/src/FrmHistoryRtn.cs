using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Prog
{
    /// <summary>
    /// Hosts a HistoryReturn, with its toolbar, for the watch list the window was opened with
    /// (Args: the list's tokens and its name). Escape on key release closes it.
    /// </summary>
    public class FrmHistoryRtn : Core.WSForm
    {
        private const int WM_KEYUP = 0x101;
        private string _wlName = "";
        private List<int> _tokens = new List<int>();

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP && m.WParam.ToInt32() == (int)Keys.Escape)
                Close();
            return base.ProcessKeyPreview(ref m);
        }

        protected override void SetText()
        {
            var o = Args as object[];
            if (o == null || o.Length < 2) return;
            _tokens = o[0] as List<int> ?? _tokens;
            _wlName = o[1] + "";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // HistoryReturn titles this window itself once the returns are loaded.
            Text = Strings.Strings.Get("HISTORYRETURNS");
            Controls.Add(new HistoryReturn(_tokens, _wlName) { Dock = DockStyle.Fill });
        }
    }
}
