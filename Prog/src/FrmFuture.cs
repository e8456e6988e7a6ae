/*
 * Hosts a Future control in a window whose position, size and maximised or minimised state persist
 * in application settings between sessions. Arguments come as a string array of token, _tfut value
 * and name, first through SetText and later through Accept. OnLoad restores the window, resolves
 * the token and creates the Future control, while Accept re-targets the existing one. On close the
 * form clears the table selection, zeroes LastTokenSelected and saves its bounds.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Core;
using Prog.Properties;
using Symbols;
using Table=Core.Table.Table;

namespace Prog
{
    public class FrmFuture : WSForm
    {
        /// <summary>
        /// Win32 key-release message, checked in ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYUP = 0x0101;
        private string _fname;
        private int _tfut;
        private int _tok;
        /// <summary>
        /// Null until OnLoad runs, so Accept checks it before use.
        /// </summary>
        private Future _fut;
        private System.ComponentModel.IContainer components;

        public FrmFuture()
        {
        }

        /// <summary>
        /// Reads Args as token, _tfut and name; int.Parse throws if either of the first two is not
        /// an integer. Null or fewer than three entries leaves the fields at their defaults, so
        /// _tok stays 0 and OnLoad builds an empty Future.
        /// </summary>
        protected override void SetText()
        {
            var i = (string[])Args;
            if (i == null) return;
            if (i.Length < 3) return;
            _tok = int.Parse(i[0]);
            _tfut = int.Parse(i[1]);
            _fname = i[2];

        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Settings.Default.FutureMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Settings.Default.FutureWinLocation;
                Size = Settings.Default.FutureWinSize;
            }
            else if (Settings.Default.FutureMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Settings.Default.FutureWinLocation;
                Size = Settings.Default.FutureWinSize;
            }
            else
            {
                Location = Settings.Default.FutureWinLocation;
                Size = Settings.Default.FutureWinSize;
            }

            // Falls back to defaults only if no screen contains the saved location: with two
            // screens and the point on neither, i is 0 on the first (0 != 1, continue) and 1 on
            // the second, which resets. Reset restores every setting in Settings.Default, not just
            // these.
            int i = 0;
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.Bounds.Contains(Settings.Default.FutureWinLocation))
                    break;
                if (i++ != Screen.AllScreens.Length - 1)
                    continue;
                Settings.Default.Reset();
                Location = Settings.Default.FutureWinLocation;
                Size = Settings.Default.FutureWinSize;
                break;
            }
            
            if (_tok != 0)
            {
                int x;
                // TryParse leaves x at 0 if the underlying token string is not an integer.
                int.TryParse(Symbols.Symbols.UnderLyingToken(_tok), out x);
                Text = (Strings.Strings.Get("UNDERLYINGFUT") + "-" + Symbols.Symbols.MarketName(_tok) + "." +
                       Symbols.Symbols.Ticker(x));

                // A series of XX makes the Future control use the underlying token instead of the
                // one passed in.
                if (Symbols.Symbols.Series(_tok) == "XX")
                    _tok = x;
                _fut = new Future(_tok, _tfut, _fname);
                Text = ("Futures for " + _fname);
            }
            else
            {
                _fut = new Future();
                Text = ("Futures for ");
            }

            // Filling the client area lets the Future control resize with the window.
            _fut.Dock = DockStyle.Fill;
            Controls.Add(_fut);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            Table.ClearSelection();
            LoginManager.LastTokenSelected = 0;
            if (WindowState == FormWindowState.Maximized)
            {
                // When maximised or minimised, Location and Size describe that state, so
                // RestoreBounds supplies the normal bounds for the next OnLoad.
                Settings.Default.FutureWinLocation = RestoreBounds.Location;
                Settings.Default.FutureWinSize = RestoreBounds.Size;
                Settings.Default.FutureMaximised = true;
                Settings.Default.FutureMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.FutureWinLocation = Location;
                Settings.Default.FutureWinSize = Size;
                Settings.Default.FutureMaximised = false;
                Settings.Default.FutureMinimised = false;
            }
            else
            {
                Settings.Default.FutureWinLocation = RestoreBounds.Location;
                Settings.Default.FutureWinSize = RestoreBounds.Size;
                Settings.Default.FutureMaximised = false;
                Settings.Default.FutureMinimised = true;
            }
            Settings.Default.Save();
        }

        /// <summary>
        /// Takes the same argument layout as SetText, but trims the name and leaves _tfut
        /// unchanged; it returns true in every case, including null or short input.
        /// </summary>
        public override bool Accept(object args)
        {
            var i = (string[])args;
            if (i == null) return true;
            if (i.Length < 3) return true;
            _tok = int.Parse(i[0]);
            _fname = i[2].Trim();
            if (_tok != 0)
            {
                int x;
                int.TryParse(Symbols.Symbols.UnderLyingToken(_tok), out x);
                Text = (Strings.Strings.Get("UNDERLYINGFUT") + "-" + Symbols.Symbols.MarketName(_tok) + "." + Symbols.Symbols.Ticker(x));

                if (Symbols.Symbols.Series(_tok) == "XX")
                    _tok = x;
                Text = ("Futures for " + _fname);
            }
            // Before OnLoad there is no control yet; otherwise it switches to the resolved token.
            if (_fut != null)
                _fut.SymbolChanged(_tok);
            return true;
        }
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // Key preview sees keys sent to child controls,
                // so Escape closes the window whatever control has focus.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        private void FrmFuture_Deactivate(object sender, EventArgs e)
        {
            LoginManager.LastTokenSelected = 1001;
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
            this.SuspendLayout();
            // 
            // FrmFuture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(288, 269);
            this.Name = "FrmFuture";
            this.Text = "FrmFuture";
            this.Deactivate += new System.EventHandler(this.FrmFuture_Deactivate);
            this.ResumeLayout(false);

        }
    }
}
