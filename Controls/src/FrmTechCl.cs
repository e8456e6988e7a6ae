/*
 * Hosts a TechnicalCl control that fills the form, with the title from the "TECHCL" string entry.
 * The form closes on Escape key-up.
 */
using System;
using Core;
using System.Windows.Forms;

namespace Controls
{
    public partial class FrmTechCl : WSForm
    {
        const int WM_KEYUP = 0x101;

        public FrmTechCl()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            TechnicalCl fsv = new TechnicalCl();
            fsv.Dock = DockStyle.Fill;
            this.Text = Strings.Strings.Get("TECHCL");
            Controls.Add(fsv);
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        /// <summary>
        /// Only a key-up of the Escape key closes the form. Every message, that one included, still
        /// goes on to the base preview.
        /// </summary>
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
