/*
 * Lists the custom workspaces from WorkSpaceManager once, when the window is built. Delete asks
 * for confirmation and then asks the manager to delete the selected name; the entry leaves the
 * list only if that succeeds.
 */
using System;
using System.Windows.Forms;
using Core;
using Prog.WorkSpaces;

namespace Prog
{
    /// <summary>
    /// The Workspace menu's Delete window: the user's custom workspaces, the one shown marked as
    /// current; Delete removes the selected one's file and menu item. One is open at a time.
    /// </summary>
    public class FrmDeleteWorkspace : WSForm
    {
        private CTableLayoutPanel tableLayoutPanel1;
        private ListBox lstWs;
        private Button btnDelete;
        private Button btnCancel;

        public FrmDeleteWorkspace()
        {
            InitializeComponent();
            // The list is not reloaded later, so a workspace saved while this window is open does
            // not appear until it is reopened.
            lstWs.Items.AddRange(WorkSpaceManager.GetCustomWorkSpaceList());
        }

        /// <summary>
        /// Answers true for any args.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            var name = lstWs.SelectedItem as string;
            // With nothing selected, Delete does nothing.
            if (name == null) return;
            // Any answer but Yes leaves both the file and the list as they are.
            if (ConfirmBox.Show("Delete this workspace?\r\nName: " + name, ConfirmBox.Buttons.YesNo, ConfirmBox.Icons.Question) != DialogResult.Yes)
                return;
            // The current workspace is listed under its marked name, which no file has: the
            // manager refuses it, since the shown layout is written back to its file when it goes.
            if (WorkSpaceManager.DeleteCustomWorkSpace(name))
                lstWs.Items.Remove(name);
            else
                ConfirmBox.Show("The workspace shown can't be deleted", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.lstWs = new System.Windows.Forms.ListBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.Controls.Add(this.lstWs, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnDelete, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.SetRowSpan(this.lstWs, 3);
            // 
            // lstWs
            // 
            this.lstWs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstWs.Name = "lstWs";
            // 
            // btnDelete
            // 
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(63, 23);
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmDeleteWorkspace
            // 
            this.ClientSize = new System.Drawing.Size(284, 167);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDeleteWorkspace";
            this.Text = Strings.Strings.Get("DELETEWORKSPACE");
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
