namespace Prog.WorkSpaces
{
    partial class Trader
    {
        private System.ComponentModel.IContainer components = null;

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
            this.sptMain = new Core.CSplitContainer();
            this.sptTop = new Core.CSplitContainer();
            this.tabControlBottom = new System.Windows.Forms.TabControl();
            this.tabOrderBook = new System.Windows.Forms.TabPage();
            this.tabTradeBook = new System.Windows.Forms.TabPage();
            this.tabNetPosition = new System.Windows.Forms.TabPage();
            this.tabViewHolding = new System.Windows.Forms.TabPage();
            this.tabViewLimits = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.sptMain)).BeginInit();
            this.sptMain.Panel1.SuspendLayout();
            this.sptMain.Panel2.SuspendLayout();
            this.sptMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sptTop)).BeginInit();
            this.sptTop.SuspendLayout();
            this.tabControlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // sptMain
            // 
            this.sptMain.AllowDrop = true;
            this.sptMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptMain.Location = new System.Drawing.Point(0, 0);
            this.sptMain.Margin = new System.Windows.Forms.Padding(0);
            this.sptMain.Name = "sptMain";
            this.sptMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sptMain.Panel1
            // 
            this.sptMain.Panel1.Controls.Add(this.sptTop);
            // 
            // sptMain.Panel2
            // 
            this.sptMain.Panel2.AutoScroll = true;
            this.sptMain.Panel2.Controls.Add(this.tabControlBottom);
            this.sptMain.Size = new System.Drawing.Size(794, 408);
            this.sptMain.SplitterDistance = 200;
            this.sptMain.SplitterWidth = 1;
            this.sptMain.TabIndex = 2;
            // 
            // sptTop
            // 
            this.sptTop.AllowDrop = true;
            this.sptTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptTop.Location = new System.Drawing.Point(0, 0);
            this.sptTop.Margin = new System.Windows.Forms.Padding(0);
            this.sptTop.Name = "sptTop";
            this.sptTop.Size = new System.Drawing.Size(794, 200);
            this.sptTop.SplitterDistance = 395;
            this.sptTop.SplitterWidth = 1;
            this.sptTop.TabIndex = 1;
            // 
            // tabControlBottom
            // 
            this.tabControlBottom.Controls.Add(this.tabOrderBook);
            this.tabControlBottom.Controls.Add(this.tabTradeBook);
            this.tabControlBottom.Controls.Add(this.tabNetPosition);
            this.tabControlBottom.Controls.Add(this.tabViewHolding);
            this.tabControlBottom.Controls.Add(this.tabViewLimits);
            this.tabControlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlBottom.Location = new System.Drawing.Point(0, 0);
            this.tabControlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlBottom.Name = "tabControlBottom";
            this.tabControlBottom.SelectedIndex = 0;
            this.tabControlBottom.Size = new System.Drawing.Size(794, 207);
            this.tabControlBottom.TabIndex = 0;
            this.tabControlBottom.SelectedIndexChanged += new System.EventHandler(this.tabControlBottom_SelectedIndexChanged);
            // 
            // tabOrderBook
            // 
            this.tabOrderBook.AutoScroll = true;
            this.tabOrderBook.Location = new System.Drawing.Point(4, 23);
            this.tabOrderBook.Margin = new System.Windows.Forms.Padding(0);
            this.tabOrderBook.Name = "tabOrderBook";
            this.tabOrderBook.Size = new System.Drawing.Size(786, 180);
            this.tabOrderBook.TabIndex = 0;
            this.tabOrderBook.Text = "Order Book";
            this.tabOrderBook.UseVisualStyleBackColor = true;
            // 
            // tabTradeBook
            // 
            this.tabTradeBook.AutoScroll = true;
            this.tabTradeBook.Location = new System.Drawing.Point(4, 23);
            this.tabTradeBook.Margin = new System.Windows.Forms.Padding(0);
            this.tabTradeBook.Name = "tabTradeBook";
            this.tabTradeBook.Size = new System.Drawing.Size(786, 180);
            this.tabTradeBook.TabIndex = 1;
            this.tabTradeBook.Text = "Trade Book";
            this.tabTradeBook.UseVisualStyleBackColor = true;
            // 
            // tabNetPosition
            // 
            this.tabNetPosition.AutoScroll = true;
            this.tabNetPosition.Location = new System.Drawing.Point(4, 23);
            this.tabNetPosition.Margin = new System.Windows.Forms.Padding(0);
            this.tabNetPosition.Name = "tabNetPosition";
            this.tabNetPosition.Size = new System.Drawing.Size(786, 180);
            this.tabNetPosition.TabIndex = 2;
            this.tabNetPosition.Text = "Net Position";
            this.tabNetPosition.UseVisualStyleBackColor = true;
            // 
            // tabViewHolding
            // 
            this.tabViewHolding.AutoScroll = true;
            this.tabViewHolding.Location = new System.Drawing.Point(4, 23);
            this.tabViewHolding.Margin = new System.Windows.Forms.Padding(0);
            this.tabViewHolding.Name = "tabViewHolding";
            this.tabViewHolding.Size = new System.Drawing.Size(786, 180);
            this.tabViewHolding.TabIndex = 3;
            this.tabViewHolding.Text = "View Holding";
            this.tabViewHolding.UseVisualStyleBackColor = true;
            // 
            // tabViewLimits
            // 
            this.tabViewLimits.AutoScroll = true;
            this.tabViewLimits.Location = new System.Drawing.Point(4, 23);
            this.tabViewLimits.Margin = new System.Windows.Forms.Padding(0);
            this.tabViewLimits.Name = "tabViewLimits";
            this.tabViewLimits.Size = new System.Drawing.Size(786, 180);
            this.tabViewLimits.TabIndex = 4;
            this.tabViewLimits.Text = "View Limits";
            this.tabViewLimits.UseVisualStyleBackColor = true;
            // 
            // TraderWorkspace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sptMain);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TraderWorkspace";
            this.Size = new System.Drawing.Size(794, 408);
            this.Tag = "TRADERWORKSPACE";
            this.sptMain.Panel1.ResumeLayout(false);
            this.sptMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptMain)).EndInit();
            this.sptMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptTop)).EndInit();
            this.sptTop.ResumeLayout(false);
            this.tabControlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Core.CSplitContainer sptMain;
        private Core.CSplitContainer sptTop;
        private System.Windows.Forms.TabControl tabControlBottom;
        private System.Windows.Forms.TabPage tabOrderBook;
        private System.Windows.Forms.TabPage tabTradeBook;
        private System.Windows.Forms.TabPage tabNetPosition;
        private System.Windows.Forms.TabPage tabViewHolding;
        private System.Windows.Forms.TabPage tabViewLimits;
    }
}
