/*
 * Hosts the portfolio grid in a form. The constructor builds the designer container, sets the
 * caption from the localized MYPORTFOLIO string plus an as-of-last-traded-date note, and fills the
 * form with a docked MyPortfolio control. Accept returns true for any argument.
 */
using System.ComponentModel;
using Strings;

namespace Prog
{
    public class FrmMyPortfolio : Core.WSForm
    {
        private readonly MyPortfolio p;
        private IContainer components;
        public FrmMyPortfolio()
        {
            InitializeComponent();
            Text = Strings.Strings.Get("MYPORTFOLIO")+"(As of Last Traded Date)";
            p = new MyPortfolio { Dock = System.Windows.Forms.DockStyle.Fill };
            Controls.Add(p);
        }

        public override bool Accept(object args)
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Text = "FrmPortfolio";
        }
    }
}
