/*
 * Shows the selected exchange's equity and futures turnover in two labels, with a per-index
 * turnover grid below them. The market list comes from the broker's markets. The last chosen name
 * is read back from Store at start-up and saved again when the handle is destroyed. Choosing a
 * market fetches at once, and a background thread then re-fetches every 30 seconds on the UI
 * thread. Each fetch sums three breadth values from the analytics API. A label flashes when its
 * total has risen since the last fetch, and the theme colours are then restored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using Core;
using Core.Table;

namespace Prog
{
	/// <summary>
	/// Panel showing equity and futures turnover for one exchange, polled every 30 seconds, plus a
	/// per-index grid fed from MktTurnOverCalc.
	/// </summary>
	public class MktTurnOver : UserControl
	{
		string mktBreadthStaticUrl = Core.LoginManager.HttpProtocal + Core.LoginManager.AnalyticsIP + "/api/MarketStats/";
		private Thread _thread;
		bool _threadProceed = true;
		/// <summary>
		/// Broker market ID of the current selection. The polling loop reads it on every pass.
		/// </summary>
		private int mid;
		/// <summary>
		/// Rows painted by the grid. Each fetch replaces this list with MktTurnOverCalc's list for
		/// mid.
		/// </summary>
		List<TurnOver> mktto;
		/// <summary>
		/// These column IDs must match the strings PaintValue compares, or those cells paint empty.
		/// </summary>
		readonly TableColumn[] col = {
			   new TableColumn("INDEX_NAME", 140, 0,true, false),
			   new TableColumn("TURNOVERINCRORES", 150, 1,true, true)
			    };
		private Table tbl;
		private TableManager tm;
		/// <summary>
		/// Previous fetched totals. They are used only to decide whether a label flashes.
		/// </summary>
		double cashturnoverOldValue = 0;
		double foturnoverOldValue = 0;

		public MktTurnOver()
		{
			InitializeComponent();
			// TableCreation must run before Init, because a selection made in Init can reach
			// ClearData, which uses tbl.
			TableCreation();
			Init();
		}

		private void TableCreation()
		{
			tm = TableManagers.Get(this.GetType().Name);
			tbl = new Table(tm, col);
			tbl.PaintCell += new Table.OnPaintCell(tbl_PaintCell);
			this.pnlgrid.Controls.Add(tbl.Grid);

			// A background thread does not keep the process alive. It is started in OnLoad, so the
			// handle exists before Invoke is called.
			_thread = new System.Threading.Thread(ThreadStartMethod);
			_thread.IsBackground = true;
			_thread.Name = "Market Breadth Thread";
		}

		void ThreadStartMethod()
		{
			while (_threadProceed)
			{
				// The first wait comes before any fetch. The first figures appear when a selection
				// raises SelectedIndexChanged.
				Thread.Sleep(30000);
				if (this.InvokeRequired)
				{
					// DisplayTurnOver changes labels, so it is marshalled to the UI thread.
					this.Invoke(new MethodInvoker(delegate
					{
						DisplayTurnOver();
					}));
				}
				else
				{
					DisplayTurnOver();
				}
			}
		}

		private void Init()
		{
			mktto = new List<TurnOver>();
			CboMarket.Items.Clear();
			for (int i = 0; i < UC.GetBrokerMktCount(); i++)
				CboMarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
			Setcontrols();
			// The default exchange applies only when no stored name was selected and that index
			// exists in the list.
			if (CboMarket.SelectedIndex < 0 && CboMarket.Items.Count > LoginManager.SetDefaultExchangeID)
				CboMarket.SelectedIndex = LoginManager.SetDefaultExchangeID;
			// Safe mode hides History, so btnHistory_Click cannot be reached through the button.
			if (LoginManager.IsSafeMode)
				this.btnHistory.Visible = false;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			_thread.Start();
			AppLogs.Logs.WriteFeatureCount("MARKETTURNOVER");
		}

		private void Setcontrols()
		{
			string s = Store.Get("Market Turnover");
			if (string.IsNullOrEmpty(s))
				return;

			// Only the first comma-separated field is used. It holds the market name written by
			// Savecontrols.
			string[] fields = s.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
			// A value made only of commas splits into no fields. The selection is then left to
			// Init's default.
			if (fields.Length < 1)
				return;

			// A matching name raises SelectedIndexChanged, which fetches at once.
			CboMarket.SelectedItem = fields[0];
		}

		private void CboMarket_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Combo indexes map to broker market IDs because Init filled the list in that same
			// order.
			mid = UC.GetBrokerMktID(CboMarket.SelectedIndex);
			string excname = UC.GetMarketName(mid);
			// An inactive market still sets mid, so later polls skip their fetch until another
			// market is chosen.
			if (!UC.IsActiveMarket(mid))
			{
				ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + excname + " " + Strings.Strings.Get("XCH"));
				ClearData();
				return;
			}

			DisplayTurnOver();
		}

		private void ClearData()
		{
			// Example: if FOTurnOver is 52,000,000, the futures label shows 52,000,000 / 1e7 =
			// "5.20 Cr".
			this.lblcashtot.Text = this.lblfotot.Text = "0.00 Cr";
			if (FeatureMaster.AcceptedSilent("FUTMKTTURNOVER"))
				this.lblfotot.Text = (MktTurnOverCalc.FOTurnOver(mid) / 1e7).ToString("N2") + " Cr";

			tbl.RowCount = 0;
			tbl.InvalidateTable();
		}

		async void DisplayTurnOver()
		{
			if (UC.IsActiveMarket(mid))
			{
				string exc = UC.GetMarketName(mid);
				string url = mktBreadthStaticUrl + exc;
				// Each await resumes here before the label is updated, so the cash total is set
				// before the futures request starts.
				double cashturnover = await GetMarketTurnOver(url);
				var cashTO = double.Parse(cashturnover.ToString());
				// Old values start at zero and are kept across market changes. The first fetch
				// with a positive value is therefore always highlighted.
				if (cashturnoverOldValue < cashTO)
				{
					this.lblcashtot.BackColor = Color.LightBlue; this.lblcashtot.ForeColor = Color.White;
				}
				// Example: 2,500,000,000,000 / 1e9 = 2500, which formats as "2,500 Cr" with en-US
				// grouping.
				this.lblcashtot.Text = (cashTO / 1e+9).ToString("N0") + " Cr";
				this.cashturnoverOldValue = cashTO;

				url = mktBreadthStaticUrl + exc + "/ALL FUTURES";
				double foturnover = await GetMarketTurnOver(url);
				var foTO = double.Parse(foturnover.ToString());
				if (foturnoverOldValue < foTO)
				{
					this.lblfotot.BackColor = Color.LightBlue;
					this.lblfotot.ForeColor = Color.White;
				}
				// Refresh paints the highlight now, so it is visible during the pause before the
				// colours are reset.
				lblfotot.Refresh(); ;
				if (FeatureMaster.AcceptedSilent("FUTMKTTURNOVER"))
					this.lblfotot.Text = (foTO / 1e+9).ToString("N0") + " Cr";
				else
					this.lblfotot.Text = (foTO / 1e+9).ToString("N0") + " Cr";

				this.foturnoverOldValue = foTO;

				mktto = MktTurnOverCalc.IndicesTurnOver(mid);
				// The one-second pause keeps both highlighted labels on screen before the theme
				// colours below replace them.
				Thread.Sleep(1000);
				// Theme 1 restores system colours. Any other theme uses white text on black.
				this.lblcashtot.BackColor = Themes.CurrentThemeId() == ThemeId.Light ? SystemColors.Control : Color.Black;
				this.lblcashtot.ForeColor = Themes.CurrentThemeId() == ThemeId.Light ? TableDefaults.ItemsColor : Color.White;
				this.lblfotot.BackColor = Themes.CurrentThemeId() == ThemeId.Light ? SystemColors.Control : Color.Black;
				this.lblfotot.ForeColor = Themes.CurrentThemeId() == ThemeId.Light ? TableDefaults.ItemsColor : Color.White;
				lblfotot.Refresh();
			}
		}

		private async Task<double> GetMarketTurnOver(string url)
		{
			double turnOver = 0;
			try
			{
				string token = Core.LoginManager.DartsToken;
				MarketBreadthData json = await EndPointService.GetApiDataAsync<MarketBreadthData>(url);
				if (json != null)
				{
					// Turnover is the sum of the unchanged, advancing and declining values. A null
					// response or any exception yields 0.
					turnOver = json.UnchangedValue + json.AdvancesValue + json.DeclinesValue;
					return turnOver;
				}
				return turnOver;
			}
			catch (Exception ex)
			{
				AppLogs.Logs.Write(ex);
				return 0;
			}
		}

		void TblUpdate()
		{
			// Sets the row count from mktto and repaints. A null list gives an empty grid.
			if (mktto == null)
				tbl.RowCount = 0;
			else
				tbl.RowCount = mktto.Count;
			tbl.InvalidateTable();
		}

		void tbl_PaintCell(PaintCellArgs e)
		{
			// The grid may ask for rows beyond the current list, so those rows stay blank.
			if (mktto == null || mktto.Count == 0 || e.Row >= mktto.Count) return;
			TurnOver d = mktto[e.Row];
			PaintValue(e, d);
		}

		static void PaintValue(PaintCellArgs e, TurnOver d)
		{
			string value = "";
			// Example: an mktturnover of 123,456,789 becomes 123,456,789 / 1e7 = "12.35". Any
			// other column ID paints an empty string.
			if (e.ID == "INDEX_NAME")
				value = d.index;
			else if (e.ID == "TURNOVERINCRORES")
				value = ((d.mktturnover) / 1e7).ToString("F2");
			e.CellValue = value;
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			// Clearing the flag tells the polling loop to stop. The selection is then saved for
			// Setcontrols to restore next time.
			_threadProceed = false;
			if (_thread != null)
				_thread.Abort();
			base.OnHandleDestroyed(e);
			Savecontrols();
			base.OnHandleDestroyed(e);
		}

		private void Savecontrols()
		{
			// With nothing selected, the stored value is left unchanged.
			if (CboMarket.SelectedItem != null)
				Store.Insert("Market Turnover", CboMarket.SelectedItem.ToString());
		}

		private void btnHistory_Click(object sender, EventArgs e)
		{
			// The history window opens only when the MKTTOHISTORY feature is accepted. Otherwise
			// the click does nothing.
			if (FeatureMaster.AcceptedSilent("MKTTOHISTORY"))
				WorkSpace.Manager.Create("FrmMktTurnoverHistory", null, WindowsBound.Get("FrmMktTurnoverHistory"));
		}

		private System.ComponentModel.IContainer components;
		private Core.CTableLayoutPanel tblpnlouter;
		private Core.CPanel pnlgrid;
		private Core.CTableLayoutPanel tblpnlinner;
		private Core.CTableLayoutPanel tblpnltotal;
		private Core.CLabel lblcash;
		private Core.CLabel lblcashtot;
		private Core.CLabel lblfo;
		private Core.CLabel lblfotot;
		private Core.CLabel lblapprox;
		private System.Windows.Forms.ComboBox CboMarket;
		private System.Windows.Forms.Button btnHistory;

		protected override void Dispose(bool disposing)
		{
			// The container disposes the layout panels that InitializeComponent created with it.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tblpnlouter = new Core.CTableLayoutPanel(this.components);
			this.tblpnlinner = new Core.CTableLayoutPanel(this.components);
			this.CboMarket = new System.Windows.Forms.ComboBox();
			this.btnHistory = new System.Windows.Forms.Button();
			this.tblpnltotal = new Core.CTableLayoutPanel(this.components);
			this.lblcash = new Core.CLabel();
			this.lblcashtot = new Core.CLabel();
			this.lblfo = new Core.CLabel();
			this.lblfotot = new Core.CLabel();
			this.pnlgrid = new Core.CPanel();
			this.lblapprox = new Core.CLabel();
			this.tblpnlouter.SuspendLayout();
			this.tblpnlinner.SuspendLayout();
			this.tblpnltotal.SuspendLayout();
			this.SuspendLayout();
			// 
			// tblpnlouter
			// 
			this.tblpnlouter.BackColor = System.Drawing.SystemColors.Control;
			this.tblpnlouter.ColumnCount = 1;
			this.tblpnlouter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblpnlouter.Controls.Add(this.tblpnlinner, 0, 0);
			this.tblpnlouter.Controls.Add(this.pnlgrid, 0, 1);
			this.tblpnlouter.Controls.Add(this.lblapprox, 0, 2);
			this.tblpnlouter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tblpnlouter.Location = new System.Drawing.Point(0, 0);
			this.tblpnlouter.Margin = new System.Windows.Forms.Padding(0);
			this.tblpnlouter.Name = "tblpnlouter";
			this.tblpnlouter.RowCount = 3;
			this.tblpnlouter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
			this.tblpnlouter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblpnlouter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tblpnlouter.Size = new System.Drawing.Size(291, 162);
			this.tblpnlouter.TabIndex = 0;
			// 
			// tblpnlinner
			// 
			this.tblpnlinner.BackColor = System.Drawing.SystemColors.Control;
			this.tblpnlinner.ColumnCount = 2;
			this.tblpnlinner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 97F));
			this.tblpnlinner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblpnlinner.Controls.Add(this.CboMarket, 0, 0);
			this.tblpnlinner.Controls.Add(this.btnHistory, 0, 1);
			this.tblpnlinner.Controls.Add(this.tblpnltotal, 1, 0);
			this.tblpnlinner.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tblpnlinner.Location = new System.Drawing.Point(3, 3);
			this.tblpnlinner.Name = "tblpnlinner";
			this.tblpnlinner.RowCount = 2;
			this.tblpnlinner.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblpnlinner.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
			this.tblpnlinner.Size = new System.Drawing.Size(285, 56);
			this.tblpnlinner.TabIndex = 0;
			// 
			// CboMarket
			// 
			this.CboMarket.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.CboMarket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CboMarket.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CboMarket.FormattingEnabled = true;
			this.CboMarket.Location = new System.Drawing.Point(0, 1);
			this.CboMarket.Margin = new System.Windows.Forms.Padding(0);
			this.CboMarket.Name = "CboMarket";
			this.CboMarket.Size = new System.Drawing.Size(70, 22);
			this.CboMarket.TabIndex = 2;
			this.CboMarket.SelectedIndexChanged += new System.EventHandler(this.CboMarket_SelectedIndexChanged);
			// 
			// btnHistory
			// 
			this.btnHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnHistory.Location = new System.Drawing.Point(0, 31);
			this.btnHistory.Margin = new System.Windows.Forms.Padding(0);
			this.btnHistory.Name = "btnHistory";
			this.btnHistory.Size = new System.Drawing.Size(70, 25);
			this.btnHistory.TabIndex = 3;
			this.btnHistory.Text = "History";
			this.btnHistory.UseVisualStyleBackColor = true;
			this.btnHistory.Click += new System.EventHandler(this.btnHistory_Click);
			// 
			// tblpnltotal
			// 
			this.tblpnltotal.BackColor = System.Drawing.SystemColors.Control;
			this.tblpnltotal.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Outset;
			this.tblpnltotal.ColumnCount = 2;
			this.tblpnltotal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 69F));
			this.tblpnltotal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblpnltotal.Controls.Add(this.lblcash, 0, 0);
			this.tblpnltotal.Controls.Add(this.lblcashtot, 1, 0);
			this.tblpnltotal.Controls.Add(this.lblfo, 0, 1);
			this.tblpnltotal.Controls.Add(this.lblfotot, 1, 1);
			this.tblpnltotal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tblpnltotal.Location = new System.Drawing.Point(97, 0);
			this.tblpnltotal.Margin = new System.Windows.Forms.Padding(0);
			this.tblpnltotal.Name = "tblpnltotal";
			this.tblpnltotal.RowCount = 2;
			this.tblpnlinner.SetRowSpan(this.tblpnltotal, 2);
			this.tblpnltotal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tblpnltotal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tblpnltotal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tblpnltotal.Size = new System.Drawing.Size(188, 56);
			this.tblpnltotal.TabIndex = 0;
			// 
			// lblcash
			// 
			this.lblcash.AutoSize = true;
			this.lblcash.BackColor = System.Drawing.SystemColors.Control;
			this.lblcash.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblcash.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblcash.Location = new System.Drawing.Point(5, 2);
			this.lblcash.Name = "lblcash";
			this.lblcash.Size = new System.Drawing.Size(63, 25);
			this.lblcash.TabIndex = 4;
			this.lblcash.Text = "Equity";
			this.lblcash.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblcashtot
			// 
			this.lblcashtot.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lblcashtot.AutoEllipsis = true;
			this.lblcashtot.AutoSize = true;
			this.lblcashtot.BackColor = System.Drawing.SystemColors.Control;
			this.lblcashtot.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblcashtot.Location = new System.Drawing.Point(186, 5);
			this.lblcashtot.Margin = new System.Windows.Forms.Padding(0);
			this.lblcashtot.Name = "lblcashtot";
			this.lblcashtot.Size = new System.Drawing.Size(0, 18);
			this.lblcashtot.TabIndex = 2;
			this.lblcashtot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblfo
			// 
			this.lblfo.AutoSize = true;
			this.lblfo.BackColor = System.Drawing.SystemColors.Control;
			this.lblfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblfo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblfo.Location = new System.Drawing.Point(5, 29);
			this.lblfo.Name = "lblfo";
			this.lblfo.Size = new System.Drawing.Size(63, 25);
			this.lblfo.TabIndex = 1;
			this.lblfo.Text = "Futures";
			this.lblfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblfotot
			// 
			this.lblfotot.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lblfotot.AutoEllipsis = true;
			this.lblfotot.AutoSize = true;
			this.lblfotot.BackColor = System.Drawing.SystemColors.Control;
			this.lblfotot.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblfotot.Location = new System.Drawing.Point(186, 32);
			this.lblfotot.Margin = new System.Windows.Forms.Padding(0);
			this.lblfotot.Name = "lblfotot";
			this.lblfotot.Size = new System.Drawing.Size(0, 18);
			this.lblfotot.TabIndex = 0;
			this.lblfotot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlgrid
			// 
			this.pnlgrid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.pnlgrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlgrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlgrid.Location = new System.Drawing.Point(0, 62);
			this.pnlgrid.Margin = new System.Windows.Forms.Padding(0);
			this.pnlgrid.Name = "pnlgrid";
			this.pnlgrid.Size = new System.Drawing.Size(291, 80);
			this.pnlgrid.TabIndex = 2;
			this.pnlgrid.Visible = false;
			// 
			// lblapprox
			// 
			this.lblapprox.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblapprox.AutoSize = true;
			this.lblapprox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblapprox.ForeColor = System.Drawing.Color.Blue;
			this.lblapprox.Location = new System.Drawing.Point(0, 145);
			this.lblapprox.Margin = new System.Windows.Forms.Padding(0);
			this.lblapprox.Name = "lblapprox";
			this.lblapprox.Size = new System.Drawing.Size(146, 14);
			this.lblapprox.TabIndex = 0;
			this.lblapprox.Text = "*Market turnover is indicative";
			// 
			// MktTurnOver
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tblpnlouter);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "MktTurnOver";
			this.Size = new System.Drawing.Size(291, 162);
			this.tblpnlouter.ResumeLayout(false);
			this.tblpnlouter.PerformLayout();
			this.tblpnlinner.ResumeLayout(false);
			this.tblpnltotal.ResumeLayout(false);
			this.tblpnltotal.PerformLayout();
			this.ResumeLayout(false);

		}

	}
}
