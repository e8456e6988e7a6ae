/*
 * Shows every alert in AlertManager.AlertCollectionDictionary as one table row, with columns for
 * name, status, summed premium, values and times. RefreshTable resets the row count and repaints;
 * it runs on load, every five seconds from a timer, on each "OptionsAlerts" event and after a
 * removal. Cell text is computed on demand in tbl_PaintCell from the dictionary entry at the row's
 * position. Edit and Remove act on the row kept in _selectedRow, while Set Alert keeps a single
 * FrmOptionComboAlert for new alerts.
 */
using Core;
using Core.Table;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using Prog.Alertmanager;

namespace Prog
{
    public class FrmOptionsAlertManager : WSForm
    {
        private Table _tbl;
        private TableManager _tm;
        /// <summary>
        /// Starts at 0, so before any row is selected Edit and Remove act on the first alert; -1
        /// means no valid selection.
        /// </summary>
        private int _selectedRow = 0;
        /// <summary>
        /// Read by row position through ElementAt, so row n shows the dictionary's n-th entry in
        /// enumeration order.
        /// </summary>
        private Dictionary<string, OptionsAlert> _alertsDictionary;
        private readonly FrmOptionsAlertManager _frmOptionComboAlertManager;
        private readonly Option _frmOption;
        private FrmOptionsAlertManager frmOptionsAlertManager;

        public FrmOptionsAlertManager()
        {
            InitializeComponent();
            _alertsDictionary = AlertManager.AlertCollectionDictionary;
            InitTable();
            // Every 5000 ms the timer redraws the table; System.Timers.Timer raises Elapsed on a
            // thread-pool thread, and the lambda below disposes the timer when the form closes.
            // The Option constructor repeats this setup, including the "OptionsAlerts"
            // subscription that OnFormClosed removes.
            System.Timers.Timer alertTimer = new System.Timers.Timer(5000.0);
            alertTimer.Elapsed += new ElapsedEventHandler(alertTimer_Elapsed);
            alertTimer.Enabled = true;
            FormClosed += (s, args) => alertTimer.Dispose();
            EventManager.Add("OptionsAlerts", OptionsAlertChanged);
        }

        public FrmOptionsAlertManager(Option option)
        {
            // Stored so OnHandleDestroyed can clear the Option window's reference to this manager.
            _frmOption = option;
            InitializeComponent();
            _alertsDictionary = AlertManager.AlertCollectionDictionary;
            InitTable();
            System.Timers.Timer alertTimer = new System.Timers.Timer(5000.0);
            alertTimer.Elapsed += new ElapsedEventHandler(alertTimer_Elapsed);
            alertTimer.Enabled = true;
            FormClosed += (s, args) => alertTimer.Dispose();
            EventManager.Add("OptionsAlerts", OptionsAlertChanged);

        }
      
        void alertTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Exceptions from RefreshTable are swallowed, so a failed tick is silent and the next
            // one, five seconds later, tries again.
            try
            {
                RefreshTable();
            }
            catch
            {
               
            }
            
        }
        private void OptionsAlertChanged(object obj)
        {
            RefreshTable();

        }
        protected override void SetText()
        {
            base.SetText();
        }

        protected override void OnLoad(EventArgs e)
        {
            // View > Options Alerts Manager opens the window at WindowsBound's size for the 6x13
            // font; the Option window's opens at the designer's size, which the font has scaled.
            if (Size == WindowsBound.Get(Name).Size)
                Size = FontScaled(Size);
            base.OnLoad(e);
            // Fills the table at once instead of waiting up to five seconds for the first timer
            // tick.
            RefreshTable();
        }

        public override bool Accept(object args)
        {
            return true;
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_frmOptionComboAlertManager != null)
            {
                _frmOptionComboAlertManager.frmOptionsAlertManager = null;
            }
            if (_frmOption != null)
            {
                _frmOption.frmOptionsAlertManager = null;
            }
            base.OnHandleDestroyed(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            EventManager.Remove("OptionsAlerts", OptionsAlertChanged);
            base.OnFormClosed(e);
        }
        private void RefreshTable()
        {
            if (_alertsDictionary != null)
            {
                // Only the row count is kept by the table; cell text is not stored and comes from
                // tbl_PaintCell whenever the grid repaints.
                _tbl.RowCount = _alertsDictionary.Count;
                _tbl.InvalidateTable();
            }
        }

