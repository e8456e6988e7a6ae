/*
 * Shows the derivatives risk disclosure with text from Core.LoginManager and ends the process
 * unless the user agrees. A timer started when the form is shown exits on its first tick. Agreeing
 * unhooks the closing handler, sets DialogResult to OK and stops the timer; any other close
 * reaches RiskDisclosure_FormClosing, which exits.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;

using Core;
using SDlg;

#endregion // Using directives

namespace Prog
{
	public partial class RiskDisclosure : Form
	{
		private void Timer_Tick(object sender, EventArgs e)
		{
			// btnAgree_Click sets this flag, so a tick that arrives after agreeing only stops the
			// timer instead of exiting.
			if (istimertop)
			{
				timer.Stop();
				return;
			}
			Close();
			System.Environment.Exit(0);
		}

		readonly Timer timer;
		bool istimertop;
		public RiskDisclosure()
		{
			InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
            // Backup timer to close the disclosure window in 3 mins
            timer = new Timer{ Interval = 180000 };
            timer.Tick += new EventHandler(Timer_Tick);
            Shown += (sender, e) => { timer.Start(); };
            
            Icon = Core.Res.Images.AppIcon;
            
            lblRiskText.Text = Core.LoginManager.RiskDisclosure1;
            lblRiskDis2.Text = Core.LoginManager.RiskDisclosure2;
            lblRiskDis3.Text = Core.LoginManager.RiskDisclosure3;
            lblRiskDis4.Text = Core.LoginManager.RiskDisclosure4;
		}

		void lblClickHereLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(Core.Res.Strings.Get("DISCLOSUREURL"));
        }
        
        void btnAgree_Click(object sender, EventArgs e)
		{
			// The handler must be removed first, because setting DialogResult closes a modal form
			// and that close would otherwise exit the process.
			FormClosing -= this.RiskDisclosure_FormClosing;
			DialogResult = DialogResult.OK;
			istimertop = true;
			timer.Stop();
		}
		void btnCancel_Click(object sender, EventArgs e)
		{
				DialogResult = DialogResult.Cancel;
				System.Environment.Exit(0);
		}
		/// <summary>
		/// Every close that does not come from agreeing ends up here, including the close that
		/// Timer_Tick makes.
		/// </summary>
		void RiskDisclosure_FormClosing(object sender, FormClosingEventArgs e)
		{
                DialogResult = DialogResult.Cancel;
				System.Environment.Exit(0);
		}
	}
}
