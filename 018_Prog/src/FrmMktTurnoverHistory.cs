using System;
using System.Windows.Forms;

namespace Prog
{
    /// <summary>
    /// The market turnover history window (MKTTOHISTORY), opened by name from the market turnover
    /// view and the navigation bar: hosts a MktTurnOverHistoryUC, the cash and F&amp;O turnover of
    /// the past year and its averages. Escape on key release closes it.
    /// </summary>
    public class FrmMktTurnoverHistory : Core.WSForm
    {
        private const int WM_KEYUP = 0x101;

        // One window: an open one takes the request.
        public override bool Accept(object args)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP && m.WParam.ToInt32() == (int)Keys.Escape)
                Close();
            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = Strings.Strings.Get("MARKETTURNOVER") + " History";
            Controls.Add(new MktTurnOverHistoryUC { Dock = DockStyle.Fill });
        }
    }
}
