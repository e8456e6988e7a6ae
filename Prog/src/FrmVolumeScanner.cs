/*
 * Hosts a VolumeScanner control that fills the form and takes its caption from the localized
 * string table. The control is built in OnLoad, after InitializeComponent has set the default 919
 * by 450 client size and title, and the saved window state, location and size from the settings
 * then replace those defaults.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Prog.Properties;

namespace Prog
{
    public class FrmVolumeScanner: WSForm
    {
        VolumeScanner _volumeScanner;
        System.ComponentModel.IContainer components;

        #region [Constructors]
        public FrmVolumeScanner() { InitializeComponent(); }
        #endregion

        #region [Overriders]
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Docked to Fill, so the scanner resizes with the window.
            _volumeScanner = new VolumeScanner();
            _volumeScanner.Dock = DockStyle.Fill;
            _volumeScanner.Text = Strings.Strings.Get("VOLUMESCANNER");
            Controls.Add(_volumeScanner);
            // Maximised is checked before Minimised, so if both settings are true the form opens
            // maximised; every branch restores the saved location and size.
            if (Settings.Default.VolumeScannerMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Settings.Default.VolumeScannerWinLocation;
                Size = Settings.Default.VolumeScannerWinSize;
            }
            else if (Settings.Default.VolumeScannerMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Settings.Default.VolumeScannerWinLocation;
                Size = Settings.Default.VolumeScannerWinSize;
            }
            else
            {
                Location = Settings.Default.VolumeScannerWinLocation;
                Size = Settings.Default.VolumeScannerWinSize;
            }
        }
        #endregion

        #region =====[Methods]=====
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base    .Dispose(disposing);
        }
        #endregion

        #region Designer generated code
        void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(919, 450);
            this.Name = "FrmVolumeScanner";
            this.Text = "Volume Scanner";
            this.ResumeLayout(false);

        }
        #endregion


    }
}
