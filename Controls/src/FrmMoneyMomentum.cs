/*
 * Hosts a MoneyMomentum control that fills the form, with the title from the "MONEYMOMENTUM"
 * string entry. The form closes on Escape key-up.
 */
using System;
using Core;
using System.Windows.Forms;

namespace Controls
{
    public partial class FrmMoneyMomentum : WSForm
    {
        const int WM_KEYUP = 0x101;

        public FrmMoneyMomentum()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
             MoneyMomentum fsv = new MoneyMomentum();
            fsv.Dock = DockStyle.Fill;
            this.Text = Strings.Strings.Get("MONEYMOMENTUM");
            Controls.Add(fsv);
            // Fixed3D is set after the control is added. It makes the window non-resizable, so the
            // docked control keeps the size the form has at load.
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {

            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                    Close();
            }

            return base.ProcessKeyPreview(ref m);
        }

    }
}
