namespace Prog
{
    partial class FrmMarketMeter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.cbMarket = new System.Windows.Forms.ToolStripComboBox();
            this.cbIndex = new System.Windows.Forms.ToolStripComboBox();
            this.cbType = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.sortToolStripSplitButton = new Core.CToolStripSplitButton();
            this.sortAscendingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortDecendingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.FlowToolStripSplitButton = new Core.CToolStripSplitButton();
            this.leftToRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightToLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.marketMeterCtrl = new MarketMeterCtrl();
            this.timer1 = new System.Windows.Forms.Timer( this.components );
            this.toolStrip1.SuspendLayout();
            this.toolStripContainer.ContentPanel.SuspendLayout();
            this.toolStripContainer.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.cbMarket,
            this.cbIndex,
            this.cbType,
            this.toolStripSeparator1,
            this.sortToolStripSplitButton,
            this.toolStripSeparator3,
            this.FlowToolStripSplitButton} );
            this.toolStrip1.Location = new System.Drawing.Point( 0, 0 );
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size( 284, 25 );
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // cbMarket
            // 
            this.cbMarket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMarket.DropDownWidth = 75;
            this.cbMarket.Name = "cbMarket";
            this.cbMarket.Size = new System.Drawing.Size( 85, 25 );
            this.cbMarket.SelectedIndexChanged += new System.EventHandler( this.cbMarket_SelectedIndexChanged );
            // 
            // cbIndex
            // 
            this.cbIndex.DropDownHeight = 240;
            this.cbIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIndex.DropDownWidth = 185;
            this.cbIndex.IntegralHeight = false;
            this.cbIndex.MaxDropDownItems = 14;
            this.cbIndex.Name = "cbIndex";
            this.cbIndex.Size = new System.Drawing.Size( 105, 25 );
            this.cbIndex.SelectedIndexChanged += new System.EventHandler( this.cbIndex_SelectedIndexChanged );
            // 
            // cbType
            // 
            this.cbType.DropDownHeight = 200;
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.DropDownWidth = 100;
            this.cbType.IntegralHeight = false;
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size( 100, 21 );
            this.cbType.SelectedIndexChanged += new System.EventHandler( this.cbType_SelectedIndexChanged );
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size( 6, 25 );
            // 
            // sortToolStripSplitButton
            // 
            this.sortToolStripSplitButton.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.sortAscendingToolStripMenuItem,
            this.sortDecendingToolStripMenuItem} );
            this.sortToolStripSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sortToolStripSplitButton.Name = "sortToolStripSplitButton";
            this.sortToolStripSplitButton.Size = new System.Drawing.Size( 43, 17 );
            this.sortToolStripSplitButton.Text = "Sort";
            this.sortToolStripSplitButton.ButtonClick += new System.EventHandler( this.sortToolStripSplitButton_ButtonClick );
            // 
            // sortAscendingToolStripMenuItem
            // 
            this.sortAscendingToolStripMenuItem.Name = "sortAscendingToolStripMenuItem";
            this.sortAscendingToolStripMenuItem.Size = new System.Drawing.Size( 138, 22 );
            this.sortAscendingToolStripMenuItem.Text = "Ascending";
            this.sortAscendingToolStripMenuItem.Click += new System.EventHandler( this.sortAscendingToolStripMenuItem_Click );
            // 
            // sortDecendingToolStripMenuItem
            // 
            this.sortDecendingToolStripMenuItem.Checked = true;
            this.sortDecendingToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sortDecendingToolStripMenuItem.Name = "sortDecendingToolStripMenuItem";
            this.sortDecendingToolStripMenuItem.Size = new System.Drawing.Size( 138, 22 );
            this.sortDecendingToolStripMenuItem.Text = " Decending";
            this.sortDecendingToolStripMenuItem.Click += new System.EventHandler( this.sortDecendingToolStripMenuItem_Click );
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size( 6, 25 );
            // 
            // FlowToolStripSplitButton
            // 
            this.FlowToolStripSplitButton.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.leftToRightToolStripMenuItem,
            this.topDownToolStripMenuItem,
            this.rightToLeftToolStripMenuItem,
            this.bottomUpToolStripMenuItem} );
            this.FlowToolStripSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FlowToolStripSplitButton.Name = "FlowToolStripSplitButton";
            this.FlowToolStripSplitButton.Size = new System.Drawing.Size( 90, 17 );
            this.FlowToolStripSplitButton.Text = "Flow Direction";
            this.FlowToolStripSplitButton.ButtonClick += new System.EventHandler( this.FlowToolStripSplitButton_ButtonClick );
            // 
            // leftToRightToolStripMenuItem
            // 
            this.leftToRightToolStripMenuItem.Checked = true;
            this.leftToRightToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.leftToRightToolStripMenuItem.Name = "leftToRightToolStripMenuItem";
            this.leftToRightToolStripMenuItem.Size = new System.Drawing.Size( 145, 22 );
            this.leftToRightToolStripMenuItem.Text = "Left to Right";
            this.leftToRightToolStripMenuItem.Click += new System.EventHandler( this.leftToRightToolStripMenuItem_Click );
            // 
            // topDownToolStripMenuItem
            // 
            this.topDownToolStripMenuItem.Name = "topDownToolStripMenuItem";
            this.topDownToolStripMenuItem.Size = new System.Drawing.Size( 145, 22 );
            this.topDownToolStripMenuItem.Text = "Top Down";
            this.topDownToolStripMenuItem.Click += new System.EventHandler( this.topDownToolStripMenuItem_Click );
            // 
            // rightToLeftToolStripMenuItem
            // 
            this.rightToLeftToolStripMenuItem.Name = "rightToLeftToolStripMenuItem";
            this.rightToLeftToolStripMenuItem.Size = new System.Drawing.Size( 145, 22 );
            this.rightToLeftToolStripMenuItem.Text = "Right to Left";
            this.rightToLeftToolStripMenuItem.Click += new System.EventHandler( this.rightToLeftToolStripMenuItem_Click );
            // 
            // bottomUpToolStripMenuItem
            // 
            this.bottomUpToolStripMenuItem.Name = "bottomUpToolStripMenuItem";
            this.bottomUpToolStripMenuItem.Size = new System.Drawing.Size( 145, 22 );
            this.bottomUpToolStripMenuItem.Text = "Bottom Up";
            this.bottomUpToolStripMenuItem.Click += new System.EventHandler( this.bottomUpToolStripMenuItem_Click );
            // 
            // toolStripContainer
            // 
            this.toolStripContainer.ContentPanel.AutoScroll = true;
            this.toolStripContainer.ContentPanel.Controls.Add( this.marketMeterCtrl );
            this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size( 284, 239 );
            this.toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer.LeftToolStripPanel.Enabled = false;
            this.toolStripContainer.LeftToolStripPanelVisible = false;
            this.toolStripContainer.Location = new System.Drawing.Point( 0, 0 );
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.RightToolStripPanel.Enabled = false;
            this.toolStripContainer.RightToolStripPanelVisible = false;
            this.toolStripContainer.Size = new System.Drawing.Size( 284, 264 );
            this.toolStripContainer.TabIndex = 2;
            this.toolStripContainer.Text = "toolStripContainer1";
            this.toolStripContainer.TopToolStripPanel.Controls.Add( this.toolStrip1 );
            // 
            // marketMeterCtrl
            // 
            this.marketMeterCtrl.BackColor = System.Drawing.Color.White;
            this.marketMeterCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.marketMeterCtrl.Font = new System.Drawing.Font( "Tahoma", 6.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.marketMeterCtrl.Location = new System.Drawing.Point( 0, 0 );
            this.marketMeterCtrl.Name = "marketMeterCtrl";
            this.marketMeterCtrl.Size = new System.Drawing.Size( 284, 239 );
            this.marketMeterCtrl.TabIndex = 0;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler( this.timer1_Tick );
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FrmMarketMeter ) );
            // 
            // FrmMarketMeter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 284, 264 );
            this.Controls.Add( this.toolStripContainer );
            this.DoubleBuffered = true;
            this.Name = "FrmMarketMeter";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Load += new System.EventHandler( this.Form1_Load );
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.FrmMarketMeter_FormClosing );
            this.toolStrip1.ResumeLayout( false );
            this.toolStrip1.PerformLayout();
            this.toolStripContainer.ContentPanel.ResumeLayout( false );
            this.toolStripContainer.TopToolStripPanel.ResumeLayout( false );
            this.toolStripContainer.TopToolStripPanel.PerformLayout();
            this.toolStripContainer.ResumeLayout( false );
            this.toolStripContainer.PerformLayout();
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private Core.CToolStripSplitButton sortToolStripSplitButton;
        private System.Windows.Forms.ToolStripMenuItem sortAscendingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sortDecendingToolStripMenuItem;
        private Core.CToolStripSplitButton FlowToolStripSplitButton;
        private System.Windows.Forms.ToolStripMenuItem leftToRightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rightToLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bottomUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripComboBox cbType;
        private System.Windows.Forms.ToolStripContainer toolStripContainer;
        private MarketMeterCtrl marketMeterCtrl;
        private System.Windows.Forms.ToolStripComboBox cbMarket;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripComboBox cbIndex;
        private System.Windows.Forms.Timer timer1;
    }
}
