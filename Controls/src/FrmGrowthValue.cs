/*
 * Hosts a GrowthValue control that fills the form, sets the title from the "GROWTHVALUE" entry of
 * Strings.Strings.Get, and closes on Escape.
 */
using System;
using Core;
using System.Windows.Forms;

namespace Controls
{
    public partial class FrmGrowthValue : WSForm
    {
        const int WM_KEYUP = 0x101;

        public FrmGrowthValue()
        {
            InitializeComponent();
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // The check runs on key-up, so the form closes when Escape is released, not when it is
            // pressed. The message is still passed to the base afterwards.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                    Close();
            }

            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            var fsv = new GrowthValue();
            fsv.Dock = DockStyle.Fill;
            this.Text = Strings.Strings.Get("GROWTHVALUE");
            Controls.Add(fsv);
        }
    }
}
