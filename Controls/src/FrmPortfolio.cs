/*
 * Dialog that loads a Portfolio's name, commission rate and default flag into its controls, and
 * writes them back to that same object only when OK passes validation. Cancel closes it without
 * touching the object.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Core;

namespace Controls
{
    /// <summary>
    /// Creates a portfolio, or edits one in place: its name, the commission rate (percent of the
    /// trade value) that new transactions start from, and whether it is the default portfolio.
    /// </summary>
    public class FrmPortfolio : Form
    {
        public Portfolio portfolio;
        private CLabel lblName;
        private TextBox txtName;
        private CLabel lblCommission;
        private NumericUpDown numCommission;
        private CCheckBox chkDefault;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// The chained constructor sets the edit title first, and this body then replaces it with
        /// the create title.
        /// </summary>
        public FrmPortfolio() : this(new Portfolio())
        {
            Text = Strings.Strings.Get("CREATEPORTFOLIO");
        }

        public FrmPortfolio(Portfolio p)
        {
            InitializeComponent();
            portfolio = p;
            Text = Strings.Strings.Get("EDITPORTFOLIO");
            txtName.Text = p.Name;
            // Clamped because NumericUpDown throws when Value falls outside its 0–100 default
            // range; for example, 150 becomes 100.
            numCommission.Value = (decimal)Math.Max(0, Math.Min(100, p.CommissionRate));
            chkDefault.Checked = p.IsDefault;
        }

        /// <summary>
        /// Names key the portfolio lists, so a blank name or one another portfolio holds is
        /// refused and the window stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name == "")
            {
                ConfirmBox.Show("Please enter the portfolio name");
                return;
            }
            // Matches against every other portfolio by reference, so an unchanged name still
            // passes when editing. The name check is case-sensitive.
            if (PortfolioManagement.portfolios.Any(p => p != portfolio && p.Name == name))
            {
                ConfirmBox.Show("Portfolio " + name + " already exists");
                return;
            }
            portfolio.Name = name;
            portfolio.CommissionRate = (double)numCommission.Value;
            portfolio.IsDefault = chkDefault.Checked;
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblName = new Core.CLabel();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblCommission = new Core.CLabel();
            this.numCommission = new System.Windows.Forms.NumericUpDown();
            this.chkDefault = new Core.CCheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numCommission)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.Text = Strings.Strings.Get("PORTFOLIO");
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(130, 12);
            this.txtName.MaxLength = 30;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(150, 20);
            this.txtName.TabIndex = 0;
            // 
            // lblCommission
            // 
            this.lblCommission.AutoSize = true;
            this.lblCommission.Location = new System.Drawing.Point(12, 43);
            this.lblCommission.Name = "lblCommission";
            this.lblCommission.Text = "Commission (%)";
            // 
            // numCommission
            // 
            this.numCommission.DecimalPlaces = 2;
            this.numCommission.Increment = 0.05M;
            this.numCommission.Location = new System.Drawing.Point(130, 40);
            this.numCommission.Name = "numCommission";
            this.numCommission.Size = new System.Drawing.Size(70, 20);
            this.numCommission.TabIndex = 1;
            // 
            // chkDefault
            // 
            this.chkDefault.AutoSize = true;
            this.chkDefault.Location = new System.Drawing.Point(130, 68);
            this.chkDefault.Name = "chkDefault";
            this.chkDefault.TabIndex = 2;
            this.chkDefault.Text = "Default portfolio";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(124, 98);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = Strings.Strings.Get("OK");
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(205, 98);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = Strings.Strings.Get("CANCEL");
            // 
            // FrmPortfolio
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(294, 133);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblCommission);
            this.Controls.Add(this.numCommission);
            this.Controls.Add(this.chkDefault);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPortfolio";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.numCommission)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
