/*
 * Adds a positive amount to a portfolio's running deposit or withdrawal total and closes with OK;
 * Cancel changes nothing.
 */
using System;
using System.Windows.Forms;
using Core;

namespace Controls
{
    /// <summary>
    /// Records cash paid into or taken out of a portfolio; its net amount is deposits less
    /// withdrawals.
    /// </summary>
    public class FrmDepositWithdraw : Form
    {
        public Portfolio portfolio;
        private CRadioButton rbDeposit;
        private CRadioButton rbWithdraw;
        private CLabel lblAmount;
        private InputPrice txtAmount;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// deposit picks the side to start on; null starts on Deposit.
        /// </summary>
        public FrmDepositWithdraw(Portfolio p, bool? deposit)
        {
            InitializeComponent();
            portfolio = p;
            Text = p.Name;
            // Only false checks Withdraw; true and null leave the Deposit button that
            // InitializeComponent checked.
            rbWithdraw.Checked = deposit == false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            double amount = txtAmount.Price;
            // Zero or negative amounts are refused and the window stays open for another try.
            if (amount <= 0)
            {
                ConfirmBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"));
                return;
            }
            // Both totals only grow: withdrawing 200 against deposits of 1000 leaves a net of 800.
            if (rbWithdraw.Checked)
                portfolio.TotalWithdraw += amount;
            else
                portfolio.TotalDeposit += amount;
            // Setting DialogResult closes the modal window.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.rbDeposit = new Core.CRadioButton();
            this.rbWithdraw = new Core.CRadioButton();
            this.lblAmount = new Core.CLabel();
            this.txtAmount = new Core.InputPrice();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbDeposit
            // 
            this.rbDeposit.AutoSize = true;
            this.rbDeposit.Checked = true;
            this.rbDeposit.Location = new System.Drawing.Point(12, 12);
            this.rbDeposit.Name = "rbDeposit";
            this.rbDeposit.TabIndex = 0;
            this.rbDeposit.TabStop = true;
            this.rbDeposit.Text = "Deposit";
            // 
            // rbWithdraw
            // 
            this.rbWithdraw.AutoSize = true;
            this.rbWithdraw.Location = new System.Drawing.Point(110, 12);
            this.rbWithdraw.Name = "rbWithdraw";
            this.rbWithdraw.TabIndex = 1;
            this.rbWithdraw.Text = "Withdraw";
            // 
            // lblAmount
            // 
            this.lblAmount.AutoSize = true;
            this.lblAmount.Location = new System.Drawing.Point(12, 43);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Text = "Amount";
            // 
            // txtAmount
            // 
            this.txtAmount.Location = new System.Drawing.Point(110, 40);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new System.Drawing.Size(110, 20);
            this.txtAmount.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(64, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = Strings.Strings.Get("OK");
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(145, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = Strings.Strings.Get("CANCEL");
            // 
            // FrmDepositWithdraw
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(234, 107);
            this.Controls.Add(this.rbDeposit);
            this.Controls.Add(this.rbWithdraw);
            this.Controls.Add(this.lblAmount);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDepositWithdraw";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
