/*
 * Hosts a grid of portfolio alerts with a toolbar and a row context menu for setting, editing,
 * deleting and purging them. The grid stores no alert data itself: its row count is synced to the
 * static PFAlertManagement.Alerts list, and tbl_PaintCell reads each cell's text from that list by
 * row index whenever the table asks for it. Static alert events, selection changes, loading and
 * each confirmed edit, delete or purge all call one resync method that resets the row count and
 * repaints. Changes made here go straight to the shared list and are followed by SaveAlerts.
 * Dispose detaches the static event handlers that the constructor attaches.
 */
#region NAMESPACES

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Core.Table;
using AppLogs;
using Core;

#endregion

namespace Controls
{
    /// <summary>
    /// Portfolio alert manager control
    /// </summary>
    public class PFAlertManager : UserControl
    {
        #region  Constructor

        #region Public

        /// <summary>
        /// Default constructor
        /// </summary>
        public PFAlertManager()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            // The table is built from this manager and the column set in tblcol, and it owns the
            // grid control that is placed in the body panel below.
            tblMgr = TableManagers.Get();
            // tblcol is a field initializer, so it is already built when the constructor body
            // runs.
            tbl = new Core.Table.Table(tblMgr, tblcol);
            tbl.Grid.Dock = DockStyle.Fill;
            // Right-clicking a row opens contextMenuStrip1, whose Opening handler enables or
            // disables items based on the selection at that moment.
            tbl.ContextMenuStripRow = contextMenuStrip1;
            tbl.FillLastColumn = false;

            // panelBody is docked to fill the space under the toolbar, so the grid takes up the
            // whole body of the control.
            panelBody.Controls.Add(tbl.Grid);

            // PaintCell works like a virtual grid: the table asks for each cell's value on demand,
            // so edits to the shared alert list show up on the next repaint without copying data
            // into the table.
            tbl.PaintCell += new Core.Table.Table.OnPaintCell(tbl_PaintCell);
            tbl.RowSelectionChanged += new Core.Table.Table.OnRowSelectionChanged(tbl_RowSelectionChanged);

            // Both raising and modifying an alert refresh the grid through the same handler.
            PFAlertManagement.OnAlertsRaised += new PFAlertManagement.AlertRaisedHandler(PFAlertManagement_OnAlertsRaised);
            // Static events hold a reference to this instance, so both subscriptions must be
            // removed again in Dispose.
            PFAlertManagement.AlertModified += new PFAlertManagement.AlertRaisedHandler(PFAlertManagement_OnAlertsRaised);
        }

        private void PFAlertManagement_OnAlertsRaised()
        {
            // Row count is taken from the live alert list and the table is repainted. Every
            // refresh path in this control goes through here.
            tbl.RowCount = PFAlertManagement.Alerts.Count;
            // Repainting makes PaintCell run again for visible cells, which picks up changed
            // values even when the row count stays the same.
            tbl.InvalidateTable();
        }

        /// <summary>
        /// A selection change also resyncs the row count with the alert list.
        /// </summary>
        void tbl_RowSelectionChanged(int rowIndex)
        {
            PFAlertManagement_OnAlertsRaised();
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event for other subscribers before the resource images
            // and texts are applied.
            base.OnLoad(e);

            // Images and texts are reloaded from the shared resources here, replacing the designer
            // defaults.
            toolStripSetAlert.Image = Images.Images.Get("SETALERT");
            toolStripEdit.Image = Images.Images.Get("EDITALERT");
            toolStripDelete.Image = Images.Images.Get("DELETEALERT");
            toolStripPurge.Image = Images.Images.Get("PURGEALERT");

            setAlertToolStripMenuItem.Image = Images.Images.Get("SETALERT");
            editAlertToolStripMenuItem.Image = Images.Images.Get("EDITALERT");
            deleteAlertToolStripMenuItem.Image = Images.Images.Get("DELETEALERT");
            purgeAlertsToolStripMenuItem.Image = Images.Images.Get("PURGEALERT");

            // Each button and its matching context menu item use the same key, so both always show
            // the same label and image.
            toolStripSetAlert.Text = Strings.Strings.Get("SETALERT");
            toolStripEdit.Text = Strings.Strings.Get("EDITALERT");
            toolStripDelete.Text = Strings.Strings.Get("DELETEALERT");
            toolStripPurge.Text = Strings.Strings.Get("PURGEALERT");

            setAlertToolStripMenuItem.Text = Strings.Strings.Get("SETALERT"); ;
            editAlertToolStripMenuItem.Text = Strings.Strings.Get("EDITALERT");
            deleteAlertToolStripMenuItem.Text = Strings.Strings.Get("DELETEALERT");
            purgeAlertsToolStripMenuItem.Text = Strings.Strings.Get("PURGEALERT");

            // Initial sync so alerts loaded before the control was shown appear at once.
            PFAlertManagement_OnAlertsRaised();
        }

