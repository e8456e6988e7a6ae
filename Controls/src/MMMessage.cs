/*
 * Lists dated messages in a two-column virtual table and shows the selected row's full text in a
 * read-only box beneath it. The table stores no cell data: PaintCell reads each value from the
 * Message list by row index. Process runs on load, replaces that list with
 * MoneyMomentum.GetMessage() and sets the row count.
 */
using System;
using System.Windows.Forms;
using Core;
using Core.Table;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Http;
using System.Windows.Forms.DataVisualization.Charting;
using Newtonsoft.Json;
using System.Diagnostics;
using Data;
using Symbols;


namespace Controls
{
    public class MMMessage : UserControl
    {
        Table tbl;
        TableManager tm;
        List<MoneyMomentumData> Message;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtMsgDetail;
        private Core.CPanel pnlMsg;
        TableColumn[] col = new TableColumn[]
        {
            new TableColumn("DATE", 100, 0,true,false),
            new TableColumn("MESSAGE", 250, 1,true,false),
        };

        public MMMessage()
        {
            // InitializeComponent must run first because CreateTable adds the grid to pnlMsg.
            // Message starts as an empty list so early paints find zero rows.
            InitializeComponent();
            Message = new List<MoneyMomentumData>();
            CreateTable();
        }

        void CreateTable()
        {
            tm = TableManagers.Get();
            tbl = new Table(tm, col);
            tbl.PaintCell += tbl_PaintCell;
            tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            pnlMsg.Controls.Add(tbl.Grid);
        }

        void tbl_RowSelectionChanged(int rowIndex)
        {
            // This guards against rows outside the list. For example, with three messages (indexes
            // 0 to 2) a selection index of 3 is ignored.
            if (Message == null || Message.Count <= 0 ||
                        rowIndex < 0 || rowIndex >= Message.Count)
                return;
            txtMsgDetail.Text = Message[rowIndex].msg;
        }

        void tbl_PaintCell(PaintCellArgs e)
        {
            if (Message == null || Message.Count <= 0 ||
                e.Row < 0 || e.Row >= Message.Count)
                return;
            string val = "";
            // These IDs match the column names in col; any other ID gets an empty string.
            if (e.ID == "DATE")
                val = Message[e.Row].msgDat;
            else if (e.ID == "MESSAGE")
                val = Message[e.Row].msg;
            e.CellValue = val;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Process();
        }

        private void Process()
        {
            try
            {
                Message = MoneyMomentum.GetMessage();
                // A null result leaves Message null and RowCount unchanged, and the handler guards
                // then skip every row. Exceptions are logged, not rethrown.
                if (Message == null) return;
                tbl.RowCount = Message.Count;
                tbl.InvalidateTable();
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "Money Momentum Message");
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

        private void InitializeComponent()
        {
            this.txtMsgDetail = new System.Windows.Forms.TextBox();
            this.pnlMsg = new Core.CPanel();
            this.SuspendLayout();
            // 
            // txtMsgDetail
            // 
            this.txtMsgDetail.BackColor = System.Drawing.SystemColors.Control;
            this.txtMsgDetail.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtMsgDetail.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMsgDetail.Location = new System.Drawing.Point(0, 178);
            this.txtMsgDetail.Margin = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.txtMsgDetail.ForeColor = System.Drawing.Color.Blue;
            this.txtMsgDetail.Multiline = true;
            this.txtMsgDetail.Name = "txtMsgDetail";
            this.txtMsgDetail.ReadOnly = true;
            this.txtMsgDetail.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMsgDetail.Size = new System.Drawing.Size(803, 44);
            this.txtMsgDetail.TabIndex = 0;
            // 
            // pnlMsg
            // 
            this.pnlMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMsg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlMsg.Location = new System.Drawing.Point(0, 0);
            this.pnlMsg.Margin = new System.Windows.Forms.Padding(2);
            this.pnlMsg.Name = "pnlMsg";
            this.pnlMsg.Size = new System.Drawing.Size(803, 178);
            this.pnlMsg.TabIndex = 1;
            // 
            // MMMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMsg);
            this.Controls.Add(this.txtMsgDetail);
            this.Name = "MMMessage";
            this.Size = new System.Drawing.Size(803, 222);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
