using System;
using System.Windows.Forms;
using Core;

namespace Prog
{
    /// <summary>
    /// Market Turnover History (the turnover view's History button, the navigation bar): the past
    /// days' turnover by segment (MktTurnOverHistoryUC) in a window. One window takes every request.
    /// </summary>
    public class FrmMktTurnoverHistory : WSForm
    {
        private const int WM_KEYUP = 0x0101;

        protected override void SetText()
        {
            Text = Strings.Strings.Get("MARKETTURNOVER");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Controls.Add(new MktTurnOverHistoryUC { Dock = DockStyle.Fill });
        }

        public override bool Accept(object args)
        {
            return true;
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP && m.WParam.ToInt32() == (int)Keys.Escape)
                Close();
            return base.ProcessKeyPreview(ref m);
        }
    }
}
