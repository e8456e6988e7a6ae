/*
 * Hosts a TSHistory control that fills the whole window, closes the window when Escape is
 * released, and keeps the window's placement across runs. OnLoad reads location, size and a
 * maximised or minimised flag from Settings.Default. The FormClosing handler writes the same four
 * settings back and saves them, so both must use the same setting names. If the saved location
 * lies on no current screen, the settings are reset to their defaults.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Security.Permissions;
using Core;
using Prog.Properties;

namespace Prog
{
    public partial class FrmTopStockHistory : WSForm
    {
        /// <summary>
        /// Windows message sent when a key is released, so the Escape check acts on release rather
        /// than on press.
        /// </summary>
        const int WM_KEYUP = 0x101;

        /// <summary>
        /// Sole child control, created once in the constructor and docked to fill the client area.
        /// </summary>
        readonly TSHistory TSH;

        public FrmTopStockHistory()
        {
            // This must run first: the designer sets the title to "Form1" and hooks up
            // FormClosing, and the title is only then replaced and the child added.
            InitializeComponent();
            this.Text = Strings.Strings.Get("TOPSTOCKHISTORY");
            TSH = new TSHistory();
            TSH.Dock = DockStyle.Fill;
            this.Controls.Add(TSH);
        }
        /// <summary>
        /// Both Accept overloads return true for every input, whatever args or source is given.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }
        public override bool Accept(IEventSource src)
        {
            return true;
        }
        /// <summary>
        /// Key messages reach this before the focused child does. Releasing Escape closes the form,
        /// and the message is still passed to the base class afterwards.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.Close();
                }
                   
            }
            return base.ProcessKeyPreview(ref m);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
            // If both flags are set, maximised wins. Every branch applies location and size, so
            // the normal-state bounds are in place when the window is later restored.
            if (Settings.Default.TopHisMaximised)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Location = Settings.Default.TopHisWinLocation;
                this.Size = Settings.Default.TopHisWinSize;
            }
            else if (Settings.Default.TopHisMinimised)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Location = Settings.Default.TopHisWinLocation;
                this.Size = Settings.Default.TopHisWinSize;
            }
            else
            {
                this.Location = Settings.Default.TopHisWinLocation;
                this.Size = Settings.Default.TopHisWinSize;
            }
            // Checks the saved top-left corner against each screen. Defaults are applied only when
            // the last screen also misses: with two screens and neither containing the point, i=0
            // misses and i=1 is the last. With no screens the loop does nothing.
            Screen[] screens = Screen.AllScreens;
            for (int i = 0; i < screens.Length; i++)
            {
                if (screens[i].Bounds.Contains(Settings.Default.TopHisWinLocation))
                    break;
                else if (i == (screens.Length - 1)){
                    // Reset restores every setting in Settings.Default to its default, not only
                    // the window ones; location and size are then read back from those defaults.
                    Settings.Default.Reset();
                    this.Location = Settings.Default.TopHisWinLocation;
                    this.Size = Settings.Default.TopHisWinSize;
                    return;
                }
            }
        }
        /// <summary>
        /// When maximised or minimised, RestoreBounds is stored so the saved bounds are the
        /// normal-state ones, along with the state to return to. Save persists them for the next
        /// OnLoad.
        /// </summary>
        private void FrmTopStockHistory_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                Settings.Default.TopHisWinLocation = this.RestoreBounds.Location;
                Settings.Default.TopHisWinSize = this.RestoreBounds.Size;
                Settings.Default.TopHisMaximised = true;
                Settings.Default.TopHisMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                Settings.Default.TopHisWinLocation = this.Location;
                Settings.Default.TopHisWinSize = this.Size;
                Settings.Default.TopHisMaximised = false;
                Settings.Default.TopHisMinimised = false;
            }
            else
            {
                Settings.Default.TopHisWinLocation = this.RestoreBounds.Location;
                Settings.Default.TopHisWinSize = this.RestoreBounds.Size;
                Settings.Default.TopHisMaximised = false;
                Settings.Default.TopHisMinimised = true;
            }

            Settings.Default.Save();
        }
    }
}
