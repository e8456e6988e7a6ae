/*
 * Shows a modal dialog where the user ticks rows (symbols or sectors) and table columns, and
 * returns the chosen row values and column indexes through out parameters. The static Show builds
 * the form, fills both lists with PopulateSymbols and PopulateColumns, runs it modally, and after
 * OK turns the checked list positions into results. PopulateSymbols and Show share the static
 * symIndex array, so the two calls must not overlap across dialogs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AppLogs;
using Core;
using Core.Res;
using Data;
using Core.Table;
using Strings;

namespace Controls
{
    public class ItemsChooser : Form
    {
        /// <summary>
        /// Maps each position in chkSymbols to the value returned for that row. Show resets it,
        /// PopulateSymbols fills it, and Show reads it after the dialog closes.
        /// </summary>
        static int[] symIndex;
        private IContainer components;
        private CFlowLayoutPanel flpnlBottom;
        private Button btnCancel;
        private Button btnOK;
        private CTableLayoutPanel tblpnlMain;
        private CheckedListBox chkSymbols;
        private CheckedListBox chkColumns;
        private CCheckBox chkColumnsAll;
        private CCheckBox chkSymbolsAll;
        private CLabel lblColumns;
        private CLabel lblSymbols;
        private CLabel lblInfo;
        private CFlowLayoutPanel flFormat;
        private CRadioButton rdoOpenFormat;
        private CRadioButton rdoExcelFormat;
        private CLabel lblExelFormat;

        //------------------------------------------------------------------------------
        public ItemsChooser()
        {
            InitializeComponent();
            InitText();
        }

        void InitText()
        {
            this.Icon = Core.Res.Images.AppIcon;

            this.lblSymbols.Text = Strings.Strings.Get("SYMBOLS");
            this.chkSymbolsAll.Text = Strings.Strings.Get("SELECTALLSYMBOLS");
            this.lblColumns.Text = Strings.Strings.Get("COLUMNS");
            this.chkColumnsAll.Text = Strings.Strings.Get("SELECTALLCOLUMNS");
            this.btnOK.Text = Strings.Strings.Get("OK");
            this.btnCancel.Text = Strings.Strings.Get("CANCEL");
        }

        /// <summary>
        /// Both arrays are null when the dialog is cancelled or when either list has nothing
        /// checked. For example, with symIndex {7,3,9} and symbols 0 and 2 checked, sRows is {7,9}.
        /// </summary>
        public static void Show(string title, RowVector rowVector, Core.Table.Table tbl,bool isSector, out int[] sRows, out int[] sCols, out bool isMsExcel)
        {
            int[] colArr = null;
            int[] rowArr = null;
            symIndex = null;
            ItemsChooser ic = new ItemsChooser();
            
            ic.Text = Strings.Strings.Get(title);

            // The title is both a string key and a mode switch. Titles starting with "COPY" hide
            // the info label and lock the format choice.
            if (title.StartsWith("COPY"))
            {
                ic.lblInfo.Visible = false;
                ic.flFormat.Enabled = false;
            }
            
            PopulateSymbols(rowVector, ic, isSector);
            PopulateColumns(tbl, ic, isSector);
            
            if (ic.ShowDialog() == DialogResult.OK)
            {
                int rLen = ic.chkSymbols.CheckedIndices.Count;
                int cLen = ic.chkColumns.CheckedIndices.Count;
                if (rLen > 0 && cLen > 0)
                {
                    rowArr = new int[rLen];
                    for (int i = 0; i < rLen; i++)
                    {
                        rowArr[i] = symIndex[ic.chkSymbols.CheckedIndices[i]];
                    }

                    colArr = new int[cLen];
                    for (int j = 0; j < cLen; j++)
                    {
                        colArr[j] = ic.chkColumns.CheckedIndices[j];
                    }
                }
            }
            sRows = rowArr;
            sCols = colArr;
            // This is read even after Cancel. The designer checks the Excel option by default, so
            // it is true unless the user changed it.
            isMsExcel = ic.rdoExcelFormat.Checked;
        }
        /// <summary>
        /// Same dialog, but the chosen format is dropped.
        /// </summary>
        public static void Show(string title, RowVector rowVector, Core.Table.Table tbl, bool isSector, out int[] sRows, out int[] sCols)
        {
            bool isMsExcel;
            Show(title, rowVector, tbl, isSector, out sRows, out sCols, out isMsExcel);
        }

        /// <summary>
        /// Each list position j equals table column index j, so Show can return checked indices
        /// unchanged as column indexes. Any exception is logged and the list keeps whatever was
        /// added.
        /// </summary>
        static void PopulateColumns(Core.Table.Table tbl, ItemsChooser ic, bool isSector)
        {
            try
            {
                for (int j = 0; j < tbl.ColumnsList.Length; j++)
                {
                    // The label comes from a string lookup on the column ID and is trimmed, so an
                    // ID with no text gives an empty label.
                    string colName = Strings.Strings.Get(tbl.ColumnsList[j].ID).Trim();
                    if (isSector)
                    {
                        if (colName == "Exchange" || colName == "XCH")
                        {
                            colName = colName + " (Not displayed in XL)";
                        }
                    }
                    if (colName.Trim() == "Flag")
                    { 
                        colName =colName + " (Not displayed in XL)";
                    }
                    // A blank label is replaced so the row is still readable.
                    if (colName.Trim() == "")
                    {
                        colName = "Tick (Not displayed in XL)";
                    }
                    ic.chkColumns.Items.Add(colName);
                    if (tbl.ColumnsList[j].Visible)
                    {
                        // Checking by j works because the list starts empty and each Add appends
                        // at position j. Visible columns start checked.
                        ic.chkColumns.SetItemChecked(j, true);
                    }
                }
            }
            catch (Exception e)
            {
                Logs.Write(e);
            }
        }
        /// <summary>
        /// Adds one checked item per row vector entry and records its value in symIndex at the same
        /// position. If a row fails, the exception is logged and the loop stops, so later entries
        /// are missing.
        /// </summary>
        static void PopulateSymbols(RowVector rowVector, ItemsChooser ic, bool isSector)
        {
            try
            {
                symIndex = new int[rowVector.Count];
                for (int j = 0; j < rowVector.Count; j++)
                {
                    int i = rowVector.Token(j);
                    if (isSector)
                    {
                        string sectName = Index.Name(i);
                        // In sector mode the stored value is the index position rather than the
                        // raw token. Otherwise the token itself is stored.
                        i = Index.IndexPosition(i);
                        ic.chkSymbols.Items.Add(sectName, true);
                    }
                    else
                    {
                        ic.chkSymbols.Items.Add(Symbol.Value(i, "Name"), true);
                    }
                    symIndex[j] = i;
                }
            }
            catch (Exception e)
            {
                Logs.Write(e);
            }
        }

        /// <summary>
        /// Unticking "select all" clears every item, including ones the user ticked by hand.
        /// </summary>
        private void chkSymbolsAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSymbolsAll.Checked)
            {
                for (int i = 0; i < chkSymbols.Items.Count; i++)
                {
                    chkSymbols.SetItemChecked(i, true);
                }
            }
            else
            {
                for (int i = 0; i < chkSymbols.Items.Count; i++)
                {
                    chkSymbols.SetItemChecked(i, false);
                }
            }
        }

        /// <summary>
        /// Same behavior as the symbols toggle, applied to the column list.
        /// </summary>
        private void chkColumnsAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkColumnsAll.Checked)
            {
                for (int i = 0; i < chkColumns.Items.Count; i++)
                {
                    chkColumns.SetItemChecked(i, true);
                }
            }
            else
            {
                for (int i = 0; i < chkColumns.Items.Count; i++)
                {
                    chkColumns.SetItemChecked(i, false);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// btnOK and btnCancel carry DialogResult values, so clicking them closes the form and
        /// gives ShowDialog the result that Show tests.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flpnlBottom = new Core.CFlowLayoutPanel(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblInfo = new Core.CLabel();
            this.tblpnlMain = new Core.CTableLayoutPanel(this.components);
            this.chkSymbols = new System.Windows.Forms.CheckedListBox();
            this.chkColumns = new System.Windows.Forms.CheckedListBox();
            this.lblColumns = new Core.CLabel();
            this.lblSymbols = new Core.CLabel();
            this.chkSymbolsAll = new Core.CCheckBox();
            this.chkColumnsAll = new Core.CCheckBox();
            this.flFormat = new Core.CFlowLayoutPanel(this.components);
            this.rdoOpenFormat = new Core.CRadioButton();
            this.rdoExcelFormat = new Core.CRadioButton();
            this.lblExelFormat = new Core.CLabel();
            this.flpnlBottom.SuspendLayout();
            this.tblpnlMain.SuspendLayout();
            this.flFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpnlBottom
            // 
            this.flpnlBottom.Controls.Add(this.btnCancel);
            this.flpnlBottom.Controls.Add(this.btnOK);
            this.flpnlBottom.Controls.Add(this.lblInfo);
            this.flpnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpnlBottom.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpnlBottom.Font = new System.Drawing.Font("Arial", 8.25F);
            this.flpnlBottom.Location = new System.Drawing.Point(0, 425);
            this.flpnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.flpnlBottom.Name = "flpnlBottom";
            this.flpnlBottom.Size = new System.Drawing.Size(570, 34);
            this.flpnlBottom.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(480, 4);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 26);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(387, 4);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 26);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // lblInfo
            // 
            this.lblInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblInfo.AutoSize = true;
            this.lblInfo.ForeColor = System.Drawing.Color.Black;
            this.lblInfo.Location = new System.Drawing.Point(48, 10);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(3, 0, 146, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(190, 14);
            this.lblInfo.TabIndex = 2;
            this.lblInfo.Text = "*Make selection and paste it into excel";
            // 
            // tblpnlMain
            // 
            this.tblpnlMain.ColumnCount = 2;
            this.tblpnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 56.48535F));
            this.tblpnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43.51465F));
            this.tblpnlMain.Controls.Add(this.chkSymbols, 0, 2);
            this.tblpnlMain.Controls.Add(this.chkColumns, 1, 2);
            this.tblpnlMain.Controls.Add(this.lblColumns, 1, 1);
            this.tblpnlMain.Controls.Add(this.lblSymbols, 0, 1);
            this.tblpnlMain.Controls.Add(this.chkSymbolsAll, 0, 3);
            this.tblpnlMain.Controls.Add(this.chkColumnsAll, 1, 3);
            this.tblpnlMain.Controls.Add(this.flFormat, 0, 0);
            this.tblpnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblpnlMain.Location = new System.Drawing.Point(0, 0);
            this.tblpnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblpnlMain.Name = "tblpnlMain";
            this.tblpnlMain.RowCount = 4;
            this.tblpnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tblpnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tblpnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblpnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tblpnlMain.Size = new System.Drawing.Size(570, 425);
            this.tblpnlMain.TabIndex = 2;
            // 
            // chkSymbols
            // 
            this.chkSymbols.BackColor = System.Drawing.SystemColors.Control;
            this.chkSymbols.CheckOnClick = true;
            this.chkSymbols.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSymbols.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSymbols.FormattingEnabled = true;
            this.chkSymbols.Location = new System.Drawing.Point(3, 61);
            this.chkSymbols.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.chkSymbols.Name = "chkSymbols";
            this.chkSymbols.Size = new System.Drawing.Size(315, 338);
            this.chkSymbols.TabIndex = 0;
            this.chkSymbols.ThreeDCheckBoxes = true;
            // 
            // chkColumns
            // 
            this.chkColumns.BackColor = System.Drawing.SystemColors.Control;
            this.chkColumns.CheckOnClick = true;
            this.chkColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkColumns.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkColumns.FormattingEnabled = true;
            this.chkColumns.Location = new System.Drawing.Point(324, 61);
            this.chkColumns.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.chkColumns.Name = "chkColumns";
            this.chkColumns.Size = new System.Drawing.Size(243, 338);
            this.chkColumns.TabIndex = 1;
            this.chkColumns.ThreeDCheckBoxes = true;
            // 
            // lblColumns
            // 
            this.lblColumns.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblColumns.AutoSize = true;
            this.lblColumns.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblColumns.ForeColor = System.Drawing.Color.Black;
            this.lblColumns.Location = new System.Drawing.Point(324, 42);
            this.lblColumns.Name = "lblColumns";
            this.lblColumns.Size = new System.Drawing.Size(55, 13);
            this.lblColumns.TabIndex = 4;
            this.lblColumns.Text = "Columns";
            // 
            // lblSymbols
            // 
            this.lblSymbols.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSymbols.AutoSize = true;
            this.lblSymbols.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSymbols.ForeColor = System.Drawing.Color.Black;
            this.lblSymbols.Location = new System.Drawing.Point(3, 42);
            this.lblSymbols.Name = "lblSymbols";
            this.lblSymbols.Size = new System.Drawing.Size(55, 13);
            this.lblSymbols.TabIndex = 5;
            this.lblSymbols.Text = "Symbols";
            // 
            // chkSymbolsAll
            // 
            this.chkSymbolsAll.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkSymbolsAll.AutoSize = true;
            this.chkSymbolsAll.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSymbolsAll.ForeColor = System.Drawing.Color.Black;
            this.chkSymbolsAll.Location = new System.Drawing.Point(3, 403);
            this.chkSymbolsAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkSymbolsAll.Name = "chkSymbolsAll";
            this.chkSymbolsAll.Size = new System.Drawing.Size(109, 17);
            this.chkSymbolsAll.TabIndex = 3;
            this.chkSymbolsAll.Text = "Select all symbols";
            this.chkSymbolsAll.UseVisualStyleBackColor = true;
            this.chkSymbolsAll.CheckedChanged += new System.EventHandler(this.chkSymbolsAll_CheckedChanged);
            // 
            // chkColumnsAll
            // 
            this.chkColumnsAll.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkColumnsAll.AutoSize = true;
            this.chkColumnsAll.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkColumnsAll.ForeColor = System.Drawing.Color.Black;
            this.chkColumnsAll.Location = new System.Drawing.Point(324, 403);
            this.chkColumnsAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkColumnsAll.Name = "chkColumnsAll";
            this.chkColumnsAll.Size = new System.Drawing.Size(109, 17);
            this.chkColumnsAll.TabIndex = 2;
            this.chkColumnsAll.Text = "Select all columns";
            this.chkColumnsAll.UseVisualStyleBackColor = true;
            this.chkColumnsAll.CheckedChanged += new System.EventHandler(this.chkColumnsAll_CheckedChanged);
            // 
            // flFormat
            // 
            this.flFormat.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tblpnlMain.SetColumnSpan(this.flFormat, 2);
            this.flFormat.Controls.Add(this.rdoOpenFormat);
            this.flFormat.Controls.Add(this.rdoExcelFormat);
            this.flFormat.Controls.Add(this.lblExelFormat);
            this.flFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flFormat.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flFormat.Font = new System.Drawing.Font("Arial", 8.25F);
            this.flFormat.Location = new System.Drawing.Point(3, 3);
            this.flFormat.Name = "flFormat";
            this.flFormat.Size = new System.Drawing.Size(564, 30);
            this.flFormat.TabIndex = 6;
            // 
            // rdoOpenFormat
            // 
            this.rdoOpenFormat.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdoOpenFormat.AutoSize = true;
            this.rdoOpenFormat.ForeColor = System.Drawing.Color.Black;
            this.rdoOpenFormat.Location = new System.Drawing.Point(356, 3);
            this.rdoOpenFormat.Margin = new System.Windows.Forms.Padding(3, 3, 100, 3);
            this.rdoOpenFormat.Name = "rdoOpenFormat";
            this.rdoOpenFormat.Size = new System.Drawing.Size(108, 18);
            this.rdoOpenFormat.TabIndex = 0;
            this.rdoOpenFormat.Text = "Open Office Calc";
            this.rdoOpenFormat.UseVisualStyleBackColor = true;
            this.rdoOpenFormat.Visible = false;
            // 
            // rdoExcelFormat
            // 
            this.rdoExcelFormat.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.rdoExcelFormat.AutoSize = true;
            this.rdoExcelFormat.Checked = true;
            this.rdoExcelFormat.ForeColor = System.Drawing.Color.Black;
            this.rdoExcelFormat.Location = new System.Drawing.Point(251, 3);
            this.rdoExcelFormat.Name = "rdoExcelFormat";
            this.rdoExcelFormat.Size = new System.Drawing.Size(99, 18);
            this.rdoExcelFormat.TabIndex = 0;
            this.rdoExcelFormat.TabStop = true;
            this.rdoExcelFormat.Text = "Microsoft Excel";
            this.rdoExcelFormat.UseVisualStyleBackColor = true;
            // 
            // lblExelFormat
            // 
            this.lblExelFormat.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblExelFormat.AutoSize = true;
            this.lblExelFormat.ForeColor = System.Drawing.Color.Black;
            this.lblExelFormat.Location = new System.Drawing.Point(161, 5);
            this.lblExelFormat.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.lblExelFormat.Name = "lblExelFormat";
            this.lblExelFormat.Size = new System.Drawing.Size(77, 14);
            this.lblExelFormat.TabIndex = 1;
            this.lblExelFormat.Text = "Format to Link:";
            // 
            // ItemsChooser
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(570, 459);
            this.Controls.Add(this.tblpnlMain);
            this.Controls.Add(this.flpnlBottom);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ItemsChooser";
            this.RightToLeftLayout = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ItemsChooser";
            this.flpnlBottom.ResumeLayout(false);
            this.flpnlBottom.PerformLayout();
            this.tblpnlMain.ResumeLayout(false);
            this.tblpnlMain.PerformLayout();
            this.flFormat.ResumeLayout(false);
            this.flFormat.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