        /// <summary>
        /// tbl_PaintCell matches e.ID against these same names; a column whose name has no matching
        /// case gets an empty string.
        /// </summary>
        private readonly TableColumn[] _col = {
                                 new TableColumn("Alert Name", 85, 0, true, false),
                                 new TableColumn("Status", 60, 1, true, false),
                                 new TableColumn("Premium Sum", 70, 2, true, true),
                                 new TableColumn("Alert Value", 85, 3, true, true),
                                 new TableColumn("Set Time", 110, 4, true, true),
                                 new TableColumn("Triggered Value", 100, 5, true, true),
                                 new TableColumn("Triggered Time", 110, 6, true, true)
                                  };

        private void InitTable()
        {
            _tm = TableManagers.Get();
            // Items use the default table font's face and style at a fixed 8.25 size, with row
            // height 20.
            _tbl = new Table(_tm, _col) { ItemsFont = new Font(TableDefaults.ItemsFont.Name, 8.25f, TableDefaults.ItemsFont.Style), RowHeight = 20 };
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            pnlTbl.Controls.Add(_tbl.Grid);
        }

        /// <summary>
        /// Shared between columns: set by CalculateSumPremium while painting a Premium Sum cell,
        /// then read by the Alert Value and Triggered Value cases, so their decimal places follow
        /// the most recent premium computation.
        /// </summary>
        bool isCur = false;

