/*
 * Shows an MMMessage control that fills the form, with the title taken from the "MMMessage" string
 * entry. The form closes when Escape is released.
 */
using System;
using Core;
using System.Windows.Forms;

namespace Controls
{
    public partial class FrmMMMessage : WSForm
    {
        const int WM_KEYUP = 0x101;

        public FrmMMMessage()
        {
            InitializeComponent();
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

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The control fetches its messages in its own OnLoad, so no data is requested before
            // this point.
            MMMessage fsv = new MMMessage();
            fsv.Dock = DockStyle.Fill;
            this.Text = Strings.Strings.Get("MMMessage");
            Controls.Add(fsv);
        }

    }
}
