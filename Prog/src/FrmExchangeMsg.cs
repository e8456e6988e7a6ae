/*
 * Shows a two-column grid of segment names and their status, read from Symbols.DataExchangeStatus,
 * and refreshes it from a background thread. The constructor builds the table, then starts a
 * thread that every 30 seconds asks DataExchangeStatus to post its status and marshals a row count
 * update and repaint onto the UI thread. The grid's cell painter reads each row's tuple on demand.
 * Window state and bounds are restored from settings on load and saved on closing, where the
 * thread is also aborted.
 */
using AppLogs;
using Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Table;
using System.Windows.Forms;
using System.Threading;

namespace Prog
{
    public class FrmExchangeMsg : Core.WSForm
    {
        readonly private Thread ExchThread;
        const int WM_KEYUP = 0x101;
        private Market _m;
        private Core.Table.Table _tbl;
        private Core.Table.TableManager _tm;
        private IContainer components;
        private Core.CPanel panel1;
        readonly private Dictionary<string, string> _status = new Dictionary<string, string>();
        private bool _proceed = true;
        /// <summary>
        /// These column names are the IDs that tbl_PaintCell switches on, so renaming one leaves
        /// its cells empty.
        /// </summary>
        readonly private Core.Table.TableColumn[] _col = new Core.Table.TableColumn[] 
        {
            new Core.Table.TableColumn("Segment Name", 100, 0, true, false),
            new Core.Table.TableColumn("Status", 80, 1, true, false),
        };

        public FrmExchangeMsg()
        {
            InitializeComponent();
            // InitTable runs before the thread starts, so _tbl exists when TblUpdate first touches
            // it.
            InitTable();
            ExchThread = new Thread(new ThreadStart(proc));
            ExchThread.Name = "ExchStatus Thread";
            // A background thread does not keep the process alive after the last foreground thread
            // ends.
            ExchThread.IsBackground = true;
            ExchThread.Start();
        }
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                switch (m.WParam.ToInt32())
                {
                    case 27: this.Close(); break;
                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        public override bool Accept(object args)
        {
            return true;
        }

        private void proc()
        {
            while (_proceed)
            {
                Symbols.DataExchangeStatus.PostStatus();

                TblUpdate();
                // 30000 ms, so the grid is refreshed about every 30 seconds after each status
                // post.
                System.Threading.Thread.Sleep(30000);
            }
        }

        private void TblUpdate()
        {
            try
            {
                // Only a call from a non-UI thread is handled: Invoke blocks until the UI thread
                // has set the row count and repainted, and a call already on the UI thread does
                // nothing. Any exception on this path is swallowed.
                if (_tbl.Grid.InvokeRequired)
                {
                    this.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                    {
                        _tbl.RowCount = Symbols.DataExchangeStatus.Count();
                        _tbl.InvalidateTable();

                    });
                    return;
                }
            }
            catch { }
        }

        private void InitTable()
        {
            // The table manager is looked up by this form's type name, FrmExchangeMsg.
            _tm = Core.Table.TableManagers.Get(this.GetType().Name);
            _tbl = new Core.Table.Table(_tm, _col);
            panel1.Controls.Add(_tbl.Grid);
            _tbl.PaintCell += new Core.Table.Table.OnPaintCell(tbl_PaintCell);
           // Status is posted once here, so the first row count is set before the thread's first
           // pass.
           Symbols.DataExchangeStatus.PostStatus();
            _tbl.RowCount = Symbols.DataExchangeStatus.Count();
        }

        private void tbl_PaintCell(Core.Table.PaintCellArgs e)
        {
            string val = "";
            // The row index maps directly to an entry of DataExchangeStatus; Item1 is shown as the
            // segment name and Item2 as the status, and an unmatched column ID leaves the cell
            // empty.
            Tuple<string, string> dt = Symbols.DataExchangeStatus.GetData(e.Row);

            switch (e.ID)
            {
                case "Segment Name":
                    val = dt.Item1;
                    break;
                case "Status":
                    val = dt.Item2;
                    break;
               
            }
            e.CellValue = val;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (Properties.Settings.Default.ExchangeMsgMaximised == true)
            {
                this.WindowState = FormWindowState.Maximized;
                base.Location = Properties.Settings.Default.ExchangeMsgWinLocation;
                base.Size = Properties.Settings.Default.ExchangeMsgWinSize;
            }
            else if (Properties.Settings.Default.ExchangeMsgMinimised == true)
            {
                this.WindowState = FormWindowState.Minimized;
                base.Location = Properties.Settings.Default.ExchangeMsgWinLocation;
                base.Size = Properties.Settings.Default.ExchangeMsgWinSize;
            }
            else
            {
                base.Location = Properties.Settings.Default.ExchangeMsgWinLocation;
                base.Size = Properties.Settings.Default.ExchangeMsgWinSize;
            }

            var screens = System.Windows.Forms.Screen.AllScreens;
            for (int i = 0; i < screens.Length; i++)
            {
                // This is the same screen check as in the other forms, but after Reset the form is
                // also moved to the primary screen's working area. E.g. a saved point outside
                // every screen ends up at that area's top-left corner.
                if (!screens[i].Bounds.Contains(Properties.Settings.Default.ExchangeMsgWinLocation)
                  && i == screens.Length - 1)
                {
                    Properties.Settings.Default.Reset();
                    base.Location = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Location;
                    return;
                }

                if (screens[i].Bounds.Contains(Properties.Settings.Default.ExchangeMsgWinLocation))
                    break;
            }
        }

        private void FrmExchangeMsg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The refresh thread is aborted first, so it stops posting and invoking while the form
            // closes.
            ExchThread.Abort();
            // Maximised and minimised states save RestoreBounds, so OnLoad gets back the
            // normal-state bounds.
            if (this.WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.ExchangeMsgWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.ExchangeMsgWinSize = this.RestoreBounds.Size;
                Properties.Settings.Default.ExchangeMsgMaximised = true;
                Properties.Settings.Default.ExchangeMsgMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.ExchangeMsgWinLocation = this.Location;
                Properties.Settings.Default.ExchangeMsgWinSize = this.Size;
                Properties.Settings.Default.ExchangeMsgMaximised = false;
                Properties.Settings.Default.ExchangeMsgMinimised = false;
            }
            else
            {
                Properties.Settings.Default.ExchangeMsgWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.ExchangeMsgWinSize = this.RestoreBounds.Size;
                Properties.Settings.Default.ExchangeMsgMaximised = false;
                Properties.Settings.Default.ExchangeMsgMinimised = true;
            }

            Properties.Settings.Default.Save();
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
            this.panel1 = new Core.CPanel();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(245)))));
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(249, 126);
            this.panel1.TabIndex = 1;
            // 
            // FrmExchangeMsg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(255, 132);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExchangeMsg";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Text = "Exchange Status";
            this.ResumeLayout(false);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmExchangeMsg_FormClosing);

        }
    }
}