        /// <summary>
        /// Adds the value stored under "SYMBOL_TPRICE" for each token; text that fails to parse
        /// adds 0, since TryParse sets the output to 0, and an empty list gives 0. isCur becomes
        /// true if any token's asset class is CUR in any letter case. For values 101.5 and 98.25
        /// the sum is 199.75, shown as "199.75" with N2 or "199.7500" with N4.
        /// </summary>
        private double CalculateSumPremium(List<int> tokens)
        {
            double result = 0.0;
             isCur = false;
            foreach (var token in tokens)
            {
                if (Symbols.Symbols.AssetClass(token).ToUpper() == "CUR")
                {
                    isCur = true;
                }
                float ltp;
                float.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), out ltp);
                result = result + ltp;
            }
            return result;
          }


        private void tbl_PaintCell(PaintCellArgs e)
        {
            // Skips rows past the dictionary's end, which can be requested when alerts are removed
            // elsewhere before the next RefreshTable lowers the row count.
            if (_alertsDictionary == null || _alertsDictionary.Count <= 0 || _alertsDictionary.Count <= e.Row)
            {
                return;
            }
            string alert = _alertsDictionary.ElementAt(e.Row).Key;
            string str = "";
            switch (e.ID)
            {               
                case "Alert Name":
                    {
                        str = alert;
                        break;
                    }
                case "Status":
                    {
                        str = _alertsDictionary[alert].Status;
                        break;
                    }
                case "Premium Sum":
                    {
                        var premiumSum = CalculateSumPremium(_alertsDictionary[alert].Tokens);
                        if(isCur)
                            str = premiumSum.ToString("N4");
                        else
                            str = premiumSum.ToString("N2");
                        break;
                    }
                case "Alert Value":
                    {
                        if(isCur)
                            str = _alertsDictionary[alert].AlertValue.ToString("N4");
                        else
                            str = _alertsDictionary[alert].AlertValue.ToString("N2");
                        break;
                    }
                case "Set Time":
                    {
                        str = _alertsDictionary[alert].AlertSetTime.ToString("dd-MM-yyyy HH:mm");
                        break; 
                    }
                case "Triggered Value":
                    {
                        if(isCur)
                            str = _alertsDictionary[alert].TriggeredValue.ToString("N4");
                        else
                            str = _alertsDictionary[alert].TriggeredValue.ToString("N2");
                        break;
                    }
                case "Triggered Time":
                    {
                        // A status of open, in any letter case, leaves the triggered time blank.
                        str = _alertsDictionary[alert].Status.ToLower() == "open"
                                  ? ""
                                  : _alertsDictionary[alert].AlertTrigeredTime.ToString("dd-MM-yyyy HH:mm");
                        break; 
                    }


            }
            e.CellValue = str;
        }

        private void tbl_RowSelectionChanged(int rowIndex)
        {
            // A negative index or one past the dictionary's end marks no selection, so Edit and
            // Remove then do nothing.
            if (rowIndex < 0 || _alertsDictionary == null || _alertsDictionary.Count <= 0 || _alertsDictionary.Count <= rowIndex)
            {
                _selectedRow = -1;
                return;
            }
            _selectedRow = rowIndex;
        }

        private FrmOptionComboAlert _frmEditOptionComboAlert;
        public FrmOptionComboAlert FrmOptionComboAlert;
        private Option option;

        /// <summary>
        /// The alert window's 680x260 at the 6x13 font its control is laid out for, grown as a wider
        /// font (Mono's 7x14) scales the control's buttons out past it.
        /// </summary>
        private Size AlertWindowSize => FontScaled(new Size(680, 260));

        /// <summary>
        /// Removes the selected alert: its token list goes to WL.BList.RemoveTradeFnOToken and is
        /// logged, then the entry is deleted from both dictionaries and the table redrawn.
        /// Afterwards _selectedRow keeps the old index, which may now name a different alert or lie
        /// past the end and fail the guard.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (_selectedRow < 0 || _alertsDictionary == null || _alertsDictionary.Count <= _selectedRow)
            {
                return;
            }
            var alert = _alertsDictionary.ElementAt(_selectedRow).Key;
            var list = _alertsDictionary[alert].Tokens;
            WL.BList.RemoveTradeFnOToken(list);
            AppLogs.Logs.Instance.Trace("Option Combo Alert Unsubscribe: " + "," + list);
            AlertManager.AlertCollectionDictionary.Remove(alert);
            _alertsDictionary.Remove(alert);
            RefreshTable();
        } 

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (_selectedRow < 0 || _alertsDictionary == null || _alertsDictionary.Count <= 0 || _alertsDictionary.Count <= _selectedRow)
            {
                return;
            }
            string alert = _alertsDictionary.ElementAt(_selectedRow).Key;
            // Each click opens a new edit window; the field keeps only the latest one, and none of
            // them is tied to the Set Alert reference.
            _frmEditOptionComboAlert = new FrmOptionComboAlert(alert, _alertsDictionary[alert]) { Size = AlertWindowSize };
            _frmEditOptionComboAlert.Show();
        }

        private void btnSetAlert_Click(object sender, EventArgs e)
        {
            // At most one Set Alert window exists at a time: it is created while the field is null
            // and focused otherwise, and FrmOptionComboAlert.OnHandleDestroyed sets the field back
            // to null.
            if (FrmOptionComboAlert == null)
            {

                FrmOptionComboAlert = new FrmOptionComboAlert(this) { Size = AlertWindowSize };
                FrmOptionComboAlert.Show();
            }
            else
            {
                FrmOptionComboAlert.Focus();
            }
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.TableLayoutPanel tblLayoutPanelMain;
        private Core.CPanel pnlTbl;
        private Core.CPanel pnlTop;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnSetAlert;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlTbl = new Core.CPanel();
            this.pnlTop = new Core.CPanel();
            this.btnSetAlert = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.tblLayoutPanelMain.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblLayoutPanelMain
            // 
            this.tblLayoutPanelMain.ColumnCount = 2;
            this.tblLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayoutPanelMain.Controls.Add(this.pnlTbl, 0, 1);
            this.tblLayoutPanelMain.Controls.Add(this.pnlTop, 0, 0);
            this.tblLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tblLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayoutPanelMain.Name = "tblLayoutPanelMain";
            this.tblLayoutPanelMain.RowCount = 2;
            this.tblLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayoutPanelMain.Size = new System.Drawing.Size(605, 190);
            this.tblLayoutPanelMain.TabIndex = 0;
            // 
            // pnlTbl
            // 
            this.tblLayoutPanelMain.SetColumnSpan(this.pnlTbl, 2);
            this.pnlTbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTbl.Location = new System.Drawing.Point(0, 30);
            this.pnlTbl.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTbl.Name = "pnlTbl";
            this.pnlTbl.Padding = new System.Windows.Forms.Padding(3);
            this.pnlTbl.Size = new System.Drawing.Size(605, 160);
            this.pnlTbl.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.tblLayoutPanelMain.SetColumnSpan(this.pnlTop, 2);
            this.pnlTop.Controls.Add(this.btnSetAlert);
            this.pnlTop.Controls.Add(this.btnEdit);
            this.pnlTop.Controls.Add(this.btnRemove);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(3);
            this.pnlTop.Size = new System.Drawing.Size(605, 30);
            this.pnlTop.TabIndex = 1;
            // 
            // btnSetAlert
            // 
            this.btnSetAlert.Location = new System.Drawing.Point(356, 4);
            this.btnSetAlert.Name = "btnSetAlert";
            this.btnSetAlert.Size = new System.Drawing.Size(75, 23);
            this.btnSetAlert.TabIndex = 2;
            this.btnSetAlert.Text = "Set Alert";
            this.btnSetAlert.UseVisualStyleBackColor = true;
            this.btnSetAlert.Click += new System.EventHandler(this.btnSetAlert_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(437, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(518, 3);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 0;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // FrmOptionsAlertManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(605, 190);
            this.Controls.Add(this.tblLayoutPanelMain);
            this.Name = "FrmOptionsAlertManager";
            this.Text = "Options Combo Alert Manager";
            this.tblLayoutPanelMain.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