        /// <summary>
        /// On Paint Cell event
        /// </summary>
        /// <param name="e"></param>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            // Exceptions from any single cell are logged and swallowed so one bad alert or unknown
            // token does not stop the rest of the grid from painting.
            try
            {
                // e.Row indexes straight into PFAlertManagement.Alerts, so RowCount must already
                // match Alerts.Count when a paint arrives.
                switch (e.ID)
                {
                    case "PORTFOLIO":
                        e.CellValue = PFAlertManagement.Alerts[e.Row].PortfolioName;
                        break;
                    // Name, Series and MarketName are all looked up from the alert's Token, so
                    // these three columns always describe the same instrument.
                    case "SYMBOL_LDESC":
                        e.CellValue = Symbols.Symbols.Name(PFAlertManagement.Alerts[e.Row].Token);
                        break;
                    case "Series":
                        e.CellValue = Symbols.Symbols.Series(PFAlertManagement.Alerts[e.Row].Token);
                        break;
                    case "Exchange":
                        e.CellValue = Symbols.Symbols.MarketName(PFAlertManagement.Alerts[e.Row].Token);
                        break;
                    case "TYPE":
                        // Each of the four gain and loss types maps to a string key with the same
                        // name as the enum member.
                        switch (PFAlertManagement.Alerts[e.Row].Type)
                        {
                            case AlertType.GAINVAL:
                                e.CellValue = Strings.Strings.Get("GAINVAL");
                                break;
                            case AlertType.GAINPERVAL:
                                e.CellValue = Strings.Strings.Get("GAINPERVAL");
                                break;
                            case AlertType.LOSSVAL:
                                e.CellValue = Strings.Strings.Get("LOSSVAL");
                                break;
                            case AlertType.LOSSPERVAL:
                                e.CellValue = Strings.Strings.Get("LOSSPERVAL");
                                break;
                            default:
                                // Types without a localized string fall back to the enum name.
                                e.CellValue = PFAlertManagement.Alerts[e.Row].Type.ToString();
                                break;
                        }
                        break;
                    case "CRITERIA":
                        // Only GreaterThan has a localized label; every other criterion shows its
                        // enum name.
                        if (PFAlertManagement.Alerts[e.Row].Criteria == AlertCriteria.GREATERTHAN)
                            e.CellValue = Strings.Strings.Get("GREATERTHAN");
                        else
                            e.CellValue = PFAlertManagement.Alerts[e.Row].Criteria.ToString();
                        break;
                    case "VALUE":
                        // Two decimals with group separators, e.g. 1234.5 shows as "1,234.50"
                        // under an English culture.
                        e.CellValue = PFAlertManagement.Alerts[e.Row].Value.ToString("N2");
                        break;
                    case "SETDATE":
                        // Shows the abbreviated month name, a two-digit day and 24-hour time, with
                        // no year.
                        e.CellValue = PFAlertManagement.Alerts[e.Row].SetDate.ToString("MMM dd, HH:mm:ss");
                        break;
                    case "TRIGDATE":
                        // Trigger date and value stay blank until the alert has been displayed as
                        // triggered.
                        if (PFAlertManagement.Alerts[e.Row].HasDisplayed)
                            e.CellValue = PFAlertManagement.Alerts[e.Row].LastTriggeredDate.ToString("MMM dd, HH:mm:ss");
                        break;
                    case "TRIGVAL":
                        if (PFAlertManagement.Alerts[e.Row].HasDisplayed)
                            e.CellValue = PFAlertManagement.Alerts[e.Row].LastTriggeredValue.ToString("N2");
                        break;
                    case "STATUS":
                        if (PFAlertManagement.Alerts[e.Row].HasDisplayed)
                            e.CellValue = Strings.Strings.Get("TRIGGERED");
                        else
                            e.CellValue = Strings.Strings.Get("ACTIVE");
                        break;
                }
            }
            catch (Exception ex)
            {
                // After an exception the cell keeps whatever value the table gave it, and painting
                // continues with the next cell.
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Refreshes the alert list when this control gains focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmAlertManager_Enter(object sender, EventArgs e)
        {
            PFAlertManagement_OnAlertsRaised();
        }
        #endregion

        #endregion

        /// <summary>
        /// The toolbar Set Alert opens an empty dialog. Unlike EditAlert, its result is not checked
        /// here, and no refresh or save follows in this method.
        /// </summary>
        private void toolStripSetAlert_Click(object sender, EventArgs e)
        {
            AddAlert();
        }

        private void setAlertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context menu "Set Alert" item goes through EditAlert with isedit false and the
            // selected alert, so it does nothing when no row is selected.
            EditAlert(false);
        }

