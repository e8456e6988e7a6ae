/*
 * Hosts an OptionPayOffCus control that fills a form whose window state, location and size are
 * restored from application settings on load and saved back on close. OnLoad applies the saved
 * values, falls back to the defaults when the saved location is on no connected screen, sets the
 * localized title and adds the docked control. The FormClosing handler, wired in
 * InitializeComponent, records the state and calls Save. Releasing Escape closes the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Core;
using Prog.Properties;

namespace Prog
{
	public class FrmOptionPayOffCus : WSForm
	{
		private IContainer components;

		// Fields
		private const int WM_KEYUP = 0x101;

		public FrmOptionPayOffCus()
		{
			this.InitializeComponent();
		}
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// If both saved flags are true, the maximised branch wins. Every branch applies the
			// same saved location and size.
			if (Settings.Default.OptionPayOffCusMaximised)
			{
				WindowState = FormWindowState.Maximized;
				Location = Settings.Default.OptionPayOffCusWinLocation;
				Size = Settings.Default.OptionPayOffCusWinSize;
			}
			else if(Settings.Default.OptionPayOffCusMinimised)
			{
				WindowState = FormWindowState.Minimized;
				Location = Settings.Default.OptionPayOffCusWinLocation;
				Size = Settings.Default.OptionPayOffCusWinSize;
			}
			else
			{
				Location = Settings.Default.OptionPayOffCusWinLocation;
				Size = Settings.Default.OptionPayOffCusWinSize;
			}
			var allScreens = Screen.AllScreens;
			foreach (Screen t in allScreens)
			{
				// Every screen is checked. The loop breaks at the first screen that contains the
				// saved location; if none does, the last screen triggers Reset. Reset restores every
				// setting in Settings.Default, and the default location and size are then applied.
				if (t.Bounds.Contains(Settings.Default.OptionPayOffCusWinLocation))
				{
					break;
				}
				if (t != allScreens[allScreens.Length - 1])
				{
					continue;
				}
				Settings.Default.Reset();
				Location = Settings.Default.OptionPayOffCusWinLocation;
				Size = Settings.Default.OptionPayOffCusWinSize;
				break;
			}
			Text = Strings.Strings.Get("OPTIONPAYOFFCHART");
			// A new chart control is created and added on each load, after the title is set.
			var ctrl = new OptionPayOffCus();

			ctrl.Dock = DockStyle.Fill;
			Controls.Add(ctrl);
		}
		private void FrmOptionPayOffCus_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (WindowState == FormWindowState.Maximized)
			{
				// RestoreBounds is stored instead of Location and Size, so the saved values are
				// the normal-window bounds and not the maximised or minimised ones that OnLoad
				// would otherwise reapply.
				Settings.Default.OptionPayOffCusWinLocation = RestoreBounds.Location;
				Settings.Default.OptionPayOffCusWinSize = RestoreBounds.Size;
				Settings.Default.OptionPayOffCusMaximised = true;
				Settings.Default.OptionPayOffCusMinimised = false;
			}
			else if (WindowState == FormWindowState.Normal)
			{
				Settings.Default.OptionPayOffCusWinLocation = Location;
				Settings.Default.OptionPayOffCusWinSize = Size;
				Settings.Default.OptionPayOffCusMaximised = false;
				Settings.Default.OptionPayOffCusMinimised = false;
			}
			else
			{
				Settings.Default.OptionPayOffCusWinLocation = RestoreBounds.Location;
				Settings.Default.OptionPayOffCusWinSize = RestoreBounds.Size;
				Settings.Default.OptionPayOffCusMaximised = false;
				Settings.Default.OptionPayOffCusMinimised = true;
			}
			// Without Save, the values written above last only for this run.
			Settings.Default.Save();
		}
		// Methods
		protected override bool ProcessKeyPreview(ref Message m)
		{
			// 0x101 is the Windows key-release message. WParam carries the virtual-key code, which
			// is compared with Keys.Escape. The message still goes on to base processing after
			// Close.
			if (m.Msg == WM_KEYUP)
			{
				// The form closes when Escape is released.
				if (m.WParam.ToInt32() == (int)Keys.Escape)
				{
					base.Close();
                }
			}
			return base.ProcessKeyPreview(ref m);
		}

        public override bool Accept(IEventSource eventSrc)
        {
            // Both overloads accept every event source and argument without looking at them.
            return true;
        }

        public override bool Accept(object args)
        {
            return true;
        }

        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "FrmOptionStrategy";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOptionPayOffCus_FormClosing);
		}
	}
}
