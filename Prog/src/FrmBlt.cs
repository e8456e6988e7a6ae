/*
 * Shows one instrument's time-and-sales control in a window that closes when Escape is released.
 * SetText takes the instrument token from Args, and OnLoad uses that token to set the caption and
 * create the control, so it relies on SetText having run first.
 */
using System;
using System.Windows.Forms;
using Core;
using Symbols;

namespace Prog
{
    public partial class FrmBlt : WSForm
    {
        private const int WM_KEYUP = 0x0101;
        private BLTimeSales timeSales;
        /// <summary>
        /// Stays 0 when Args is null.
        /// </summary>
        private int token;

        public FrmBlt()
        {
            InitializeComponent();
        }
        
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // The window closes on key release.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            // Every message, Escape included, still goes to the base handler.
            return base.ProcessKeyPreview(ref m);
        }

        protected override void SetText()
        {
            var args = Args;
            if (args != null)
                token = (int)args;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Token must be set before the control is created, because the control builds its
            // request URL from it.
            Text = @"Tick Query - " + Symbols.Symbols.Name(token);
            timeSales = new BLTimeSales(token)
                {
                    Dock = DockStyle.Fill
                };
            // Docked to fill, the control takes the whole client area.
            Controls.Add(timeSales);
        }
    }
}
