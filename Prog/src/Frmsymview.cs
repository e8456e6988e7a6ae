/*
 * Shows a SymbolView for one symbol token taken from Args, titled with the symbol's market and
 * name, and keeps its window placement across sessions. OnLoad restores the saved state, location
 * and size, and falls back to the setting defaults if the saved corner lies on no screen. Closing
 * saves the current placement.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Properties = Prog.Properties;

namespace Prog
{
	public partial class Frmsymview : Core.WSForm
	{
		private Prog.WorkSpaces.SymbolView SYMVW;
		/// <summary>
		/// Set by SetText, which must run before OnLoad, and it stays 0 if Args was null.
		/// </summary>
		private int token;

		public Frmsymview()
		{
			InitializeComponent();
		}

		private const int WM_KEYUP = 257;
		protected override bool ProcessKeyPreview(ref Message m)
		{
			if (m.Msg == WM_KEYUP)
			{
				if (m.WParam.ToInt32() == (int)Keys.Escape)
					Close();
			}

			return base.ProcessKeyPreview(ref m);
		}

		public override bool Accept(object args)
		{
			return true;
		}


		protected override void SetText()
		{
			object arg = Args;
			if (arg != null)
			{
				// The unboxing needs Args to be a boxed int, and any other type throws
				// InvalidCastException.
				token = (int)arg;
			}
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			if (Properties.Settings.Default.symviewMaximised)
			{
				this.WindowState = FormWindowState.Maximized;
				this.Location = Properties.Settings.Default.symviewWinLocation;
				this.Size = Properties.Settings.Default.symviewWinSize;
			}
			else if (Properties.Settings.Default.symviewMinimised)
			{
				this.WindowState = FormWindowState.Minimized;
				this.Location = Properties.Settings.Default.symviewWinLocation;
				this.Size = Properties.Settings.Default.symviewWinSize;
			}
			else
			{
				this.Location = Properties.Settings.Default.symviewWinLocation;
				this.Size = Properties.Settings.Default.symviewWinSize;
			}

			// The saved top-left corner is tested against each screen in turn, and the fallback
			// runs only when the last screen also fails to contain it.
			foreach (Screen item in Screen.AllScreens)
			{
				if (item.Bounds.Contains(Properties.Settings.Default.symviewWinLocation) == true)
				{
					break;
				}

				if (item != Screen.AllScreens[Screen.AllScreens.Length - 1])
				{
					continue;
				}

				// Reset returns every setting in this settings object to its default, not only
				// this form's, while the window state chosen above is kept.
				Properties.Settings.Default.Reset();
				this.Location = Properties.Settings.Default.symviewWinLocation;
				this.Size = Properties.Settings.Default.symviewWinSize;
				break;
			}

			Text = Strings.Strings.Get("SYMVIEW") + " - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token);


			SYMVW = new Prog.WorkSpaces.SymbolView(token);
			SYMVW.Dock = DockStyle.Fill;
			Controls.Add(SYMVW);
		}

		private void Frmsymview_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.WindowState == FormWindowState.Maximized)
			{
				// RestoreBounds gives the normal-state bounds, so reopening after a maximized or
				// minimized close returns to the same normal placement.
				Properties.Settings.Default.symviewWinLocation = this.RestoreBounds.Location;
				Properties.Settings.Default.symviewWinSize = this.RestoreBounds.Size;
				Properties.Settings.Default.symviewMaximised = true;
				Properties.Settings.Default.symviewMinimised = false;
			}
			else if (this.WindowState == FormWindowState.Normal)
			{
				Properties.Settings.Default.symviewWinLocation = this.Location;
				Properties.Settings.Default.symviewWinSize = this.Size;
				Properties.Settings.Default.symviewMaximised = false;
				Properties.Settings.Default.symviewMinimised = false;
			}
			else
			{
				Properties.Settings.Default.symviewWinLocation = this.RestoreBounds.Location;
				Properties.Settings.Default.symviewWinSize = this.RestoreBounds.Size;
				Properties.Settings.Default.symviewMaximised = false;
				Properties.Settings.Default.symviewMinimised = true;
			}

			Properties.Settings.Default.Save();
		}
	}
}
