/*
 * Shows a SectorView built with the "GV" argument, which fills the form and takes its title from
 * the "SECTORPER" string entry. This form has no Escape handling and no Accept override.
 */
using System;
using Core;
using System.Windows.Forms;

namespace Controls
{
    public class FrmSecViewGV : WSForm
    {
        private System.ComponentModel.IContainer components;

        public FrmSecViewGV()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            SectorView sv = new SectorView("GV");
            this.Text = Strings.Strings.Get("SECTORPER");
            sv.Dock = DockStyle.Fill;
            Controls.Add(sv);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OnLoad replaces the "Form1" title set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Form1";
        }

    }
}
