namespace MeltaLor
{
    partial class FrmTraderView
    {
        private System.ComponentModel.IContainer components = null;
        private Core.CSplitContainer cSplitContainer1;
        private System.Windows.Forms.TabControl tabControlTop;
        private System.Windows.Forms.TabPage tabOrderBook;
        private System.Windows.Forms.TabPage tabTradeBook;
        private System.Windows.Forms.TabControl tabCtrlBottom;
        private System.Windows.Forms.TabPage tabHoldings;
        private System.Windows.Forms.TabPage tabPositions;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cSplitContainer1 = new Core.CSplitContainer();
            this.tabControlTop = new System.Windows.Forms.TabControl();
            this.tabOrderBook = new System.Windows.Forms.TabPage();
            this.tabTradeBook = new System.Windows.Forms.TabPage();
            this.tabCtrlBottom = new System.Windows.Forms.TabControl();
            this.tabHoldings = new System.Windows.Forms.TabPage();
            this.tabPositions = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer1)).BeginInit();
            this.cSplitContainer1.Panel1.SuspendLayout();
            this.cSplitContainer1.Panel2.SuspendLayout();
            this.cSplitContainer1.SuspendLayout();
            this.tabControlTop.SuspendLayout();
            this.tabCtrlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // cSplitContainer1
            // 
            this.cSplitContainer1.AllowDrop = true;
            this.cSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.cSplitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.cSplitContainer1.Name = "cSplitContainer1";
            this.cSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.cSplitContainer1.Panel1.Controls.Add(this.tabControlTop);
            this.cSplitContainer1.Panel2.Controls.Add(this.tabCtrlBottom);
            this.cSplitContainer1.Size = new System.Drawing.Size(823, 407);
            this.cSplitContainer1.SplitterDistance = 203;
            this.cSplitContainer1.SplitterWidth = 1;
            this.cSplitContainer1.TabIndex = 0;
            // 
            // tabControlTop
            // 
            this.tabControlTop.Controls.Add(this.tabOrderBook);
            this.tabControlTop.Controls.Add(this.tabTradeBook);
            this.tabControlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlTop.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlTop.Location = new System.Drawing.Point(0, 0);
            this.tabControlTop.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlTop.Name = "tabControlTop";
            this.tabControlTop.SelectedIndex = 0;
            this.tabControlTop.Size = new System.Drawing.Size(823, 203);
            this.tabControlTop.TabIndex = 0;
            this.tabControlTop.SelectedIndexChanged += new System.EventHandler(this.tabControlTop_SelectedIndexChanged);
            // 
            // tabOrderBook
            // 
            this.tabOrderBook.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabOrderBook.Location = new System.Drawing.Point(4, 23);
            this.tabOrderBook.Margin = new System.Windows.Forms.Padding(0);
            this.tabOrderBook.Name = "tabOrderBook";
            this.tabOrderBook.Size = new System.Drawing.Size(815, 176);
            this.tabOrderBook.TabIndex = 0;
            this.tabOrderBook.Text = "Order Book";
            this.tabOrderBook.UseVisualStyleBackColor = true;
            // 
            // tabTradeBook
            // 
            this.tabTradeBook.Location = new System.Drawing.Point(4, 23);
            this.tabTradeBook.Margin = new System.Windows.Forms.Padding(0);
            this.tabTradeBook.Name = "tabTradeBook";
            this.tabTradeBook.Size = new System.Drawing.Size(815, 176);
            this.tabTradeBook.TabIndex = 1;
            this.tabTradeBook.Text = "Trade Book";
            this.tabTradeBook.UseVisualStyleBackColor = true;
            // 
            // tabCtrlBottom
            // 
            this.tabCtrlBottom.Controls.Add(this.tabHoldings);
            this.tabCtrlBottom.Controls.Add(this.tabPositions);
            this.tabCtrlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlBottom.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabCtrlBottom.Location = new System.Drawing.Point(0, 0);
            this.tabCtrlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tabCtrlBottom.Name = "tabCtrlBottom";
            this.tabCtrlBottom.SelectedIndex = 0;
            this.tabCtrlBottom.Size = new System.Drawing.Size(823, 203);
            this.tabCtrlBottom.TabIndex = 0;
            this.tabCtrlBottom.SelectedIndexChanged += new System.EventHandler(this.tabCtrlBottom_SelectedIndexChanged);
            // 
            // tabHoldings
            // 
            this.tabHoldings.Location = new System.Drawing.Point(4, 23);
            this.tabHoldings.Margin = new System.Windows.Forms.Padding(0);
            this.tabHoldings.Name = "tabHoldings";
            this.tabHoldings.Size = new System.Drawing.Size(815, 176);
            this.tabHoldings.TabIndex = 0;
            this.tabHoldings.Text = "Holdings";
            this.tabHoldings.UseVisualStyleBackColor = true;
            // 
            // tabPositions
            // 
            this.tabPositions.Location = new System.Drawing.Point(4, 23);
            this.tabPositions.Margin = new System.Windows.Forms.Padding(0);
            this.tabPositions.Name = "tabPositions";
            this.tabPositions.Size = new System.Drawing.Size(815, 176);
            this.tabPositions.TabIndex = 1;
            this.tabPositions.Text = "Positions";
            this.tabPositions.UseVisualStyleBackColor = true;
            // 
            // FrmTraderView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(823, 407);
            this.Controls.Add(this.cSplitContainer1);
            this.Name = "FrmTraderView";
            this.Text = "FrmTraderView";
            this.cSplitContainer1.Panel1.ResumeLayout(false);
            this.cSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer1)).EndInit();
            this.cSplitContainer1.ResumeLayout(false);
            this.tabControlTop.ResumeLayout(false);
            this.tabCtrlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
