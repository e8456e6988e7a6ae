/*
 * Lists every portfolio with a check box, pre-checking those named in the list passed in; OK
 * replaces portfolios with the checked names, while Cancel leaves it as the passed list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Controls
{
    /// <summary>
    /// Chooses the portfolios the manager's views show; after OK, portfolios holds the checked
    /// names in list order.
    /// </summary>
    public class FrmPortfolioList : Form
    {
        public List<string> portfolios;
        private CheckedListBox lstPortfolios;
        private FlowLayoutPanel pnlButtons;
        private Button btnOK;
        private Button btnCancel;

        public FrmPortfolioList(List<string> shown)
        {
            InitializeComponent();
            portfolios = shown;
            foreach (Portfolio p in PortfolioManagement.portfolios)
                lstPortfolios.Items.Add(p.Name, shown.Contains(p.Name));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // CheckedItems keeps list order, which follows PortfolioManagement.portfolios; names
            // passed in but no longer present drop out.
            portfolios = lstPortfolios.CheckedItems.Cast<string>().ToList();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lstPortfolios = new System.Windows.Forms.CheckedListBox();
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstPortfolios
            // 
            this.lstPortfolios.CheckOnClick = true;
            this.lstPortfolios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstPortfolios.IntegralHeight = false;
            this.lstPortfolios.Name = "lstPortfolios";
            this.lstPortfolios.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(220, 30);
            // 
            // btnOK
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = Strings.Strings.Get("OK");
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = Strings.Strings.Get("CANCEL");
            // 
            // FrmPortfolioList
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(220, 180);
            this.Controls.Add(this.lstPortfolios);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPortfolioList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Strings.Strings.Get("PORTFOLIO");
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
