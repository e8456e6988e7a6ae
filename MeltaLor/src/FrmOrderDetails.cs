/*
 * Shows the rows of an order's "OrderDetails" table in a grid that cannot be edited.
 * OrderDetailsCallback stores the table and hands it to SetGridDataSource. That method binds it,
 * copies the table captions into the headers, sets widths by position, hides the identifier
 * columns, sets alignment and redraws. Theme colours follow "ThemeChanged" events from OnLoad
 * until closing, and releasing Escape closes the form.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Core;

namespace MeltaLor
{
	/// <summary>
	/// Read-only grid of one order's detail rows; the data arrives through OrderDetailsCallback,
	/// not SetParams.
	/// </summary>
	public class FrmOrderDetails : WSForm, ISetParamsDataSet
	{
		private CDataGridView _dataGridViewOrderDetails;

		/// <summary>
		/// Holds the table from the last OrderDetailsCallback and stays null until the first call.
		/// </summary>
		private DataTable _dtOrderDetailsTable;

		/// <summary>
		/// This is the Win32 key-up message id, 0x0101.
		/// </summary>
		private const int WM_KEYUP = 257;

		public FrmOrderDetails()
		{
			// This must run first because it creates the grid that SetGridProperty configures.
			InitializeComponent();
			_dataGridViewOrderDetails.SetGridProperty();
		}

		protected override bool ProcessKeyPreview(ref Message m)
		{
			// The form closes when Escape is released; the message is still passed to the base
			// handler afterwards.
			if (m.Msg == WM_KEYUP && m.WParam.ToInt32() == (int)Keys.Escape)
			{
				Close();
			}
			return base.ProcessKeyPreview(ref m);
		}

		public void SetParams(OmsDataSet dataSet)
		{
		}

		public void OrderDetailsCallback(OmsDataSet dataSet)
		{
			// Each call replaces the stored table and rebinds it, so the latest data set wins.
			_dtOrderDetailsTable = dataSet.Tables["OrderDetails"];
			SetGridDataSource(_dtOrderDetailsTable);
		}

		private void populatevalue()
		{
			if (_dtOrderDetailsTable == null)
			{
				return;
			}
			try
			{
				int rowIndex = 0;
				while (rowIndex < _dtOrderDetailsTable.Rows.Count)
				{
					rowIndex++;
				}
			}
			catch (System.Exception)
			{
			}
		}

		private void SetGridDataSource(DataTable dtOrderHistoryTable)
		{
			_dataGridViewOrderDetails.DataSource = dtOrderHistoryTable;
			foreach (DataGridViewColumn column in _dataGridViewOrderDetails.Columns)
			{
				// This assumes every grid column is bound to a DataTable column of the same name;
				// a grid column without one would make the indexer return null and throw.
				column.HeaderText = dtOrderHistoryTable.Columns[column.DataPropertyName].Caption;
			}
			// Widths are applied first, while every column is still visible, because
			// ColumnDisplayWidth matches widths to columns by position, not by name.
			ColumnDisplayWidth();
			// Hiding comes after ColumnDisplayWidth, so hidden columns still use up width slots by
			// position.
			HideColumns();
			RightAlignColumns();
			_dataGridViewOrderDetails.Refresh();
		}

		private void HideColumns()
		{
			try
			{
				// Names missing from the table are filtered out, so a table without some of these
				// columns is handled.
				var columns = new[] { "instrument_token", "order_id", "parent_order_id", "order_request_id" }
					.Select(s => _dataGridViewOrderDetails.Columns[s])
					.Where(column => column != null);

				foreach (var column in columns)
				{
					column.Visible = false;
				}
			}
			catch (System.Exception)
			{
			}
		}

		private void RightAlignColumns()
		{
			// The grid's default cell style in InitializeComponent is already MiddleRight, so
			// columns in neither list stay right-aligned.
			var rightAlignColumns = new[]
			{"price", "quantity", "average_price", "disclosed_quantity", "filled_quantity", "trigger_price"}
				.Select(col => _dataGridViewOrderDetails.Columns[col])
				.Where(gridViewColumn => gridViewColumn != null);

			foreach (var gridViewColumn in rightAlignColumns)
			{
				gridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			}

			// The hidden identifier columns are listed here too, so they are still left-aligned if
			// they are ever shown.
			var leftAlignColumns = new[]
			{"exchange", "tradingsymbol", "product", "validity", "order_type", "transaction_type", "status",
				"instrument_token","is_amo","order_id", "order_request_id", "parent_order_id",
				"order_timestamp"
			}
				.Select(col => _dataGridViewOrderDetails.Columns[col])
				.Where(gridViewColumn => gridViewColumn != null);

			foreach (var gridViewColumn in leftAlignColumns)
			{
				gridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			}
		}

		/// <summary>
		/// Colours are read from Core.Table when each event fires, and the argument is ignored.
		/// </summary>
		private void ThemeChanged(object obj)
		{
			_dataGridViewOrderDetails.BackgroundColor = Core.Table.Themes.Color1;
			_dataGridViewOrderDetails.RowsDefaultCellStyle.BackColor = Core.Table.TableDefaults.RowColor;
			_dataGridViewOrderDetails.AlternatingRowsDefaultCellStyle.BackColor = Core.Table.TableDefaults.AlternateRowColor;
			_dataGridViewOrderDetails.RowsDefaultCellStyle.ForeColor = Core.Table.TableDefaults.ItemsColor;
			_dataGridViewOrderDetails.AlternatingRowsDefaultCellStyle.ForeColor = Core.Table.TableDefaults.ItemsColor;
			_dataGridViewOrderDetails.ColumnHeadersDefaultCellStyle.BackColor = Core.Table.TableDefaults.HeaderBackColor;
			_dataGridViewOrderDetails.ColumnHeadersDefaultCellStyle.Font = Core.Table.TableDefaults.HeaderFont;
			_dataGridViewOrderDetails.ColumnHeadersDefaultCellStyle.ForeColor = Core.Table.TableDefaults.HeaderForeColor;
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// The handler is removed on closing to balance the Add in OnLoad, so the event manager
			// no longer calls into a closed form.
			EventManager.Remove("ThemeChanged", ThemeChanged);
			base.OnFormClosing(e);
		}

		protected override void OnLoad(System.EventArgs e)
		{
			// ThemeChanged is not called here, so the grid keeps the InitializeComponent colours
			// until the first "ThemeChanged" event after load.
			EventManager.Add("ThemeChanged", ThemeChanged);
			base.OnLoad(e);
		}

		/// <summary>
		/// Sets up a grid that users cannot edit: no added, deleted or resized rows, edits only
		/// from code, and a single full-row selection. Users may still reorder columns, which
		/// changes the positions ColumnDisplayWidth counts if the data is rebound.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this._dataGridViewOrderDetails = new Core.CDataGridView();
			((System.ComponentModel.ISupportInitialize) (this._dataGridViewOrderDetails)).BeginInit();
			this.SuspendLayout();
			// 
			// _dataGridViewOrderDetails
			// 
			this._dataGridViewOrderDetails.AllowUserToAddRows = false;
			this._dataGridViewOrderDetails.AllowUserToDeleteRows = false;
			this._dataGridViewOrderDetails.AllowUserToOrderColumns = true;
			this._dataGridViewOrderDetails.AllowUserToResizeRows = false;
			dataGridViewCellStyle.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (238)))), ((int) (((byte) (238)))), ((int) (((byte) (238)))));
			dataGridViewCellStyle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this._dataGridViewOrderDetails.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
			this._dataGridViewOrderDetails.BackgroundColor = System.Drawing.Color.White;
			this._dataGridViewOrderDetails.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.DarkGray;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this._dataGridViewOrderDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this._dataGridViewOrderDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (253)))), ((int) (((byte) (191)))), ((int) (((byte) (130)))));
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this._dataGridViewOrderDetails.DefaultCellStyle = dataGridViewCellStyle3;
			this._dataGridViewOrderDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this._dataGridViewOrderDetails.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this._dataGridViewOrderDetails.EnableHeadersVisualStyles = false;
			this._dataGridViewOrderDetails.Location = new System.Drawing.Point(0, 0);
			this._dataGridViewOrderDetails.Margin = new System.Windows.Forms.Padding(0);
			this._dataGridViewOrderDetails.MultiSelect = false;
			this._dataGridViewOrderDetails.Name = "_dataGridViewOrderDetails";
			this._dataGridViewOrderDetails.ReadOnly = true;
			this._dataGridViewOrderDetails.RowHeadersVisible = false;
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.DarkBlue;
			this._dataGridViewOrderDetails.RowsDefaultCellStyle = dataGridViewCellStyle4;
			this._dataGridViewOrderDetails.RowTemplate.Height = 20;
			this._dataGridViewOrderDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this._dataGridViewOrderDetails.ShowCellToolTips = false;
			this._dataGridViewOrderDetails.Size = new System.Drawing.Size(745, 161);
			this._dataGridViewOrderDetails.TabIndex = 1;
			// 
			// FrmOrderDetails
			// 
			this.ClientSize = new System.Drawing.Size(794, 161);
			this.Controls.Add(this._dataGridViewOrderDetails);
			this.Name = "FrmOrderDetails";
			this.Text = "Order Details";
			((System.ComponentModel.ISupportInitialize) (this._dataGridViewOrderDetails)).EndInit();
			this.ResumeLayout(false);
		}

		private void ColumnDisplayWidth()
		{
			// Widths in pixels are given by column position: the first 15 columns get them in
			// order and any later columns keep their default width.
			int[] widths = { 30, 110, 50, 50, 50, 50, 60, 40, 120, 60, 70, 40, 100, 40, 50 };

			int i = 0;

			foreach (DataGridViewColumn column in _dataGridViewOrderDetails.Columns)
			{
				// For example, with 18 columns, columns 0 to 14 get 30 to 50 pixels from the array
				// and columns 15 to 17 keep their width. With 10 columns, only the first 10
				// entries are used.
				if (i < widths.Length)
					column.Width = widths[i];
				i++;
			}
		}
	}
}
