namespace Prog.Alertmanager
{
    partial class FrmAlertManager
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAlertManager));
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripSetAlert = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripReactivate = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripPurge = new System.Windows.Forms.ToolStripButton();
            this.panelBody = new Core.CPanel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.setAlertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.editAlertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAlertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reactivateAlertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.purgeAlertsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripexcel = new System.Windows.Forms.ToolStripButton();
            this.toolStripMain.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMain
            // 
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSetAlert,
            this.toolStripSeparator4,
            this.toolStripEdit,
            this.toolStripDelete,
            this.toolStripReactivate,
            this.toolStripSeparator1,
            this.toolStripPurge,
            this.toolStripexcel});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(461, 25);
            this.toolStripMain.TabIndex = 0;
            this.toolStripMain.Paint += new System.Windows.Forms.PaintEventHandler(this.toolStripMain_Paint);
            // 
            // toolStripSetAlert
            // 
            this.toolStripSetAlert.AutoSize = false;
            this.toolStripSetAlert.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSetAlert.Image")));
            this.toolStripSetAlert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSetAlert.Name = "toolStripSetAlert";
            this.toolStripSetAlert.Size = new System.Drawing.Size(69, 22);
            this.toolStripSetAlert.Text = "Set Alert";
            this.toolStripSetAlert.Click += new System.EventHandler(this.toolStripSetAlert_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripEdit
            // 
            this.toolStripEdit.Image = ((System.Drawing.Image)(resources.GetObject("toolStripEdit.Image")));
            this.toolStripEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripEdit.Name = "toolStripEdit";
            this.toolStripEdit.Size = new System.Drawing.Size(45, 22);
            this.toolStripEdit.Text = "Edit";
            this.toolStripEdit.Click += new System.EventHandler(this.toolStripEdit_Click);
            // 
            // toolStripDelete
            // 
            this.toolStripDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDelete.Image")));
            this.toolStripDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDelete.Name = "toolStripDelete";
            this.toolStripDelete.Size = new System.Drawing.Size(58, 22);
            this.toolStripDelete.Text = "Delete";
            this.toolStripDelete.Click += new System.EventHandler(this.toolStripDelete_Click);
            // 
            // toolStripReactivate
            // 
            this.toolStripReactivate.Image = ((System.Drawing.Image)(resources.GetObject("toolStripReactivate.Image")));
            this.toolStripReactivate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripReactivate.Name = "toolStripReactivate";
            this.toolStripReactivate.Size = new System.Drawing.Size(79, 22);
            this.toolStripReactivate.Text = "Reactivate";
            this.toolStripReactivate.Visible = false;
            this.toolStripReactivate.Click += new System.EventHandler(this.toolStripReactivate_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripPurge
            // 
            this.toolStripPurge.Image = ((System.Drawing.Image)(resources.GetObject("toolStripPurge.Image")));
            this.toolStripPurge.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripPurge.Name = "toolStripPurge";
            this.toolStripPurge.Size = new System.Drawing.Size(55, 22);
            this.toolStripPurge.Text = "Purge";
            this.toolStripPurge.Click += new System.EventHandler(this.toolStripPurge_Click);
            // 
            // panelBody
            // 
            this.panelBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBody.Location = new System.Drawing.Point(0, 25);
            this.panelBody.Name = "panelBody";
            this.panelBody.Size = new System.Drawing.Size(461, 125);
            this.panelBody.TabIndex = 1;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setAlertToolStripMenuItem,
            this.toolStripSeparator2,
            this.editAlertToolStripMenuItem,
            this.deleteAlertToolStripMenuItem,
            this.reactivateAlertToolStripMenuItem,
            this.toolStripSeparator3,
            this.purgeAlertsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(164, 126);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // setAlertToolStripMenuItem
            // 
            this.setAlertToolStripMenuItem.Name = "setAlertToolStripMenuItem";
            this.setAlertToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.setAlertToolStripMenuItem.Text = "Set Alert";
            this.setAlertToolStripMenuItem.Click += new System.EventHandler(this.toolStripSetAlert_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(160, 6);
            // 
            // editAlertToolStripMenuItem
            // 
            this.editAlertToolStripMenuItem.Name = "editAlertToolStripMenuItem";
            this.editAlertToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.editAlertToolStripMenuItem.Text = "Edit Alert";
            this.editAlertToolStripMenuItem.Click += new System.EventHandler(this.toolStripEdit_Click);
            // 
            // deleteAlertToolStripMenuItem
            // 
            this.deleteAlertToolStripMenuItem.Name = "deleteAlertToolStripMenuItem";
            this.deleteAlertToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.deleteAlertToolStripMenuItem.Text = "Delete Alert";
            this.deleteAlertToolStripMenuItem.Click += new System.EventHandler(this.toolStripDelete_Click);
            // 
            // reactivateAlertToolStripMenuItem
            // 
            this.reactivateAlertToolStripMenuItem.Name = "reactivateAlertToolStripMenuItem";
            this.reactivateAlertToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.reactivateAlertToolStripMenuItem.Text = "Reactivate Alert";
            this.reactivateAlertToolStripMenuItem.Click += new System.EventHandler(this.toolStripReactivate_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(160, 6);
            // 
            // purgeAlertsToolStripMenuItem
            // 
            this.purgeAlertsToolStripMenuItem.Name = "purgeAlertsToolStripMenuItem";
            this.purgeAlertsToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.purgeAlertsToolStripMenuItem.Text = "Purge Alerts";
            this.purgeAlertsToolStripMenuItem.Click += new System.EventHandler(this.toolStripPurge_Click);
            // 
            // toolStripexcel
            // 
            this.toolStripexcel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripexcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripexcel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripexcel.Image")));
            this.toolStripexcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripexcel.Name = "toolStripexcel";
            this.toolStripexcel.Size = new System.Drawing.Size(23, 22);
            this.toolStripexcel.Text = "Excel";
            this.toolStripexcel.Click += new System.EventHandler(this.toolStripexcel_Click);
            // 
            // FrmAlertManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelBody);
            this.Controls.Add(this.toolStripMain);
            this.Name = "FrmAlertManager";
            this.Size = new System.Drawing.Size(461, 150);
            this.Enter += new System.EventHandler(this.FrmAlertManager_Enter);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Windows.Forms.ToolStripButton toolStripSetAlert;
        public System.Windows.Forms.ToolStripButton toolStripEdit;
        public System.Windows.Forms.ToolStripButton toolStripDelete;
        public System.Windows.Forms.ToolStripButton toolStripReactivate;
        public System.Windows.Forms.ToolStripButton toolStripPurge;
        public System.Windows.Forms.ToolStripButton toolStripexcel;
        private Core.CPanel panelBody;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        public System.Windows.Forms.ToolStripMenuItem setAlertToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        public System.Windows.Forms.ToolStripMenuItem editAlertToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem deleteAlertToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem reactivateAlertToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        public System.Windows.Forms.ToolStripMenuItem purgeAlertsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    }
}
