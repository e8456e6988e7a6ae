/*
 * Fills the portfolio list from PortfolioManagement.portfolios and lets the user browse for a
 * file. OK writes the choices into three static fields on PortfolioManagement, which the caller
 * reads once the dialog returns OK. Cancel returns without touching those fields.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Core;

namespace Controls
{
    /// <summary>
    /// Asks where a transactions CSV goes: the portfolio, the file, and whether that portfolio's
    /// transactions are cleared first. After OK they stand in PortfolioManagement.portnam,
    /// filelocation and portclr for the manager's import.
    /// </summary>
    public class Frmimport : Form
    {
        private CLabel lblPortfolio;
        private ComboBox cboPortfolio;
        private CLabel lblFile;
        private TextBox txtFile;
        private Button btnBrowse;
        private CCheckBox chkClear;
        private Button btnOK;
        private Button btnCancel;

        public Frmimport()
        {
            InitializeComponent();
            foreach (Portfolio p in PortfolioManagement.portfolios)
                cboPortfolio.Items.Add(p.Name);
            // With no portfolios the index stays -1, and OK then asks for a portfolio to be
            // created.
            if (cboPortfolio.Items.Count > 0) cboPortfolio.SelectedIndex = 0;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (var ofd = new OpenFileDialog { Filter = "CSV Files (*.csv)|*.csv|All Files (*.*)|*.*" })
            {
                if (ofd.ShowDialog() == DialogResult.OK) txtFile.Text = ofd.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cboPortfolio.SelectedIndex < 0)
            {
                ConfirmBox.Show("Please create portfolio first");
                return;
            }
            // The trimmed path must name an existing file; the same trimmed text is stored below.
            if (!File.Exists(txtFile.Text.Trim()))
            {
                ConfirmBox.Show("Please select the file to import");
                return;
            }
            PortfolioManagement.portnam = cboPortfolio.SelectedItem.ToString();
            PortfolioManagement.filelocation = txtFile.Text.Trim();
            PortfolioManagement.portclr = chkClear.Checked;
            // Setting DialogResult closes the modal dialog. The early returns above leave it open
            // for correction.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblPortfolio = new Core.CLabel();
            this.cboPortfolio = new System.Windows.Forms.ComboBox();
            this.lblFile = new Core.CLabel();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.chkClear = new Core.CCheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPortfolio
            // 
            this.lblPortfolio.AutoSize = true;
            this.lblPortfolio.Location = new System.Drawing.Point(12, 15);
            this.lblPortfolio.Name = "lblPortfolio";
            this.lblPortfolio.Text = Strings.Strings.Get("PORTFOLIO");
            // 
            // cboPortfolio
            // 
            this.cboPortfolio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPortfolio.Location = new System.Drawing.Point(80, 12);
            this.cboPortfolio.Name = "cboPortfolio";
            this.cboPortfolio.Size = new System.Drawing.Size(150, 21);
            this.cboPortfolio.TabIndex = 0;
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(12, 44);
            this.lblFile.Name = "lblFile";
            this.lblFile.Text = "File";
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(80, 41);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(270, 20);
            this.txtFile.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(356, 40);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // chkClear
            // 
            this.chkClear.AutoSize = true;
            this.chkClear.Location = new System.Drawing.Point(80, 70);
            this.chkClear.Name = "chkClear";
            this.chkClear.TabIndex = 3;
            this.chkClear.Text = "Clear the portfolio's transactions first";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(275, 96);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = Strings.Strings.Get("OK");
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(356, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = Strings.Strings.Get("CANCEL");
            // 
            // Frmimport
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(443, 131);
            this.Controls.Add(this.lblPortfolio);
            this.Controls.Add(this.cboPortfolio);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.chkClear);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frmimport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Transactions";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
