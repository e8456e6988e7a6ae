/*
 * Opens a small tool window, owned by the application's main form, that hosts a NewFlash control.
 * All setup happens in the constructor when DesignMode is false: localized title, app icon, no
 * taskbar entry, fixed size and position, then the docked control. Releasing Escape closes the
 * window, and every close request first asks the control to cancel its task.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Core;
using Strings;
using Core.Res;

namespace Prog
{
    public class FrmNewFlash : WSForm
    {
        const Int32 WM_KEYUP = 0x0101;

        readonly NewFlash vl;
        IContainer components = null;     

        public FrmNewFlash()
        {
            if (!DesignMode)
            {
                InitializeComponent();
                Text = Strings.Strings.Get("NEWFLASH");
                ShowInTaskbar = false;
                Icon = Core.Res.Images.AppIcon;
                // Owning the window ties it to the main application form rather than leaving it as
                // a separate top-level window.
                Owner = AppFrame.AppForm;
                // These run after InitializeComponent, so they replace its ClientSize and
                // Location. Its Manual start position is what lets this Location take effect.
                Size = new Size(655, 250);
                Location = new Point(25, 450);
                vl = new NewFlash
                {
                    Dock = DockStyle.Fill
                };
                // Creates the control's window handle before it is added to the form.
                vl.CreateControl();
                Controls.Add(vl);
            }
        }

        /// <summary>
        /// Key-preview catches Escape even while a child control has focus.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        public override bool Accept(IEventSource eventSrc)
        {           
            return true;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Runs before base.OnFormClosing, so the task is cancelled before any FormClosing
            // handlers run.
            vl.CancelTask();
            base.OnFormClosing(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }        

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {           
            SuspendLayout();
            // 
            // FrmNewFlash
            // 
            AutoScaleDimensions = new SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(644, 152);
            Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Location = new Point(25, 520);
            Name = "FrmNewFlash";
            StartPosition = FormStartPosition.Manual;
            Text = "FrmNewFlash";
            ResumeLayout(false);
        }
        #endregion
    }
}
