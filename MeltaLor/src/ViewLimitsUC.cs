namespace MeltaLor
{
    using AppLogs;
    using Core;
    using Symbols;
    using System;
#if !BUILD_LANCE
    using System.Data;
#endif
    using System.Linq;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Collections.Generic;
#if !BUILD_LANCE
    using Data;
#endif
    using WL;
    using Table = Core.Table;

    public partial class ViewLimitsUC : System.Windows.Forms.UserControl
    {
        private readonly UserApiBridge userApiBridge;
        private Form _detailForm;
        private bool _isequity = true;

        public ViewLimitsUC()
        {
            InitializeComponent();
            LoginManager.IsTradingWindowOpen = true;
            dgvRmsLimit.DataError += dgvRmsLimit_DataError;
            dgvRmsLimit.SetGridProperty();
            ThemeChanged(null);
            LoadCustomColumn();
            userApiBridge = UserApiBridge.Instance;
            cboAccountId.Items.Clear();
            cboAccountId.Items.Add(LoginManager.ClientEntityID);
            cboAccountId.SelectedIndex = 0;
            cboAccountId.Enabled = false;
            LoadXl();
            SetPreferencevalue();
            btnGetLimits_Click(null, null);
            if (Table.Themes.CurrentThemeId() == 1)
            {
                ThemeChanged(1);
            }
            else
                ThemeChanged(0);
            EventManager.Add("CustCol", OnCustColum);
            EventManager.Add("ThemeChanged", ThemeChanged);


        }

        private void SetPreferencevalue()
        {
            List<string> data = ClassPreference.Getdata();
            if (data == null || data.Count < 20)
            {
                if (rboEquity.Visible)
                    rboEquity.Checked = true;
                else
                    rboAllSequrity.Checked = true;
            }
            else
            {
                _isequity = bool.Parse(data[18]);
                if (rboAllSequrity.Visible)
                    rboAllSequrity.Checked = _isequity;
                else
                {
                    rboEquity.Checked = _isequity;
                    rbopComodity.Checked = !_isequity;
                }
            }
        }

        private void LoadXl()
        {
            ToolStrip toolStrip = new ToolStrip();
            var copyExl = new ToolStripButton(Images.Images.Get("COPYTOEXCEL"))
            {
                ToolTipText = @"Export To Excel"
            };
            copyExl.Click += OnCopyExcel;
            toolStrip.Items.Add(copyExl);
            toolStrip.BackColor = Color.Transparent;
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Cursor = Cursors.Hand;
            toolStrip.Renderer = new ToolStripOverride();
            cpnlExportXL.Controls.Add(toolStrip);
        }

        private void OnCopyExcel(object sender, EventArgs e)
        {
            if (dgvRmsLimit.RowCount <= 0)
            {
                ConfirmBox.Show("There is no record for exporting the Excel", ConfirmBox.Buttons.Ok, ConfirmBox.Icons.Error);
                return;
            }

            ExportToXLProcess.ExportToXl(dgvRmsLimit, "View Limits");
        }

        private void dgvRmsLimit_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            if ((FeatureMaster.ViewLimits.ContainsKey("ALLSECURITY") ? FeatureMaster.ViewLimits["ALLSECURITY"] : false))
            {
                rboAllSequrity.Visible =true;
                rboAllSequrity.Checked=true;
                rboEquity.Visible = false;
                rbopComodity.Visible = false;
            }
            else
            {
                rboAllSequrity.Visible = false;
                rboEquity.Visible = true;
                rbopComodity.Visible =true;
                rboEquity.Checked = true;
            }
            SetPreferencevalue();
            btnGetLimits_Click(null, null);
            base.OnLoad(e);
        }

        public sealed override string Text
        {
            get => base.Text;
            set => base.Text = value;
        }

        #region "Properties"
        public string OrderVersion
        {
            get
            {
                string version = LoginManager.OrderVersion;
                if (version.Length > 3)
                    version = version.Insert(2, ".");
                return " " + version;
            }
        }
        #endregion

        #region "BUTTON CLICK"
        private void btnGetLimits_Click(object sender, EventArgs e)
        {
            btnGetLimits.Enabled = false;

            if (string.IsNullOrEmpty(cboAccountId.SelectedItem.ToString()))
            {
                OmsConfirmBox.Show(@"Invalid account id...");
                return;
            }
            string _Securitytypevalue = "";
            if (rboEquity.Checked)
                _Securitytypevalue = "SEC";
            else if (rbopComodity.Checked) { _Securitytypevalue = "COM"; }
            else if (rboAllSequrity.Checked) { _Securitytypevalue = null; }
            dgvRmsLimit.DataSource = null;
            userApiBridge.GetUserFundMargin(TradeFactory.apiVersion, _Securitytypevalue);
            userApiBridge.UserFundsCallback = UserLimitsCallback;
        }
        #endregion

        #region "Callback" 

        public void UserLimitsCallback(OmsDataSet dataSet)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<OmsDataSet>(UserLimitsCallback), dataSet);
                    return;
                }

                var dt = dataSet.Tables[@"RmsLimits"];
                dgvRmsLimit.DataSource = dt;
                Logs.Instance.Trace(@"View limits -> callback received");
                foreach (DataGridViewColumn column in dgvRmsLimit.Columns)
                {
                    column.HeaderText = dt.Columns[column.DataPropertyName].Caption;
                }
                dgvRmsLimit.Invalidate();
                SetStoredInfo();
                RightAlignColumns();
                dgvRmsLimit.Refresh();
                btnGetLimits.Enabled = true;
                btnRefresh.Enabled = true;
            }
            catch (Exception)
            {
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            btnRefresh.Enabled = false;
            SaveGridProperties();
            btnGetLimits_Click(null, null);
            dgvRmsLimit.Invalidate();
        }

        private void LoadCustomColumn()
        {
            ToolStrip toolStrip = new ToolStrip();
            var customCol = new ToolStripButton(Images.Images.Get("CUSTOMIZE"))
            {
                ToolTipText = "Customize column"
            };
            customCol.Click += OnCustomCol;
            toolStrip.Items.Add(customCol);
            toolStrip.BackColor = Color.Transparent;
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Cursor = Cursors.Hand;
            toolStrip.Renderer = new ToolStripOverride();
            toolStrip.Padding = new Padding(0, 0, 0, 2);
            pnlCustom.Controls.Add(toolStrip);
        }

        private void OnCustomCol(object sender, EventArgs e)
        {
            if (_detailForm != null && !_detailForm.IsDisposed)
            {
                return;
            }
            _detailForm = new FrmCustomizeColumn(dgvRmsLimit, "RmsLimits");
            _detailForm.Height = 260;
            _detailForm.Width = 280;
            _detailForm.Text = "ViewLimits Columns";
            _detailForm.StartPosition = FormStartPosition.CenterScreen;
            _detailForm.Show();
        }

        private void OnCustColum(object obj)
        {
            if (obj.ToString() == "RmsLimits")
                SetStoredInfo();
        }

        private void SetDefaultSetings()
        {
            var columns = new[]
            {
                "used_margin",
                "payin_amount",
                "span_margin",
                "adhoc_margin",
                "notional_cash",
                "available_margin",
                "exposure_margin"
            };
            foreach (DataGridViewColumn column in dgvRmsLimit.Columns)
            {
                column.Visible = columns.Contains(column.Name);
            }

            SaveGridProperties();
        }

        private void SetStoredInfo()
        {
            Dictionary<string, GridProperties> gridItems = ClassColumnOrder.GetStoredData("RmsLimits");
            if (gridItems == null || gridItems.Count <= 0)
            {
                SetDefaultSetings();
                return;
            }
            foreach (DataGridViewColumn column in dgvRmsLimit.Columns)
            {
                if (!gridItems.ContainsKey(column.Name))
                {
                    column.Visible = false;
                }
                else
                {
                    column.Visible = true;
                    column.DisplayIndex = gridItems[column.Name].DisplayIndex;
                    column.Width = gridItems[column.Name].ColumnWidth;
                }
            }
        }
        private void HideColumns()
        {
            var stradeCategory = dgvRmsLimit.Columns["StrCategory"];
            if (stradeCategory != null)
                stradeCategory.Visible = false;
            var limit = dgvRmsLimit.Columns["lBoardLotLimit"];
            if (limit != null)
                limit.Visible = false;
            var cash = dgvRmsLimit.Columns["dNotionalCash"];
            if (cash != null)
                cash.Visible = false;
            var cds = dgvRmsLimit.Columns["dCdsSpreadBenefit"];
            if (cds != null)
                cds.Visible = false;
            var amount = dgvRmsLimit.Columns["dAmountUtilizedPrsnt"];
            if (amount != null)
                amount.Visible = false;
            var exposure = dgvRmsLimit.Columns["dExposureMarginPrsnt"];
            if (exposure != null)
                exposure.Visible = false;
            var span = dgvRmsLimit.Columns["dSpanMarginPrsnt"];
            if (span != null)
                span.Visible = false;
            var nse = dgvRmsLimit.Columns["dNfospreadBenefit"];
            if (nse != null)
                nse.Visible = false;
            var margin = dgvRmsLimit.Columns["dMarginVarPrsnt"];
            if (margin != null)
                margin.Visible = false;
            var scrip = dgvRmsLimit.Columns["dMarginScripBasketPrsnt"];
            if (scrip != null)
                scrip.Visible = false;
            var mtom = dgvRmsLimit.Columns["dMtomWarningPrcntPrsnt"];
            if (mtom != null)
                mtom.Visible = false;
            var marginal = dgvRmsLimit.Columns["dMarginWarningPrcntPrsnt"];
            if (marginal != null)
                marginal.Visible = false;
            var squar = dgvRmsLimit.Columns["dMtomSquareOffWarningPrcntPrsnt"];
            if (squar != null)
                squar.Visible = false;
          
        }
        private void RightAlignColumns()
        {
            string[] columns = new[]
            {
                "used_margin",
                "payin_amount",
                "span_margin",
                "adhoc_margin",
                "notional_cash",
                "available_margin",
                "exposure_margin"
            };
            foreach (string column in columns)
            {
                var dataGridViewColumn = dgvRmsLimit.Columns[column];
                if (dataGridViewColumn != null)
                {
                    dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }
        }

        private void SaveGridProperties()
        {
            var gridItems = new Dictionary<String, GridProperties>();
            foreach (DataGridViewColumn column in dgvRmsLimit.Columns.Cast<DataGridViewColumn>().Where(column => column.Visible).Where(column => !gridItems.ContainsKey(column.Name)))
            {
                gridItems.Add(column.Name, new GridProperties(column.DisplayIndex, column.Width, column.Visible));
            }
            ClassColumnOrder.SaveData(gridItems, "RmsLimits");
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            LoginManager.IsTradingWindowOpen = false;
            EventManager.Remove("CustCol", OnCustColum);
            EventManager.Remove("ThemeChanged", ThemeChanged);
            SaveGridProperties();
        }

        private void OnCustCol(object obj)
        {
            if (obj.ToString() == "RmsLimits")
                SetStoredInfo();
        }
        private void ThemeChanged(object obj)
        {
            dgvRmsLimit.BackgroundColor = Table.Themes.Color1;
            dgvRmsLimit.RowsDefaultCellStyle.BackColor = Table.TableDefaults.RowColor;
            dgvRmsLimit.AlternatingRowsDefaultCellStyle.BackColor = Table.TableDefaults.AlternateRowColor;
            dgvRmsLimit.RowsDefaultCellStyle.ForeColor = Table.TableDefaults.ItemsColor;
            dgvRmsLimit.AlternatingRowsDefaultCellStyle.ForeColor = Table.TableDefaults.ItemsColor;
            dgvRmsLimit.ColumnHeadersDefaultCellStyle.BackColor = Table.TableDefaults.HeaderBackColor;
            dgvRmsLimit.ColumnHeadersDefaultCellStyle.Font = Table.TableDefaults.HeaderFont;
            dgvRmsLimit.ColumnHeadersDefaultCellStyle.ForeColor = Table.TableDefaults.HeaderForeColor;
            dgvRmsLimit.RowsDefaultCellStyle.SelectionForeColor = Color.Black;

        }
        #endregion

        private void rboEquity_CheckedChanged(object sender, EventArgs e)
        {
            btnGetLimits_Click(null, null);
        }

        private void rbopComodity_CheckedChanged(object sender, EventArgs e)
        {
            btnGetLimits_Click(null, null);
           
        }

        private void rboAllSequrity_CheckedChanged(object sender, EventArgs e)
        {
            btnGetLimits_Click(null, null);
        }
    }

}