        /// <summary>
        /// The dialog is kept in pfa and shown modally, so this call returns only after the dialog
        /// closes.
        /// </summary>
        private void AddAlert()
        {
            pfa = new FrmPFAlert();
            pfa.ShowDialog();
        }

        private void toolStripEdit_Click(object sender, EventArgs e)
        {
            EditAlert(true);
        }

        private void editAlertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditAlert(true);
        }

        /// <summary>
        /// isedit is passed unchanged to FrmPFAlert along with the alert in the selected row.
        /// Toolbar and menu Edit both pass true.
        /// </summary>
        private void EditAlert(bool isedit)
        {
            // Toolbar clicks are not gated by the context menu, so the selection is checked again
            // here.
            if (tbl.Grid.SelectedRows.Count == 0) return;

            // SelectedRowIndex is used directly as an index into Alerts. This depends on grid row
            // n always being Alerts[n], which holds because PaintCell fills rows in list order.
            pfa = new FrmPFAlert(PFAlertManagement.Alerts[tbl.SelectedRowIndex], isedit);
            // The grid is refreshed and the list saved only when the dialog returns OK; a cancel
            // leaves both untouched.
            if (pfa.ShowDialog() == DialogResult.OK)
            {
                PFAlertManagement_OnAlertsRaised();
                // The save comes after the resync, so the grid shows the change even if saving
                // fails later.
                PFAlertManagement.SaveAlerts();
            }
        }

        private void toolStripDelete_Click(object sender, EventArgs e)
        {
            DeleteAlert();
        }

        private void deleteAlertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteAlert();
        }

        private void DeleteAlert()
        {
            // With no selected row, the method returns before asking for confirmation.
            if (tbl.Grid.SelectedRows.Count == 0) return;

            string _Message = Strings.Strings.Get("MSG_DELALERT");

            // Button1 is Yes and is the default, so pressing Enter in the prompt confirms the
            // delete.
            if (MessageBox.Show(_Message, Strings.Strings.Get("ALERT"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Remove first, then resync RowCount, so the grid never paints a row index past
                // the end of the shortened list.
                PFAlertManagement.removeAlerts(PFAlertManagement.Alerts[tbl.SelectedRowIndex]);
                PFAlertManagement_OnAlertsRaised();
                PFAlertManagement.SaveAlerts();
            }
        }

        private void toolStripPurge_Click(object sender, EventArgs e)
        {
            PurgeAlert();
        }

        private void purgeAlertsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PurgeAlert();
        }

        /// <summary>
        /// Removes every alert whose HasDisplayed flag is set, which is the same flag that makes
        /// STATUS show as triggered.
        /// </summary>
        private void PurgeAlert()
        {
            // With no alerts the confirmation prompt is not shown at all.
            if (PFAlertManagement.Alerts.Count == 0) return;

            string _Message = Strings.Strings.Get("MSG_PURGEALERT");

            if (MessageBox.Show(_Message, Strings.Strings.Get("ALERT"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Purge removes only triggered alerts; active ones are kept.
                for (int i = 0; i < PFAlertManagement.Alerts.Count; i++)
                {
                    // Example: for [A triggered, B triggered, C active], i=0 removes A, giving [B,
                    // C], and i goes back to 0. B is then removed, giving [C], and i goes back to
                    // 0 again. C is kept, i becomes 1, and the loop ends because Count is read
                    // again on each pass.
                    if (PFAlertManagement.Alerts[i].HasDisplayed)
                    {
                        PFAlertManagement.removeAlerts(PFAlertManagement.Alerts[i]);
                        // Step back after the removal because the next alert has shifted into index
                        // i; without this, two triggered alerts in a row would leave the second
                        // one behind.
                        i--;
                    }
                }

                // The resync and save run once after all removals, not once per removed alert.
                PFAlertManagement_OnAlertsRaised();
                PFAlertManagement.SaveAlerts();
            }
        }

        /// <summary>
        /// Custom toolbar background drawn on every paint of toolStripMain.
        /// </summary>
        private void toolStripMain_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics _GraphicsPath = e.Graphics;
            // The rectangle comes from the sender, so the gradient covers the whole client area of
            // whichever control raised the paint.
            System.Drawing.Rectangle _Rectangle = ((Control)sender).ClientRectangle;
            // Vertical gradient between the two theme colors over the whole toolbar client area.
            System.Drawing.Drawing2D.LinearGradientBrush _LineGradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(_Rectangle,
                Core.Table.Themes.Color1, Core.Table.Themes.Color2, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

            // The gradient fill covers the full client rectangle.
            _GraphicsPath.FillRectangle(_LineGradientBrush, _Rectangle);
        }

        /// <summary>
        /// Runs each time the menu is about to open, so the enabled states always match the current
        /// grid selection rather than an earlier one.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Edit and delete need a selected row; set and purge stay enabled regardless.
            if (tbl.Grid.SelectedRows.Count > 0)
            {
                editAlertToolStripMenuItem.Enabled = true;
                deleteAlertToolStripMenuItem.Enabled = true;
            }
            else
            {
                editAlertToolStripMenuItem.Enabled = false;
                deleteAlertToolStripMenuItem.Enabled = false;
            }
        }

        #region private Fields

        /// <summary>
        /// Created in the constructor and used by every handler. Its Grid is the only child control
        /// added to panelBody by code.
        /// </summary>
        private Core.Table.Table tbl;
        /// <summary>
        /// Obtained from TableManagers.Get() and passed to the Table constructor.
        /// </summary>
        private Core.Table.TableManager tblMgr;
        /// <summary>
        /// Column IDs must match the case labels in tbl_PaintCell exactly, including "Series" and
        /// "Exchange" in mixed case; an unmatched ID leaves its cell empty.
        /// </summary>
        private TableColumn[] tblcol = new TableColumn[]{
            new TableColumn("PORTFOLIO", 90, 0, true, false)
            ,new TableColumn("SYMBOL_LDESC", 120, 1, true, false)
            ,new TableColumn("Series", 15, 2, true, false)
            ,new TableColumn("Exchange",15, 3, true, false)
            ,new TableColumn("TYPE", 100, 4, true, false)
            ,new TableColumn("CRITERIA", 90, 5, true, false)
            ,new TableColumn("VALUE", 85, 6, true)
            ,new TableColumn("SETDATE", 120, 7, true, false)
            ,new TableColumn("TRIGDATE", 120, 8, true, false)
            ,new TableColumn("TRIGVAL", 100, 9, true)
            ,new TableColumn("STATUS", 90, 10, true, false)
        };

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private ToolStrip toolStripMain;
        public ToolStripButton toolStripSetAlert;
        private ToolStripSeparator toolStripSeparator4;
        public ToolStripButton toolStripEdit;
        public ToolStripButton toolStripDelete;
        public ToolStripButton toolStripReactivate;
        private ToolStripSeparator toolStripSeparator1;
        public ToolStripButton toolStripPurge;
        private Core.CPanel panelBody;
        private ContextMenuStrip contextMenuStrip1;
        public ToolStripMenuItem setAlertToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        public ToolStripMenuItem editAlertToolStripMenuItem;
        public ToolStripMenuItem deleteAlertToolStripMenuItem;
        public ToolStripMenuItem reactivateAlertToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        public ToolStripMenuItem purgeAlertsToolStripMenuItem;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Removing the static event handlers stops the shared alert events from calling into a
            // disposed control and from keeping it reachable.
            if (disposing)
            {
                PFAlertManagement.OnAlertsRaised -= new PFAlertManagement.AlertRaisedHandler(PFAlertManagement_OnAlertsRaised);
                PFAlertManagement.AlertModified -= new PFAlertManagement.AlertRaisedHandler(PFAlertManagement_OnAlertsRaised);
            }
            // components holds the designer-created context menu and is disposed only on the
            // managed-dispose path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Images and texts set here come from this control's resource file. OnLoad then replaces
        /// them with those from the shared Images and Strings lookups.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PFAlertManager));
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
            this.toolStripMain.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMain
            // 
            this.toolStripMain.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripMain.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSetAlert,
            this.toolStripSeparator4,
            this.toolStripEdit,
            this.toolStripDelete,
            this.toolStripReactivate,
            this.toolStripSeparator1,
            this.toolStripPurge});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(616, 25);
            this.toolStripMain.TabIndex = 1;
            // 
            // toolStripSetAlert
            // 
            this.toolStripSetAlert.AutoSize = false;
            this.toolStripSetAlert.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSetAlert.Image")));
            this.toolStripSetAlert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSetAlert.Margin = new System.Windows.Forms.Padding(0);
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
            this.toolStripEdit.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripEdit.Name = "toolStripEdit";
            this.toolStripEdit.Size = new System.Drawing.Size(48, 25);
            this.toolStripEdit.Text = "Edit";
            this.toolStripEdit.Click += new System.EventHandler(this.toolStripEdit_Click);
            // 
            // toolStripDelete
            // 
            this.toolStripDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDelete.Image")));
            this.toolStripDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDelete.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripDelete.Name = "toolStripDelete";
            this.toolStripDelete.Size = new System.Drawing.Size(63, 25);
            this.toolStripDelete.Text = "Delete";
            this.toolStripDelete.Click += new System.EventHandler(this.toolStripDelete_Click);
            // 
            // toolStripReactivate
            // 
            this.toolStripReactivate.Image = ((System.Drawing.Image)(resources.GetObject("toolStripReactivate.Image")));
            this.toolStripReactivate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripReactivate.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripReactivate.Name = "toolStripReactivate";
            this.toolStripReactivate.Size = new System.Drawing.Size(84, 25);
            this.toolStripReactivate.Text = "Reactivate";
            this.toolStripReactivate.Visible = false;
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
            this.toolStripPurge.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripPurge.Name = "toolStripPurge";
            this.toolStripPurge.Size = new System.Drawing.Size(60, 25);
            this.toolStripPurge.Text = "Purge";
            this.toolStripPurge.Click += new System.EventHandler(this.toolStripPurge_Click);
            // 
            // panelBody
            // 
            this.panelBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBody.Location = new System.Drawing.Point(0, 25);
            this.panelBody.Margin = new System.Windows.Forms.Padding(0);
            this.panelBody.Name = "panelBody";
            this.panelBody.Size = new System.Drawing.Size(616, 291);
            this.panelBody.TabIndex = 2;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setAlertToolStripMenuItem,
            this.toolStripSeparator2,
            this.editAlertToolStripMenuItem,
            this.deleteAlertToolStripMenuItem,
            this.reactivateAlertToolStripMenuItem,
            this.toolStripSeparator3,
            this.purgeAlertsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(159, 148);
            // 
            // setAlertToolStripMenuItem
            // 
            this.setAlertToolStripMenuItem.Name = "setAlertToolStripMenuItem";
            this.setAlertToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.setAlertToolStripMenuItem.Text = "Set Alert";
            this.setAlertToolStripMenuItem.Click += new System.EventHandler(this.setAlertToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(155, 6);
            // 
            // editAlertToolStripMenuItem
            // 
            this.editAlertToolStripMenuItem.Name = "editAlertToolStripMenuItem";
            this.editAlertToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.editAlertToolStripMenuItem.Text = "Edit Alert";
            this.editAlertToolStripMenuItem.Click += new System.EventHandler(this.editAlertToolStripMenuItem_Click);
            // 
            // deleteAlertToolStripMenuItem
            // 
            this.deleteAlertToolStripMenuItem.Name = "deleteAlertToolStripMenuItem";
            this.deleteAlertToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.deleteAlertToolStripMenuItem.Text = "Delete Alert";
            this.deleteAlertToolStripMenuItem.Click += new System.EventHandler(this.deleteAlertToolStripMenuItem_Click);
            // 
            // reactivateAlertToolStripMenuItem
            // 
            this.reactivateAlertToolStripMenuItem.Name = "reactivateAlertToolStripMenuItem";
            this.reactivateAlertToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.reactivateAlertToolStripMenuItem.Text = "Reactivate Alert";
            this.reactivateAlertToolStripMenuItem.Visible = false;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(155, 6);
            // 
            // purgeAlertsToolStripMenuItem
            // 
            this.purgeAlertsToolStripMenuItem.Name = "purgeAlertsToolStripMenuItem";
            this.purgeAlertsToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.purgeAlertsToolStripMenuItem.Text = "Purge Alerts";
            this.purgeAlertsToolStripMenuItem.Click += new System.EventHandler(this.purgeAlertsToolStripMenuItem_Click);
            // 
            // PFAlertManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelBody);
            this.Controls.Add(this.toolStripMain);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PFAlertManager";
            this.Size = new System.Drawing.Size(616, 316);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Holds the most recent alert dialog. AddAlert and EditAlert each replace it with a new
        /// instance.
        /// </summary>
        Controls.FrmPFAlert pfa;
    }
}
