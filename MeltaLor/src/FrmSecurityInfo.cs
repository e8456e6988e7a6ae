/*
 * Shows one security's details as a two-column Desc/Value grid, with one row per column of the
 * first row of a "SecurityInformation" table passed to GetSecurityInfo. The window is built for a
 * single token. OnLoad works out a spot price for it and keeps it in spotprice: in segment "E"
 * this is the token's own price, otherwise the underlying's index value or price. That value is
 * written into row 47 whenever the grid is rebuilt and again on later SpotPriceUpdate events.
 * Theme and column-layout events restyle the grid, and Dispose unregisters all three event
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Symbols;
using Core;
using Data;
using ExData;

namespace MeltaLor
{
    public class FrmSecurityInfo : WSForm
    {
        private const int WM_KEYUP = 0x0101;
        /// <summary>
        /// Token of the security shown; OnLoad derives its segment and underlying from it.
        /// </summary>
        private int _token;
        private System.ComponentModel.IContainer components;
        private CDataGridView dataGridViewSecurityInfo;
        private DataGridViewTextBoxColumn Desc;
        private DataGridViewTextBoxColumn Value;
        private readonly Dictionary<string, string> _status = new Dictionary<string, string>();
        /// <summary>
        /// Last spot price text, empty at first; kept so GetSecurityInfo can put it back into row
        /// 47 after it rebuilds the rows.
        /// </summary>
        private string spotprice = "";

        public FrmSecurityInfo(int token)
        {
            _token = token;
            InitializeComponent();
            Text = "Security Information";
            Icon = Core.Res.Images.AppIcon;
            EventManager.Add("ThemeChanged", new EventManager.CommandEventHandler(ThemeChanged));
            EventManager.Add("CustCol", new EventManager.CommandEventHandler(OnCustCol));
            // SpotPriceUpdate is a shared event; each window's OnLoad sets its own price directly
            // so other open instances keep theirs.
            EventManager.Add("SpotPriceUpdate", new EventManager.CommandEventHandler(OnSpotPriceUpdate));

            dataGridViewSecurityInfo.DataError += new DataGridViewDataErrorEventHandler(dgvSecurityInfo_DataError);
            dataGridViewSecurityInfo.SetGridProperty();
        }
        private void OnSpotPriceUpdate(object obj)
        {
            // A payload that is not a string gives null and the method stops; an empty string is
            // stored but not written to the grid.
            spotprice = obj as string;
            if (spotprice == null) return;
            // When this runs from OnLoad no rows exist yet, so the check fails and the price only
            // waits in the field until GetSecurityInfo writes it.
            if ((!string.IsNullOrEmpty(spotprice)) && dataGridViewSecurityInfo.RowCount > 47)
                dataGridViewSecurityInfo.Rows[47].Cells["Value"].Value = spotprice;
        }
        /// <summary>
        /// Copies the current theme and table-default colours and header font onto the grid; the
        /// payload is ignored, and this runs only on a ThemeChanged event, not from the
        /// constructor.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            dataGridViewSecurityInfo.BackgroundColor = Core.Table.Themes.Color1;
            dataGridViewSecurityInfo.RowsDefaultCellStyle.BackColor = Core.Table.TableDefaults.RowColor;
            dataGridViewSecurityInfo.AlternatingRowsDefaultCellStyle.BackColor = Core.Table.TableDefaults.AlternateRowColor;
            dataGridViewSecurityInfo.RowsDefaultCellStyle.ForeColor = Core.Table.TableDefaults.ItemsColor;
            dataGridViewSecurityInfo.AlternatingRowsDefaultCellStyle.ForeColor = Core.Table.TableDefaults.ItemsColor;
            dataGridViewSecurityInfo.ColumnHeadersDefaultCellStyle.BackColor = Core.Table.TableDefaults.HeaderBackColor;
            dataGridViewSecurityInfo.ColumnHeadersDefaultCellStyle.Font = Core.Table.TableDefaults.HeaderFont;
            dataGridViewSecurityInfo.ColumnHeadersDefaultCellStyle.ForeColor = Core.Table.TableDefaults.HeaderForeColor;
        }
        private void OnCustCol(object obj)
        {
            // Reacts only to the "SecurityInformation" layout key, so layout changes made for
            // other windows are ignored.
            if (obj.ToString() != "SecurityInformation") return;
            SetStoredInfo();
        }
        private void SetStoredInfo()
        {
            // The stored layout maps column names to display index and width; a null or empty
            // store falls back to the defaults, which also saves them.
            var gridData = ClassColumnOrder.GetStoredData("SecurityInformation");
            if (gridData == null || gridData.Count <= 0)
            {
                SetDefaultSetings();
                return;
            }
            foreach (DataGridViewColumn column in dataGridViewSecurityInfo.Columns)
            {
                // Columns missing from the stored map are hidden; a listed column is shown at its
                // stored position and width.
                if (gridData.ContainsKey(column.Name))
                {
                    column.Visible = true;
                    column.DisplayIndex = gridData[column.Name].DisplayIndex;
                    column.Width = gridData[column.Name].ColumnWidth;
                }
                else
                    column.Visible = false;
            }
        }
        private void SaveGridProperties()
        {
            Dictionary<string, GridProperties> gridItems = new Dictionary<string, GridProperties>();

            // Only visible columns are saved, so a hidden column is absent on reload and
            // SetStoredInfo hides it again; the ContainsKey filter is evaluated per item during
            // the loop, so a repeated name keeps its first entry.
            foreach (var column in dataGridViewSecurityInfo.Columns.Cast<DataGridViewColumn>()
            .Where(column => column.Visible)
            .Where(column => !gridItems.ContainsKey(column.Name)))
            {
                gridItems.Add(column.Name, new GridProperties(column.DisplayIndex, column.Width, column.Visible));
            }
            ClassColumnOrder.SaveData(gridItems, "SecurityInformation");

        }
        private void SetDefaultSetings()
        {
            // Columns named in this list are made visible and every other column is hidden; Desc
            // and Value, the grid's two columns, are both listed.
            string[] hideCol = new string[] { "Desc", "Value", "StrSymbol", "StrExchange", "StrExchSeg", "StrGroup", "StrInstName", "StrExpiryDate", "StrIssueDate", "StrMaturityDate", "StrListingDate", "StrNoDelStartDate", "StrNoDelEndDate", "StrBookClsStartDate", "StrBookClsEndDate", "StrRecordDate", "StrCreditRating", "StrReAdminDate", "StrExpulsionDate", "StrLocalUpdateTime", "StrDeliveryUnits", "StrPriceUnits", "StrLastTradingDate", "StrTenderPeridEndDate", "StrTenderPeridStartDate", "StrSellVarMargin", "StrBuyVarMargin", "StrInstrumentInfo", "StrRemarksText", "iPermittedToTrade", "iBoardLotQty", "iIssuerate", "iOpenInterest", "iHighPriceRange", "iLowPriceRange", "iTickSize", "iPriceDen", "iPriceNum", "iGenDen", "iGenNum", "iPriceQuatation", "iMaxOrderSize", "dWarningQty", "dFreezeQty", "dIssueCapital", "dExposureMargin" };
            foreach (DataGridViewColumn col in dataGridViewSecurityInfo.Columns)
            {
                col.Visible = hideCol.Contains(col.Name);
            }
            // Saves the default layout so the next SetStoredInfo finds a stored one.
            SaveGridProperties();
        }
        /// <summary>
        /// Having a handler at all stops the DataGridView from showing its default error dialog
        /// when a cell value cannot be formatted.
        /// </summary>
        private void dgvSecurityInfo_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
        protected override void OnLoad(EventArgs e)
        {
            string exch = "";
            // Last six decimal digits of the token as text, e.g. token 2001234 gives "1234"; used
            // as the key looked up in dic.
            string segment = (_token % 1000000).ToString();
            string Exch_Seg = Symbols.Symbols.GetSegmentName(_token);
            double temp_spotprice = 0;
            // Segment "E" in any case: the spot price is the token's own SYMBOL_TPRICE in its
            // price format; an unparsable price gives 0.
            if (Exch_Seg.ToUpper() == "E")
            {
                double.TryParse(Symbol.Value(_token, "SYMBOL_TPRICE"), out temp_spotprice);
                OnSpotPriceUpdate(temp_spotprice.ToString(Symbols.Symbols.PriceFormatString(_token)));
            }
            else
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                if (exch.ToLower() == "mcx_fo")
                {
                    dic = new Dictionary<string, string>();
                }
                if (!dic.ContainsKey(segment))
                {
                    temp_spotprice = 0;
                    // The underlying token text must parse as an int. Index underlyings read
                    // INDEX_CURRENTVALUE at their index position, others the underlying's
                    // SYMBOL_TPRICE; a failed parse leaves 0, and the result uses default double
                    // formatting rather than the price format.
                    int _underlyingtoken = int.Parse(Symbols.Symbols.UnderLyingToken(_token));
                    if (IndexTokenList.IsIndexAvailable(_underlyingtoken))
                        double.TryParse(Data.Index.Value(IndexTokenList.GetIndexPosition(_underlyingtoken), "INDEX_CURRENTVALUE"), out temp_spotprice);
                    else
                        double.TryParse(Symbol.Value(_underlyingtoken, "SYMBOL_TPRICE"), out temp_spotprice);
                    OnSpotPriceUpdate(temp_spotprice.ToString());
                }
            }
            base.OnLoad(e);
        }
        internal void GetSecurityInfo(OmsDataSet dataSet)
        {
            // May be called off the UI thread; Invoke reruns the method on the UI thread and
            // blocks until it finishes.
            if (InvokeRequired)
            {
                Invoke(new Action<OmsDataSet>(GetSecurityInfo), new object[] { dataSet });
                return;
            }
            DataTable tbl = dataSet.Tables["SecurityInformation"];
            // An empty table leaves the grid as it was.
            if (tbl.Rows.Count == 0)
                return;
            int ColsCount = tbl.Columns.Count;

            dataGridViewSecurityInfo.Rows.Clear();
            // Transposes the table: column i becomes grid row i, with its Caption as Desc and the
            // first data row's value as Value, so later rows are not shown; e.g. 60 columns give
            // 60 grid rows.
            dataGridViewSecurityInfo.Rows.Add(ColsCount);
            for (int i = 0; i < ColsCount; i++)
            {
                dataGridViewSecurityInfo.Rows[i].Cells["Desc"].Value = tbl.Columns[i].Caption;
                dataGridViewSecurityInfo.Rows[i].Cells["Value"].Value = tbl.Rows[0][i];
            }
            // Row 47's value is replaced by the spot price from OnLoad or the latest
            // SpotPriceUpdate, even when that is empty.
            dataGridViewSecurityInfo.Rows[47].Cells["Value"].Value = spotprice;
        }
        protected override void Dispose(bool disposing)
        {
            // The shared events stop calling into the closed window and its disposed grid.
            if (disposing)
            {
                EventManager.Remove("ThemeChanged", ThemeChanged);
                EventManager.Remove("CustCol", OnCustCol);
                EventManager.Remove("SpotPriceUpdate", OnSpotPriceUpdate);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: a docked, read-only grid with Desc at 150 pixels and Value filling the
        /// rest; users may reorder columns but cannot add, delete or resize rows.
        /// </summary>
        private void InitializeComponent()
        {
            dataGridViewSecurityInfo = new CDataGridView();
            this.Desc = new DataGridViewTextBoxColumn();
            this.Value = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(dataGridViewSecurityInfo)).BeginInit();
            this.SuspendLayout();
            dataGridViewSecurityInfo.AllowUserToAddRows = false;
            dataGridViewSecurityInfo.AllowUserToDeleteRows = false;
            dataGridViewSecurityInfo.AllowUserToOrderColumns = true;
            dataGridViewSecurityInfo.AllowUserToResizeRows = false;
            dataGridViewSecurityInfo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewSecurityInfo.Columns.AddRange(new DataGridViewColumn[] { Desc, Value });
            dataGridViewSecurityInfo.Dock = DockStyle.Fill;
            dataGridViewSecurityInfo.EditMode = DataGridViewEditMode.EditProgrammatically;
            dataGridViewSecurityInfo.EnableHeadersVisualStyles = false;
            dataGridViewSecurityInfo.Location = new Point(0, 0);
            dataGridViewSecurityInfo.MultiSelect = false;
            dataGridViewSecurityInfo.Name = "dataGridViewSecurityInfo";
            dataGridViewSecurityInfo.ReadOnly = true;
            dataGridViewSecurityInfo.RowHeadersVisible = false;
            dataGridViewSecurityInfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewSecurityInfo.ShowCellToolTips = false;
            dataGridViewSecurityInfo.Size = new Size(367, 554);
            dataGridViewSecurityInfo.TabIndex = 0;
            // 
            // Desc
            // 
            this.Desc.HeaderText = "Desc";
            this.Desc.MinimumWidth = 20;
            this.Desc.Name = "Desc";
            this.Desc.ReadOnly = true;
            this.Desc.Width = 150;
            // 
            // Value
            // 
            this.Value.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Value.HeaderText = "Value";
            this.Value.Name = "Value";
            this.Value.ReadOnly = true;
            // 
            // FrmSecurityInfo
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(367, 554);
            Controls.Add(dataGridViewSecurityInfo);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmSecurityInfo";
            Text = "Security Information";
            ((System.ComponentModel.ISupportInitialize)(dataGridViewSecurityInfo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
