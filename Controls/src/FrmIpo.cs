/*
 * Hosts the Ipo table control in a workspace form. The constructor sets a localized title and
 * docks a new Ipo over the whole client area. Key preview closes the form when Escape is released.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Core;
using Core.Table;
using Strings;


namespace Controls
{
    /// <summary>
    ///  Form container for IPO control
    /// </summary>
    public class FrmIpo : Core.WSForm
    {
        private IContainer components = null;
        private Ipo IPO;
        /// <summary>
        /// Both Accept overloads return true for any source or argument.
        /// </summary>
        public override bool Accept(IEventSource eventSrc) { return true; }
        public override bool Accept(object args) { return true; }

        private const int WM_KEYUP = 0x0101;

        public FrmIpo()
        {
            InitializeComponent();
            Text = Strings.Strings.Get("IPO");
            IPO = new Ipo();
            IPO.Dock = DockStyle.Fill;
            Controls.Add(IPO);
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // WParam holds the virtual key code of the released key, so comparing it with
            // Keys.Escape detects Escape.
            if (m.Msg == WM_KEYUP)
            {
                // Acting on key-up keeps the
                // key-down from reaching another window.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                    Close();
            }

            // Every message, Escape included, still goes on to the base preview.
            return base.ProcessKeyPreview(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Text = "FrmIpo";
        }
    }
}
