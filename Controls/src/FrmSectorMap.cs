/*
 * Hosts a SectorMap control and carries its window placement across sessions through application
 * settings. OnLoad applies the saved state and bounds, then falls back to default settings if the
 * saved location lies on no current screen. The FormClosing handler, wired in InitializeComponent,
 * stores the normal-state bounds plus maximised and minimised flags and saves them. Escape on key
 * release closes the form.
 */
using System;
using System.Windows.Forms;
using Core;
using System.Drawing;

namespace Controls
{
	public class FrmSectorMap : WSForm
	{
		private const int WM_KEYUP = 0x0101;
		private System.ComponentModel.IContainer components;
		public FrmSectorMap()
		{
			InitializeComponent();
			
		}
		#region Overrides
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			SectorMap Secmap = new SectorMap();
			Secmap.Dock=DockStyle.Fill;
			this.Text = Strings.Strings.Get("SECTORMAP");
			this.Controls.Add(Secmap);
			
			// The flags only choose the window state; location and size are set in all three
			// branches, so a maximised or minimised window restores to the saved bounds.
			if (Properties.Settings.Default.SectorMapMaximised)
			{
				WindowState = FormWindowState.Maximized;
				Location = Properties.Settings.Default.SectorMapWinLocation;
				Size = Properties.Settings.Default.SectorMapWinSize;
			}
			else if (Properties.Settings.Default.SectorMapMinimised)
			{
				WindowState = FormWindowState.Minimized;
				Location = Properties.Settings.Default.SectorMapWinLocation;
				Size = Properties.Settings.Default.SectorMapWinSize;
			}
			else
			{
				Location = Properties.Settings.Default.SectorMapWinLocation;
				Size = Properties.Settings.Default.SectorMapWinSize;
			}
			// Every screen is tested, and settings are reset only when no screen contains the saved
			// location. After a reset the window takes the default bounds.
			var screens = Screen.AllScreens;
			for (int i = 0; i < screens.Length; i++)
			{
				if (screens[i].Bounds.Contains(Properties.Settings.Default.SectorMapWinLocation))
					break;
				// With two screens and a location on neither, pass 0 continues and pass 1 resets;
				// a match on any pass breaks before the reset.
				if (i != screens.Length-1)
					continue;
				Properties.Settings.Default.Reset();
				Location = Properties.Settings.Default.SectorMapWinLocation;
				Size = Properties.Settings.Default.SectorMapWinSize;
				break;
			}
		}
		
		private void FrmSectorMap_FormClosing(object sender, FormClosingEventArgs e)
		{
			// RestoreBounds is used for maximised and minimised windows because their Location and
			// Size do not describe the normal-state bounds that OnLoad reapplies.
			if (WindowState == FormWindowState.Maximized)
			{
				Properties.Settings.Default.SectorMapWinLocation = RestoreBounds.Location;
				Properties.Settings.Default.SectorMapWinSize = RestoreBounds.Size;
				Properties.Settings.Default.SectorMapMaximised = true;
				Properties.Settings.Default.SectorMapMinimised = false;
			}
			else if (WindowState == FormWindowState.Normal)
			{
				Properties.Settings.Default.SectorMapWinLocation = Location;
				Properties.Settings.Default.SectorMapWinSize = Size;
				Properties.Settings.Default.SectorMapMaximised = false;
				Properties.Settings.Default.SectorMapMinimised = false;
			}
			else
			{
				Properties.Settings.Default.SectorMapWinLocation = RestoreBounds.Location;
				Properties.Settings.Default.SectorMapWinSize = RestoreBounds.Size;
				Properties.Settings.Default.SectorMapMaximised = false;
				Properties.Settings.Default.SectorMapMinimised = true;
			}
			Properties.Settings.Default.Save();
		}

	    protected override bool ProcessKeyPreview(ref Message m)
		{
			if (m.Msg == WM_KEYUP)
			{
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
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Text = "FrmSectorperf";
			this.FormClosing += new FormClosingEventHandler(this.FrmSectorMap_FormClosing);
		}
	}
}
