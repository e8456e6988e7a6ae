/*
 * Builds a tabbed flash panel. The first tab shows four summary lines read from a compressed data
 * file after a background refresh, and the other tabs host board-meeting, bulk/block-deal, IPO and
 * EOD-report controls created at load. OnLoad subscribes to global font changes and starts
 * NewFlashCheck. OnHandleDestroyed removes that subscription and cancels the shared token source,
 * which both the refresh task and its continuation observe. Buttons open detail windows through
 * the workspace manager, and switching tabs resizes and shifts the parent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AppLogs;
using Core;
using Controls;
using X.Pack;

namespace Prog
{
	/// <summary>
	/// Flash panel with four daily summary rows and tabs for board meetings, bulk/block deals, IPOs
	/// and EOD reports. The refresh is started on load and cancelled when the handle is destroyed.
	/// </summary>
	public class NewFlash : WndFrame
	{
		/// <summary>
		/// The trailing backslash is needed because NewFlashCheck appends the file name by plain
		/// string concatenation.
		/// </summary>
		private readonly string _path = LoginManager.AllUsersPath + @"\Data\";
		/// <summary>
		/// One source per instance: once cancelled it stays cancelled, so this instance cannot
		/// start another refresh.
		/// </summary>
		private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
		/// <summary>
		/// Taken from the source in each constructor, before OnLoad can start the refresh.
		/// </summary>
		private CancellationToken _cancellationToken;

		private System.ComponentModel.IContainer components;
		private CTableLayoutPanel tableLayoutPanel1;
		private CLabel lblFII;
		private System.Windows.Forms.Button btnFII;
		private CLabel lblGdd;
		private CLabel lblWorldMkt;
		private System.Windows.Forms.Button btnGDD;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageFlash;
		private System.Windows.Forms.TabPage tabPageBM;
		private System.Windows.Forms.TabPage tabPageBBDeals;
		private System.Windows.Forms.TabPage tabPageIPO;
		private System.Windows.Forms.TabPage tabPageEODRep;
		private CPanel pnlEOD;
		private CLabel lblRBI;
		private System.Windows.Forms.Button btnRBIRate;
		private System.Windows.Forms.Button btnWorldMkt;

		public NewFlash()
		{
			InitializeComponent();
			_cancellationToken = _cancellationTokenSource.Token;
			ToolBarContainer.Visible = false;
			lblRBI.Visible = true;
			btnRBIRate.Visible = true;
			SetLabelFont();
		}

		/// <summary>
		/// The flag's value is not read. This overload shows the toolbar with a POPUP button, hides
		/// the key-rates row and lets the world-markets label span rows 2 and 3.
		/// </summary>
		public NewFlash(bool isdefault)
		{
			InitializeComponent();
			_cancellationToken = _cancellationTokenSource.Token;
			ToolBarContainer.Visible = true;
			CaptionText = "Flash Data";
			AddToolBarItems(MkToolBarRight());
			tableLayoutPanel1.SetRowSpan(lblWorldMkt, 2);
			lblRBI.Visible = false;
			btnRBIRate.Visible = false;
			SetLabelFont();
		}

		private ToolStripItem[] MkToolBarRight()
		{
			var control = new CToolButton("POPUP", "POPUP", NullEventSource.Source);
			// Each click opens a separate FrmNewFlash window.
			control.Click += PopupWindow;
            return new ToolStripItem[]{control};
        }

		/// <summary>
		/// Handler for GlobalFontChanged; its argument is ignored.
		/// </summary>
		private void CustFontChanged(object obj)
		{
			SetLabelFont();
		}

		private void SetLabelFont()
		{
			// One Font instance is shared by the four labels. Only the face follows TableDefaults;
			// the size stays 9 pt regular, replacing the designer's bold Arial.
			lblRBI.Font = lblWorldMkt.Font = lblGdd.Font = lblFII.Font = new Font(
				Core.Table.TableDefaults.ItemsFont.Name, 9, FontStyle.Regular, GraphicsUnit.Point, 0);
		}

		private void MainForm_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+N opens a new FrmNewFlash, the same as the POPUP button.
			if (e.Control && e.KeyCode == Keys.N)
			{
				var frmNewFlash = new FrmNewFlash();
				frmNewFlash.Show();
			}
		}

		private void PopupWindow(object sender, EventArgs e)
		{
			var frmNewFlash = new FrmNewFlash();
			frmNewFlash.Show();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Paired with the Remove in OnHandleDestroyed; the two must stay in step.
			EventManager.Add("GlobalFontChanged", CustFontChanged);
			NewFlashCheck();
		}

		/// <summary>
		/// The refresh runs on the thread pool. The continuation checks cancellation and disposal
		/// before Invoke, because the labels may only be touched on the UI thread and Invoke on a
		/// disposed control throws.
		/// </summary>
		private void NewFlashCheck()
		{
			try
			{
				// Both calls take the token, so if it is cancelled before they start, neither
				// runs. The continuation uses default options and also runs when the refresh
				// throws. The labels then show whatever file is already on disk.
				Task.Factory.StartNew(SDManager.RefreshFlashData, _cancellationToken)
					.ContinueWith(a =>
					{
						if (_cancellationToken.IsCancellationRequested)
						{
							return;
						}
						if(IsDisposed)
						{
							return;
						}
						Invoke((MethodInvoker) delegate
						{
							string filePath = _path + "FlashData.txt";
							if (!File.Exists(filePath))
							{
								return;
							}
							using (StreamReader sr = new StreamReader(filePath))
							{
								string line = Compression.Decompress(File.ReadAllBytes(filePath));
								// Empty decompressed content returns early and keeps the previous
								// label text.
								if (line == String.Empty)
								{
									return;
								}
								// Units are separated by "||\r\n" in the order FII, gross
								// delivery, world markets, key rates. Fewer units leave the
								// trailing labels empty.
								var units = line.Split(new string[] { "||\r\n" }, StringSplitOptions.None);

								// Clear all four labels first so a shorter file leaves no stale
								// text.
								lblFII.Text = lblGdd.Text = lblWorldMkt.Text = lblRBI.Text = String.Empty;
								// Split always returns at least one element, so lblFII is always
								// set. Example: "A||\r\nB||\r\nC" gives three units, so lblFII,
								// lblGdd and lblWorldMkt get A, B and C, and lblRBI stays empty.
								if (units.Length >= 1)
								{
									lblFII.Text = units[0];
								}
								if (units.Length >= 2)
								{
									lblGdd.Text = units[1];
								}
								if (units.Length >= 3)
								{
									lblWorldMkt.Text = units[2];
								}
								if(units.Length >=4)
								{
									// Any units after the fourth are ignored.
									lblRBI.Text = units[3];
								}
							}
						});
					}, _cancellationToken);

				// The tab contents are built synchronously, whatever the refresh outcome. A
				// failure here or in starting the task is only logged.
				var ch = new BoardMeetings() { Dock = DockStyle.Fill };
				// Each page gets its control once per load, docked to fill it.
				tabPageBM.Controls.Add(ch);
				var db = new BulkBlockDeals() { Dock = DockStyle.Fill };
				tabPageBBDeals.Controls.Add(db);
				var cr = new Controls.Ipo() { Dock = DockStyle.Fill };
				tabPageIPO.Controls.Add(cr);
				var rc = new Controls.EodReports() { Dock = DockStyle.Fill };
				pnlEOD.Controls.Add(rc);
			}
			catch (Exception ex)
			{
				// Exceptions raised later inside the task or its continuation do not reach this
				// catch.
				Logs.Write(ex);
			}
		}

		private void btnFII_Click(object sender, EventArgs e)
		{
			// Each detail button asks the workspace manager for the named window, placed at the
			// bounds WindowsBound returns for that name.
			WorkSpace.Manager.Create("FrmFIIActivities", null, WindowsBound.Get("FrmFIIActivities"));
		}

		private void btnGDD_Click(object sender, EventArgs e)
		{
			WorkSpace.Manager.Create("FrmGrossDeliverydata", null, WindowsBound.Get("FrmGrossDeliverydata"));
		}

		private void btnWorldMkt_Click(object sender, EventArgs e)
		{
			WorkSpace.Manager.Create("FrmWorldMarket", null, WindowsBound.Get("FrmWorldMarket"));
		}

		private void btnRBIRate_Click(object sender, EventArgs e)
		{
			WorkSpace.Manager.Create("Controls", "FrmRBIRef", null, WindowsBound.Get("FrmRBIRef"));
		}

		private void btnBoardmeetings_Click(object sender, EventArgs e)
		{
			// Without BOARDMEETINGS acceptance the click does nothing.
			if (!FeatureMaster.Accepted("BOARDMEETINGS")) return;
			WorkSpace.Manager.Create("FrmBoardMeeting", null, WindowsBound.Get("FrmBoardMeeting"));
		}

		/// <summary>
		/// The indices follow the tab order in InitializeComponent. The flash tab is 60 px shorter
		/// than the others, so the parent moves 60 px to keep its bottom edge fixed: Y 390 + 310 =
		/// 700 = Y 450 + 250.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The shift happens only when Y is exactly 390 or 450, so a parent moved elsewhere is
			// resized but not moved.
			var loc = Parent.Location;
			switch(tabControl1.SelectedIndex)
			{
				case 0:
					Parent.Size = new Size(655, 250);
					if(loc.Y == 390) Parent.Location = new Point(loc.X, loc.Y + 60);
					break;
				case 1:
					Parent.Size = new Size(600, 310);
					if(loc.Y == 450) Parent.Location = new Point(loc.X, loc.Y - 60);
					break;
				case 2:
					Parent.Size = new Size(650, 310);
					if (loc.Y == 450) Parent.Location = new Point(loc.X, loc.Y - 60);
					break;
				case 3:
					Parent.Size = new Size(740, 310);
					if (loc.Y == 450) Parent.Location = new Point(loc.X, loc.Y - 60);
					break;
				case 4:
					Parent.Size = new Size(780, 310);
					if (loc.Y == 450) Parent.Location = new Point(loc.X, loc.Y - 60);
					break;
			}
		}

		/// <summary>
		/// Unsubscribe from font changes and cancel the refresh so no continuation invokes onto a
		/// destroyed control.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			EventManager.Remove("GlobalFontChanged", CustFontChanged);
			CancelTask();
		}

		public void CancelTask()
		{
			// Repeated calls have no further effect.
			_cancellationTokenSource.Cancel();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Four fixed rows of 53, 38, 48 and 58 px hold the labels in the percent-width column 0.
		/// The buttons sit in a 103 px column 1, and the tabs are aligned to the bottom.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanel1 = new CTableLayoutPanel(this.components);
			this.lblFII = new CLabel();
			this.btnFII = new System.Windows.Forms.Button();
			this.lblGdd = new CLabel();
			this.btnGDD = new System.Windows.Forms.Button();
			this.lblWorldMkt = new CLabel();
			this.lblRBI = new CLabel();
			this.btnRBIRate = new System.Windows.Forms.Button();
			this.btnWorldMkt = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageFlash = new System.Windows.Forms.TabPage();
			this.tabPageBM = new System.Windows.Forms.TabPage();
			this.tabPageBBDeals = new System.Windows.Forms.TabPage();
			this.tabPageIPO = new System.Windows.Forms.TabPage();
			this.tabPageEODRep = new System.Windows.Forms.TabPage();
			this.pnlEOD = new CPanel();
			this.tableLayoutPanel1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPageFlash.SuspendLayout();
			this.tabPageEODRep.SuspendLayout();
			this.SuspendLayout();
			// 
			// ToolBarContainer
			// 
			this.ToolBarContainer.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
			this.ToolBarContainer.Size = new System.Drawing.Size(554, 24);
			// 
			// TableContainer
			// 
			this.TableContainer.Location = new System.Drawing.Point(0, 24);
			this.TableContainer.Size = new System.Drawing.Size(554, 206);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
			this.tableLayoutPanel1.Controls.Add(this.lblFII, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnFII, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblGdd, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.btnGDD, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblWorldMkt, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblRBI, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.btnRBIRate, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.btnWorldMkt, 1, 2);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(546, 179);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// lblFII
			// 
			this.lblFII.AutoSize = true;
			this.lblFII.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFII.ForeColor = System.Drawing.Color.Black;
			this.lblFII.Location = new System.Drawing.Point(0, 0);
			this.lblFII.Margin = new System.Windows.Forms.Padding(0);
			this.lblFII.Name = "lblFII";
			this.lblFII.Size = new System.Drawing.Size(146, 15);
			this.lblFII.TabIndex = 0;
			this.lblFII.Text = "Recent FII && DII Activities";
			// 
			// btnFII
			// 
			this.btnFII.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnFII.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnFII.Location = new System.Drawing.Point(450, 14);
			this.btnFII.Margin = new System.Windows.Forms.Padding(0);
			this.btnFII.Name = "btnFII";
			this.btnFII.Size = new System.Drawing.Size(96, 25);
			this.btnFII.TabIndex = 2;
			this.btnFII.Text = "FII && DII";
			this.btnFII.UseVisualStyleBackColor = true;
			this.btnFII.Click += new System.EventHandler(this.btnFII_Click);
			// 
			// lblGdd
			// 
			this.lblGdd.AutoSize = true;
			this.lblGdd.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGdd.ForeColor = System.Drawing.Color.Black;
			this.lblGdd.Location = new System.Drawing.Point(0, 53);
			this.lblGdd.Margin = new System.Windows.Forms.Padding(0);
			this.lblGdd.Name = "lblGdd";
			this.lblGdd.Size = new System.Drawing.Size(118, 15);
			this.lblGdd.TabIndex = 3;
			this.lblGdd.Text = "Gross Delivery Data";
			// 
			// btnGDD
			// 
			this.btnGDD.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnGDD.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnGDD.Location = new System.Drawing.Point(450, 59);
			this.btnGDD.Margin = new System.Windows.Forms.Padding(0);
			this.btnGDD.Name = "btnGDD";
			this.btnGDD.Size = new System.Drawing.Size(96, 25);
			this.btnGDD.TabIndex = 5;
			this.btnGDD.Text = "Gross Dly Data";
			this.btnGDD.UseVisualStyleBackColor = true;
			this.btnGDD.Click += new System.EventHandler(this.btnGDD_Click);
			// 
			// lblWorldMkt
			// 
			this.lblWorldMkt.AutoSize = true;
			this.lblWorldMkt.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblWorldMkt.ForeColor = System.Drawing.Color.Black;
			this.lblWorldMkt.Location = new System.Drawing.Point(0, 91);
			this.lblWorldMkt.Margin = new System.Windows.Forms.Padding(0);
			this.lblWorldMkt.Name = "lblWorldMkt";
			this.lblWorldMkt.Size = new System.Drawing.Size(91, 15);
			this.lblWorldMkt.TabIndex = 4;
			this.lblWorldMkt.Text = "World Markets";
			// 
			// lblRBI
			// 
			this.lblRBI.AutoSize = true;
			this.lblRBI.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRBI.ForeColor = System.Drawing.Color.Black;
			this.lblRBI.Location = new System.Drawing.Point(0, 139);
			this.lblRBI.Margin = new System.Windows.Forms.Padding(0);
			this.lblRBI.Name = "lblRBI";
			this.lblRBI.Size = new System.Drawing.Size(124, 15);
			this.lblRBI.TabIndex = 7;
			this.lblRBI.Text = "RBI Reference Rates";
			// 
			// btnRBIRate
			// 
			this.btnRBIRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRBIRate.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRBIRate.Location = new System.Drawing.Point(450, 139);
			this.btnRBIRate.Margin = new System.Windows.Forms.Padding(0);
			this.btnRBIRate.Name = "btnRBIRate";
			this.btnRBIRate.Size = new System.Drawing.Size(96, 25);
			this.btnRBIRate.TabIndex = 8;
			this.btnRBIRate.Text = "Key Rates";
			this.btnRBIRate.UseVisualStyleBackColor = true;
			this.btnRBIRate.Click += new System.EventHandler(this.btnRBIRate_Click);
			// 
			// btnWorldMkt
			// 
			this.btnWorldMkt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnWorldMkt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnWorldMkt.Location = new System.Drawing.Point(450, 104);
			this.btnWorldMkt.Margin = new System.Windows.Forms.Padding(0, 13, 0, 0);
			this.btnWorldMkt.Name = "btnWorldMkt";
			this.btnWorldMkt.Size = new System.Drawing.Size(96, 25);
			this.btnWorldMkt.TabIndex = 6;
			this.btnWorldMkt.Text = "World Markets";
			this.btnWorldMkt.UseVisualStyleBackColor = true;
			this.btnWorldMkt.Click += new System.EventHandler(this.btnWorldMkt_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tabControl1.Controls.Add(this.tabPageFlash);
			this.tabControl1.Controls.Add(this.tabPageBM);
			this.tabControl1.Controls.Add(this.tabPageBBDeals);
			this.tabControl1.Controls.Add(this.tabPageIPO);
			this.tabControl1.Controls.Add(this.tabPageEODRep);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tabControl1.Location = new System.Drawing.Point(0, 24);
			this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(554, 206);
			this.tabControl1.TabIndex = 1;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPageFlash
			// 
			this.tabPageFlash.Controls.Add(this.tableLayoutPanel1);
			this.tabPageFlash.Location = new System.Drawing.Point(4, 4);
			this.tabPageFlash.Margin = new System.Windows.Forms.Padding(0);
			this.tabPageFlash.Name = "tabPageFlash";
			this.tabPageFlash.Size = new System.Drawing.Size(546, 179);
			this.tabPageFlash.TabIndex = 0;
			this.tabPageFlash.Text = "Flash Data";
			this.tabPageFlash.UseVisualStyleBackColor = true;
			// 
			// tabPageBM
			// 
			this.tabPageBM.Location = new System.Drawing.Point(4, 4);
			this.tabPageBM.Margin = new System.Windows.Forms.Padding(0);
			this.tabPageBM.Name = "tabPageBM";
			this.tabPageBM.Size = new System.Drawing.Size(546, 179);
			this.tabPageBM.TabIndex = 1;
			this.tabPageBM.Text = "Board Meetings";
			this.tabPageBM.UseVisualStyleBackColor = true;
			// 
			// tabPageBBDeals
			// 
			this.tabPageBBDeals.Location = new System.Drawing.Point(4, 4);
			this.tabPageBBDeals.Margin = new System.Windows.Forms.Padding(0);
			this.tabPageBBDeals.Name = "tabPageBBDeals";
			this.tabPageBBDeals.Size = new System.Drawing.Size(546, 179);
			this.tabPageBBDeals.TabIndex = 2;
			this.tabPageBBDeals.Text = "Bulk/Block Deals";
			this.tabPageBBDeals.UseVisualStyleBackColor = true;
			// 
			// tabPageIPO
			// 
			this.tabPageIPO.Location = new System.Drawing.Point(4, 4);
			this.tabPageIPO.Margin = new System.Windows.Forms.Padding(0);
			this.tabPageIPO.Name = "tabPageIPO";
			this.tabPageIPO.Size = new System.Drawing.Size(546, 179);
			this.tabPageIPO.TabIndex = 3;
			this.tabPageIPO.Text = "Recent IPO's";
			this.tabPageIPO.UseVisualStyleBackColor = true;
			// 
			// tabPageEODRep
			// 
			this.tabPageEODRep.Controls.Add(this.pnlEOD);
			this.tabPageEODRep.Location = new System.Drawing.Point(4, 4);
			this.tabPageEODRep.Margin = new System.Windows.Forms.Padding(0);
			this.tabPageEODRep.Name = "tabPageEODRep";
			this.tabPageEODRep.Size = new System.Drawing.Size(546, 179);
			this.tabPageEODRep.TabIndex = 4;
			this.tabPageEODRep.Text = "EOD Reports";
			this.tabPageEODRep.UseVisualStyleBackColor = true;
			// 
			// pnlEOD
			// 
			this.pnlEOD.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlEOD.Location = new System.Drawing.Point(0, 0);
			this.pnlEOD.Margin = new System.Windows.Forms.Padding(0);
			this.pnlEOD.Name = "pnlEOD";
			this.pnlEOD.Size = new System.Drawing.Size(546, 179);
			this.pnlEOD.TabIndex = 0;
			// 
			// NewFlash
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
			this.Controls.Add(this.tabControl1);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "NewFlash";
			this.Size = new System.Drawing.Size(554, 230);
			this.ToolBarBackcolor = System.Drawing.Color.FromArgb(238, 238, 238);
			this.Controls.SetChildIndex(this.ToolBarContainer, 0);
			this.Controls.SetChildIndex(this.TableContainer, 0);
			this.Controls.SetChildIndex(this.tabControl1, 0);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabPageFlash.ResumeLayout(false);
			this.tabPageEODRep.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
