/*
 * Fills three labels from the Alert passed as Args once the window loads; any other Args leaves
 * them empty.
 */
using System;
using System.Windows.Forms;
using Core;

namespace Controls
{
    /// <summary>
    /// Shows one fired portfolio alert, handed in as Args: the holding, the condition that was set
    /// and the value that met it.
    /// </summary>
    public class FrmPFDisplayAlert : WSForm
    {
        private CLabel lblSymbol;
        private CLabel lblCondition;
        private CLabel lblTriggered;

        public FrmPFDisplayAlert()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var alert = Args as Alert;
            if (alert == null) return;
            lblSymbol.Text = alert.PortfolioName + " : " + PortfolioManagement.FrameScripToken(alert.Token);
            // Type and Criteria names are looked up as string keys; the set value uses the current
            // culture's N2 format, such as 1,234.50 for 1234.5 where commas group digits.
            lblCondition.Text = Strings.Strings.Get(alert.Type.ToString()) + " " + Strings.Strings.Get(alert.Criteria.ToString()) + " " + alert.Value.ToString("N2");
            // The time is on a 24-hour clock with seconds.
            lblTriggered.Text = "Triggered at " + alert.LastTriggeredValue.ToString("N2") + " on " + alert.LastTriggeredDate.ToString("dd MMM yyyy HH:mm:ss");
        }

        private void InitializeComponent()
        {
            this.lblSymbol = new Core.CLabel();
            this.lblCondition = new Core.CLabel();
            this.lblTriggered = new Core.CLabel();
            this.SuspendLayout();
            // 
            // lblSymbol
            // 
            this.lblSymbol.AutoSize = true;
            this.lblSymbol.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblSymbol.Location = new System.Drawing.Point(12, 15);
            this.lblSymbol.Name = "lblSymbol";
            // 
            // lblCondition
            // 
            this.lblCondition.AutoSize = true;
            this.lblCondition.Location = new System.Drawing.Point(12, 48);
            this.lblCondition.Name = "lblCondition";
            // 
            // lblTriggered
            // 
            this.lblTriggered.AutoSize = true;
            this.lblTriggered.Location = new System.Drawing.Point(12, 76);
            this.lblTriggered.Name = "lblTriggered";
            // 
            // FrmPFDisplayAlert
            // 
            this.ClientSize = new System.Drawing.Size(421, 109);
            this.Controls.Add(this.lblSymbol);
            this.Controls.Add(this.lblCondition);
            this.Controls.Add(this.lblTriggered);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmPFDisplayAlert";
            this.Text = Strings.Strings.Get("ALERT");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
