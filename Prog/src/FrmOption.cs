/*
 * Shows the option view for one symbol token and keeps the window's place, size and state in
 * application settings. SetText parses the token, number and name from a string array. OnLoad
 * restores the window, keeps it on a visible screen, chooses the token to show, and docks an
 * Option control sized by whether the IMPVOL feature is on. Accept later switches that same
 * control to a new token and name, and closing writes the window bounds back.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Charting;
using Strings;
using Symbols;
using System.Drawing;
using Core;
using Core.Table;

namespace Prog
{
	public class FrmOption : Core.WSForm
	{
		const int WM_KEYUP = 0x0101;

		string oname;
		int  optn ;
		int  otok;
		private Option _uopt;
		private System.ComponentModel.IContainer components;

		protected override void SetText()
		{
			string[] args = (string[])Args;
			if (args == null) {
				return;
			}
			if (args.Length < 3) {
				return;
			}
			otok = Int32.Parse(args[0]);
			optn = Int32.Parse(args[1]);
			oname = args[2];
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			if (Properties.Settings.Default.OptionMaximised) {
				WindowState = FormWindowState.Maximized;
				this.Location = Properties.Settings.Default.OptionWinLocation;
				this.Size = Properties.Settings.Default.OptionWinSize;
			}else if( Properties.Settings.Default.OptionMinimised){
				WindowState = FormWindowState.Minimized;
				this.Location = Properties.Settings.Default.OptionWinLocation;
				this.Size = Properties.Settings.Default.OptionWinSize;
			}else {
				this.Location = Properties.Settings.Default.OptionWinLocation;
				this.Size = Properties.Settings.Default.OptionWinSize;
			}
			// If no screen contains the saved location, the window is moved onto the primary screen.
			Screen[] screens = Screen.AllScreens;
			// With two screens, a location inside screen 0 stops at i = 0, and one only in screen
			// 1 stops at i = 1. One in neither screen reaches the last index, and the location is
			// replaced.
			for (int i = 0; i < screens.Length; i++) {
				if(!screens[i].Bounds.Contains(Properties.Settings.Default.OptionWinLocation)){
					if (i == screens.Length-1) {
						this.Location = Screen.PrimaryScreen.WorkingArea.Location;
						break;
					}
				}else {
					break;
				}
			}
			if (otok != 0) {
				int utok = 0;
				// An empty underlying token string maps to 0; any other value must parse as an
				// integer.
				if( Symbols.Symbols.UnderLyingToken(otok)=="")
					utok = 0;
				else
					utok = Int32.Parse(Symbols.Symbols.UnderLyingToken(otok));
				this.Text = Strings.Strings.Get("UNDERLYINGOPT")+"-"+Symbols.Symbols.MarketName(otok)+"."+Symbols.Symbols.Ticker(otok);
				// For series XX outside the MCX market, the underlying token is shown in place of
				// the option token.
				if (Symbols.Symbols.Series(otok) == "XX" && Symbols.Symbols.MarketName(otok) != "MCX") {
					otok = utok;
				}
				// An existing, undisposed control is kept rather than rebuilt.
				if ( _uopt == null || _uopt.IsDisposed ) {
					 _uopt = new Option(otok, optn, oname);
				}
				this.Text="Options for "+oname;
			}else{
				_uopt = new Option();
				this.Text="Options for ";
			}
			
			this._uopt.Dock = DockStyle.Fill;
			// These sizes are set after the saved size, so the width and height restored above are
			// replaced.
			if ( !Core.FeatureMaster.AcceptedSilent("IMPVOL")) {
				this.Width = 1211;
				this.Height = 540;
			}
			else {
				this.Width = 1329;
				this.Height = 540;
			}
			this.Controls.Add(_uopt);
		}

		protected override void OnFormClosed(FormClosedEventArgs e) {
			base.OnFormClosed(e);
			Table.ClearSelection();
			LoginManager.LastTokenSelected = 0;
			
			// While the window is maximised or minimised, Location and Size describe that state,
			// so RestoreBounds is saved to keep the normal bounds.
			if (this.WindowState == FormWindowState.Maximized) {
				Properties.Settings.Default.OptionWinLocation = this.RestoreBounds.Location;
				Properties.Settings.Default.OptionWinSize = this.RestoreBounds.Size;
				Properties.Settings.Default.OptionMaximised = true;
				Properties.Settings.Default.OptionMinimised = false;
			}else if (this.WindowState == FormWindowState.Normal) {
				Properties.Settings.Default.OptionWinLocation = this.Location;
				Properties.Settings.Default.OptionWinSize = this.Size;
				Properties.Settings.Default.OptionMaximised = false;
				Properties.Settings.Default.OptionMinimised = false;
			}else{
				Properties.Settings.Default.OptionWinLocation = this.RestoreBounds.Location;
				Properties.Settings.Default.OptionWinSize = this.RestoreBounds.Size;
				Properties.Settings.Default.OptionMaximised = false;
				Properties.Settings.Default.OptionMinimised = true;
			}
			Properties.Settings.Default.Save();
		}
		
		protected override bool ProcessKeyPreview(ref Message m)
		{
			if (m.Msg == WM_KEYUP) {
				if (m.WParam.ToInt32() == (int)Keys.Escape) {
					this.Close();
				}
			}
			return base.ProcessKeyPreview(ref m);
		}
		public override bool Accept(object args)
		{
			// This is a direct cast, so args that are not a string array throw. A null array or
			// fewer than three entries changes nothing.
			string[] args1 = (string[])args;
			if (args1 == null) {
				return true;
			}
			if (args1.Length < 3) {
				return true;
			}
			// The token must parse as an integer after trimming. It is stored even when no control
			// exists yet, so a later OnLoad uses it.
			otok = Int32.Parse(args1[0].Trim());
			object otok1 = otok;
			if (_uopt != null) {
				_uopt._name = args1[2].Trim();
				_uopt.SymbolChanged(otok1);
			}
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				 components.Dispose();
			}
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "FrmOption";
		}
	}
}
