/*
 * Shows an RSI control for one symbol token, in a form whose title carries the symbol's market,
 * name or ticker, and last price. The token comes from Args through SetText, and OnLoad builds the
 * RSI from it. The title is refreshed whenever the "UpdateSymbol" event fires. A shared count in
 * FeatureMaster goes up on load and down on close, and Accept checks it against TotalDetailQuote.
 * Window position, size and state are restored from Settings on load and saved back on closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Prog;
using Prog.Properties;
using Data;
using Core;
using Strings;
using Symbols;

namespace Prog
{
	public class FrmSymRS : Core.WSForm
	{
		/// <summary>
		/// Windows message code for a key release (0x101), matched in ProcessKeyPreview.
		/// </summary>
		const int WM_KEYUP = 257;
        RSI rs;
        /// <summary>
        /// Symbol token parsed from Args in SetText; it stays 0 if Args does not parse as an int.
        /// </summary>
        int token;
		private System.ComponentModel.IContainer components;

		public FrmSymRS()
		{
            InitializeComponent();
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            EventManager.Add("UpdateSymbol", new EventManager.CommandEventHandler(UpdateSymbol));
            
            // RSI receives whatever token holds at this point, so SetText must already have filled
            // it for a real symbol to be shown.
            rs = new RSI(token);
            rs.Dock = DockStyle.Fill;
            rs.ToolBarVisible = false;

            // Paired with the decrement in OnClosed; Accept compares this count with
            // TotalDetailQuote.
            FeatureMaster.RSCount++;
            SetFormText();
            Controls.Add(rs);
            if (Settings.Default.SymRSMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Settings.Default.SymRSWinLocation;
                Size = Settings.Default.SymRSWinSize;
            }
            else if (Settings.Default.SymRSMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Settings.Default.SymRSWinLocation;
                Size = Settings.Default.SymRSWinSize;
            }
            else
            {
                Location = Settings.Default.SymRSWinLocation;
                Size = Settings.Default.SymRSWinSize;
            }
            /* To open the window properly*/
            Screen[] screens = Screen.AllScreens;
            var i = 0;
            // A screen holding the saved location breaks out early, so reaching the last screen
            // without a match means no screen contains it. Settings are then reset to defaults,
            // and the placement already applied above is left as it is.
            foreach (Screen screen in Screen.AllScreens)
            {
                if (!screen.Bounds.Contains(Settings.Default.SymRSWinLocation) && (i == screens.Length - 1))
                {
                    Settings.Default.Reset();
                    return;
                }
                else if (screen.Bounds.Contains(Settings.Default.SymRSWinLocation))
                    break;
                i++;
            } 
        }

        private void UpdateSymbol(object obj)
        {
            // Errors from the symbol lookups are swallowed so they do not reach whoever raised the
            // event.
            try
            {
                SetFormText();
            }
            catch { }
        }
        public void SetFormText()
        {
            string lastprice = Data.Symbol.Value(token, "SYMBOL_TPRICE");

            // The series is compared case-insensitively: "xx" uses Name, and any other series uses
            // Ticker. For example, market M with ticker T gives "<RSL text> - M.T @ <price>".
            if (Symbols.Symbols.Series(token).ToUpper() == "XX")
            {
                Text = Strings.Strings.Get("RSL") + " - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token) + " @ " + lastprice;
            }
            else
            {
                Text = Strings.Strings.Get("RSL") + " - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Ticker(token) + " @ " + lastprice;  
            }
        }

		private void FrmSymRS_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (WindowState == FormWindowState.Maximized)
			{
				// RestoreBounds holds the normal-size bounds rather than the screen-filling ones,
				// so the next load gets a usable size before maximising again.
				Settings.Default.SymRSWinLocation = RestoreBounds.Location;
				Settings.Default.SymRSWinSize = RestoreBounds.Size;
				Settings.Default.SymRSMaximised = true;
				Settings.Default.SymRSMinimised = false;
			}
			else if (WindowState == FormWindowState.Normal)
			{
				Settings.Default.SymRSWinLocation = Location;
				Settings.Default.SymRSWinSize = Size;
				Settings.Default.SymRSMaximised = false;
				Settings.Default.SymRSMinimised = false;
			}
			else
			{
				Settings.Default.SymRSWinLocation = RestoreBounds.Location;
				Settings.Default.SymRSWinSize = RestoreBounds.Size;
				Settings.Default.SymRSMaximised = false;
				Settings.Default.SymRSMinimised = true;
			}
			Settings.Default.Save();
            // A new delegate still removes the one added in OnLoad, because delegates compare
            // equal by target and method.
            EventManager.Remove("UpdateSymbol", new EventManager.CommandEventHandler(UpdateSymbol));
		}

        protected override bool ProcessKeyPreview(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_KEYUP:
                    switch (m.WParam.ToInt32())
                    {
                        case (int)Keys.Escape:
                            // Esc closes the form on key release; the message still goes on to the
                            // base handler.
                            Close();
                            break;
                    }
                    break;
            }
            return base.ProcessKeyPreview(ref m);
        }

		protected override void OnClosed(EventArgs e)
		{
            FeatureMaster.RSCount--;
			base.OnClosed(e);
		}

		protected override void SetText()
		{
			if (Args == null)
				return;
			int.TryParse(Args.ToString(), out token);
		}

		public override bool Accept(object args)
		{
            // At the limit this returns true after the message, which is the same result as a
            // matching token.
            if (FeatureMaster.RSCount >= FeatureMaster.TotalDetailQuote)
            {
                ConfirmBox.Show("You have exceeded maximum number of Symbol R&S");
                return true;
            }

			if (args == null)
				return false;
			// args must be a boxed int, or the cast throws.
			return (token == (int)args);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "FrmSymRS";
			this.FormClosing += new FormClosingEventHandler(FrmSymRS_FormClosing);

		}
		#endregion
	}
}
