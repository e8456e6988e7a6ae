/*
 * Hosts an AdvisoryCalls control that fills the form, built with a whole-number offset read from
 * the form's Args when the form loads. Releasing Escape closes the form, and both Accept overloads
 * return true for any input.
 */
using System;
using Core;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Controls
{
    public partial class FrmAdvisoryCal : WSForm
    {

        const int WM_KEYUP = 0x101;

        public FrmAdvisoryCal()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            int offset;
            // If the text of Args is not an integer, TryParse leaves offset at 0, so an argument
            // of "abc" produces AdvisoryCalls(0).
            int.TryParse(Args.ToString(), out offset);

            var adcal = new AdvisoryCalls(offset);
            adcal.Dock = DockStyle.Fill;
            this.Text = "5DPP-Analyst Pick-Weekly Spotlight";
            Controls.Add(adcal);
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
        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }


        public override bool Accept(object args)
        {
            return true;
        }


    }
}
