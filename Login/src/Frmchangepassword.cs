/*
 * Window that hosts one password-change control and sizes itself around it. The parameterless
 * constructor builds the control without a Login reference, while the other passes the Login and
 * turns on the control's message subscription. Both constructors run Inittext first, so designer
 * setup is in place before the control is added.
 */
namespace Login
{
    using Core;
    using Strings;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Frmchangepassword : WSForm
    {
        private IContainer components = null;

        public Frmchangepassword()
        {
            this.Inittext();
            chgpasswordUC chg = new chgpasswordUC(this);
            base.Controls.Add(chg);
            // Pressing Enter in any text box triggers the control's OK handler.
            base.AcceptButton = chg.btnOKclick;
        }

        public Frmchangepassword(Login lg)
        {
            this.Inittext();
            chgpasswordUC chg = new chgpasswordUC(this,lg,true);
            base.Controls.Add(chg);
            base.AcceptButton = chg.btnOKclick;

        }

        /// <summary>
        /// Replaces the designer's placeholder title with the localized one, which works because
        /// InitializeComponent sets Text first.
        /// </summary>
        void Inittext()
        {
            this.InitializeComponent();
            this.Dock = DockStyle.Bottom;
            this.Icon = Res.Images.AppIcon;
            this.Text = global::Strings.Strings.Get("CHANGEPASSWORD");
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // The control grows with a wider font than it is laid out in (Mono's 7x14), past the
            // bounds the menu gives the window, which then grows to hold it.
            MinimumSize = SizeFromClientSize(Controls[0].Size);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x12d, 134);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Frmchangepassword";
            this.Text = "Frmchangepassword";
            base.ResumeLayout(false);
        }
    }
}
