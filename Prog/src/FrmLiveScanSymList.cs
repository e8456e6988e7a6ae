/*
 * Window that hosts a LiveScanSymList control filling its client area, gives it a localized title,
 * and closes on Escape.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Prog
{
    public class FrmLiveScanSymList : Core.WSForm
    {
        #region Variables

        private const int WM_KEYUP = 0x101;
        private IContainer components;
        #endregion

        #region Constructors

        public FrmLiveScanSymList()
        {
            InitializeComponent();
        }
        #endregion

        #region Protected subs

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // The control starts its refresh thread in its own OnLoad.
            LiveScanSymList a = new LiveScanSymList();
            a.Dock = DockStyle.Fill;
            // This is only the first title; each refresh in LiveScanSymList rewrites Parent.Text
            // with the market and index name appended.
            Text = Strings.Strings.Get("LIVESCANSYMLIST");
            Controls.Add(a);
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Escape closes on key release, and every message, Escape included, still reaches the
            // base handler.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        #endregion
        #region Public sub

        /// <summary>
        /// Returns true for any args, including null.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmLiveScanSymList";
        }
    }
}
