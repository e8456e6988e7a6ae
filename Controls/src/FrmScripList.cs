/*
 * Fills the form with a ScripList created on load, above a bottom-anchored panel holding one
 * button whose click runs the static ScripList.addtowatch on the shared symbol list. Escape on key
 * release closes the form, and Accept returns true for every event source.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Core;
using WL;
using System.Drawing.Printing;

namespace Controls
{
	public class FrmScripList : WSForm
	{
		private const int WM_KEYUP = 0x0101;
		private System.ComponentModel.IContainer components;
		private CTableLayoutPanel cTableLayoutPanel1;
		private CButton btnAddtoWatch;

		public FrmScripList()
		{
			InitializeComponent();
		}

		#region Overrides
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			
			ScripList ScripLs = new ScripList();
			ScripLs.Dock=DockStyle.Fill;
			this.Controls.Add(ScripLs);
		}

	    protected override bool ProcessKeyPreview(ref Message m)
		{
			if (m.Msg == WM_KEYUP)
			{
				// For WM_KEYUP the WParam holds the virtual-key code; the base call still runs
				// after Close.
				if (m.WParam.ToInt32() == (int)Keys.Escape)
				{
					Close();
				}
			}
			return base.ProcessKeyPreview(ref m);			
		}
		#endregion

		#region Public Functions
		public override bool Accept(IEventSource eventSrc)
		{
			return true;
		}
		#endregion

		private void btnAddtoWatch_Click(object sender, EventArgs e)
		{
		    ScripList.addtowatch();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cTableLayoutPanel1 = new CTableLayoutPanel(this.components);
			this.btnAddtoWatch = new CButton();
			this.cTableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cTableLayoutPanel1
			// 
			this.cTableLayoutPanel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.cTableLayoutPanel1.BackColor = SystemColors.Control;
			this.cTableLayoutPanel1.ColumnCount = 1;
			this.cTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.cTableLayoutPanel1.Controls.Add(this.btnAddtoWatch, 0, 0);
			this.cTableLayoutPanel1.Location = new Point(0, 223);
			this.cTableLayoutPanel1.Name = "cTableLayoutPanel1";
			this.cTableLayoutPanel1.RowCount = 1;
			this.cTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.cTableLayoutPanel1.Size = new Size(282, 33);
			this.cTableLayoutPanel1.TabIndex = 0;
			// 
			// btnAddtoWatch
			// 
			this.btnAddtoWatch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnAddtoWatch.BackColor = SystemColors.Control;
			this.btnAddtoWatch.ForeColor = SystemColors.ControlText;
			this.btnAddtoWatch.Location = new Point(148, 3);
			this.btnAddtoWatch.Name = "btnAddtoWatch";
			this.btnAddtoWatch.Size = new Size(131, 27);
			this.btnAddtoWatch.TabIndex = 0;
			this.btnAddtoWatch.Text = "Add to Watchlist";
			this.btnAddtoWatch.UseVisualStyleBackColor = false;
			this.btnAddtoWatch.Click += new EventHandler(this.btnAddtoWatch_Click);
			// 
			// FrmScripList
			// 
			this.AutoScaleDimensions = new SizeF(8F, 16F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(282, 253);
			this.Controls.Add(this.cTableLayoutPanel1);
			this.Name = "FrmScripList";
			this.Text = "FrmScripList";
			this.cTableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
