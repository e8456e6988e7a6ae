/*
 * Modal dialog that lets the user choose which table columns are visible. Show sets localized
 * captions, fills the checked list in array order through PopulateList, and on OK rewrites each
 * column's Visible flag from the checked rows.
 */
using System.Drawing;
using System.Windows.Forms;
using Core;
using Strings;
namespace Core.Table
{
    public class AddRemoveColumn : Form
    {
        private TableLayoutPanel tableLayoutPanel1;
        private CheckedListBox chkColumns;
        private Button btnOK;
        private Button btnCancel;

        public AddRemoveColumn()
        {
            InitializeComponent();
        }

        public static TableColumn[] Show(TableColumn[] cols)
        {
            AddRemoveColumn cc = new AddRemoveColumn();
            cc.Text = Strings.Strings.Get("ADDREMOVECOLUMNS");
            cc.Icon = Res.Images.AppIcon;
            cc.RightToLeft = Strings.Strings.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            cc.btnOK.Text = Strings.Strings.Get("OK");
            cc.btnCancel.Text = Strings.Strings.Get("CANCEL");
            PopulateList(cc, cols);
            // On Cancel or close the flags stay as they were; either way the same array is
            // returned, changed in place.
            if (cc.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                for (int i = 0; i < cols.Length; i++)
                {
                    // Hiding every column first means any row left unchecked ends hidden.
                    cols[i].Visible = false;
                }

                for (int i = 0; i < cc.chkColumns.CheckedIndices.Count; i++)
                {
                    int index = cc.chkColumns.CheckedIndices[i];
                    // A checked index equals the array index because PopulateList adds exactly one
                    // item per column, in order.
                    cols[index].Visible = true;
                }
            }
            return cols;
        }

        static void PopulateList(AddRemoveColumn cc, TableColumn[] cols)
        {
            for (int i = 0; i < cols.Length; i++)
            {
                string c = Strings.Strings.Get(cols[i].ID);
                // This column gets a fixed "<>" label instead of a localized one.
                if (cols[i].ID == "SYMBOL_TICK")
                    c = "<>";

                cc.chkColumns.Items.Add(c, cols[i].Visible);
            }
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.chkColumns = new CheckedListBox();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 189F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.chkColumns, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90.14085F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 9.859155F));
            this.tableLayoutPanel1.Size = new Size(270, 355);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // chkColumns
            // 
            this.chkColumns.CheckOnClick = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chkColumns, 2);
            this.chkColumns.Dock = DockStyle.Fill;
            this.chkColumns.FormattingEnabled = true;
            this.chkColumns.Location = new Point(0, 0);
            this.chkColumns.Margin = new Padding(0);
            this.chkColumns.Name = "chkColumns";
            this.chkColumns.Size = new Size(270, 319);
            this.chkColumns.TabIndex = 0;
            this.chkColumns.ThreeDCheckBoxes = true;
            this.chkColumns.UseCompatibleTextRendering = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.None;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new Point(192, 326);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Right;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new Point(111, 326);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // AddRemoveColumn
            // 
            this.ClientSize = new Size(270, 355);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddRemoveColumn";
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
