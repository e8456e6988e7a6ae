using System.ComponentModel;

namespace Prog.Alertmanager
{
    partial class OptionComboAlert
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblLayoutMainPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pnlTop = new Core.CPanel();
            this.cboXch = new System.Windows.Forms.ComboBox();
            this.cboOptionType = new System.Windows.Forms.ComboBox();
            this.cboSymbolName = new System.Windows.Forms.ComboBox();
            this.cboExpiry = new System.Windows.Forms.ComboBox();
            this.cboStrike = new System.Windows.Forms.ComboBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.pnlBottom = new Core.CPanel();
            this.lblAlertName = new Core.CLabel();
            this.txtAlertName = new System.Windows.Forms.TextBox();
            this.lblValue = new Core.CLabel();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.btnSetAlert = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblPremiumSum = new Core.CLabel();
            this.pnlTbl = new Core.CPanel();
            this.tblLayoutMainPanel.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblLayoutMainPanel
            // 
            this.tblLayoutMainPanel.ColumnCount = 1;
            this.tblLayoutMainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutMainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayoutMainPanel.Controls.Add(this.pnlTop, 0, 0);
            this.tblLayoutMainPanel.Controls.Add(this.pnlBottom, 0, 3);
            this.tblLayoutMainPanel.Controls.Add(this.lblPremiumSum, 0, 2);
            this.tblLayoutMainPanel.Controls.Add(this.pnlTbl, 0, 1);
            this.tblLayoutMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutMainPanel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tblLayoutMainPanel.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutMainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayoutMainPanel.Name = "tblLayoutMainPanel";
            this.tblLayoutMainPanel.RowCount = 4;
            this.tblLayoutMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblLayoutMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayoutMainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblLayoutMainPanel.Size = new System.Drawing.Size(672, 250);
            this.tblLayoutMainPanel.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.cboXch);
            this.pnlTop.Controls.Add(this.cboOptionType);
            this.pnlTop.Controls.Add(this.cboSymbolName);
            this.pnlTop.Controls.Add(this.cboExpiry);
            this.pnlTop.Controls.Add(this.cboStrike);
            this.pnlTop.Controls.Add(this.btnAdd);
            this.pnlTop.Controls.Add(this.btnRemove);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(3);
            this.pnlTop.Size = new System.Drawing.Size(672, 30);
            this.pnlTop.TabIndex = 0;
            // 
            // cboXch
            // 
            this.cboXch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXch.FormattingEnabled = true;
            this.cboXch.Location = new System.Drawing.Point(3, 3);
            this.cboXch.Name = "cboXch";
            this.cboXch.Size = new System.Drawing.Size(60, 22);
            this.cboXch.TabIndex = 6;
            this.cboXch.SelectedIndexChanged += new System.EventHandler(this.cboXch_SelectedIndexChanged);
            // 
            // cboOptionType
            // 
            this.cboOptionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOptionType.FormattingEnabled = true;
            this.cboOptionType.Location = new System.Drawing.Point(207, 3);
            this.cboOptionType.Name = "cboOptionType";
            this.cboOptionType.Size = new System.Drawing.Size(40, 22);
            this.cboOptionType.TabIndex = 5;
            this.cboOptionType.SelectedIndexChanged += new System.EventHandler(this.cboOptionType_SelectedIndexChanged);
            // 
            // cboSymbolName
            // 
            this.cboSymbolName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSymbolName.FormattingEnabled = true;
            this.cboSymbolName.Location = new System.Drawing.Point(70, 3);
            this.cboSymbolName.Name = "cboSymbolName";
            this.cboSymbolName.Size = new System.Drawing.Size(130, 22);
            this.cboSymbolName.TabIndex = 4;
            this.cboSymbolName.SelectedIndexChanged += new System.EventHandler(this.cboSymbolName_SelectedIndexChanged);
            // 
            // cboExpiry
            // 
            this.cboExpiry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExpiry.FormattingEnabled = true;
            this.cboExpiry.Location = new System.Drawing.Point(254, 3);
            this.cboExpiry.Name = "cboExpiry";
            this.cboExpiry.Size = new System.Drawing.Size(120, 22);
            this.cboExpiry.TabIndex = 3;
            this.cboExpiry.SelectedIndexChanged += new System.EventHandler(this.cboExpiry_SelectedIndexChanged);
            // 
            // cboStrike
            // 
            this.cboStrike.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStrike.FormattingEnabled = true;
            this.cboStrike.Location = new System.Drawing.Point(381, 3);
            this.cboStrike.Name = "cboStrike";
            this.cboStrike.Size = new System.Drawing.Size(90, 22);
            this.cboStrike.TabIndex = 2;
            this.cboStrike.SelectedIndexChanged += new System.EventHandler(this.cboStrike_SelectedIndexChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(504, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(585, 3);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 0;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.lblAlertName);
            this.pnlBottom.Controls.Add(this.txtAlertName);
            this.pnlBottom.Controls.Add(this.lblValue);
            this.pnlBottom.Controls.Add(this.txtValue);
            this.pnlBottom.Controls.Add(this.btnSetAlert);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 220);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(3);
            this.pnlBottom.Size = new System.Drawing.Size(672, 30);
            this.pnlBottom.TabIndex = 1;
            // 
            // lblAlertName
            // 
            this.lblAlertName.AutoSize = true;
            this.lblAlertName.Location = new System.Drawing.Point(110, 7);
            this.lblAlertName.Name = "lblAlertName";
            this.lblAlertName.Size = new System.Drawing.Size(109, 14);
            this.lblAlertName.TabIndex = 5;
            this.lblAlertName.Text = "Premium Alert - Name";
            // 
            // txtAlertName
            // 
            this.txtAlertName.Location = new System.Drawing.Point(222, 4);
            this.txtAlertName.Name = "txtAlertName";
            this.txtAlertName.Size = new System.Drawing.Size(130, 20);
            this.txtAlertName.TabIndex = 4;
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Location = new System.Drawing.Point(361, 7);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(34, 14);
            this.lblValue.TabIndex = 3;
            this.lblValue.Text = "Value";
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(398, 4);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(100, 20);
            this.txtValue.TabIndex = 2;
            // 
            // btnSetAlert
            // 
            this.btnSetAlert.Location = new System.Drawing.Point(504, 3);
            this.btnSetAlert.Name = "btnSetAlert";
            this.btnSetAlert.Size = new System.Drawing.Size(75, 23);
            this.btnSetAlert.TabIndex = 1;
            this.btnSetAlert.Text = "Set Alert";
            this.btnSetAlert.UseVisualStyleBackColor = true;
            this.btnSetAlert.Click += new System.EventHandler(this.btnSetAlert_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(585, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblPremiumSum
            // 
            this.lblPremiumSum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPremiumSum.AutoSize = true;
            this.lblPremiumSum.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPremiumSum.Location = new System.Drawing.Point(568, 200);
            this.lblPremiumSum.Name = "lblPremiumSum";
            this.lblPremiumSum.Size = new System.Drawing.Size(101, 14);
            this.lblPremiumSum.TabIndex = 2;
            this.lblPremiumSum.Text = "Premium Sum : 0";
            // 
            // pnlTbl
            // 
            this.pnlTbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTbl.Location = new System.Drawing.Point(0, 30);
            this.pnlTbl.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTbl.Name = "pnlTbl";
            this.pnlTbl.Padding = new System.Windows.Forms.Padding(3);
            this.pnlTbl.Size = new System.Drawing.Size(672, 170);
            this.pnlTbl.TabIndex = 3;
            // 
            // OptionComboAlert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblLayoutMainPanel);
            this.Name = "OptionComboAlert";
            this.Size = new System.Drawing.Size(672, 250);
            this.tblLayoutMainPanel.ResumeLayout(false);
            this.tblLayoutMainPanel.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblLayoutMainPanel;
        private Core.CPanel pnlTop;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.ComboBox cboOptionType;
        private System.Windows.Forms.ComboBox cboSymbolName;
        private System.Windows.Forms.ComboBox cboExpiry;
        private System.Windows.Forms.ComboBox cboStrike;
        private Core.CPanel pnlBottom;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSetAlert;
        private Core.CLabel lblAlertName;
        private System.Windows.Forms.TextBox txtAlertName;
        private Core.CLabel lblValue;
        private System.Windows.Forms.TextBox txtValue;
        private Core.CLabel lblPremiumSum;
        private System.Windows.Forms.ComboBox cboXch;
        private Core.CPanel pnlTbl;
    }
}
