using System;
using System.Windows.Forms;
using Core;

namespace Prog
{
    /// <summary>
    /// Top Stocks below gold (View > Top Stocks, the top stocks menus): the five top gainers and
    /// losers of the chosen market and index, as the home page shows them (Evviro.TopStksHomePage),
    /// in a window of their own. One window takes every request.
    /// </summary>
    public class FrmTopStockLowEnd : WSForm
    {
        private const int WM_KEYUP = 0x0101;

        protected override void SetText()
        {
            Text = Strings.Strings.Get("TOPSTOCKS");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Its tool bar's pop-out would open this window again.
            Controls.Add(new Evviro.TopStksHomePage { Dock = DockStyle.Fill, ToolBarVisible = false });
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
