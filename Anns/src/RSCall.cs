/*
 * Shows the research calls held by Announcements in a table, newest first, and puts the selected
 * call's message in a read-only text box below it. The table keeps no rows of its own. Its row
 * count comes from Announcements.ResCount, and each painted cell reads RSData directly, so row r
 * maps to index count - r - 1. The polling thread raises ResearchCall after every non-empty
 * research response. The handler for that event moves the refresh onto the UI thread, and it is
 * registered in the constructor and removed when the window handle is destroyed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Anns;
using AppLogs;

namespace Anns
{
    /// <summary>
    /// Lists research calls newest first, and shows the selected message in the text box below.
    /// </summary>
    public class RSCall : Core.WndFrame
    {
        /// <summary>
        /// Indexed by category value minus one, so category 1 shows "R" and category 2 shows "G".
        /// </summary>
        private readonly string[]                cat = { @"R", @"G" };
        private readonly Core.Table.Table        tbl;
        private readonly Core.Table.TableColumn[] col = new[]
        {
            new Core.Table.TableColumn("Cat",          35, 0, true, false),
            new Core.Table.TableColumn("DATETIME",    150, 1, true, false),
            new Core.Table.TableColumn("MESSAGE",     250, 2, true, false) 
        };

        private readonly Core.Table.TableManager tm;
        /// <summary>
        /// Set anew for every painted cell, so it only ever holds the entry for the cell being
        /// drawn.
        /// </summary>
        private RCallStrut                       rsCall;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel                 tableLayoutPanel1;
        private TextBox                          txtMsg;

        public RSCall()
        {
            InitializeComponent();

            tm                            = Core.Table.TableManagers.Get(GetType().Name);
            tbl                           = new Core.Table.Table(tm, col);
            tbl.ItemsFont                 = new System.Drawing.Font(@"Arial", 8.5f);
            tbl.PaintCell                += tbl_PaintCell;
            tbl.RowSelectionChanged      += tbl_RowSelectionChanged;
            tbl.AllowRowSelect            = true;

            AddTableControl(tbl.Grid);

            CaptionText                   = @"General Messages";

            // Removed in OnHandleDestroyed, so the handler only lives as long as the window
            // handle.
            Core.EventManager.Add("ResearchCall", ResearchCalls);

        }

        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0) return;
            var rcts = Announcements.ResCount;
            // Row 0 is the newest entry. With 5 calls, row 0 reads RSData[4] and row 4 reads
            // RSData[0].
            var res  =Announcements.RSData[rcts - rowIndex - 1];
            txtMsg.Text = res.Message;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            Core.EventManager.Remove("ResearchCall", ResearchCalls);
            base.OnHandleDestroyed(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            UpdateResearch();

            // Counts a use of the RESEARCHCALL feature each time the window loads.
            AppLogs.Logs.WriteFeatureCount("RESEARCHCALL");
        }

        private void ResearchCalls(object obj)
        {
            // ResearchCall is raised on the polling thread, so the update has to be moved to the
            // UI thread.
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the polling thread waits until the table has been
                // refreshed.
                Invoke(new MethodInvoker(() => UpdateResearch()));
                return;
            }

            UpdateResearch();
        }

        private void UpdateResearch()
        { 
            var rcts     = Announcements.ResCount;
            // Setting the count and invalidating makes the table repaint through tbl_PaintCell,
            // which reads the live list each time.
            tbl.RowCount = rcts;
            tbl.InvalidateTable();

            // After every refresh the newest message is shown, whatever row was selected before.
            if (tbl.RowCount > 0) tbl_RowSelectionChanged(0);
        }

        private void tbl_PaintCell(Core.Table.PaintCellArgs e)
        {
            var   cellText    = "";

            // On an empty list the cell value is left unset.
            if (Announcements.RSData == null || Announcements.RSData.Count == 0) return;

            var  rcts    = Announcements.RSData.Count;
                 rsCall     = Announcements.RSData[rcts - e.Row - 1];
           
            if (e.ID == "Cat")
            {
                if (string.IsNullOrEmpty(rsCall.Category)) return;

                var i = Int32.Parse(rsCall.Category);

                if (i == 1) cellText = cat[i - 1];
                else cellText = cat[i - 1];
            }
            else if (e.ID == "DATETIME")
            {
                var st = rsCall.UDate;
                // Characters 0–3 are treated as the year, 4–5 as the month and the rest as the
                // day, giving "DD-MM-YYYY". Shorter values are shown unchanged.
                if (st.Length > 7)
                {
                    // For example, "12345678" gives yy "1234", mm "56" and dd "78", which is shown
                    // as "78-56-1234".
                    var yy = st.Substring(0, 4);
                    var mm = st.Substring(4, 2);
                    var dd = st.Substring(6);

                    st = dd + "-" + mm + "-" + yy;
                }

                // Time is appended exactly as received, after a single space.
                cellText = st + " " + rsCall.UTime;
            }
            else if (e.ID == "MESSAGE")
            {
                int.TryParse(rsCall.IMlevl, out var j);
                // A level that can't be parsed counts as 0 and is drawn red. Levels other than 0,
                // 1 and 9 keep the default colour.
                if (j == 0) e.TextColor = System.Drawing.Color.FromArgb(238, 0, 0);
                else if (j ==1) e.TextColor  = System.Drawing.Color.FromArgb(128, 0, 128);
                else if (j ==9) e.TextColor  = System.Drawing.Color.Blue;
                cellText          = rsCall.Message;
                e.TextRegular= true;
            }
            
            e.CellValue = cellText;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts the toolbar in a 28-pixel strip at the top with the table area below it. A 44-pixel
        /// read-only message box is docked to the bottom inside a one-cell layout panel.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            txtMsg            = new TextBox();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();

            ToolBarContainer.Size       = new Size(401, 28);

            TableContainer.Font         = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            TableContainer.Location     = new Point(0, 28);
            TableContainer.Margin       = new Padding(0);
            TableContainer.Size         = new Size(401, 119);

            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(txtMsg, 0, 0);
            tableLayoutPanel1.Dock      = DockStyle.Bottom;
            tableLayoutPanel1.Font      = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tableLayoutPanel1.Location  = new Point(0, 147);
            tableLayoutPanel1.Margin    = new Padding(0);
            tableLayoutPanel1.Name      = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount  = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Size      = new Size(401, 44);
            tableLayoutPanel1.TabIndex  = 0;

            txtMsg.BackColor            = SystemColors.Control;
            txtMsg.Dock                 = DockStyle.Fill;
            txtMsg.Font                 = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtMsg.ForeColor            = Color.Blue;
            txtMsg.Location             = new Point(0, 0);
            txtMsg.Margin               = new Padding(0);
            txtMsg.Multiline            = true;
            txtMsg.Name                 = "txtMsg";
            txtMsg.ReadOnly             = true;
            txtMsg.ScrollBars           = ScrollBars.Both;
            txtMsg.Size                 = new Size(401, 44);
            txtMsg.TabIndex             = 0;

            AutoScaleDimensions         = new SizeF(6F, 13F);
            AutoScaleMode               = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name                        = "RSCall";
            Size                        = new Size(401, 191);
            Controls.SetChildIndex(tableLayoutPanel1, 0);
            Controls.SetChildIndex(ToolBarContainer, 0);
            Controls.SetChildIndex(TableContainer, 0);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
