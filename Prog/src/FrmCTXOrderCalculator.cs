/*
 * Shows an order calculator for a single instrument in its own window, restoring and saving the
 * window's bounds and maximised or minimised state through application settings. SetText stores
 * the instrument token taken from Args, and OnLoad uses it to title the window and build a docked
 * calculator for that token. OnLoad first applies the saved bounds and pulls a location that lies
 * on no screen back to the primary screen. Escape on key-up closes the window. OnFormClosed writes
 * the bounds back and saves them for the next OnLoad.
 */
using System;
using Core;
using System.Windows.Forms;
using AppLogs;
using Symbols;
using Strings;
using System.Drawing;
using Prog.OrderCalculator;

namespace Prog
{
    /// <summary>
    /// Order calculator for one instrument token, passed in as Args.
    /// </summary>
    public class FrmCTXOrderCalculator : WSForm
    {
        private Prog.OrderCalculator.OrderCalculator oc;
        private ContextMenuStrip ctxMenu;
        /// <summary>
        /// Instrument token read from Args; it stays 0 when Args is null.
        /// </summary>
        private int token;
        /// <summary>
        /// Win32 key-up message code, compared against each previewed message.
        /// </summary>
        private const int WM_KEYUP = 0x0101;

        protected override void SetText()
        {
            var par = Args;
            if (par != null)
            {
                // Args must hold a boxed int for this cast to succeed.
                token = (int)par;
            }
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == FrmCTXOrderCalculator.WM_KEYUP)
            {
                // The window closes on Escape, but the message still goes to the base class, so
                // normal key handling continues.
                if ((int)m.WParam == (int)Keys.Escape) Close();
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Reuses an open calculator only when its Args equal the requested one.
        /// </summary>
        public override bool Accept(Object args)
        {
            return Args.Equals(args);
        }

        /// <summary>
        /// The saved location is checked against every screen before the calculator control is
        /// built and docked.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Maximised takes precedence over minimised. Each branch also sets Location and Size,
            // so the stored bounds are applied whatever the state.
            if (Prog.Properties.Settings.Default.CTXOrderCalculatorMaximised)
            {
                WindowState = FormWindowState.Maximized;
                this.Location = Prog.Properties.Settings.Default.CTXOrderCalculatorWinLocation;
                Size = Prog.Properties.Settings.Default.CTXOrderCalculatorWinSize;
            }
            else if (Prog.Properties.Settings.Default.CTXOrderCalculatorMinimised)
            {
                WindowState = FormWindowState.Minimized;
                this.Location = Prog.Properties.Settings.Default.CTXOrderCalculatorWinLocation;
                Size = Prog.Properties.Settings.Default.CTXOrderCalculatorWinSize;
            }
            else
            {
                Location = Prog.Properties.Settings.Default.CTXOrderCalculatorWinLocation;
                Size = Prog.Properties.Settings.Default.CTXOrderCalculatorWinSize;
            }
            // check if window is visible on any screen else reset the Location.
            Screen[] sc;
            sc = System.Windows.Forms.Screen.AllScreens;
            // A location off every screen moves the window to the primary screen.
            for (int iCounter = 0; iCounter < sc.Length; iCounter++)
            {
                // Only the saved top-left point is tested, so a window partly off a screen still
                // counts as visible.
                if (sc[iCounter].Bounds.Contains(Prog.Properties.Settings.Default.CTXOrderCalculatorWinLocation))
                    break;
                else
                {
                    // This runs only on the last screen after no earlier screen matched. For
                    // example, with two screens and a saved point (-3000, 100) on neither, the
                    // match fails at iCounter 1 and the window moves to the primary screen.
                    if (iCounter == sc.Length - 1)
                    {
                        Location = Screen.PrimaryScreen.WorkingArea.Location;
                        // The corrected location is written back so the next load starts from a
                        // visible point.
                        Prog.Properties.Settings.Default.CTXOrderCalculatorWinLocation = Location;
                    }
                }
            }
            Text = Strings.Strings.Get("ORDERCAL") + " - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token);
            // The calculator is created only after the token is known and the title is set, and it
            // fills the client area.
            oc = new OrderCalculator.OrderCalculator(token) { Dock = DockStyle.Fill };
            InitCtxMenu();
            // The menu is attached to the form rather than the calculator control.
            this.ContextMenuStrip = ctxMenu;
            Controls.Add(oc);
        }

        /// <summary>
        /// Saves the window state on close, using RestoreBounds when maximised or minimised.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // WindowState has three values, so the final else branch handles only the minimised
            // state.
            if (WindowState == FormWindowState.Maximized)
            {
                Prog.Properties.Settings.Default.CTXOrderCalculatorWinLocation = RestoreBounds.Location;
                Prog.Properties.Settings.Default.CTXOrderCalculatorWinSize = RestoreBounds.Size;
                Prog.Properties.Settings.Default.CTXOrderCalculatorMaximised = true;
                Prog.Properties.Settings.Default.CTXOrderCalculatorMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Prog.Properties.Settings.Default.CTXOrderCalculatorWinLocation = Location;
                Prog.Properties.Settings.Default.CTXOrderCalculatorWinSize = Size;
                Prog.Properties.Settings.Default.CTXOrderCalculatorMaximised = false;
                Prog.Properties.Settings.Default.CTXOrderCalculatorMinimised = false;
            }
            else
            {
                Prog.Properties.Settings.Default.CTXOrderCalculatorWinLocation = RestoreBounds.Location;
                Prog.Properties.Settings.Default.CTXOrderCalculatorWinSize = RestoreBounds.Size;
                Prog.Properties.Settings.Default.CTXOrderCalculatorMaximised = false;
                Prog.Properties.Settings.Default.CTXOrderCalculatorMinimised = true;
            }

            // Nothing persists until Save is called, so all four values above are written
            // together.
            Prog.Properties.Settings.Default.Save();
        }
        /// <summary>
        /// The menu has only the change-symbol item, attached to the whole form.
        /// </summary>
        private void InitCtxMenu()
        {
            ctxMenu = new ContextMenuStrip();
            var mitem = new ToolStripMenuItem(Strings.Strings.Get("CHGSYMBOL"));
            mitem.Click += cs_Click;
            ctxMenu.Items.Add(mitem);
        }
        private void cs_Click(object sender, EventArgs e)
        {
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.ClientSize = new Size(284, 264);
            this.Name = "FrmCTXOrderCalculator";
            this.ResumeLayout(false);
        }
    }
}
