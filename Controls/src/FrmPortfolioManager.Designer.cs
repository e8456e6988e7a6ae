using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Core;

namespace Controls
{
    public partial class FrmPortfolioManager : WSForm
    {
        #region Private Variables

        /// <summary>
        /// Both bounds are read from the clock when the form is constructed, so the default range
        /// is the month up to that moment. For example, a form built at 10:00 on 15 March starts at
        /// 10:00 on 15 February.
        /// </summary>
        private DateTime prevFilterPeriodFrom = DateTime.Now.AddMonths(-1);
        private DateTime prevFilterPeriodTo = DateTime.Now;

        private CPanel networthGridPanel;
        private CTableLayoutPanel tbllytPnlTotal;
        private CLabel lblNotes;
        private CLabel lblHold;
        private CLabel lblHoldVal;
        private CLabel lblGLVal;
        private CLabel lblGainLossVal;
        private CFlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Holds create, edit, delete, cash, add, select, alert, copy, import, invest, backup and
        /// restore. It sits in a right-anchored flow panel over the tab strip.
        /// </summary>
        private ToolStrip networthToolStrip;
        private ToolStripButton createPortfolioToolStripButton;
        /// <summary>
        /// Edit, delete and deposit/withdraw start disabled. The toolbar click handlers are shared
        /// with the matching portfolio menu items.
        /// </summary>
        private ToolStripButton editPortfolioToolStripButton;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton depositWithdrawCashToolStripButton;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton SelectPortfolioToolStripButton;
        private ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.TabControl tabControlView;
        private System.Windows.Forms.TabPage tabPageNetWorth;
        private System.Windows.Forms.TabPage tabPageConsolidatedHoldings;
        private CPanel pnlconcolidateholdings;
        private System.Windows.Forms.TabPage tabPageTransactions;
        private CPanel transGridPanel;
        private CTableLayoutPanel tableLayoutPanel1;
        private CLabel filterCriteriaLabel;
        /// <summary>
        /// The symbol filter is handled when focus leaves the box, not on each keystroke.
        /// </summary>
        private TextBox txtsymbol;
        /// <summary>
        /// DropDownList style means the type filter can hold only values from its own item list.
        /// </summary>
        private System.Windows.Forms.ComboBox filterTypeCB;
        private CLabel filterPeriodFromLabel;
        /// <summary>
        /// Both pickers use the "d MMM yyyy" format. Each has its own ValueChanged handler, so
        /// either end can change on its own.
        /// </summary>
        private System.Windows.Forms.DateTimePicker filterFromdateTime;
        private System.Windows.Forms.DateTimePicker filterToDateTime;
        private System.Windows.Forms.Button filterButton;
        private CLabel filterToLabel;
        private ToolStrip toolStripTransactions;
        private ToolStripButton addTransToolStripButton;
        private ToolStripButton editTransToolStripButton;
        private ToolStripButton deleteTransToolStripButton;
        private System.Windows.Forms.TabPage tabPageTransactionHoldings;
        private System.Windows.Forms.TabPage tabPageProfitAndLoss;
        /// <summary>
        /// This is the only grid context menu with an Opening handler. The holdings, P&amp;L and
        /// consolidated menus open unchanged.
        /// </summary>
        private ContextMenuStrip contextMenuStripTrans;
        private ToolStripMenuItem BuyTransToolStripMenuItem;
        private ToolStripMenuItem SellTransToolStripMenuItem;
        private ToolStripMenuItem editTransToolStripMenuItem;
        private ToolStripMenuItem deleteTransToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem customizeToolStripMenuItem;
        private ContextMenuStrip contextMenuStripPortfolio;
        private ToolStripMenuItem createPortfolioToolStripMenuItem;
        private ToolStripMenuItem editPortfolioToolStripMenuItem;
        private ToolStripMenuItem deletePortfolioToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem depositWithdrawCashToolStripMenuItem;
        private ToolStripMenuItem setAlertTransToolStripMenuItem;
        private System.Windows.Forms.Button btnsymbolselect;
        private ToolStripButton deletePortfolioToolStripButton;
        /// <summary>
        /// Created already enabled with a 60000 ms interval, so updateTimer_Tick fires once a
        /// minute from construction, including before Load.
        /// </summary>
        private System.Windows.Forms.Timer updateTimer;
        private ToolStripMenuItem setAlertPortfolioToolStripMenuItem;
        private ToolStripButton AddTransactionToolStripButton;
        private ToolStripButton PortfolioAlertToolStripButton;
        private ToolStripButton CopyxltoolStripButton1;
        private CPanel pnlMain;
        private CTableLayoutPanel tbllaypnlMain;

        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton toolStripBackup;
        private ToolStripButton toolStripRestore;

        private ContextMenuStrip contextMenuStripTransHold;
        private ToolStripMenuItem BuyTransHoldToolStripMenuItem;
        private ToolStripMenuItem SellTransHoldToolStripMenuItem;
        /// <summary>
        /// The edit and delete items in the holdings, P&amp;L and consolidated menus are always
        /// hidden and have no click handler. Customize in every menu goes to
        /// customizeToolStripMenuItem_Click.
        /// </summary>
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem setAlertTransHoldToolStripMenuItem;

        private ContextMenuStrip contextMenuStripPL;
        private ToolStripMenuItem BuyPLToolStripMenuItem;
        private ToolStripMenuItem SellPLToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripMenuItem setAlertPLToolStripMenuItem;

        private ContextMenuStrip contextMenuStripConsHold;
        private ToolStripMenuItem BuyConsHoldToolStripMenuItem;
        private ToolStripMenuItem SellConsHoldToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem CustConsHoldToolStripMenuItem;
        private ToolStripMenuItem setAlerConsHoldtToolStripMenuItem;

        private ToolStripButton toolStripimport;
        private ToolStripButton toolStripinvest;

        #endregion

        #region Constructor

