/*
 * Edits one table's look in a modal dialog: header and cell fonts, header back colour,
 * row-selection colour, and for each column its visibility, two row colours and position. Show
 * stores the TableManager and opens the dialog; OnLoad then fills the preview labels and the
 * column list from that manager. The pickers, the up and down buttons and Restore Defaults change
 * only those controls, except that the row and selection colour pickers also write TableDefaults
 * at once. On OK, Show copies the labels back to the manager and maps each list item to its column
 * by header text. Show must be used instead of a bare ShowDialog, because OnLoad reads
 * _tableManager.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Core.Res;

namespace Core.Table
{
    public class Customize : Form
    {
        private CFlowLayoutPanel _flowLayoutPanel1;
        private CFlowLayoutPanel _flowLayoutPanel2;
        private CGroupBox _groupBox1;
        private CTableLayoutPanel _tableLayoutPanel1;
        private CTableLayoutPanel _tableLayoutPanel2;
        /// <summary>
        /// _lblHeaderFont and _lblCellFont are captions only; the chosen fonts live on _lblHeader
        /// and _lblCell.
        /// </summary>
        private CLabel _lblHeaderFont;
        private CLabel _lblCellFont;
        private CLabel _lblRow1;
        private CLabel _lblRow2;
        /// <summary>
        /// _lblHeader and _lblCell act as previews whose Font and ForeColor hold the chosen header
        /// and cell styles until Show copies them to the manager.
        /// </summary>
        private CLabel _lblHeader;
        private CLabel _lblCell;
        /// <summary>
        /// Clicking _lblColor1 or _lblColor2 sets the row or alternate row colour of every column
        /// at once, through ColorChooser.
        /// </summary>
        private CLabel _lblColor1;
        private CLabel _lblColor2;
        private Button _btnHeaderFont;
        private Button _btnCellFont;
        private Button _btnOk;
        private Button _btnCancel;
        private Button _btnUp;
        private Button _btnDown;
        private Button _btnRestoreDefaults;
        private CPanel _panel1;
        /// <summary>
        /// One item per visible column. Tag holds the index in ColumnsList, SubItems 1 and 2 hold
        /// the two row colours as back colours, the tick is visibility and the item's position is
        /// the display order.
        /// </summary>
        private ListView _lstColor;
        private ColumnHeader _colRow1;
        private ColumnHeader _colRow2;
        private ColumnHeader _colColumns;
        /// <summary>
        /// Its BackColor is the chosen header background, which Show saves as HeaderBackColor.
        /// </summary>
        private CLabel _lblHeaderBackColor;
        private CLabel _lblHeaderBc;
        private System.ComponentModel.IContainer components;
        private CLabel _lblSelectionColor;
        /// <summary>
        /// Its BackColor is the chosen selection colour, read back by Show.
        /// </summary>
        private CButton _btnSelectRowColor;
        private CGroupBox _groupBox2;
        /// <summary>
        /// The manager being edited. It is null until Show sets it, and OnLoad, SetDefaults and
        /// lstColor_ItemCheck all dereference it.
        /// </summary>
        private TableManager _tableManager;

        public Customize()
        {
            InitializeComponent();
            Icon = Res.Images.AppIcon;
            InitText();
            // The three colour labels share ColorChooser and the two font buttons share
            // FontChooser; each handler tells its sender apart by the control's Name.
            _lstColor.MouseDown += lstColor_MouseDown;
            _btnHeaderFont.Click += FontChooser;
            _btnCellFont.Click += FontChooser;
            _btnSelectRowColor.Click += SelectionColorChooser;
            _lblColor1.Click += ColorChooser;
            _lblColor2.Click += ColorChooser;
            _lblHeaderBackColor.Click += ColorChooser;
            this.getHIcolor();
        }

        /// <summary>
        /// Header labels take the default header colour, but a colour that would vanish on the
        /// theme's background is swapped: white becomes black on theme 1, and black becomes white
        /// on any other.
        /// </summary>
        private void getHIcolor()
        {
            if (Themes.CurrentThemeId() == 1)
            {
                _lblHeaderFont.ForeColor = TableDefaults.HeaderForeColor == Color.White ? Color.Black : TableDefaults.HeaderForeColor;
                _lblHeaderBc.ForeColor = TableDefaults.HeaderForeColor == Color.White ? Color.Black : TableDefaults.HeaderForeColor;
            }
            else
            {
                _lblHeaderFont.ForeColor = TableDefaults.HeaderForeColor == Color.Black ? Color.White : TableDefaults.HeaderForeColor;
                _lblHeaderBc.ForeColor = TableDefaults.HeaderForeColor == Color.Black ? Color.White : TableDefaults.HeaderForeColor;
            }
        }

        private void InitText()
        {
            Text = Strings.Strings.Get("CUSTOMIZE");
            _lstColor.Columns[0].Text = Strings.Strings.Get("COLUMNS");
            _lstColor.Columns[1].Text = Strings.Strings.Get("ROW1COLOR");
            _lstColor.Columns[2].Text = Strings.Strings.Get("ROW2COLOR");
            _lblRow1.Text = Strings.Strings.Get("ROW1COLOR");
            _lblRow2.Text = Strings.Strings.Get("ROW2COLOR");
            _lblHeaderFont.Text = Strings.Strings.Get("HEADERFONT");
            _lblCellFont.Text = Strings.Strings.Get("CELLFONT");
            _lblHeaderBc.Text = Strings.Strings.Get("HEADERBACKCOLOR");
            _lblSelectionColor.Text = Strings.Strings.Get("ROWSELECTIONCOLOR");
            // This TableDefaults colour is only a starting value; OnLoad replaces it with the
            // manager's selection colour.
            _btnSelectRowColor.BackColor = TableDefaults.SelectionBackColor;
            _btnOk.Text = Strings.Strings.Get("OK");
            _btnCancel.Text = Strings.Strings.Get("CANCEL");
            _btnRestoreDefaults.Text = Strings.Strings.Get("Defaults");
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Customize));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Symbol"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.Color.Red, System.Drawing.Color.Firebrick, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)))),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.SystemColors.WindowText, System.Drawing.Color.LightCoral, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "S. Desc"),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.SystemColors.WindowText, System.Drawing.Color.Gray, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)))),
            new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.SystemColors.WindowText, System.Drawing.Color.LightGray, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))))}, -1);
            this._flowLayoutPanel1 = new Core.CFlowLayoutPanel(this.components);
            this._groupBox1 = new CGroupBox();
            this._tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this._lblSelectionColor = new Core.CLabel();
            this._lblHeaderFont = new Core.CLabel();
            this._lblCellFont = new Core.CLabel();
            this._lblHeader = new Core.CLabel();
            this._lblCell = new Core.CLabel();
            this._btnHeaderFont = new System.Windows.Forms.Button();
            this._btnCellFont = new System.Windows.Forms.Button();
            this._btnSelectRowColor = new Core.CButton();
            this._groupBox2 = new CGroupBox();
            this._tableLayoutPanel2 = new Core.CTableLayoutPanel(this.components);
            this._lblRow1 = new Core.CLabel();
            this._lblRow2 = new Core.CLabel();
            this._lblColor1 = new Core.CLabel();
            this._lblColor2 = new Core.CLabel();
            this._lblHeaderBc = new Core.CLabel();
            this._lblHeaderBackColor = new Core.CLabel();
            this._flowLayoutPanel2 = new Core.CFlowLayoutPanel(this.components);
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOk = new System.Windows.Forms.Button();
            this._btnRestoreDefaults = new System.Windows.Forms.Button();
            this._panel1 = new CPanel();
            this._btnUp = new System.Windows.Forms.Button();
            this._btnDown = new System.Windows.Forms.Button();
            this._lstColor = new System.Windows.Forms.ListView();
            this._colColumns = new System.Windows.Forms.ColumnHeader();
            this._colRow1 = new System.Windows.Forms.ColumnHeader();
            this._colRow2 = new System.Windows.Forms.ColumnHeader();
            this._flowLayoutPanel1.SuspendLayout();
            this._groupBox1.SuspendLayout();
            this._tableLayoutPanel1.SuspendLayout();
            this._groupBox2.SuspendLayout();
            this._tableLayoutPanel2.SuspendLayout();
            this._flowLayoutPanel2.SuspendLayout();
            this._panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _flowLayoutPanel1
            // 
            this._flowLayoutPanel1.Controls.Add(this._groupBox1);
            this._flowLayoutPanel1.Controls.Add(this._groupBox2);
            this._flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this._flowLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F);
            this._flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this._flowLayoutPanel1.Name = "_flowLayoutPanel1";
            this._flowLayoutPanel1.Size = new System.Drawing.Size(499, 109);
            this._flowLayoutPanel1.TabIndex = 0;
            // 
            // _groupBox1
            // 
            this._groupBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._groupBox1.Controls.Add(this._tableLayoutPanel1);
            this._groupBox1.Location = new System.Drawing.Point(3, 3);
            this._groupBox1.Name = "_groupBox1";
            this._groupBox1.Size = new System.Drawing.Size(238, 102);
            this._groupBox1.TabIndex = 0;
            this._groupBox1.TabStop = false;
            // 
            // _tableLayoutPanel1
            // 
            this._tableLayoutPanel1.ColumnCount = 3;
            this._tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this._tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this._tableLayoutPanel1.Controls.Add(this._lblSelectionColor, 0, 2);
            this._tableLayoutPanel1.Controls.Add(this._lblHeaderFont, 0, 0);
            this._tableLayoutPanel1.Controls.Add(this._lblCellFont, 0, 1);
            this._tableLayoutPanel1.Controls.Add(this._lblHeader, 1, 0);
            this._tableLayoutPanel1.Controls.Add(this._lblCell, 1, 1);
            this._tableLayoutPanel1.Controls.Add(this._btnHeaderFont, 2, 0);
            this._tableLayoutPanel1.Controls.Add(this._btnCellFont, 2, 1);
            this._tableLayoutPanel1.Controls.Add(this._btnSelectRowColor, 2, 2);
            this._tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel1.Location = new System.Drawing.Point(3, 19);
            this._tableLayoutPanel1.Name = "_tableLayoutPanel1";
            this._tableLayoutPanel1.RowCount = 3;
            this._tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this._tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this._tableLayoutPanel1.Size = new System.Drawing.Size(232, 80);
            this._tableLayoutPanel1.TabIndex = 0;
            // 
            // _lblSelectionColor
            // 
            this._lblSelectionColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblSelectionColor.AutoSize = true;
            this._tableLayoutPanel1.SetColumnSpan(this._lblSelectionColor, 2);
            this._lblSelectionColor.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSelectionColor.Location = new System.Drawing.Point(3, 57);
            this._lblSelectionColor.Name = "_lblSelectionColor";
            this._lblSelectionColor.Size = new System.Drawing.Size(0, 18);
            this._lblSelectionColor.TabIndex = 7;
            // 
            // _lblHeaderFont
            // 
            this._lblHeaderFont.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblHeaderFont.AutoSize = true;
            this._lblHeaderFont.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblHeaderFont.Location = new System.Drawing.Point(3, 4);
            this._lblHeaderFont.Name = "_lblHeaderFont";
            this._lblHeaderFont.Size = new System.Drawing.Size(0, 18);
            this._lblHeaderFont.TabIndex = 0;
            // 
            // _lblCellFont
            // 
            this._lblCellFont.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblCellFont.AutoSize = true;
            this._lblCellFont.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCellFont.Location = new System.Drawing.Point(3, 30);
            this._lblCellFont.Name = "_lblCellFont";
            this._lblCellFont.Size = new System.Drawing.Size(0, 18);
            this._lblCellFont.TabIndex = 2;
            // 
            // _lblHeader
            // 
            this._lblHeader.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._lblHeader.Location = new System.Drawing.Point(96, 1);
            this._lblHeader.Name = "_lblHeader";
            this._lblHeader.Size = new System.Drawing.Size(97, 23);
            this._lblHeader.TabIndex = 3;
            this._lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblCell
            // 
            this._lblCell.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._lblCell.Location = new System.Drawing.Point(96, 27);
            this._lblCell.Name = "_lblCell";
            this._lblCell.Size = new System.Drawing.Size(97, 24);
            this._lblCell.TabIndex = 4;
            this._lblCell.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _btnHeaderFont
            // 
            this._btnHeaderFont.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._btnHeaderFont.AutoSize = true;
            this._btnHeaderFont.Location = new System.Drawing.Point(203, 3);
            this._btnHeaderFont.Name = "_btnHeaderFont";
            this._btnHeaderFont.Size = new System.Drawing.Size(26, 20);
            this._btnHeaderFont.TabIndex = 5;
            this._btnHeaderFont.Text = "...";
            this._btnHeaderFont.UseVisualStyleBackColor = true;
            // 
            // _btnCellFont
            // 
            this._btnCellFont.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._btnCellFont.AutoSize = true;
            this._btnCellFont.Location = new System.Drawing.Point(203, 29);
            this._btnCellFont.Name = "_btnCellFont";
            this._btnCellFont.Size = new System.Drawing.Size(26, 20);
            this._btnCellFont.TabIndex = 6;
            this._btnCellFont.Text = "...";
            this._btnCellFont.UseVisualStyleBackColor = true;
            // 
            // _btnSelectRowColor
            // 
            this._btnSelectRowColor.Location = new System.Drawing.Point(203, 55);
            this._btnSelectRowColor.Name = "_btnSelectRowColor";
            this._btnSelectRowColor.Size = new System.Drawing.Size(26, 22);
            this._btnSelectRowColor.TabIndex = 8;
            this._btnSelectRowColor.UseVisualStyleBackColor = true;
            // 
            // _groupBox2
            // 
            this._groupBox2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._groupBox2.Controls.Add(this._tableLayoutPanel2);
            this._groupBox2.Location = new System.Drawing.Point(247, 4);
            this._groupBox2.Name = "_groupBox2";
            this._groupBox2.Size = new System.Drawing.Size(225, 100);
            this._groupBox2.TabIndex = 1;
            this._groupBox2.TabStop = false;
            // 
            // _tableLayoutPanel2
            // 
            this._tableLayoutPanel2.ColumnCount = 2;
            this._tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this._tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this._tableLayoutPanel2.Controls.Add(this._lblRow1, 0, 1);
            this._tableLayoutPanel2.Controls.Add(this._lblRow2, 0, 2);
            this._tableLayoutPanel2.Controls.Add(this._lblColor1, 1, 1);
            this._tableLayoutPanel2.Controls.Add(this._lblColor2, 1, 2);
            this._tableLayoutPanel2.Controls.Add(this._lblHeaderBc, 0, 0);
            this._tableLayoutPanel2.Controls.Add(this._lblHeaderBackColor, 1, 0);
            this._tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel2.Location = new System.Drawing.Point(3, 19);
            this._tableLayoutPanel2.Name = "_tableLayoutPanel2";
            this._tableLayoutPanel2.RowCount = 3;
            this._tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this._tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this._tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this._tableLayoutPanel2.Size = new System.Drawing.Size(219, 78);
            this._tableLayoutPanel2.TabIndex = 0;
            // 
            // _lblRow1
            // 
            this._lblRow1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblRow1.AutoSize = true;
            this._lblRow1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblRow1.Location = new System.Drawing.Point(3, 30);
            this._lblRow1.Name = "_lblRow1";
            this._lblRow1.Size = new System.Drawing.Size(0, 18);
            this._lblRow1.TabIndex = 0;
            // 
            // _lblRow2
            // 
            this._lblRow2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblRow2.AutoSize = true;
            this._lblRow2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblRow2.Location = new System.Drawing.Point(3, 56);
            this._lblRow2.Name = "_lblRow2";
            this._lblRow2.Size = new System.Drawing.Size(0, 18);
            this._lblRow2.TabIndex = 1;
            // 
            // _lblColor1
            // 
            this._lblColor1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._lblColor1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblColor1.Cursor = System.Windows.Forms.Cursors.Hand;
            this._lblColor1.Location = new System.Drawing.Point(128, 29);
            this._lblColor1.Name = "_lblColor1";
            this._lblColor1.Size = new System.Drawing.Size(83, 19);
            this._lblColor1.TabIndex = 2;
            // 
            // _lblColor2
            // 
            this._lblColor2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._lblColor2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblColor2.Cursor = System.Windows.Forms.Cursors.Hand;
            this._lblColor2.Location = new System.Drawing.Point(128, 55);
            this._lblColor2.Name = "_lblColor2";
            this._lblColor2.Size = new System.Drawing.Size(83, 19);
            this._lblColor2.TabIndex = 3;
            // 
            // _lblHeaderBc
            // 
            this._lblHeaderBc.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblHeaderBc.AutoSize = true;
            this._lblHeaderBc.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblHeaderBc.Location = new System.Drawing.Point(3, 4);
            this._lblHeaderBc.Name = "_lblHeaderBc";
            this._lblHeaderBc.Size = new System.Drawing.Size(0, 18);
            this._lblHeaderBc.TabIndex = 4;
            // 
            // _lblHeaderBackColor
            // 
            this._lblHeaderBackColor.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._lblHeaderBackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblHeaderBackColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this._lblHeaderBackColor.Location = new System.Drawing.Point(128, 3);
            this._lblHeaderBackColor.Name = "_lblHeaderBackColor";
            this._lblHeaderBackColor.Size = new System.Drawing.Size(83, 19);
            this._lblHeaderBackColor.TabIndex = 5;
            // 
            // _flowLayoutPanel2
            // 
            this._flowLayoutPanel2.Controls.Add(this._btnCancel);
            this._flowLayoutPanel2.Controls.Add(this._btnOk);
            this._flowLayoutPanel2.Controls.Add(this._btnRestoreDefaults);
            this._flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this._flowLayoutPanel2.Font = new System.Drawing.Font("Arial", 8.25F);
            this._flowLayoutPanel2.Location = new System.Drawing.Point(0, 433);
            this._flowLayoutPanel2.Name = "_flowLayoutPanel2";
            this._flowLayoutPanel2.Size = new System.Drawing.Size(499, 30);
            this._flowLayoutPanel2.TabIndex = 1;
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnCancel.Location = new System.Drawing.Point(421, 3);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 0;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // _btnOk
            // 
            this._btnOk.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOk.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnOk.Location = new System.Drawing.Point(340, 3);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 23);
            this._btnOk.TabIndex = 1;
            this._btnOk.Text = "OK";
            this._btnOk.UseVisualStyleBackColor = true;
            // 
            // _btnRestoreDefaults
            // 
            this._btnRestoreDefaults.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._btnRestoreDefaults.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnRestoreDefaults.Location = new System.Drawing.Point(227, 3);
            this._btnRestoreDefaults.Name = "_btnRestoreDefaults";
            this._btnRestoreDefaults.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._btnRestoreDefaults.Size = new System.Drawing.Size(107, 23);
            this._btnRestoreDefaults.TabIndex = 3;
            this._btnRestoreDefaults.Text = "Restore Defaults";
            this._btnRestoreDefaults.UseVisualStyleBackColor = true;
            this._btnRestoreDefaults.Click += new System.EventHandler(this.btnRestoreDefaults_Click);
            // 
            // _panel1
            // 
            this._panel1.Controls.Add(this._btnUp);
            this._panel1.Controls.Add(this._btnDown);
            this._panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this._panel1.Location = new System.Drawing.Point(461, 109);
            this._panel1.Name = "_panel1";
            this._panel1.Size = new System.Drawing.Size(38, 324);
            this._panel1.TabIndex = 3;
            // 
            // _btnUp
            // 
            this._btnUp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._btnUp.AutoSize = true;
            this._btnUp.Image = ((System.Drawing.Image)(resources.GetObject("_btnUp.Image")));
            this._btnUp.Location = new System.Drawing.Point(6, 102);
            this._btnUp.Name = "_btnUp";
            this._btnUp.Size = new System.Drawing.Size(23, 23);
            this._btnUp.TabIndex = 2;
            this._btnUp.UseVisualStyleBackColor = false;
            this._btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // _btnDown
            // 
            this._btnDown.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._btnDown.AutoSize = true;
            this._btnDown.Image = ((System.Drawing.Image)(resources.GetObject("_btnDown.Image")));
            this._btnDown.Location = new System.Drawing.Point(6, 131);
            this._btnDown.Name = "_btnDown";
            this._btnDown.Size = new System.Drawing.Size(23, 23);
            this._btnDown.TabIndex = 3;
            this._btnDown.UseVisualStyleBackColor = false;
            this._btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // _lstColor
            // 
            this._lstColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lstColor.CheckBoxes = true;
            this._lstColor.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colColumns,
            this._colRow1,
            this._colRow2});
            this._lstColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lstColor.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._lstColor.HideSelection = false;
            listViewItem1.StateImageIndex = 0;
            listViewItem1.UseItemStyleForSubItems = false;
            listViewItem2.StateImageIndex = 0;
            listViewItem2.UseItemStyleForSubItems = false;
            this._lstColor.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2});
            this._lstColor.Location = new System.Drawing.Point(0, 109);
            this._lstColor.MultiSelect = false;
            this._lstColor.Name = "_lstColor";
            this._lstColor.RightToLeftLayout = true;
            this._lstColor.ShowGroups = false;
            this._lstColor.Size = new System.Drawing.Size(461, 324);
            this._lstColor.TabIndex = 4;
            this._lstColor.TileSize = new System.Drawing.Size(10, 10);
            this._lstColor.UseCompatibleStateImageBehavior = false;
            this._lstColor.View = System.Windows.Forms.View.Details;
            this._lstColor.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstColor_ItemCheck);
            // 
            // _colColumns
            // 
            this._colColumns.Text = "Columns";
            this._colColumns.Width = 150;
            // 
            // _colRow1
            // 
            this._colRow1.Text = "Row 1 Color";
            this._colRow1.Width = 90;
            // 
            // _colRow2
            // 
            this._colRow2.Text = "Row 2 Color";
            this._colRow2.Width = 90;
            // 
            // Customize
            // 
            this.AcceptButton = this._btnOk;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(499, 463);
            this.Controls.Add(this._lstColor);
            this.Controls.Add(this._panel1);
            this.Controls.Add(this._flowLayoutPanel2);
            this.Controls.Add(this._flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Customize";
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this._flowLayoutPanel1.ResumeLayout(false);
            this._groupBox1.ResumeLayout(false);
            this._tableLayoutPanel1.ResumeLayout(false);
            this._tableLayoutPanel1.PerformLayout();
            this._groupBox2.ResumeLayout(false);
            this._tableLayoutPanel2.ResumeLayout(false);
            this._tableLayoutPanel2.PerformLayout();
            this._flowLayoutPanel2.ResumeLayout(false);
            this._panel1.ResumeLayout(false);
            this._panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Shows dialog
        /// </summary>
        public void Show(TableManager tableManager)
        {
            // The manager must be set before ShowDialog, because OnLoad reads it to fill the
            // controls. Cancel, or any result other than OK, leaves the manager untouched.
            _tableManager = tableManager;
            if (ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The labels' current Font and ForeColor are taken as they stand, so the values set by
            // FontChooser, OnLoad or SetDefaults are what the manager receives.
            _tableManager.HeaderFont = _lblHeader.Font;
            _tableManager.ItemsFont = _lblCell.Font;
            _tableManager.HeaderColor = _lblHeader.ForeColor;
            _tableManager.ItemsColor = _lblCell.ForeColor;
            _tableManager.HeaderBackColor = _lblHeaderBackColor.BackColor;
            _tableManager.SelectionBackColor = _btnSelectRowColor.BackColor;
            // Maps each table column back to its list item by matching header text. The tick
            // column is listed as "<>", so the same substitution is needed here or it would never
            // match. A column with no matching item keeps its current settings and its slot in
            // columns stays null.
            int d = _tableManager.ColumnsList.Length;
            TableColumn[] columns = new TableColumn[d];
            for (int i = 0; i < d; i++)
            {
                int ind = -1;
                foreach (ListViewItem item in _lstColor.Items)
                {
                    // Matching works only when the column's HeaderText equals the text OnLoad gave
                    // the item, which is Strings.Get of its ID; if two items share a text, the
                    // first one found wins because of the break.
                    string txt = tableManager.ColumnsList[i].HeaderText;
                    if (tableManager.ColumnsList[i].ID == "SYMBOL_TICK")
                    {
                        txt = "<>";
                    }
                    if (item.Text == txt)
                    {
                        ind = _lstColor.Items.IndexOf(item);
                        break;
                    }
                }
                if (ind < 0)
                {
                    continue;
                }
                ListViewItem lvi = _lstColor.Items[ind];
                // Items with empty text are left alone.
                if (lvi.Text == "")
                {
                    continue;
                }

                columns[i] = _tableManager.ColumnsList[i];
                // DisplayOrder becomes the item's final position in the list, so the up and down
                // buttons decide the saved order. For example, moving the third item up once gives
                // it order 1. Every listed column takes it, so no two share an order.
                _tableManager.ColumnsList[i].DisplayOrder = lvi.Index;
                // Total bid and total ask columns keep their stored visibility and colours unless
                // the user's entitlement is above UserGold; the list changes for them are dropped.
                if ((columns[i].ID != "SYMBOL_TOTBID" && columns[i].ID != "SYMBOL_TOTASK") || LoginManager.Entitlement > FeatureMaster.UserGold)
                {
                    _tableManager.ColumnsList[i].Visible = lvi.Checked;
                    // SubItems[1] and [2] are the cells created with empty text in OnLoad or
                    // SetDefaults, so their BackColor is whatever the cell picker or ColorChooser
                    // last set.
                    _tableManager.ColumnsList[i].RowColor = lvi.SubItems[1].BackColor;
                    _tableManager.ColumnsList[i].AlternateRowColor = lvi.SubItems[2].BackColor;
                    // Gated columns are forced hidden even if checked, matching the list built in
                    // OnLoad.
                    if (columns[i].ID == "CombinedFutOIChg" && !FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOI") || columns[i].ID == "CombinedFutOIChgPer" && !FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOIPER") || columns[i].ID == "PerAvgVol" && !FeatureMaster.AcceptedSilent("PERAVGVOL"))
                    {
                        _tableManager.ColumnsList[i].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the controls from the table manager each time the dialog loads. It relies on Show
        /// having set _tableManager first.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad runs first, so any Load handlers see the designer values before the
            // manager's values are applied.
            base.OnLoad(e);
            _lblHeader.Font = _tableManager.HeaderFont;
            _lblCell.Font = _tableManager.ItemsFont;
            _lblHeader.ForeColor = _tableManager.HeaderColor;
            _lblHeaderBackColor.BackColor = _tableManager.HeaderBackColor;
            _lblCell.ForeColor = _tableManager.ItemsColor;
            _btnSelectRowColor.BackColor = _tableManager.SelectionBackColor;
            // The list is rebuilt in saved DisplayOrder: each item lands in the slot of its
            // column's DisplayOrder, so two columns sharing an order leave only the later one, and
            // an order outside 0..Length-1 throws. Empty slots, from null columns or skipped gated
            // ones, are dropped below.
            _lstColor.Items.Clear();
            TableColumn[] columns = _tableManager.ColumnsList;
            ListViewItem[] items = new ListViewItem[columns.Length];
            for (int i = 0; i < columns.Length; i++)
            {
                if (columns[i] != null)
                {
                    // Tag records i, the ColumnsList index. lstColor_ItemCheck parses it back, so
                    // it must stay the index even after the item moves.
                    ListViewItem lvi = new ListViewItem
                    {
                        UseItemStyleForSubItems = false,
                        Text = columns[i].ID == "SYMBOL_TICK" ? "<>" : Strings.Strings.Get(columns[i].ID),
                        Tag = i
                    };
                    // Columns behind a feature the user has not accepted get no list item, so the
                    // user can neither see nor reorder them. The check runs after Tag and Text are
                    // set, so skipping here leaves that slot null.
                    if (columns[i].ID == "CombinedFutOIChg" && !FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOI") || columns[i].ID == "CombinedFutOIChgPer" && !FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOIPER") || columns[i].ID == "PerAvgVol" && !FeatureMaster.AcceptedSilent("PERAVGVOL"))
                    {
                        continue;
                    }
                    // The colour cells are given empty text on purpose: lstColor_MouseDown opens a
                    // picker only for a sub-item with empty text.
                    lvi.SubItems.Add("", Color.Empty, columns[i].RowColor, null);
                    lvi.SubItems.Add("", Color.Empty, columns[i].AlternateRowColor, null);
                    lvi.Checked = columns[i].Visible;
                    // For example, a column with DisplayOrder 2 goes into items[2], whatever its
                    // index in ColumnsList.
                    items[columns[i].DisplayOrder] = lvi;
                }
            }
            // Null slots are skipped, so positions close up. If only slots 0 and 2 are filled,
            // they become items 0 and 1, and Show then saves DisplayOrder 1 for the second one.
            foreach (ListViewItem lvi in items)
            {
                if (lvi != null)
                {
                    _lstColor.Items.Add(lvi);
                }
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            if (_lstColor.SelectedIndices.Count < 1)
            {
                return;
            }
            // MultiSelect is off, so at most one index is selected and only the first is used.
            int ind = _lstColor.SelectedIndices[0];
            // The first item cannot move up.
            if (ind <= 0)
            {
                return;
            }
            ListViewItem lvi = _lstColor.Items[ind];
            // Removing and reinserting the item swaps it with its neighbour. For example, the item
            // at 3 moves to 2 and the old item at 2 shifts to 3. Show turns these positions into
            // DisplayOrder.
            _lstColor.Items.RemoveAt(ind);
            _lstColor.Items.Insert(ind - 1, lvi);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            if (_lstColor.SelectedIndices.Count < 1)
            {
                return;
            }
            int ind = _lstColor.SelectedIndices[0];
            // The last item cannot move down.
            if (ind >= _lstColor.Items.Count - 1)
            {
                return;
            }
            ListViewItem lvi = _lstColor.Items[ind];
            // The item at ind is removed first, so inserting at ind + 1 places it after the item
            // that had been below it.
            _lstColor.Items.RemoveAt(ind);
            _lstColor.Items.Insert(ind + 1, lvi);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is Cancel, so the dialog ends with Cancel and Show returns
            // without touching the manager.
            Close();
        }

        private void btnRestoreDefaults_Click(object sender, EventArgs e)
        {
            // The Restore Defaults button has DialogResult OK, so after this runs the dialog
            // closes as accepted and Show applies the reset fonts, colours and order.
            SetDefaults();
        }

        /// <summary>
        /// Puts the dialog back to default fonts, colours and columns. Visibility is written
        /// straight onto the TableColumn objects here, not only onto the list, so those changes
        /// stay even if the dialog is then cancelled. The list is rebuilt in ColumnsList order, not
        /// DisplayOrder.
        /// </summary>
        private void SetDefaults()
        {
            _lblHeader.Font = TableDefaults.HeaderFont;
            _lblCell.Font = TableDefaults.ItemsFont;
            _lblHeader.ForeColor = TableDefaults.HeaderForeColor;
            // Header back colour resets to a fixed grey rather than a TableDefaults value.
            _lblHeaderBackColor.BackColor = Color.FromArgb(150, 150, 150);
            _lblCell.ForeColor = TableDefaults.ForeColor;
            // TableDefaults.RowColor and AlternateRowColor are not reset here. The list cells
            // below take their current values, which ColorChooser may already have changed.
            _lblColor1.BackColor = Color.Transparent;
            _lblColor2.BackColor = Color.Transparent;
            _btnSelectRowColor.BackColor = TableDefaults.SelectionBackColor;
            // This sets only the caption label's own background; Show reads the selection colour
            // from _btnSelectRowColor, not from this label.
            _lblSelectionColor.BackColor = Color.FromArgb(253, 191, 130);
            _lstColor.Items.Clear();
            TableColumn[] columns = _tableManager.ColumnsList;
            for (int i = 0; i < columns.Length; i++)
            {
                TableColumn t = columns[i];
                ListViewItem lvi = new ListViewItem {UseItemStyleForSubItems = false};
                if (t.ID == "SYMBOL_TICK")
                {
                    lvi.Text = "<>";
                    t.Visible = true;
                    lvi.SubItems.Add("", Color.Empty, TableDefaults.RowColor, null);
                    lvi.SubItems.Add("", Color.Empty, TableDefaults.AlternateRowColor, null);

                }
                else if (t.ID.IndexOf("BID") > 0)
                {
                    lvi.Text = Strings.Strings.Get(t.ID);
                    t.Visible = true;
                    lvi.SubItems.Add("", Color.Empty, TableDefaults.RowColor, null);
                    lvi.SubItems.Add("", Color.Empty, TableDefaults.AlternateRowColor, null);
                }
                else if (t.ID.IndexOf("ASK") > 0)
                {
                    lvi.Text = Strings.Strings.Get(t.ID);
                    t.Visible = true;
                    lvi.SubItems.Add("", Color.Empty, TableDefaults.RowColor, null);
                    lvi.SubItems.Add("", Color.Empty, TableDefaults.AlternateRowColor, null);
                }
                else if (t.ID.IndexOf("TPRICE") > 0)
                {
                    lvi.Text = Strings.Strings.Get(t.ID);
                    t.Visible = true;
                    lvi.SubItems.Add("", Color.Empty, TableDefaults.RowColor, null);
                    lvi.SubItems.Add("", Color.Empty, TableDefaults.AlternateRowColor, null);
                }

                else
                {
                    lvi.Text = Strings.Strings.Get(t.ID);
                    // Other columns start visible only if their localised header text is one of
                    // these names, so a translated string that differs will leave that column
                    // hidden.
                    if (lvi.Text == "Flag" || lvi.Text == "Ticker" || lvi.Text == "XCH" || lvi.Text == "Qty." || lvi.Text == "Last" || lvi.Text == "Chg" || lvi.Text == "% Chg" || lvi.Text == "Open" || lvi.Text == "P.Close" || lvi.Text == "Low" || lvi.Text == "High" || lvi.Text == "Avg Price" || lvi.Text == "T.Volume" || lvi.Text == "Total Value" || lvi.Text == "OI" || lvi.Text == "No.of contracts" || lvi.Text == "Strike Price" || lvi.Text == "Exp. Date" || lvi.Text == "Index" || lvi.Text == "Index Value" || lvi.Text == "Chg %" || lvi.Text == "Close" || lvi.Text == "OI-Combined Fut" || lvi.Text == "% chg - Combined Fut OI")
                    {
                        t.Visible = true;
                    }
                    else
                    {
                        t.Visible = false;
                    }

                    lvi.SubItems.Add("", Color.Empty, TableDefaults.RowColor, null);
                    lvi.SubItems.Add("", Color.Empty, TableDefaults.AlternateRowColor, null);
                }
                // The list is built in ColumnsList order, so each item's position equals its Tag.
                // For example, column 4 sits at position 4, and on OK Show saves DisplayOrder 4
                // for it.
                lvi.Tag = i;
                lvi.Checked = t.Visible;
                _lstColor.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Only the colour cells, whose text is empty, open a colour picker; a click on the name
        /// cell does nothing here. The chosen colour is stored on the cell, and Show later reads it
        /// as that column's row colour.
        /// </summary>
        private void lstColor_MouseDown(object sender, MouseEventArgs e)
        {
            // HitTest gives a null sub-item when the click lands outside any item. The name cell
            // carries the column text, so the empty-text test leaves only the two colour cells.
            ListViewItem.ListViewSubItem lvsi = _lstColor.HitTest(e.Location).SubItem;
            if (lvsi == null || lvsi.Text != "")
            {
                return;
            }
            // The picker opens on the cell's current colour, so cancelling leaves the cell as it
            // was.
            ColorDialog cd = new ColorDialog { FullOpen = true, Color = lvsi.BackColor };
            if (cd.ShowDialog() == DialogResult.OK)
            {
                lvsi.BackColor = cd.Color;
            }
        }

        private void FontChooser(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }
            // ShowColor lets the dialog return a text colour as well, and that colour becomes the
            // preview label's ForeColor.
            FontDialog fd = new FontDialog { FontMustExist = true, ShowColor = true };
            // The button is told apart by its designer Name, so renaming either control stops its
            // font from loading or saving.
            switch (btn.Name)
            {
                case "_btnHeaderFont":
                    // A button whose Name matches neither case leaves the dialog on its default
                    // font and colour.
                    fd.Font = _lblHeader.Font;
                    fd.Color = _lblHeader.ForeColor;
                    break;
                case "_btnCellFont":
                    fd.Font = _lblCell.Font;
                    fd.Color = _lblCell.ForeColor;
                    break;
            }
            if (fd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            switch (btn.Name)
            {
                case "_btnHeaderFont":
                    _lblHeader.Font = fd.Font;
                    _lblHeader.ForeColor = fd.Color;
                    break;
                case "_btnCellFont":
                    _lblCell.Font = fd.Font;
                    _lblCell.ForeColor = fd.Color;
                    break;
            }
        }

        private void ColorChooser(object sender, EventArgs e)
        {
            Label lbl = sender as Label;
            if (lbl == null)
            {
                return;
            }
            ColorDialog cd = new ColorDialog { FullOpen = true, Color = lbl.BackColor };
            // Row-colour pickers open on the current default rather than on the label's colour. On
            // OK the colour is applied to every column's cell and saved to TableDefaults straight
            // away, so it persists even if the dialog is cancelled.
            switch (lbl.Name)
            {
                case "_lblColor1":
                    cd.Color = TableDefaults.RowColor;
                    break;
                case "_lblColor2":
                    cd.Color = TableDefaults.AlternateRowColor;
                    break;
            }
            if (cd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // For _lblHeaderBackColor neither case matches, so only its own BackColor changes
            // below, and Show saves that as the header back colour.
            switch (lbl.Name)
            {
                case "_lblColor1":
                    for (int i = 0; i < _lstColor.Items.Count; i++)
                    {
                        // Every list item gets the colour, including columns the user has already
                        // recoloured one by one with the cell picker.
                        _lstColor.Items[i].SubItems[1].BackColor = cd.Color;
                    }
                    TableDefaults.RowColor = cd.Color;
                    break;
                case "_lblColor2":
                    for (int i = 0; i < _lstColor.Items.Count; i++)
                    {
                        _lstColor.Items[i].SubItems[2].BackColor = cd.Color;
                    }
                    TableDefaults.AlternateRowColor = cd.Color;
                    break;
            }
            // The label shows the last colour picked; for the two row labels this is only a
            // display, because Show reads the per-column cells.
            lbl.BackColor = cd.Color;
        }

        private void SelectionColorChooser(object sender, EventArgs e)
        {
            // The picker opens on the button's current colour, which OnLoad took from the manager.
            ColorDialog cd = new ColorDialog { FullOpen = true, Color = _btnSelectRowColor.BackColor };
            if (cd.ShowDialog() == DialogResult.OK)
            {
                _btnSelectRowColor.BackColor = cd.Color;
                // The selection colour is also saved to TableDefaults at once. All tables are
                // refreshed even when the picker is cancelled.
                TableDefaults.SelectionBackColor = cd.Color;
            }
            TableManagers.Update();
        }

        private void lstColor_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Users above UserGold may show every column, so no check is made for them.
            if (LoginManager.Entitlement > FeatureMaster.UserGold)
            {
                return;
            }
            // Tag holds the column's index in ColumnsList, set when the list is built, so it stays
            // right however the items are reordered. The check runs before the state changes, so
            // setting NewValue stops the box being ticked at all.
            int ind = Int32.Parse(_lstColor.Items[e.Index].Tag.ToString());
            // The index is read from Tag rather than from e.Index, because e.Index is the item's
            // position in the list and changes as items move.
            string id = _tableManager.ColumnsList[ind].ID;
            string ht = _tableManager.ColumnsList[ind].HeaderText;
            // Only the total bid and total ask columns are blocked; any other column can be ticked
            // or unticked freely at this entitlement.
            if (id == "SYMBOL_TOTBID" || id == "SYMBOL_TOTASK")
            {
                ConfirmBox.Show("You are not entitled to view " + ht + ".\r\nYou may however find them in MBP");
                // NewValue is forced to Unchecked for both a tick and an untick, so the box stays
                // clear, and Show leaves the stored visibility of these columns as it was.
                e.NewValue = CheckState.Unchecked;
            }
        }
    }
}
