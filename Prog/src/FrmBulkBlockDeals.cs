/*
 * Hosts a BulkBlockDeals control that fills the form, and remembers the window's position, size
 * and maximised or minimised state in application settings. OnLoad reads those settings and the
 * FormClosing handler, wired in InitializeComponent, writes and saves them. Releasing Escape
 * closes the form.
 */
using System;
using System.Windows.Forms;
using Core;
using Strings;


namespace Prog
{
	public class FrmBulkBlockDeals : WSForm
	{
		const int WM_KEYUP = 0x0101;
		readonly BulkBlockDeals BBD;

		public FrmBulkBlockDeals()
		{
			InitializeComponent();
			this.Text = Strings.Strings.Get("BULKBLOCKDEALS");
			BBD = new BulkBlockDeals();
			BBD.Dock = DockStyle.Fill;
			this.Controls.Add(BBD);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Maximised is checked before minimised, so it wins if both flags are set. Location
			// and size are applied in every branch.
			if (Properties.Settings.Default.BulkBlockDealsMaximised)
			{
				this.WindowState = FormWindowState.Maximized;
				this.Location = Properties.Settings.Default.BulkBlockDealsWinLocation;
				this.Size = Properties.Settings.Default.BulkBlockDealsWinSize;
			}
			else if (Properties.Settings.Default.BulkBlockDealsMinimised)
			{
				this.WindowState = FormWindowState.Minimized;
				this.Location = Properties.Settings.Default.BulkBlockDealsWinLocation;
				this.Size = Properties.Settings.Default.BulkBlockDealsWinSize;
			}
			else
			{
				this.Location = Properties.Settings.Default.BulkBlockDealsWinLocation;
				this.Size = Properties.Settings.Default.BulkBlockDealsWinSize;
			}
			// Finds the first screen whose bounds contain the saved location. If the last screen
			// does not contain it, every setting is Reset, not only this form's. For example, a
			// saved location of (3000, 100) on one 1920-wide screen triggers the reset. With no
			// screens, the loop does nothing.
			var screens = Screen.AllScreens;
			int i = 0;
			while (i < screens.Length)
			{
				if (screens[i].Bounds.Contains(Properties.Settings.Default.BulkBlockDealsWinLocation))
				{
					break;
				}
				if (i == screens.Length - 1)
				{
					Properties.Settings.Default.Reset();
					return;
				}
				i++;
			}
		}
		private void FrmBulkBlockDeals_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.WindowState == FormWindowState.Maximized)
			{
				// RestoreBounds holds the normal-state bounds, so a window closed while maximised
				// reopens with its earlier size.
				Properties.Settings.Default.BulkBlockDealsWinLocation = RestoreBounds.Location;
				Properties.Settings.Default.BulkBlockDealsWinSize = RestoreBounds.Size;
				Properties.Settings.Default.BulkBlockDealsMaximised = true;
				Properties.Settings.Default.BulkBlockDealsMinimised = false;
			}
			else if (this.WindowState == FormWindowState.Normal)
			{
				Properties.Settings.Default.BulkBlockDealsWinLocation = this.Location;
				Properties.Settings.Default.BulkBlockDealsWinSize = this.Size;
				Properties.Settings.Default.BulkBlockDealsMaximised = false;
				Properties.Settings.Default.BulkBlockDealsMinimised = false;
			}
			else
			{
				Properties.Settings.Default.BulkBlockDealsWinLocation = RestoreBounds.Location;
				Properties.Settings.Default.BulkBlockDealsWinSize = RestoreBounds.Size;
				Properties.Settings.Default.BulkBlockDealsMaximised = false;
				Properties.Settings.Default.BulkBlockDealsMinimised = true;
			}
			Properties.Settings.Default.Save();
		}

		public override bool Accept(object args)
		{
			// Accepts any argument, including null.
			return true;
		}

		protected override bool ProcessKeyPreview(ref Message m)
		{
			// Acts on key-up. The base call still runs, so the message is processed normally.
			if (m.Msg == WM_KEYUP)
			{
				if (m.WParam.ToInt32() == (int)Keys.Escape)
				{
					this.Close();
				}
			}
			return base.ProcessKeyPreview(ref m);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// FormClosing is subscribed here, so the settings are saved only for forms built through
		/// this constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FrmBulkBlockDeals
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(453, 350);
			this.Name = "FrmBulkBlockDeals";
			this.Text = "Bulk Block Deals";
			this.ResumeLayout(false);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBulkBlockDeals_FormClosing);
		}
	}
}