        // Initializes the Designer
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPortfolioManager));
            this.networthGridPanel = new Core.CPanel();
            this.tbllytPnlTotal = new Core.CTableLayoutPanel();
            this.lblNotes = new Core.CLabel();
            this.lblHold = new Core.CLabel();
            this.lblHoldVal = new Core.CLabel();
            this.lblGLVal = new Core.CLabel();
            this.lblGainLossVal = new Core.CLabel();
            this.lblTDG = new Core.CLabel();
            this.lblTodayGain = new Core.CLabel();
            this.flowLayoutPanel1 = new Core.CFlowLayoutPanel();
            this.networthToolStrip = new System.Windows.Forms.ToolStrip();
            this.createPortfolioToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.editPortfolioToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deletePortfolioToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.depositWithdrawCashToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.AddTransactionToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SelectPortfolioToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.PortfolioAlertToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CopyxltoolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripimport = new System.Windows.Forms.ToolStripButton();
            this.toolStripinvest = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBackup = new System.Windows.Forms.ToolStripButton();
            this.toolStripRestore = new System.Windows.Forms.ToolStripButton();
            this.tabControlView = new System.Windows.Forms.TabControl();
            this.tabPageNetWorth = new System.Windows.Forms.TabPage();
            this.tabPageConsolidatedHoldings = new System.Windows.Forms.TabPage();
            this.pnlconcolidateholdings = new Core.CPanel();
            this.tabPageTransactions = new System.Windows.Forms.TabPage();
            this.transGridPanel = new Core.CPanel();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.filterCriteriaLabel = new Core.CLabel();
            this.txtsymbol = new System.Windows.Forms.TextBox();
            this.btnsymbolselect = new System.Windows.Forms.Button();
            this.filterTypeCB = new System.Windows.Forms.ComboBox();
            this.filterPeriodFromLabel = new Core.CLabel();
            this.filterFromdateTime = new System.Windows.Forms.DateTimePicker();
            this.filterToDateTime = new System.Windows.Forms.DateTimePicker();
            this.filterButton = new System.Windows.Forms.Button();
            this.filterToLabel = new Core.CLabel();
            this.toolStripTransactions = new System.Windows.Forms.ToolStrip();
            this.addTransToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.editTransToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteTransToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tabPageTransactionHoldings = new System.Windows.Forms.TabPage();
            this.tabPageProfitAndLoss = new System.Windows.Forms.TabPage();
            this.contextMenuStripTrans = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.BuyTransToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SellTransToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editTransToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteTransToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.customizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAlertTransToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripPortfolio = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.createPortfolioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editPortfolioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deletePortfolioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.depositWithdrawCashToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAlertPortfolioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.pnlMain = new Core.CPanel();
            this.contextMenuStripTransHold = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.BuyTransHoldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SellTransHoldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.setAlertTransHoldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripPL = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.BuyPLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SellPLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.setAlertPLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripConsHold = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.BuyConsHoldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SellConsHoldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.CustConsHoldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAlerConsHoldtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbllaypnlMain = new Core.CTableLayoutPanel();
            this.tbllytPnlTotal.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.networthToolStrip.SuspendLayout();
            this.tabControlView.SuspendLayout();
            this.tabPageNetWorth.SuspendLayout();
            this.tabPageConsolidatedHoldings.SuspendLayout();
            this.tabPageTransactions.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.toolStripTransactions.SuspendLayout();
            this.contextMenuStripTrans.SuspendLayout();
            this.contextMenuStripPortfolio.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.contextMenuStripTransHold.SuspendLayout();
            this.contextMenuStripPL.SuspendLayout();
            this.contextMenuStripConsHold.SuspendLayout();
            this.tbllaypnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // networthGridPanel
            // 
            this.networthGridPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.networthGridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.networthGridPanel.Location = new System.Drawing.Point(0, 0);
            this.networthGridPanel.Margin = new System.Windows.Forms.Padding(0);
            this.networthGridPanel.Name = "networthGridPanel";
            this.networthGridPanel.Size = new System.Drawing.Size(908, 319);
            this.networthGridPanel.TabIndex = 1;
            // 
            // tbllytPnlTotal
            // 
            this.tbllytPnlTotal.ColumnCount = 7;
            this.tbllytPnlTotal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbllytPnlTotal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tbllytPnlTotal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tbllytPnlTotal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tbllytPnlTotal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tbllytPnlTotal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tbllytPnlTotal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 122F));
            this.tbllytPnlTotal.Controls.Add(this.lblNotes, 0, 0);
            this.tbllytPnlTotal.Controls.Add(this.lblHold, 1, 0);
            this.tbllytPnlTotal.Controls.Add(this.lblHoldVal, 2, 0);
            this.tbllytPnlTotal.Controls.Add(this.lblGLVal, 3, 0);
            this.tbllytPnlTotal.Controls.Add(this.lblGainLossVal, 4, 0);
            this.tbllytPnlTotal.Controls.Add(this.lblTDG, 5, 0);
            this.tbllytPnlTotal.Controls.Add(this.lblTodayGain, 6, 0);
            this.tbllytPnlTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbllytPnlTotal.Location = new System.Drawing.Point(0, 349);
            this.tbllytPnlTotal.Margin = new System.Windows.Forms.Padding(0);
            this.tbllytPnlTotal.Name = "tbllytPnlTotal";
            this.tbllytPnlTotal.RowCount = 1;
            this.tbllytPnlTotal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbllytPnlTotal.Size = new System.Drawing.Size(916, 23);
            this.tbllytPnlTotal.TabIndex = 0;
            // 
            // lblNotes
            // 
            this.lblNotes.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNotes.AutoSize = true;
            this.lblNotes.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotes.ForeColor = System.Drawing.Color.Blue;
            this.lblNotes.Location = new System.Drawing.Point(0, 4);
            this.lblNotes.Margin = new System.Windows.Forms.Padding(0);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(35, 14);
            this.lblNotes.TabIndex = 1;
            this.lblNotes.Text = "label1";
            // 
            // lblHold
            // 
            this.lblHold.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblHold.AutoSize = true;
            this.lblHold.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHold.Location = new System.Drawing.Point(368, 3);
            this.lblHold.Margin = new System.Windows.Forms.Padding(0);
            this.lblHold.Name = "lblHold";
            this.lblHold.Size = new System.Drawing.Size(34, 16);
            this.lblHold.TabIndex = 2;
            this.lblHold.Text = "HV :";
            this.lblHold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHoldVal
            // 
            this.lblHoldVal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblHoldVal.AutoEllipsis = true;
            this.lblHoldVal.AutoSize = true;
            this.lblHoldVal.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHoldVal.Location = new System.Drawing.Point(403, 2);
            this.lblHoldVal.Margin = new System.Windows.Forms.Padding(0);
            this.lblHoldVal.Name = "lblHoldVal";
            this.lblHoldVal.Size = new System.Drawing.Size(54, 19);
            this.lblHoldVal.TabIndex = 3;
            this.lblHoldVal.Text = "label2";
            this.lblHoldVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGLVal
            // 
            this.lblGLVal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblGLVal.AutoSize = true;
            this.lblGLVal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGLVal.Location = new System.Drawing.Point(533, 3);
            this.lblGLVal.Margin = new System.Windows.Forms.Padding(0);
            this.lblGLVal.Name = "lblGLVal";
            this.lblGLVal.Size = new System.Drawing.Size(38, 16);
            this.lblGLVal.TabIndex = 4;
            this.lblGLVal.Text = "G/L :";
            this.lblGLVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGainLossVal
            // 
            this.lblGainLossVal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblGainLossVal.AutoEllipsis = true;
            this.lblGainLossVal.AutoSize = true;
            this.lblGainLossVal.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGainLossVal.Location = new System.Drawing.Point(571, 2);
            this.lblGainLossVal.Margin = new System.Windows.Forms.Padding(0);
            this.lblGainLossVal.Name = "lblGainLossVal";
            this.lblGainLossVal.Size = new System.Drawing.Size(54, 19);
            this.lblGainLossVal.TabIndex = 5;
            this.lblGainLossVal.Text = "label4";
            // 
            // lblTDG
            // 
            this.lblTDG.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTDG.AutoSize = true;
            this.lblTDG.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTDG.Location = new System.Drawing.Point(751, 3);
            this.lblTDG.Margin = new System.Windows.Forms.Padding(0);
            this.lblTDG.Name = "lblTDG";
            this.lblTDG.Size = new System.Drawing.Size(43, 16);
            this.lblTDG.TabIndex = 6;
            this.lblTDG.Text = "TDG :";
            this.lblTDG.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTodayGain
            // 
            this.lblTodayGain.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTodayGain.AutoEllipsis = true;
            this.lblTodayGain.AutoSize = true;
            this.lblTodayGain.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTodayGain.Location = new System.Drawing.Point(797, 2);
            this.lblTodayGain.Name = "lblTodayGain";
            this.lblTodayGain.Size = new System.Drawing.Size(54, 19);
            this.lblTodayGain.TabIndex = 7;
            this.lblTodayGain.Text = "label2";
            this.lblTodayGain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.Controls.Add(this.networthToolStrip);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(615, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(301, 23);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // networthToolStrip
            // 
            this.networthToolStrip.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.networthToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.networthToolStrip.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.networthToolStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.networthToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.networthToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createPortfolioToolStripButton,
            this.editPortfolioToolStripButton,
            this.deletePortfolioToolStripButton,
            this.toolStripSeparator2,
            this.depositWithdrawCashToolStripButton,
            this.toolStripSeparator7,
            this.AddTransactionToolStripButton,
            this.SelectPortfolioToolStripButton,
            this.toolStripSeparator8,
            this.PortfolioAlertToolStripButton,
            this.CopyxltoolStripButton1,
            this.toolStripimport,
            this.toolStripinvest,
            this.toolStripSeparator9,
            this.toolStripBackup,
            this.toolStripRestore});
            this.networthToolStrip.Location = new System.Drawing.Point(0, 0);
            this.networthToolStrip.Name = "networthToolStrip";
            this.networthToolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.networthToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.networthToolStrip.Size = new System.Drawing.Size(301, 23);
            this.networthToolStrip.TabIndex = 0;
            this.networthToolStrip.Text = "toolStrip1";
            // 
            // createPortfolioToolStripButton
            // 
            this.createPortfolioToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.createPortfolioToolStripButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.createPortfolioToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("createPortfolioToolStripButton.Image")));
            this.createPortfolioToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.createPortfolioToolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.createPortfolioToolStripButton.Name = "createPortfolioToolStripButton";
            this.createPortfolioToolStripButton.Size = new System.Drawing.Size(23, 23);
            this.createPortfolioToolStripButton.Text = "&Create";
            this.createPortfolioToolStripButton.Click += new System.EventHandler(this.createPortfolioToolStripMenuItem_Click);
            // 
            // editPortfolioToolStripButton
            // 
            this.editPortfolioToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.editPortfolioToolStripButton.Enabled = false;
            this.editPortfolioToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("editPortfolioToolStripButton.Image")));
            this.editPortfolioToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editPortfolioToolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.editPortfolioToolStripButton.Name = "editPortfolioToolStripButton";
            this.editPortfolioToolStripButton.Size = new System.Drawing.Size(23, 23);
            this.editPortfolioToolStripButton.Text = "&Edit";
            this.editPortfolioToolStripButton.Click += new System.EventHandler(this.editPortfolioToolStripMenuItem_Click);
            // 
            // deletePortfolioToolStripButton
            // 
            this.deletePortfolioToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deletePortfolioToolStripButton.Enabled = false;
            this.deletePortfolioToolStripButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deletePortfolioToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("deletePortfolioToolStripButton.Image")));
            this.deletePortfolioToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deletePortfolioToolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.deletePortfolioToolStripButton.Name = "deletePortfolioToolStripButton";
            this.deletePortfolioToolStripButton.Size = new System.Drawing.Size(23, 23);
            this.deletePortfolioToolStripButton.Text = "&Delete";
            this.deletePortfolioToolStripButton.Click += new System.EventHandler(this.deletePortfolioToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // depositWithdrawCashToolStripButton
            // 
            this.depositWithdrawCashToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.depositWithdrawCashToolStripButton.Enabled = false;
            this.depositWithdrawCashToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.depositWithdrawCashToolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.depositWithdrawCashToolStripButton.Name = "depositWithdrawCashToolStripButton";
            this.depositWithdrawCashToolStripButton.Size = new System.Drawing.Size(23, 23);
            this.depositWithdrawCashToolStripButton.Text = "Deposit/Withdraw";
            this.depositWithdrawCashToolStripButton.Click += new System.EventHandler(this.depositWithdrawCashToolStripButton_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 23);
            // 
            // AddTransactionToolStripButton
            // 
            this.AddTransactionToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddTransactionToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("AddTransactionToolStripButton.Image")));
            this.AddTransactionToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddTransactionToolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.AddTransactionToolStripButton.Name = "AddTransactionToolStripButton";
            this.AddTransactionToolStripButton.Size = new System.Drawing.Size(23, 23);
            this.AddTransactionToolStripButton.Text = "Add Transaction";
            this.AddTransactionToolStripButton.ToolTipText = "Add Transaction";
            this.AddTransactionToolStripButton.Click += new System.EventHandler(this.AddTransactionToolStripButton_Click);
            // 
            // SelectPortfolioToolStripButton
            // 
            this.SelectPortfolioToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SelectPortfolioToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("SelectPortfolioToolStripButton.Image")));
            this.SelectPortfolioToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SelectPortfolioToolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.SelectPortfolioToolStripButton.Name = "SelectPortfolioToolStripButton";
            this.SelectPortfolioToolStripButton.Size = new System.Drawing.Size(23, 23);
            this.SelectPortfolioToolStripButton.Text = "Select Portfolio(s)";
            this.SelectPortfolioToolStripButton.Click += new System.EventHandler(this.SelectPortfolioToolStripButton_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 23);
            // 
            // PortfolioAlertToolStripButton
            // 
            this.PortfolioAlertToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PortfolioAlertToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("PortfolioAlertToolStripButton.Image")));
            this.PortfolioAlertToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PortfolioAlertToolStripButton.Name = "PortfolioAlertToolStripButton";
            this.PortfolioAlertToolStripButton.Size = new System.Drawing.Size(23, 20);
            this.PortfolioAlertToolStripButton.Text = "Portfolio Alert Manager";
            this.PortfolioAlertToolStripButton.Click += new System.EventHandler(this.PortfolioAlertToolStripButton_Click);
            // 
            // CopyxltoolStripButton1
            // 
            this.CopyxltoolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CopyxltoolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("CopyxltoolStripButton1.Image")));
            this.CopyxltoolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CopyxltoolStripButton1.Name = "CopyxltoolStripButton1";
            this.CopyxltoolStripButton1.Size = new System.Drawing.Size(23, 20);
            this.CopyxltoolStripButton1.Text = "toolStripButton1";
            this.CopyxltoolStripButton1.Click += new System.EventHandler(this.CopyxltoolStripButton1_Click);
            // 
            // Import
            // 
            this.toolStripimport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripimport.Image = ((System.Drawing.Image)(resources.GetObject("toolStripimport.Image")));
            this.toolStripimport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripimport.Name = "toolStripimport";
            this.toolStripimport.Size = new System.Drawing.Size(23, 20);
            this.toolStripimport.Text = "toolStripButton1";
            this.toolStripimport.Click += new System.EventHandler(this.toolStripimport_Click);
            // 
            // toolStripinvest
            // 
            this.toolStripinvest.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripinvest.Image = ((System.Drawing.Image)(resources.GetObject("toolStripinvest.Image")));
            this.toolStripinvest.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripinvest.Name = "toolStripinvest";
            this.toolStripinvest.Size = new System.Drawing.Size(23, 20);
            this.toolStripinvest.Text = "toolStripButton1";
            this.toolStripinvest.Click += new System.EventHandler(this.toolStripinvest_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 23);
            //
            //Backup
            //
            this.toolStripBackup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBackup.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBackup.Image")));
            this.toolStripBackup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBackup.Name = "toolStripBackup";
            this.toolStripBackup.Size = new System.Drawing.Size(23, 20);
            this.toolStripBackup.Text = "toolStripBackup";
            this.toolStripBackup.ToolTipText = "Backup";
            this.toolStripBackup.Click += new System.EventHandler(toolStripBackup_Click);
            //
            // Restore
            // 
            this.toolStripRestore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripRestore.Image = ((System.Drawing.Image)(resources.GetObject("toolStripRestore.Image")));
            this.toolStripRestore.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripRestore.Name = "toolStripRestore";
            this.toolStripRestore.Size = new System.Drawing.Size(23, 20);
            this.toolStripRestore.Text = "toolStripRestore";
            this.toolStripRestore.ToolTipText = "Restore";
            this.toolStripRestore.Click += new System.EventHandler(toolStripRestore_Click);
            // 
            // tabControlView
            // 
            this.tabControlView.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControlView.Controls.Add(this.tabPageNetWorth);
            this.tabControlView.Controls.Add(this.tabPageConsolidatedHoldings);
            this.tabControlView.Controls.Add(this.tabPageTransactions);
            this.tabControlView.Controls.Add(this.tabPageTransactionHoldings);
            this.tabControlView.Controls.Add(this.tabPageProfitAndLoss);
            this.tabControlView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlView.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlView.ItemSize = new System.Drawing.Size(95, 22);
            this.tabControlView.Location = new System.Drawing.Point(0, 0);
            this.tabControlView.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlView.Name = "tabControlView";
            this.tabControlView.SelectedIndex = 0;
            this.tabControlView.Size = new System.Drawing.Size(916, 349);
            this.tabControlView.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlView.TabIndex = 0;
            this.tabControlView.SelectedIndexChanged += new System.EventHandler(this.tabControlView_SelectedIndexChanged);
            // 
            // tabPageNetWorth
            // 
            this.tabPageNetWorth.Controls.Add(this.networthGridPanel);
            this.tabPageNetWorth.Location = new System.Drawing.Point(4, 26);
            this.tabPageNetWorth.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageNetWorth.Name = "tabPageNetWorth";
            this.tabPageNetWorth.Size = new System.Drawing.Size(908, 319);
            this.tabPageNetWorth.TabIndex = 4;
            this.tabPageNetWorth.Text = "NetWorth";
            this.tabPageNetWorth.UseVisualStyleBackColor = true;
            // 
            // tabPageConsolidatedHoldings
            // 
            this.tabPageConsolidatedHoldings.Controls.Add(this.pnlconcolidateholdings);
            this.tabPageConsolidatedHoldings.Location = new System.Drawing.Point(4, 26);
            this.tabPageConsolidatedHoldings.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageConsolidatedHoldings.Name = "tabPageConsolidatedHoldings";
            this.tabPageConsolidatedHoldings.Size = new System.Drawing.Size(908, 319);
            this.tabPageConsolidatedHoldings.TabIndex = 0;
            this.tabPageConsolidatedHoldings.Text = "Cons Holdings";
            this.tabPageConsolidatedHoldings.UseVisualStyleBackColor = true;
            // 
            // pnlconcolidateholdings
            // 
            this.pnlconcolidateholdings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlconcolidateholdings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlconcolidateholdings.Location = new System.Drawing.Point(0, 0);
            this.pnlconcolidateholdings.Margin = new System.Windows.Forms.Padding(0);
            this.pnlconcolidateholdings.Name = "pnlconcolidateholdings";
            this.pnlconcolidateholdings.Size = new System.Drawing.Size(908, 319);
            this.pnlconcolidateholdings.TabIndex = 0;
            // 
            // tabPageTransactions
            // 
            this.tabPageTransactions.Controls.Add(this.transGridPanel);
            this.tabPageTransactions.Controls.Add(this.tableLayoutPanel1);
            this.tabPageTransactions.Controls.Add(this.toolStripTransactions);
            this.tabPageTransactions.Location = new System.Drawing.Point(4, 26);
            this.tabPageTransactions.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageTransactions.Name = "tabPageTransactions";
            this.tabPageTransactions.Size = new System.Drawing.Size(908, 319);
            this.tabPageTransactions.TabIndex = 1;
            this.tabPageTransactions.Text = "Transactions";
            this.tabPageTransactions.UseVisualStyleBackColor = true;
            // 
            // transGridPanel
            // 
            this.transGridPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.transGridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.transGridPanel.Location = new System.Drawing.Point(0, 25);
            this.transGridPanel.Margin = new System.Windows.Forms.Padding(0);
            this.transGridPanel.Name = "transGridPanel";
            this.transGridPanel.Size = new System.Drawing.Size(908, 294);
            this.transGridPanel.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 9;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 69F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 208F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 109F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 67F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 111F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 320F));
            this.tableLayoutPanel1.Controls.Add(this.filterCriteriaLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtsymbol, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnsymbolselect, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.filterTypeCB, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.filterPeriodFromLabel, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.filterFromdateTime, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.filterToDateTime, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.filterButton, 8, 0);
            this.tableLayoutPanel1.Controls.Add(this.filterToLabel, 6, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(908, 25);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // filterCriteriaLabel
            // 
            this.filterCriteriaLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.filterCriteriaLabel.AutoSize = true;
            this.filterCriteriaLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterCriteriaLabel.Location = new System.Drawing.Point(0, 5);
            this.filterCriteriaLabel.Margin = new System.Windows.Forms.Padding(0);
            this.filterCriteriaLabel.Name = "filterCriteriaLabel";
            this.filterCriteriaLabel.Size = new System.Drawing.Size(67, 14);
            this.filterCriteriaLabel.TabIndex = 0;
            this.filterCriteriaLabel.Text = "Filter Criteria";
            this.filterCriteriaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtsymbol
            // 
            this.txtsymbol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtsymbol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtsymbol.Location = new System.Drawing.Point(69, 2);
            this.txtsymbol.Margin = new System.Windows.Forms.Padding(0);
            this.txtsymbol.Name = "txtsymbol";
            this.txtsymbol.Size = new System.Drawing.Size(205, 20);
            this.txtsymbol.TabIndex = 10;
            this.txtsymbol.Leave += new System.EventHandler(this.txtsymbol_Leave);
            // 
            // btnsymbolselect
            // 
            this.btnsymbolselect.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnsymbolselect.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnsymbolselect.Location = new System.Drawing.Point(277, 0);
            this.btnsymbolselect.Margin = new System.Windows.Forms.Padding(0);
            this.btnsymbolselect.Name = "btnsymbolselect";
            this.btnsymbolselect.Size = new System.Drawing.Size(24, 24);
            this.btnsymbolselect.TabIndex = 0;
            this.btnsymbolselect.Text = "...";
            this.btnsymbolselect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnsymbolselect.UseVisualStyleBackColor = true;
            this.btnsymbolselect.Click += new System.EventHandler(this.btnsymbolselect_Click);
            // 
            // filterTypeCB
            // 
            this.filterTypeCB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.filterTypeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filterTypeCB.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterTypeCB.FormattingEnabled = true;
            this.filterTypeCB.Location = new System.Drawing.Point(312, 1);
            this.filterTypeCB.Margin = new System.Windows.Forms.Padding(0);
            this.filterTypeCB.Name = "filterTypeCB";
            this.filterTypeCB.Size = new System.Drawing.Size(94, 22);
            this.filterTypeCB.TabIndex = 2;
            this.filterTypeCB.SelectedIndexChanged += new System.EventHandler(this.filterTypeCB_SelectedIndexChanged);
            // 
            // filterPeriodFromLabel
            // 
            this.filterPeriodFromLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.filterPeriodFromLabel.AutoSize = true;
            this.filterPeriodFromLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterPeriodFromLabel.Location = new System.Drawing.Point(421, 5);
            this.filterPeriodFromLabel.Margin = new System.Windows.Forms.Padding(0);
            this.filterPeriodFromLabel.Name = "filterPeriodFromLabel";
            this.filterPeriodFromLabel.Size = new System.Drawing.Size(63, 14);
            this.filterPeriodFromLabel.TabIndex = 3;
            this.filterPeriodFromLabel.Text = "Date Range";
            // 
            // filterFromdateTime
            // 
            this.filterFromdateTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.filterFromdateTime.CalendarFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterFromdateTime.CustomFormat = "d MMM yyyy";
            this.filterFromdateTime.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterFromdateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.filterFromdateTime.Location = new System.Drawing.Point(488, 2);
            this.filterFromdateTime.Margin = new System.Windows.Forms.Padding(0);
            this.filterFromdateTime.Name = "filterFromdateTime";
            this.filterFromdateTime.Size = new System.Drawing.Size(100, 20);
            this.filterFromdateTime.TabIndex = 4;
            this.filterFromdateTime.ValueChanged += new System.EventHandler(this.filterFromdateTime_ValueChanged);
            // 
            // filterToDateTime
            // 
            this.filterToDateTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.filterToDateTime.CalendarFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterToDateTime.CustomFormat = "d MMM yyyy";
            this.filterToDateTime.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterToDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.filterToDateTime.Location = new System.Drawing.Point(605, 2);
            this.filterToDateTime.Margin = new System.Windows.Forms.Padding(0);
            this.filterToDateTime.Name = "filterToDateTime";
            this.filterToDateTime.Size = new System.Drawing.Size(100, 20);
            this.filterToDateTime.TabIndex = 6;
            this.filterToDateTime.ValueChanged += new System.EventHandler(this.filterToDateTime_ValueChanged);
            // 
            // filterButton
            // 
            this.filterButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.filterButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterButton.Location = new System.Drawing.Point(716, 0);
            this.filterButton.Margin = new System.Windows.Forms.Padding(0);
            this.filterButton.Name = "filterButton";
            this.filterButton.Size = new System.Drawing.Size(95, 25);
            this.filterButton.TabIndex = 7;
            this.filterButton.UseVisualStyleBackColor = true;
            this.filterButton.Click += new System.EventHandler(this.filterButton_Click);
            // 
            // filterToLabel
            // 
            this.filterToLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.filterToLabel.AutoSize = true;
            this.filterToLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterToLabel.Location = new System.Drawing.Point(593, 3);
            this.filterToLabel.Margin = new System.Windows.Forms.Padding(0);
            this.filterToLabel.Name = "filterToLabel";
            this.filterToLabel.Size = new System.Drawing.Size(12, 18);
            this.filterToLabel.TabIndex = 5;
            this.filterToLabel.Text = "-";
            // 
            // toolStripTransactions
            // 
            this.toolStripTransactions.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripTransactions.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStripTransactions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripTransactions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addTransToolStripButton,
            this.editTransToolStripButton,
            this.deleteTransToolStripButton});
            this.toolStripTransactions.Location = new System.Drawing.Point(0, 0);
            this.toolStripTransactions.Name = "toolStripTransactions";
            this.toolStripTransactions.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripTransactions.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripTransactions.Size = new System.Drawing.Size(908, 25);
            this.toolStripTransactions.TabIndex = 1;
            this.toolStripTransactions.Text = "toolStrip2";
            this.toolStripTransactions.Visible = false;
            // 
            // addTransToolStripButton
            // 
            this.addTransToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addTransToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("addTransToolStripButton.Image")));
            this.addTransToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addTransToolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.addTransToolStripButton.Name = "addTransToolStripButton";
            this.addTransToolStripButton.Size = new System.Drawing.Size(23, 25);
            this.addTransToolStripButton.Text = "&Add Transaction";
            // 
            // editTransToolStripButton
            // 
            this.editTransToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.editTransToolStripButton.Enabled = false;
            this.editTransToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("editTransToolStripButton.Image")));
            this.editTransToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editTransToolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.editTransToolStripButton.Name = "editTransToolStripButton";
            this.editTransToolStripButton.Size = new System.Drawing.Size(23, 25);
            this.editTransToolStripButton.Text = "&Edit ";
            this.editTransToolStripButton.Visible = false;
            // 
            // deleteTransToolStripButton
            // 
            this.deleteTransToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deleteTransToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteTransToolStripButton.Image")));
            this.deleteTransToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteTransToolStripButton.Margin = new System.Windows.Forms.Padding(0);
            this.deleteTransToolStripButton.Name = "deleteTransToolStripButton";
            this.deleteTransToolStripButton.Size = new System.Drawing.Size(23, 25);
            this.deleteTransToolStripButton.Text = "Del";
            this.deleteTransToolStripButton.Click += new System.EventHandler(this.deleteTransToolStripButton_Click);
            // 
            // tabPageTransactionHoldings
            // 
            this.tabPageTransactionHoldings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageTransactionHoldings.Location = new System.Drawing.Point(4, 26);
            this.tabPageTransactionHoldings.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageTransactionHoldings.Name = "tabPageTransactionHoldings";
            this.tabPageTransactionHoldings.Size = new System.Drawing.Size(908, 319);
            this.tabPageTransactionHoldings.TabIndex = 3;
            this.tabPageTransactionHoldings.Text = "Trans Holdings";
            this.tabPageTransactionHoldings.UseVisualStyleBackColor = true;
            // 
            // tabPageProfitAndLoss
            // 
            this.tabPageProfitAndLoss.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageProfitAndLoss.Location = new System.Drawing.Point(4, 26);
            this.tabPageProfitAndLoss.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageProfitAndLoss.Name = "tabPageProfitAndLoss";
            this.tabPageProfitAndLoss.Size = new System.Drawing.Size(908, 319);
            this.tabPageProfitAndLoss.TabIndex = 2;
            this.tabPageProfitAndLoss.Text = "Profit and Loss";
            this.tabPageProfitAndLoss.UseVisualStyleBackColor = true;
            // 
            // contextMenuStripTrans
            // 
            this.contextMenuStripTrans.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuStripTrans.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BuyTransToolStripMenuItem,
            this.SellTransToolStripMenuItem,
            this.editTransToolStripMenuItem,
            this.deleteTransToolStripMenuItem,
            this.toolStripSeparator3,
            this.customizeToolStripMenuItem,
            this.setAlertTransToolStripMenuItem});
            this.contextMenuStripTrans.Name = "contextMenuStripTrans";
            this.contextMenuStripTrans.Size = new System.Drawing.Size(146, 142);
            this.contextMenuStripTrans.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripTrans_Opening);
            // 
            // BuyTransToolStripMenuItem
            // 
            this.BuyTransToolStripMenuItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BuyTransToolStripMenuItem.Name = "BuyTransToolStripMenuItem";
            this.BuyTransToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.BuyTransToolStripMenuItem.Text = "Buy Trans";
            this.BuyTransToolStripMenuItem.Click += new System.EventHandler(this.BuyTransToolStripMenuItem_Click);
            // 
            // SellTransToolStripMenuItem
            // 
            this.SellTransToolStripMenuItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SellTransToolStripMenuItem.Name = "SellTransToolStripMenuItem";
            this.SellTransToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.SellTransToolStripMenuItem.Text = "Sell Trans";
            this.SellTransToolStripMenuItem.Click += new System.EventHandler(this.SellTransToolStripMenuItem_Click);
            // 
            // editTransToolStripMenuItem
            // 
            this.editTransToolStripMenuItem.Name = "editTransToolStripMenuItem";
            this.editTransToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.editTransToolStripMenuItem.Text = "Edit Trans";
            this.editTransToolStripMenuItem.Visible = false;
            // 
            // deleteTransToolStripMenuItem
            // 
            this.deleteTransToolStripMenuItem.Name = "deleteTransToolStripMenuItem";
            this.deleteTransToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.deleteTransToolStripMenuItem.Text = "Delete Trans";
            this.deleteTransToolStripMenuItem.Visible = false;
            this.deleteTransToolStripMenuItem.Click += new System.EventHandler(this.deleteTransToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(142, 6);
            // 
            // customizeToolStripMenuItem
            // 
            this.customizeToolStripMenuItem.Name = "customizeToolStripMenuItem";
            this.customizeToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.customizeToolStripMenuItem.Text = "Customize";
            this.customizeToolStripMenuItem.Click += new System.EventHandler(this.customizeToolStripMenuItem_Click);
            // 
            // setAlertTransToolStripMenuItem
            // 
            this.setAlertTransToolStripMenuItem.Name = "setAlertTransToolStripMenuItem";
            this.setAlertTransToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.setAlertTransToolStripMenuItem.Text = "Set Alert";
            this.setAlertTransToolStripMenuItem.Click += new System.EventHandler(this.setAlertTransToolStripMenuItem_Click);
            // 
            // contextMenuStripPortfolio
            // 
            this.contextMenuStripPortfolio.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuStripPortfolio.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createPortfolioToolStripMenuItem,
            this.editPortfolioToolStripMenuItem,
            this.deletePortfolioToolStripMenuItem,
            this.toolStripSeparator1,
            this.depositWithdrawCashToolStripMenuItem,
            this.setAlertPortfolioToolStripMenuItem});
            this.contextMenuStripPortfolio.Name = "contextMenuStripPortfolio";
            this.contextMenuStripPortfolio.Size = new System.Drawing.Size(205, 120);
            this.contextMenuStripPortfolio.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripPortfolio_Opening);
            // 
            // createPortfolioToolStripMenuItem
            // 
            this.createPortfolioToolStripMenuItem.Name = "createPortfolioToolStripMenuItem";
            this.createPortfolioToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.createPortfolioToolStripMenuItem.Text = "Create Portfolio";
            this.createPortfolioToolStripMenuItem.Click += new System.EventHandler(this.createPortfolioToolStripMenuItem_Click);
            // 
            // editPortfolioToolStripMenuItem
            // 
            this.editPortfolioToolStripMenuItem.Name = "editPortfolioToolStripMenuItem";
            this.editPortfolioToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.editPortfolioToolStripMenuItem.Text = "Edit Portfolio";
            this.editPortfolioToolStripMenuItem.Click += new System.EventHandler(this.editPortfolioToolStripMenuItem_Click);
            // 
            // deletePortfolioToolStripMenuItem
            // 
            this.deletePortfolioToolStripMenuItem.Name = "deletePortfolioToolStripMenuItem";
            this.deletePortfolioToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.deletePortfolioToolStripMenuItem.Text = "Delete Portfolio";
            this.deletePortfolioToolStripMenuItem.Click += new System.EventHandler(this.deletePortfolioToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(201, 6);
            // 
            // depositWithdrawCashToolStripMenuItem
            // 
            this.depositWithdrawCashToolStripMenuItem.Name = "depositWithdrawCashToolStripMenuItem";
            this.depositWithdrawCashToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.depositWithdrawCashToolStripMenuItem.Text = "Deposit/Withdraw Cash";
            this.depositWithdrawCashToolStripMenuItem.Click += new System.EventHandler(this.depositWithdrawCashToolStripButton_Click);
            // 
            // setAlertPortfolioToolStripMenuItem
            // 
            this.setAlertPortfolioToolStripMenuItem.Name = "setAlertPortfolioToolStripMenuItem";
            this.setAlertPortfolioToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.setAlertPortfolioToolStripMenuItem.Text = "Set Alert";
            this.setAlertPortfolioToolStripMenuItem.Visible = false;
            this.setAlertPortfolioToolStripMenuItem.Click += new System.EventHandler(this.setAlertPortfolioToolStripMenuItem_Click);
            // 
            // updateTimer
            // 
            this.updateTimer.Enabled = true;
            this.updateTimer.Interval = 60000;
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.flowLayoutPanel1);
            this.pnlMain.Controls.Add(this.tabControlView);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(916, 349);
            this.pnlMain.TabIndex = 0;
            // 
            // contextMenuStripTransHold
            // 
            this.contextMenuStripTransHold.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuStripTransHold.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BuyTransHoldToolStripMenuItem,
            this.SellTransHoldToolStripMenuItem,
            this.toolStripMenuItem6,
            this.toolStripMenuItem7,
            this.toolStripSeparator5,
            this.toolStripMenuItem8,
            this.setAlertTransHoldToolStripMenuItem});
            this.contextMenuStripTransHold.Name = "contextMenuStripTrans";
            this.contextMenuStripTransHold.Size = new System.Drawing.Size(146, 142);
            // 
            // BuyTransHoldToolStripMenuItem
            // 
            this.BuyTransHoldToolStripMenuItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BuyTransHoldToolStripMenuItem.Name = "BuyTransHoldToolStripMenuItem";
            this.BuyTransHoldToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.BuyTransHoldToolStripMenuItem.Text = "Buy Trans";
            this.BuyTransHoldToolStripMenuItem.Click += new System.EventHandler(this.BuyTransHoldToolStripMenuItem_Click);
            // 
            // SellTransHoldToolStripMenuItem
            // 
            this.SellTransHoldToolStripMenuItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SellTransHoldToolStripMenuItem.Name = "SellTransHoldToolStripMenuItem";
            this.SellTransHoldToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.SellTransHoldToolStripMenuItem.Text = "Sell Trans";
            this.SellTransHoldToolStripMenuItem.Click += new System.EventHandler(this.SellTransHoldToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuItem6.Text = "Edit Trans";
            this.toolStripMenuItem6.Visible = false;
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuItem7.Text = "Delete Trans";
            this.toolStripMenuItem7.Visible = false;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(142, 6);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuItem8.Text = "Customize";
            this.toolStripMenuItem8.Click += new System.EventHandler(this.customizeToolStripMenuItem_Click);
            // 
            // setAlertTransHoldToolStripMenuItem
            // 
            this.setAlertTransHoldToolStripMenuItem.Name = "setAlertTransHoldToolStripMenuItem";
            this.setAlertTransHoldToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.setAlertTransHoldToolStripMenuItem.Text = "Set Alert";
            this.setAlertTransHoldToolStripMenuItem.Click += new System.EventHandler(this.setAlertTransHoldToolStripMenuItem_Click);
            // 
            // contextMenuStripPL
            // 
            this.contextMenuStripPL.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuStripPL.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BuyPLToolStripMenuItem,
            this.SellPLToolStripMenuItem,
            this.toolStripMenuItem9,
            this.toolStripMenuItem10,
            this.toolStripSeparator6,
            this.toolStripMenuItem11,
            this.setAlertPLToolStripMenuItem});
            this.contextMenuStripPL.Name = "contextMenuStripTrans";
            this.contextMenuStripPL.Size = new System.Drawing.Size(146, 142);
            // 
            // BuyPLToolStripMenuItem
            // 
            this.BuyPLToolStripMenuItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BuyPLToolStripMenuItem.Name = "BuyPLToolStripMenuItem";
            this.BuyPLToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.BuyPLToolStripMenuItem.Text = "Buy Trans";
            this.BuyPLToolStripMenuItem.Click += new System.EventHandler(this.BuyPLToolStripMenuItem_Click);
            // 
            // SellPLToolStripMenuItem
            // 
            this.SellPLToolStripMenuItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SellPLToolStripMenuItem.Name = "SellPLToolStripMenuItem";
            this.SellPLToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.SellPLToolStripMenuItem.Text = "Sell Trans";
            this.SellPLToolStripMenuItem.Click += new System.EventHandler(this.SellPLToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuItem9.Text = "Edit Trans";
            this.toolStripMenuItem9.Visible = false;
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuItem10.Text = "Delete Trans";
            this.toolStripMenuItem10.Visible = false;
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(142, 6);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuItem11.Text = "Customize";
            this.toolStripMenuItem11.Click += new System.EventHandler(this.customizeToolStripMenuItem_Click);
            // 
            // setAlertPLToolStripMenuItem
            // 
            this.setAlertPLToolStripMenuItem.Name = "setAlertPLToolStripMenuItem";
            this.setAlertPLToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.setAlertPLToolStripMenuItem.Text = "Set Alert";
            this.setAlertPLToolStripMenuItem.Click += new System.EventHandler(this.setAlertPLToolStripMenuItem_Click);
            // 
            // contextMenuStripConsHold
            // 
            this.contextMenuStripConsHold.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuStripConsHold.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BuyConsHoldToolStripMenuItem,
            this.SellConsHoldToolStripMenuItem,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripSeparator4,
            this.CustConsHoldToolStripMenuItem,
            this.setAlerConsHoldtToolStripMenuItem});
            this.contextMenuStripConsHold.Name = "contextMenuStripTrans";
            this.contextMenuStripConsHold.Size = new System.Drawing.Size(146, 142);
            // 
            // BuyConsHoldToolStripMenuItem
            // 
            this.BuyConsHoldToolStripMenuItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BuyConsHoldToolStripMenuItem.Name = "BuyConsHoldToolStripMenuItem";
            this.BuyConsHoldToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.BuyConsHoldToolStripMenuItem.Text = "Buy Trans";
            this.BuyConsHoldToolStripMenuItem.Click += new System.EventHandler(this.BuyConsHoldStripMenuItem_Click);
            // 
            // SellConsHoldToolStripMenuItem
            // 
            this.SellConsHoldToolStripMenuItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SellConsHoldToolStripMenuItem.Name = "SellConsHoldToolStripMenuItem";
            this.SellConsHoldToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.SellConsHoldToolStripMenuItem.Text = "Sell Trans";
            this.SellConsHoldToolStripMenuItem.Click += new System.EventHandler(this.SellConsHoldStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuItem3.Text = "Edit Trans";
            this.toolStripMenuItem3.Visible = false;
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(145, 22);
            this.toolStripMenuItem4.Text = "Delete Trans";
            this.toolStripMenuItem4.Visible = false;
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(142, 6);
            // 
            // CustConsHoldToolStripMenuItem
            // 
            this.CustConsHoldToolStripMenuItem.Name = "CustConsHoldToolStripMenuItem";
            this.CustConsHoldToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.CustConsHoldToolStripMenuItem.Text = "Customize";
            this.CustConsHoldToolStripMenuItem.Click += new System.EventHandler(this.customizeToolStripMenuItem_Click);
            // 
            // setAlerConsHoldtToolStripMenuItem
            // 
            this.setAlerConsHoldtToolStripMenuItem.Name = "setAlerConsHoldtToolStripMenuItem";
            this.setAlerConsHoldtToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.setAlerConsHoldtToolStripMenuItem.Text = "Set Alert";
            this.setAlerConsHoldtToolStripMenuItem.Click += new System.EventHandler(this.setAlerConsHoldtToolStripMenuItem_Click);
            // 
            // tbllaypnlMain
            // 
            this.tbllaypnlMain.ColumnCount = 1;
            this.tbllaypnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbllaypnlMain.Controls.Add(this.pnlMain, 0, 0);
            this.tbllaypnlMain.Controls.Add(this.tbllytPnlTotal, 0, 1);
            this.tbllaypnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbllaypnlMain.Location = new System.Drawing.Point(0, 0);
            this.tbllaypnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.tbllaypnlMain.Name = "tbllaypnlMain";
            this.tbllaypnlMain.RowCount = 2;
            this.tbllaypnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbllaypnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tbllaypnlMain.Size = new System.Drawing.Size(916, 372);
            this.tbllaypnlMain.TabIndex = 0;
            // 
            // FrmPortfolioManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(916, 372);
            this.Controls.Add(this.tbllaypnlMain);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FrmPortfolioManager";
            this.Text = "Portfolio";
            this.Load += new System.EventHandler(this.FrmPortfolio_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPortfolioManager_FormClosing);
            this.tbllytPnlTotal.ResumeLayout(false);
            this.tbllytPnlTotal.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.networthToolStrip.ResumeLayout(false);
            this.networthToolStrip.PerformLayout();
            this.tabControlView.ResumeLayout(false);
            this.tabPageNetWorth.ResumeLayout(false);
            this.tabPageConsolidatedHoldings.ResumeLayout(false);
            this.tabPageTransactions.ResumeLayout(false);
            this.tabPageTransactions.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.toolStripTransactions.ResumeLayout(false);
            this.toolStripTransactions.PerformLayout();
            this.contextMenuStripTrans.ResumeLayout(false);
            this.contextMenuStripPortfolio.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.contextMenuStripTransHold.ResumeLayout(false);
            this.contextMenuStripPL.ResumeLayout(false);
            this.contextMenuStripConsHold.ResumeLayout(false);
            this.tbllaypnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
