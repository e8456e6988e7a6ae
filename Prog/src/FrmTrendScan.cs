/*
 * Hosts a trend scanner control that fills the form, and keeps the form's window placement across
 * sessions. SetText reads an optional index from Args into selectedindex. OnLoad then builds the
 * scanner with or without that index, titles the form to match, and restores the saved state,
 * location and size. Closing writes the placement back to the settings and saves them.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Prog;
using Properties = Prog.Properties;

namespace Prog
{
	public partial class FrmTrendScan : Core.WSForm
	{
		private FrmTrendScanner TRS;
		private string selectedindex;

		public FrmTrendScan()
		{
			InitializeComponent();
		}

		private const int WM_KEYUP = 257;
		protected override bool ProcessKeyPreview(ref Message m)
		{
			// 257 is the Win32 WM_KEYUP message, so Escape closes the form when the key is
			// released, and the message still goes on to the base class.
			if (m.Msg == WM_KEYUP)
			{
				if (m.WParam.ToInt32() == (int)Keys.Escape)
					Close();
			}

			return base.ProcessKeyPreview(ref m);
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			// Both null (SetText has not run) and "" (Args was not an object array) take this
			// branch.
			if (string.IsNullOrEmpty(selectedindex))
			{
				TRS = new FrmTrendScanner(true);
				Text = Strings.Strings.Get("TRENDSCANNER");
			}
			else
			{
				TRS = new FrmTrendScanner(true, selectedindex);
				Text = Strings.Strings.Get("FOTRENDSCANNER");
			}

			TRS.ToolBarVisible = false;
			TRS.Dock = DockStyle.Fill;
			Controls.Add(TRS);

			if (Properties.Settings.Default.TrendScannerMaximised)
			{
				this.WindowState = FormWindowState.Maximized;
				this.Location = Properties.Settings.Default.TrendScannerWinLocation;
				this.Size = Properties.Settings.Default.TrendScannerWinSize;
			}
			else if (Properties.Settings.Default.TrendScannerMinimised)
			{
				this.WindowState = FormWindowState.Minimized;
				this.Location = Properties.Settings.Default.TrendScannerWinLocation;
				this.Size = Properties.Settings.Default.TrendScannerWinSize;
			}
			else
			{
				this.Location = Properties.Settings.Default.TrendScannerWinLocation;
				this.Size = Properties.Settings.Default.TrendScannerWinSize;
			}

			// Only the saved top-left corner is checked. The saved location is replaced only after the last
			// screen also fails to contain it.
			foreach (Screen item in Screen.AllScreens)
			{
				if (item.Bounds.Contains(Properties.Settings.Default.TrendScannerWinLocation) == true)
				{
					break;
				}

				// For example, with two screens and a saved corner on neither, the first pass
				// skips on, and the second pass, being the last screen, falls through to the move.
				if (item != Screen.AllScreens[Screen.AllScreens.Length - 1])
				{
					continue;
				}

				// Only this form's window is moved onto the primary screen; other settings are kept.
				this.Location = Screen.PrimaryScreen.WorkingArea.Location;
				// This only changes the in-memory settings, and Save in FormClosing persists it.
				Properties.Settings.Default.TrendScannerWinLocation = this.Location;
				return;
			}
		}

		protected override void SetText()
		{
			base.SetText();

			// If Args is null or not an object array, the index is empty. An empty array leaves
			// selectedindex unchanged. Otherwise the text of the first element is used.
			object[] args = base.Args as object[];

			if (args == null)
			{
				this.selectedindex = "";
				return;
			}

			if (args.Length < 1)
				return;

			selectedindex = args[0].ToString();
		}

		public override bool Accept(object args)
		{
			return true;
		}

		private void FrmTrendScan_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.WindowState == FormWindowState.Maximized)
			{
				// RestoreBounds holds the normal-state bounds, so a maximized or minimized window
				// is saved with the placement it returns to, and the flags tell OnLoad which state
				// to restore.
				Properties.Settings.Default.TrendScannerWinLocation = this.RestoreBounds.Location;
				Properties.Settings.Default.TrendScannerWinSize = this.RestoreBounds.Size;
				Properties.Settings.Default.TrendScannerMaximised = true;
				Properties.Settings.Default.TrendScannerMinimised = false;
			}
			else if (this.WindowState == FormWindowState.Normal)
			{
				Properties.Settings.Default.TrendScannerWinLocation = this.Location;
				Properties.Settings.Default.TrendScannerWinSize = this.Size;
				Properties.Settings.Default.TrendScannerMaximised = false;
				Properties.Settings.Default.TrendScannerMinimised = false;
			}
			else
			{
				Properties.Settings.Default.TrendScannerWinLocation = this.RestoreBounds.Location;
				Properties.Settings.Default.TrendScannerWinSize = this.RestoreBounds.Size;
				Properties.Settings.Default.TrendScannerMaximised = false;
				Properties.Settings.Default.TrendScannerMinimised = true;
			}

			Properties.Settings.Default.Save();
		}
	}
}
