namespace MeltaLor {
    partial class FrmSquareOffConfirmation {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lblEstimatedCharges = new System.Windows.Forms.LinkLabel();
            this.lblEstimateChargePrice = new System.Windows.Forms.Label();
            this.lblOrdersCnt = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblDisclaimerText = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.grpTaxes = new System.Windows.Forms.GroupBox();
            this.lblStampDutyPrice = new System.Windows.Forms.Label();
            this.lblStampDuty = new System.Windows.Forms.Label();
            this.lblSttCttPrice = new System.Windows.Forms.Label();
            this.lblSttCtt = new System.Windows.Forms.Label();
            this.lblGstPrice = new System.Windows.Forms.Label();
            this.lblGst = new System.Windows.Forms.Label();
            this.lblTaxesPrice = new System.Windows.Forms.Label();
            this.lblTaxes = new System.Windows.Forms.Label();
            this.grpCharges = new System.Windows.Forms.GroupBox();
            this.lblInvestorPrice = new System.Windows.Forms.Label();
            this.lblInvester = new System.Windows.Forms.Label();
            this.lblSebiTurnPrice = new System.Windows.Forms.Label();
            this.lblSebiTurn = new System.Windows.Forms.Label();
            this.lblClearChargePrice = new System.Windows.Forms.Label();
            this.lblClearCharges = new System.Windows.Forms.Label();
            this.lblTransChargesPrice = new System.Windows.Forms.Label();
            this.lblTransCharges = new System.Windows.Forms.Label();
            this.lblChrgesPrice = new System.Windows.Forms.Label();
            this.lblCharges = new System.Windows.Forms.Label();
            this.lblChargesPrice = new System.Windows.Forms.Label();
            this.linklblChrgTaxes = new System.Windows.Forms.LinkLabel();
            this.lblBrokeragePrice = new System.Windows.Forms.Label();
            this.lblBrokerage = new System.Windows.Forms.Label();
            this.lblSqrOff = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.grpTaxes.SuspendLayout();
            this.grpCharges.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblEstimatedCharges
            // 
            this.lblEstimatedCharges.ActiveLinkColor = System.Drawing.Color.Black;
            this.lblEstimatedCharges.AutoSize = true;
            this.lblEstimatedCharges.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEstimatedCharges.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblEstimatedCharges.LinkColor = System.Drawing.Color.Black;
            this.lblEstimatedCharges.Location = new System.Drawing.Point(13, 55);
            this.lblEstimatedCharges.Name = "lblEstimatedCharges";
            this.lblEstimatedCharges.Size = new System.Drawing.Size(126, 14);
            this.lblEstimatedCharges.TabIndex = 0;
            this.lblEstimatedCharges.TabStop = true;
            this.lblEstimatedCharges.Text = "Estimated Charges ▼";
            this.lblEstimatedCharges.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblEstimatedCharges_LinkClicked);
            // 
            // lblEstimateChargePrice
            // 
            this.lblEstimateChargePrice.AutoSize = true;
            this.lblEstimateChargePrice.Location = new System.Drawing.Point(245, 55);
            this.lblEstimateChargePrice.Name = "lblEstimateChargePrice";
            this.lblEstimateChargePrice.Size = new System.Drawing.Size(37, 14);
            this.lblEstimateChargePrice.TabIndex = 1;
            this.lblEstimateChargePrice.Text = "₹ 0.00";
            // 
            // lblOrdersCnt
            // 
            this.lblOrdersCnt.AutoSize = true;
            this.lblOrdersCnt.Location = new System.Drawing.Point(16, 70);
            this.lblOrdersCnt.Name = "lblOrdersCnt";
            this.lblOrdersCnt.Size = new System.Drawing.Size(58, 14);
            this.lblOrdersCnt.TabIndex = 2;
            this.lblOrdersCnt.Text = "{0} Orders";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblDisclaimerText);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.grpTaxes);
            this.groupBox1.Controls.Add(this.grpCharges);
            this.groupBox1.Controls.Add(this.lblChargesPrice);
            this.groupBox1.Controls.Add(this.linklblChrgTaxes);
            this.groupBox1.Controls.Add(this.lblBrokeragePrice);
            this.groupBox1.Controls.Add(this.lblBrokerage);
            this.groupBox1.Location = new System.Drawing.Point(4, 90);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(306, 320);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // lblDisclaimerText
            // 
            this.lblDisclaimerText.Location = new System.Drawing.Point(20, 280);
            this.lblDisclaimerText.Name = "lblDisclaimerText";
            this.lblDisclaimerText.Size = new System.Drawing.Size(278, 37);
            this.lblDisclaimerText.TabIndex = 7;
            this.lblDisclaimerText.Text = "Charges calculated above are on approximate basis. Actual charges for the completed order may differ.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 260);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 14);
            this.label1.TabIndex = 6;
            this.label1.Text = "Disclaimer:";
            // 
            // grpTaxes
            // 
            this.grpTaxes.Controls.Add(this.lblStampDutyPrice);
            this.grpTaxes.Controls.Add(this.lblStampDuty);
            this.grpTaxes.Controls.Add(this.lblSttCttPrice);
            this.grpTaxes.Controls.Add(this.lblSttCtt);
            this.grpTaxes.Controls.Add(this.lblGstPrice);
            this.grpTaxes.Controls.Add(this.lblGst);
            this.grpTaxes.Controls.Add(this.lblTaxesPrice);
            this.grpTaxes.Controls.Add(this.lblTaxes);
            this.grpTaxes.Location = new System.Drawing.Point(5, 155);
            this.grpTaxes.Name = "grpTaxes";
            this.grpTaxes.Size = new System.Drawing.Size(296, 90);
            this.grpTaxes.TabIndex = 5;
            this.grpTaxes.TabStop = false;
            // 
            // lblStampDutyPrice
            // 
            this.lblStampDutyPrice.AutoSize = true;
            this.lblStampDutyPrice.Location = new System.Drawing.Point(240, 70);
            this.lblStampDutyPrice.Name = "lblStampDutyPrice";
            this.lblStampDutyPrice.Size = new System.Drawing.Size(37, 14);
            this.lblStampDutyPrice.TabIndex = 7;
            this.lblStampDutyPrice.Text = "₹ 0.00";
            // 
            // lblStampDuty
            // 
            this.lblStampDuty.AutoSize = true;
            this.lblStampDuty.Location = new System.Drawing.Point(30, 70);
            this.lblStampDuty.Name = "lblStampDuty";
            this.lblStampDuty.Size = new System.Drawing.Size(90, 14);
            this.lblStampDuty.TabIndex = 6;
            this.lblStampDuty.Text = "State Stamp Duty";
            // 
            // lblSttCttPrice
            // 
            this.lblSttCttPrice.AutoSize = true;
            this.lblSttCttPrice.Location = new System.Drawing.Point(240, 50);
            this.lblSttCttPrice.Name = "lblSttCttPrice";
            this.lblSttCttPrice.Size = new System.Drawing.Size(37, 14);
            this.lblSttCttPrice.TabIndex = 5;
            this.lblSttCttPrice.Text = "₹ 0.00";
            // 
            // lblSttCtt
            // 
            this.lblSttCtt.AutoSize = true;
            this.lblSttCtt.Location = new System.Drawing.Point(30, 50);
            this.lblSttCtt.Name = "lblSttCtt";
            this.lblSttCtt.Size = new System.Drawing.Size(48, 14);
            this.lblSttCtt.TabIndex = 4;
            this.lblSttCtt.Text = "STT/CTT";
            // 
            // lblGstPrice
            // 
            this.lblGstPrice.AutoSize = true;
            this.lblGstPrice.Location = new System.Drawing.Point(240, 30);
            this.lblGstPrice.Name = "lblGstPrice";
            this.lblGstPrice.Size = new System.Drawing.Size(37, 14);
            this.lblGstPrice.TabIndex = 3;
            this.lblGstPrice.Text = "₹ 0.00";
            // 
            // lblGst
            // 
            this.lblGst.AutoSize = true;
            this.lblGst.Location = new System.Drawing.Point(30, 30);
            this.lblGst.Name = "lblGst";
            this.lblGst.Size = new System.Drawing.Size(28, 14);
            this.lblGst.TabIndex = 2;
            this.lblGst.Text = "GST";
            // 
            // lblTaxesPrice
            // 
            this.lblTaxesPrice.AutoSize = true;
            this.lblTaxesPrice.Location = new System.Drawing.Point(240, 10);
            this.lblTaxesPrice.Name = "lblTaxesPrice";
            this.lblTaxesPrice.Size = new System.Drawing.Size(37, 14);
            this.lblTaxesPrice.TabIndex = 1;
            this.lblTaxesPrice.Text = "₹ 0.00";
            this.lblTaxesPrice.Visible = false;
            // 
            // lblTaxes
            // 
            this.lblTaxes.AutoSize = true;
            this.lblTaxes.Location = new System.Drawing.Point(12, 10);
            this.lblTaxes.Name = "lblTaxes";
            this.lblTaxes.Size = new System.Drawing.Size(36, 14);
            this.lblTaxes.TabIndex = 0;
            this.lblTaxes.Text = "Taxes";
            // 
            // grpCharges
            // 
            this.grpCharges.Controls.Add(this.lblInvestorPrice);
            this.grpCharges.Controls.Add(this.lblInvester);
            this.grpCharges.Controls.Add(this.lblSebiTurnPrice);
            this.grpCharges.Controls.Add(this.lblSebiTurn);
            this.grpCharges.Controls.Add(this.lblClearChargePrice);
            this.grpCharges.Controls.Add(this.lblClearCharges);
            this.grpCharges.Controls.Add(this.lblTransChargesPrice);
            this.grpCharges.Controls.Add(this.lblTransCharges);
            this.grpCharges.Controls.Add(this.lblChrgesPrice);
            this.grpCharges.Controls.Add(this.lblCharges);
            this.grpCharges.Location = new System.Drawing.Point(5, 45);
            this.grpCharges.Name = "grpCharges";
            this.grpCharges.Size = new System.Drawing.Size(296, 110);
            this.grpCharges.TabIndex = 4;
            this.grpCharges.TabStop = false;
            // 
            // lblInvestorPrice
            // 
            this.lblInvestorPrice.AutoSize = true;
            this.lblInvestorPrice.Location = new System.Drawing.Point(240, 90);
            this.lblInvestorPrice.Name = "lblInvestorPrice";
            this.lblInvestorPrice.Size = new System.Drawing.Size(37, 14);
            this.lblInvestorPrice.TabIndex = 9;
            this.lblInvestorPrice.Text = "₹ 0.00";
            // 
            // lblInvester
            // 
            this.lblInvester.AutoSize = true;
            this.lblInvester.Location = new System.Drawing.Point(30, 90);
            this.lblInvester.Name = "lblInvester";
            this.lblInvester.Size = new System.Drawing.Size(168, 14);
            this.lblInvester.TabIndex = 8;
            this.lblInvester.Text = "Investor Protection Fund Charges";
            // 
            // lblSebiTurnPrice
            // 
            this.lblSebiTurnPrice.AutoSize = true;
            this.lblSebiTurnPrice.Location = new System.Drawing.Point(240, 70);
            this.lblSebiTurnPrice.Name = "lblSebiTurnPrice";
            this.lblSebiTurnPrice.Size = new System.Drawing.Size(37, 14);
            this.lblSebiTurnPrice.TabIndex = 7;
            this.lblSebiTurnPrice.Text = "₹ 0.00";
            // 
            // lblSebiTurn
            // 
            this.lblSebiTurn.AutoSize = true;
            this.lblSebiTurn.Location = new System.Drawing.Point(30, 70);
            this.lblSebiTurn.Name = "lblSebiTurn";
            this.lblSebiTurn.Size = new System.Drawing.Size(120, 14);
            this.lblSebiTurn.TabIndex = 6;
            this.lblSebiTurn.Text = "SEBI Turnover Charges";
            // 
            // lblClearChargePrice
            // 
            this.lblClearChargePrice.AutoSize = true;
            this.lblClearChargePrice.Location = new System.Drawing.Point(240, 50);
            this.lblClearChargePrice.Name = "lblClearChargePrice";
            this.lblClearChargePrice.Size = new System.Drawing.Size(37, 14);
            this.lblClearChargePrice.TabIndex = 5;
            this.lblClearChargePrice.Text = "₹ 0.00";
            // 
            // lblClearCharges
            // 
            this.lblClearCharges.AutoSize = true;
            this.lblClearCharges.Location = new System.Drawing.Point(30, 50);
            this.lblClearCharges.Name = "lblClearCharges";
            this.lblClearCharges.Size = new System.Drawing.Size(90, 14);
            this.lblClearCharges.TabIndex = 4;
            this.lblClearCharges.Text = "Clearing Charges";
            // 
            // lblTransChargesPrice
            // 
            this.lblTransChargesPrice.AutoSize = true;
            this.lblTransChargesPrice.Location = new System.Drawing.Point(240, 30);
            this.lblTransChargesPrice.Name = "lblTransChargesPrice";
            this.lblTransChargesPrice.Size = new System.Drawing.Size(37, 14);
            this.lblTransChargesPrice.TabIndex = 3;
            this.lblTransChargesPrice.Text = "₹ 0.00";
            // 
            // lblTransCharges
            // 
            this.lblTransCharges.AutoSize = true;
            this.lblTransCharges.Location = new System.Drawing.Point(30, 30);
            this.lblTransCharges.Name = "lblTransCharges";
            this.lblTransCharges.Size = new System.Drawing.Size(108, 14);
            this.lblTransCharges.TabIndex = 2;
            this.lblTransCharges.Text = "Transaction Charges";
            // 
            // lblChrgesPrice
            // 
            this.lblChrgesPrice.AutoSize = true;
            this.lblChrgesPrice.Location = new System.Drawing.Point(240, 10);
            this.lblChrgesPrice.Name = "lblChrgesPrice";
            this.lblChrgesPrice.Size = new System.Drawing.Size(37, 14);
            this.lblChrgesPrice.TabIndex = 1;
            this.lblChrgesPrice.Text = "₹ 0.00";
            this.lblChrgesPrice.Visible = false;
            // 
            // lblCharges
            // 
            this.lblCharges.AutoSize = true;
            this.lblCharges.Location = new System.Drawing.Point(12, 10);
            this.lblCharges.Name = "lblCharges";
            this.lblCharges.Size = new System.Drawing.Size(48, 14);
            this.lblCharges.TabIndex = 0;
            this.lblCharges.Text = "Charges";
            // 
            // lblChargesPrice
            // 
            this.lblChargesPrice.AutoSize = true;
            this.lblChargesPrice.Location = new System.Drawing.Point(245, 30);
            this.lblChargesPrice.Name = "lblChargesPrice";
            this.lblChargesPrice.Size = new System.Drawing.Size(37, 14);
            this.lblChargesPrice.TabIndex = 3;
            this.lblChargesPrice.Text = "₹ 0.00";
            // 
            // linklblChrgTaxes
            // 
            this.linklblChrgTaxes.ActiveLinkColor = System.Drawing.Color.Black;
            this.linklblChrgTaxes.AutoSize = true;
            this.linklblChrgTaxes.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linklblChrgTaxes.LinkColor = System.Drawing.Color.Black;
            this.linklblChrgTaxes.Location = new System.Drawing.Point(12, 30);
            this.linklblChrgTaxes.Name = "linklblChrgTaxes";
            this.linklblChrgTaxes.Size = new System.Drawing.Size(104, 14);
            this.linklblChrgTaxes.TabIndex = 2;
            this.linklblChrgTaxes.TabStop = true;
            this.linklblChrgTaxes.Text = "Charges && Taxes ▼";
            this.linklblChrgTaxes.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // lblBrokeragePrice
            // 
            this.lblBrokeragePrice.AutoSize = true;
            this.lblBrokeragePrice.Location = new System.Drawing.Point(245, 10);
            this.lblBrokeragePrice.Name = "lblBrokeragePrice";
            this.lblBrokeragePrice.Size = new System.Drawing.Size(37, 14);
            this.lblBrokeragePrice.TabIndex = 1;
            this.lblBrokeragePrice.Text = "₹ 0.00";
            // 
            // lblBrokerage
            // 
            this.lblBrokerage.AutoSize = true;
            this.lblBrokerage.Location = new System.Drawing.Point(12, 10);
            this.lblBrokerage.Name = "lblBrokerage";
            this.lblBrokerage.Size = new System.Drawing.Size(57, 14);
            this.lblBrokerage.TabIndex = 0;
            this.lblBrokerage.Text = "Brokerage";
            // 
            // lblSqrOff
            // 
            this.lblSqrOff.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblSqrOff.AutoSize = true;
            this.lblSqrOff.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSqrOff.Location = new System.Drawing.Point(15, 1);
            this.lblSqrOff.Name = "lblSqrOff";
            this.lblSqrOff.Size = new System.Drawing.Size(231, 15);
            this.lblSqrOff.TabIndex = 4;
            this.lblSqrOff.Text = "Squre off {0} positions at market price?";
            this.lblSqrOff.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblText
            // 
            this.lblText.Location = new System.Drawing.Point(18, 20);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(290, 35);
            this.lblText.TabIndex = 5;
            this.lblText.Text = "This will exit your selected open positions by placing orders on the counter side (e.g Sell => Buy)";
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnYes.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnYes.Location = new System.Drawing.Point(216, 415);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(75, 23);
            this.btnYes.TabIndex = 6;
            this.btnYes.Text = "Yes";
            this.btnYes.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(131, 415);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmSquareOffConfirmation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 450);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lblSqrOff);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblOrdersCnt);
            this.Controls.Add(this.lblEstimateChargePrice);
            this.Controls.Add(this.lblEstimatedCharges);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSquareOffConfirmation";
            this.Text = "Square Off";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpTaxes.ResumeLayout(false);
            this.grpTaxes.PerformLayout();
            this.grpCharges.ResumeLayout(false);
            this.grpCharges.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.LinkLabel lblEstimatedCharges;
        private System.Windows.Forms.Label lblEstimateChargePrice;
        private System.Windows.Forms.Label lblOrdersCnt;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox grpTaxes;
        private System.Windows.Forms.GroupBox grpCharges;
        private System.Windows.Forms.Label lblChargesPrice;
        private System.Windows.Forms.LinkLabel linklblChrgTaxes;
        private System.Windows.Forms.Label lblBrokeragePrice;
        private System.Windows.Forms.Label lblBrokerage;
        private System.Windows.Forms.Label lblStampDutyPrice;
        private System.Windows.Forms.Label lblStampDuty;
        private System.Windows.Forms.Label lblSttCttPrice;
        private System.Windows.Forms.Label lblSttCtt;
        private System.Windows.Forms.Label lblGstPrice;
        private System.Windows.Forms.Label lblGst;
        private System.Windows.Forms.Label lblTaxesPrice;
        private System.Windows.Forms.Label lblTaxes;
        private System.Windows.Forms.Label lblInvestorPrice;
        private System.Windows.Forms.Label lblInvester;
        private System.Windows.Forms.Label lblSebiTurnPrice;
        private System.Windows.Forms.Label lblSebiTurn;
        private System.Windows.Forms.Label lblClearChargePrice;
        private System.Windows.Forms.Label lblClearCharges;
        private System.Windows.Forms.Label lblTransChargesPrice;
        private System.Windows.Forms.Label lblTransCharges;
        private System.Windows.Forms.Label lblChrgesPrice;
        private System.Windows.Forms.Label lblCharges;
        private System.Windows.Forms.Label lblSqrOff;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Label lblDisclaimerText;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnCancel;
    }
}
