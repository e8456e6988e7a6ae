/*
 * Shows a GrossDeliverydata control filling a form whose window state, location and size persist
 * in application settings between runs. OnLoad restores them, falling back to the setting defaults
 * when the saved location lies on no screen. The FormClosing handler wired in InitializeComponent
 * writes them back and saves. Releasing Escape closes the form, so that save also runs then.
 */
namespace Prog
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using Core;

    public class FrmGrossDeliverydata : WSForm
    {
        #region Constructor
        public FrmGrossDeliverydata()
        {
            // InitializeComponent runs first so the closing handler is attached and the designer
            // title is set; the next line then replaces that title with the localized one.
            this.InitializeComponent();
            this.Text = Strings.Strings.Get("GROSSDELDATA");
            this.GDA = new GrossDeliverydata();
            this.GDA.Dock = DockStyle.Fill;
            this.Controls.Add(GDA);
        }
        #endregion Constructor

        #region Methods
        private const int WM_KEYUP = 0x101;
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Maximised is checked before Minimised, so if both flags were set the window opens
            // maximized.
            if (Properties.Settings.Default.GrossDeliverydataMaximised)
            {
                WindowState = FormWindowState.Maximized;
                this.Location = Properties.Settings.Default.GrossDeliverydataWinLocation;
                this.Size = Properties.Settings.Default.GrossDeliverydataWinSize;
            }
            else if (Properties.Settings.Default.GrossDeliverydataMinimised)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Location = Properties.Settings.Default.GrossDeliverydataWinLocation;
                this.Size = Properties.Settings.Default.GrossDeliverydataWinSize;
            }
            else
            {
                this.Location = Properties.Settings.Default.GrossDeliverydataWinLocation;
                this.Size = Properties.Settings.Default.GrossDeliverydataWinSize;
            }

            // If the saved location lies on no screen, all application settings, not only this
            // window's, go back to their defaults. This runs after the form is placed, so the
            // reset location and size are applied to the form again, and closing saves them.
            var scrn = Screen.AllScreens;
            // Each screen is tested in turn; a hit breaks out, and the reset runs only when the
            // last screen also misses. With two screens and the location on the second, i = 0
            // misses and i = 1 hits and breaks. With zero screens the loop never runs and nothing
            // is reset.
            for (var i = 0; i < scrn.Length; i++)
            {
                var rect = scrn[i].Bounds;
                // Only the top-left corner is tested, so a window mostly off screen still counts
                // as visible while that corner is on one.
                if (rect.Contains(Properties.Settings.Default.GrossDeliverydataWinLocation))
                    break;
                if (i == scrn.Length - 1)
                {
                    Properties.Settings.Default.Reset();
                    this.Location = Properties.Settings.Default.GrossDeliverydataWinLocation;
                    this.Size = Properties.Settings.Default.GrossDeliverydataWinSize;
                }
            }
        }

        #region private void FrmGrossDeliverydata_FormClosing
        private void FrmGrossDeliverydata_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Maximized and minimized windows store RestoreBounds, the bounds the window returns
            // to when restored, so a maximized or minimized size is never saved as the normal one.
            if (this.WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.GrossDeliverydataWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.GrossDeliverydataWinSize = this.RestoreBounds.Size;
                Properties.Settings.Default.GrossDeliverydataMaximised = true;
                Properties.Settings.Default.GrossDeliverydataMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.GrossDeliverydataWinLocation = this.Location;
                Properties.Settings.Default.GrossDeliverydataWinSize = this.Size;
                Properties.Settings.Default.GrossDeliverydataMaximised = false;
                Properties.Settings.Default.GrossDeliverydataMinimised = false;
            }
            else
            {
                Properties.Settings.Default.GrossDeliverydataWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.GrossDeliverydataWinSize = this.RestoreBounds.Size;
                Properties.Settings.Default.GrossDeliverydataMaximised = false;
                Properties.Settings.Default.GrossDeliverydataMinimised = true;
            }
            // Writes the values out; without it the changes last only for this run.
            Properties.Settings.Default.Save();
        }
        #endregion private void FrmGrossDeliverydata_FormClosing

        #region Public Override bool Accept
        /// <summary>
        /// Accepts any argument, including null, without inspecting it.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }
        #endregion

        #region ESC to exit
        protected override bool ProcessKeyPreview(ref Message m)
        {

            // WM_KEYUP is the Windows key-release message, so the form closes when Escape is
            // released, not pressed. The message still goes on to the base handler.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        #endregion
        #endregion Methods

        #region Fields
        /// <summary>
        /// Created once in the constructor and docked to fill the whole client area.
        /// </summary>
        readonly GrossDeliverydata GDA;

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        #endregion Fields

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only when called through Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "FrmGrossDeliverydata";
            this.FormClosing += new FormClosingEventHandler(FrmGrossDeliverydata_FormClosing);
        }
        #endregion Windows Form Designer generated code
    }
}
