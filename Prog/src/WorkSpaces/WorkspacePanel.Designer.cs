namespace Prog.WorkSpaces
{
    partial class WorkspacePanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ContextMenuStrip ctxWSAddRemove;
        private System.Windows.Forms.ToolStripMenuItem splitVerticalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem splitHorizandalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removePanelToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;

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
            this.ctxWSAddRemove = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.splitVerticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitHorizandalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removePanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ctxWSAddRemove.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctxWSAddRemove
            // 
            this.ctxWSAddRemove.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.splitVerticalToolStripMenuItem,
            this.splitHorizandalToolStripMenuItem,
            this.removePanelToolStripMenuItem,
            this.toolStripSeparator1,
            this.clearToolStripMenuItem});
            this.ctxWSAddRemove.Name = "ctxWSAddRemove";
            this.ctxWSAddRemove.Size = new System.Drawing.Size(197, 98);
            this.ctxWSAddRemove.Opening += new System.ComponentModel.CancelEventHandler(this.ctxWSAddRemove_Opening);
            // 
            // splitVerticalToolStripMenuItem
            // 
            this.splitVerticalToolStripMenuItem.Name = "splitVerticalToolStripMenuItem";
            this.splitVerticalToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.splitVerticalToolStripMenuItem.Text = "Split Panel Vertically";
            this.splitVerticalToolStripMenuItem.ToolTipText = "Divided the current panel with vertical splitter...";
            // 
            // splitHorizandalToolStripMenuItem
            // 
            this.splitHorizandalToolStripMenuItem.Name = "splitHorizandalToolStripMenuItem";
            this.splitHorizandalToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.splitHorizandalToolStripMenuItem.Text = "Split Panel Horizontally";
            this.splitHorizandalToolStripMenuItem.ToolTipText = "Divided the current panel with horizontal splitter...";
            // 
            // removePanelToolStripMenuItem
            // 
            this.removePanelToolStripMenuItem.Name = "removePanelToolStripMenuItem";
            this.removePanelToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.removePanelToolStripMenuItem.Text = "Remove Panel";
            this.removePanelToolStripMenuItem.ToolTipText = "Remove current panel and adjust the others accordingly...";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(193, 6);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.clearToolStripMenuItem.Text = "Clear Panel Content";
            this.clearToolStripMenuItem.ToolTipText = "Clear the panel content...";
            // 
            // WorkspacePanel
            // 
            this.ctxWSAddRemove.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
