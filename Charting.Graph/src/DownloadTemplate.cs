/*
 * Shows the chart template download panel in a fixed-size dialog that opens centered on screen and
 * cannot be minimized or maximized. The constructor lays out the form, then builds a DwdTemplate
 * from the given chart control reference and adds it as the form's only child control.
 */
using Core;
using Core.Res;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Charting.Graph
{
    public class DownloadTemplate : Form
    {
        #region Variables

        private IContainer components = null;

        #endregion


        #region Construction

        public DownloadTemplate(ref ChartCtrl c)
        {
            // Runs before the title is set, so the "Download Template" text below replaces the
            // designer's "DownloadTemplate" title.
            InitializeComponent();

            // The panel fetches the template list inside its own constructor, so that request
            // finishes before this dialog is first shown.
            DwdTemplate dtp = new DwdTemplate(ref c);
            this.Icon = Core.Res.Images.AppIcon;
            this.Text = "Download Template";

            this.Controls.Add(dtp);

        }


        private void DownloadTemplate_Load(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned here, so only the base class disposal does any work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DownloadTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(199, 168);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadTemplate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DownloadTemplate";
            this.Load += new System.EventHandler(this.DownloadTemplate_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
