using Core;

namespace Controls
{
    partial class UCActionInFutures
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.pnlBottom = new Core.CPanel();
            this.lblBasedOn = new Core.CLabel();
            this.tabCtrlMain = new System.Windows.Forms.TabControl();
            this.tabPagePcls = new System.Windows.Forms.TabPage();
            this.tabPageOpen = new System.Windows.Forms.TabPage();
            this.lblNote = new Core.CLabel();
            this.lblNoteOI = new Core.CLabel();
            this.cboExchange = new System.Windows.Forms.ComboBox();
            this.cboIndex = new System.Windows.Forms.ComboBox();
            this.cSplitContainer1 = new Core.CSplitContainer();
            this.cSplitContainer2 = new Core.CSplitContainer();
            this.tableLayoutPanel2 = new Core.CTableLayoutPanel(this.components);
            this.lblLongbuildup = new Core.CLabel();
            this.pnlLongbuildup = new Core.CPanel();
            this.tableLayoutPanel4 = new Core.CTableLayoutPanel(this.components);
            this.lblShortcovering = new Core.CLabel();
            this.pnlShortcovering = new Core.CPanel();
            this.cSplitContainer3 = new Core.CSplitContainer();
            this.tableLayoutPanel3 = new Core.CTableLayoutPanel(this.components);
            this.lblShortbuildup = new Core.CLabel();
            this.pnlShortbuildup = new Core.CPanel();
            this.tableLayoutPanel5 = new Core.CTableLayoutPanel(this.components);
            this.lblProfitbooking = new Core.CLabel();
            this.pnlProfitbooking = new Core.CPanel();
            this.pnlhelp = new Core.CPanel();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.tabCtrlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer1)).BeginInit();
            this.cSplitContainer1.Panel1.SuspendLayout();
            this.cSplitContainer1.Panel2.SuspendLayout();
            this.cSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer2)).BeginInit();
            this.cSplitContainer2.Panel1.SuspendLayout();
            this.cSplitContainer2.Panel2.SuspendLayout();
            this.cSplitContainer2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer3)).BeginInit();
            this.cSplitContainer3.Panel1.SuspendLayout();
            this.cSplitContainer3.Panel2.SuspendLayout();
            this.cSplitContainer3.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(632, 24);
            // 
            // TableContainer
            // 
            this.TableContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Location = new System.Drawing.Point(0, 24);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(632, 296);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 252F));
            this.tableLayoutPanel1.Controls.Add(this.pnlBottom, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cboExchange, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboIndex, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cSplitContainer1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlhelp, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(626, 290);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.pnlBottom, 3);
            this.pnlBottom.Controls.Add(this.lblBasedOn);
            this.pnlBottom.Controls.Add(this.tabCtrlMain);
            this.pnlBottom.Controls.Add(this.lblNote);
            this.pnlBottom.Controls.Add(this.lblNoteOI);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 270);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(626, 20);
            this.pnlBottom.TabIndex = 0;
            // 
            // lblBasedOn
            // 
            this.lblBasedOn.AutoSize = true;
            this.lblBasedOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBasedOn.Location = new System.Drawing.Point(10, 4);
            this.lblBasedOn.Name = "lblBasedOn";
            this.lblBasedOn.Size = new System.Drawing.Size(54, 13);
            this.lblBasedOn.TabIndex = 14;
            this.lblBasedOn.Text = "Based On";
            // 
            // tabCtrlMain
            // 
            this.tabCtrlMain.Controls.Add(this.tabPagePcls);
            this.tabCtrlMain.Controls.Add(this.tabPageOpen);            
            this.tabCtrlMain.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabCtrlMain.Location = new System.Drawing.Point(70, 0);
            this.tabCtrlMain.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tabCtrlMain.Name = "tabCtrlMain";
            this.tabCtrlMain.SelectedIndex = 0;
            this.tabCtrlMain.Size = new System.Drawing.Size(110, 20);
            this.tabCtrlMain.TabIndex = 13;            this.tabCtrlMain.SelectedIndexChanged += new System.EventHandler(this.tabCtrlMain_SelectedIndexChanged);
            // 
            // tabPagePcls
            // 
            this.tabPagePcls.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPagePcls.Location = new System.Drawing.Point(4, 23);
            this.tabPagePcls.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tabPagePcls.Name = "tabPagePcls";
            this.tabPagePcls.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tabPagePcls.Size = new System.Drawing.Size(102, 0);
            this.tabPagePcls.TabIndex = 0;
            this.tabPagePcls.Text = "P.Close";
            this.tabPagePcls.UseVisualStyleBackColor = true;
            // 
            // tabPageOpen
            // 
            this.tabPageOpen.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageOpen.Location = new System.Drawing.Point(4, 23);
            this.tabPageOpen.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tabPageOpen.Name = "tabPageOpen";
            this.tabPageOpen.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tabPageOpen.Size = new System.Drawing.Size(102, 0);
            this.tabPageOpen.TabIndex = 1;
            this.tabPageOpen.Text = "Open";
            this.tabPageOpen.UseVisualStyleBackColor = true;
            // 
            // lblNote
            // 
            this.lblNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNote.AutoSize = true;
            this.lblNote.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNote.ForeColor = System.Drawing.Color.Blue;
            this.lblNote.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lblNote.Location = new System.Drawing.Point(481, 3);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(145, 14);
            this.lblNote.TabIndex = 3;
            this.lblNote.Text = "* Updates every 15 seconds";
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblNoteOI
            // 
            this.lblNoteOI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNoteOI.AutoSize = true;
            this.lblNoteOI.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoteOI.Location = new System.Drawing.Point(323, 3);
            this.lblNoteOI.Name = "lblNoteOI";
            this.lblNoteOI.Size = new System.Drawing.Size(152, 14);
            this.lblNoteOI.TabIndex = 12;
            this.lblNoteOI.Text = "OI shown is combined months";
            this.lblNoteOI.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // cboExchange
            // 
            this.cboExchange.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboExchange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExchange.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboExchange.FormattingEnabled = true;
            this.cboExchange.Location = new System.Drawing.Point(3, 3);
            this.cboExchange.Name = "cboExchange";
            this.cboExchange.Size = new System.Drawing.Size(64, 22);
            this.cboExchange.TabIndex = 0;
            this.cboExchange.SelectedIndexChanged += new System.EventHandler(this.cboExchange_SelectedIndexChanged);
            // 
            // cboIndex
            // 
            this.cboIndex.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIndex.DropDownWidth = 180;
            this.cboIndex.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboIndex.FormattingEnabled = true;
            this.cboIndex.Location = new System.Drawing.Point(73, 3);
            this.cboIndex.Name = "cboIndex";
            this.cboIndex.Size = new System.Drawing.Size(170, 22);
            this.cboIndex.TabIndex = 1;
            this.cboIndex.SelectedIndexChanged += new System.EventHandler(this.cboIndex_SelectedIndexChanged);
            // 
            // cSplitContainer1
            // 
            this.cSplitContainer1.AllowDrop = true;
            this.cSplitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.cSplitContainer1, 3);
            this.cSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cSplitContainer1.Location = new System.Drawing.Point(0, 25);
            this.cSplitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.cSplitContainer1.Name = "cSplitContainer1";
            // 
            // cSplitContainer1.Panel1
            // 
            this.cSplitContainer1.Panel1.Controls.Add(this.cSplitContainer2);
            // 
            // cSplitContainer1.Panel2
            // 
            this.cSplitContainer1.Panel2.Controls.Add(this.cSplitContainer3);
            this.cSplitContainer1.Size = new System.Drawing.Size(626, 245);
            this.cSplitContainer1.SplitterDistance = 311;
            this.cSplitContainer1.SplitterWidth = 1;
            this.cSplitContainer1.TabIndex = 2;
            // 
            // cSplitContainer2
            // 
            this.cSplitContainer2.AllowDrop = true;
            this.cSplitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cSplitContainer2.Location = new System.Drawing.Point(0, 0);
            this.cSplitContainer2.Margin = new System.Windows.Forms.Padding(0);
            this.cSplitContainer2.Name = "cSplitContainer2";
            this.cSplitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // cSplitContainer2.Panel1
            // 
            this.cSplitContainer2.Panel1.Controls.Add(this.tableLayoutPanel2);
            // 
            // cSplitContainer2.Panel2
            // 
            this.cSplitContainer2.Panel2.Controls.Add(this.tableLayoutPanel4);
            this.cSplitContainer2.Size = new System.Drawing.Size(311, 245);
            this.cSplitContainer2.SplitterDistance = 117;
            this.cSplitContainer2.SplitterWidth = 1;
            this.cSplitContainer2.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.lblLongbuildup, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.pnlLongbuildup, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(309, 115);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // lblLongbuildup
            // 
            this.lblLongbuildup.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLongbuildup.AutoSize = true;
            this.lblLongbuildup.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLongbuildup.Location = new System.Drawing.Point(3, 4);
            this.lblLongbuildup.Name = "lblLongbuildup";
            this.lblLongbuildup.Size = new System.Drawing.Size(85, 15);
            this.lblLongbuildup.TabIndex = 0;
            this.lblLongbuildup.Text = "Long Build Up";
            // 
            // pnlLongbuildup
            // 
            this.pnlLongbuildup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLongbuildup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLongbuildup.Location = new System.Drawing.Point(0, 23);
            this.pnlLongbuildup.Margin = new System.Windows.Forms.Padding(0);
            this.pnlLongbuildup.Name = "pnlLongbuildup";
            this.pnlLongbuildup.Size = new System.Drawing.Size(309, 92);
            this.pnlLongbuildup.TabIndex = 1;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.lblShortcovering, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.pnlShortcovering, 0, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(309, 125);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // lblShortcovering
            // 
            this.lblShortcovering.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblShortcovering.AutoSize = true;
            this.lblShortcovering.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShortcovering.Location = new System.Drawing.Point(3, 4);
            this.lblShortcovering.Name = "lblShortcovering";
            this.lblShortcovering.Size = new System.Drawing.Size(88, 15);
            this.lblShortcovering.TabIndex = 1;
            this.lblShortcovering.Text = "Short Covering";
            // 
            // pnlShortcovering
            // 
            this.pnlShortcovering.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlShortcovering.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlShortcovering.Location = new System.Drawing.Point(0, 23);
            this.pnlShortcovering.Margin = new System.Windows.Forms.Padding(0);
            this.pnlShortcovering.Name = "pnlShortcovering";
            this.pnlShortcovering.Size = new System.Drawing.Size(309, 102);
            this.pnlShortcovering.TabIndex = 2;
            // 
            // cSplitContainer3
            // 
            this.cSplitContainer3.AllowDrop = true;
            this.cSplitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cSplitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cSplitContainer3.Location = new System.Drawing.Point(0, 0);
            this.cSplitContainer3.Margin = new System.Windows.Forms.Padding(0);
            this.cSplitContainer3.Name = "cSplitContainer3";
            this.cSplitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // cSplitContainer3.Panel1
            // 
            this.cSplitContainer3.Panel1.Controls.Add(this.tableLayoutPanel3);
            // 
            // cSplitContainer3.Panel2
            // 
            this.cSplitContainer3.Panel2.Controls.Add(this.tableLayoutPanel5);
            this.cSplitContainer3.Size = new System.Drawing.Size(314, 245);
            this.cSplitContainer3.SplitterDistance = 117;
            this.cSplitContainer3.SplitterWidth = 1;
            this.cSplitContainer3.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.lblShortbuildup, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.pnlShortbuildup, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(312, 115);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // lblShortbuildup
            // 
            this.lblShortbuildup.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblShortbuildup.AutoSize = true;
            this.lblShortbuildup.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShortbuildup.Location = new System.Drawing.Point(3, 4);
            this.lblShortbuildup.Name = "lblShortbuildup";
            this.lblShortbuildup.Size = new System.Drawing.Size(86, 15);
            this.lblShortbuildup.TabIndex = 0;
            this.lblShortbuildup.Text = "Short Build Up";
            // 
            // pnlShortbuildup
            // 
            this.pnlShortbuildup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));            
            this.pnlShortbuildup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlShortbuildup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlShortbuildup.Location = new System.Drawing.Point(0, 23);
            this.pnlShortbuildup.Margin = new System.Windows.Forms.Padding(0);
            this.pnlShortbuildup.Name = "pnlShortbuildup";
            this.pnlShortbuildup.Size = new System.Drawing.Size(312, 92);
            this.pnlShortbuildup.TabIndex = 1;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 304F));
            this.tableLayoutPanel5.Controls.Add(this.lblProfitbooking, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.pnlProfitbooking, 0, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(312, 125);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // lblProfitbooking
            // 
            this.lblProfitbooking.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProfitbooking.AutoSize = true;
            this.lblProfitbooking.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProfitbooking.Location = new System.Drawing.Point(3, 4);
            this.lblProfitbooking.Name = "lblProfitbooking";
            this.lblProfitbooking.Size = new System.Drawing.Size(83, 15);
            this.lblProfitbooking.TabIndex = 0;
            this.lblProfitbooking.Text = "Profit Booking";
            // 
            // pnlProfitbooking
            // 
            this.pnlProfitbooking.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProfitbooking.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProfitbooking.Location = new System.Drawing.Point(0, 23);
            this.pnlProfitbooking.Margin = new System.Windows.Forms.Padding(0);
            this.pnlProfitbooking.Name = "pnlProfitbooking";
            this.pnlProfitbooking.Size = new System.Drawing.Size(312, 102);
            this.pnlProfitbooking.TabIndex = 1;
            // 
            // pnlhelp
            // 
            this.pnlhelp.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pnlhelp.Location = new System.Drawing.Point(599, 0);
            this.pnlhelp.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.pnlhelp.Name = "pnlhelp";
            this.pnlhelp.Size = new System.Drawing.Size(24, 22);
            this.pnlhelp.TabIndex = 11;
            // 
            // UCActionInFutures
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UCActionInFutures";
            this.Size = new System.Drawing.Size(632, 320);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.tabCtrlMain.ResumeLayout(false);
            this.cSplitContainer1.Panel1.ResumeLayout(false);
            this.cSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer1)).EndInit();
            this.cSplitContainer1.ResumeLayout(false);
            this.cSplitContainer2.Panel1.ResumeLayout(false);
            this.cSplitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer2)).EndInit();
            this.cSplitContainer2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.cSplitContainer3.Panel1.ResumeLayout(false);
            this.cSplitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cSplitContainer3)).EndInit();
            this.cSplitContainer3.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CTableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox cboExchange;
        private System.Windows.Forms.ComboBox cboIndex;
        private CSplitContainer cSplitContainer1;
        private CSplitContainer cSplitContainer2;
        private CSplitContainer cSplitContainer3;
        private CTableLayoutPanel tableLayoutPanel2;
        private CTableLayoutPanel tableLayoutPanel4;
        private CTableLayoutPanel tableLayoutPanel3;
        private CTableLayoutPanel tableLayoutPanel5;
        private CLabel lblLongbuildup;
        private CPanel pnlLongbuildup;
        private CLabel lblShortcovering;
        private CPanel pnlShortcovering;
        private CLabel lblShortbuildup;
        private CPanel pnlShortbuildup;
        private CLabel lblProfitbooking;
        private CPanel pnlProfitbooking;
        private CPanel pnlhelp;
        private CLabel lblNoteOI;
        private CLabel lblNote;
        private CPanel pnlBottom;
        private CLabel lblBasedOn;
        private System.Windows.Forms.TabControl tabCtrlMain;
        private System.Windows.Forms.TabPage tabPagePcls;
        private System.Windows.Forms.TabPage tabPageOpen;
    }
}
