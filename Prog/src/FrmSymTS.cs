/*
 * Shows a time-and-sales view for one symbol token and keeps shared counts of such views in
 * FeatureMaster. Accept screens a requested token against those counts, SetText takes the token
 * from Args, and OnLoad restores saved placement, registers the token in TsScripsData, adds the
 * TqTimeSales control and raises TSales. OnClosing saves placement and undoes the registration,
 * removing a token's entry once its count reaches zero. Escape on key-up closes the window.
 */
using System;
using System.Windows.Forms;
using Core;
using Symbols;
using Prog.Properties;

namespace Prog
{
    public class FrmSymTS : WSForm
    {
        /// <summary>
        /// Created only in OnLoad once the view limits pass; stays null when OnLoad returns early.
        /// </summary>
        private TqTimeSales _symTs;
        /// <summary>
        /// Symbol token set by SetText from Args; read by the caption, the FeatureMaster
        /// bookkeeping and the control.
        /// </summary>
        private int _token;

        private void SetCaption()
        {
            // Caption is "T & S - " followed by the market name, a dot and the symbol name for
            // _token.
            var str = "T & S - ";
            str += Symbols.Symbols.MarketName(_token) + ".";
            str += Symbols.Symbols.Name(_token);
            Text = str;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (Settings.Default.SymTSMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Settings.Default.SymTSWinLocation;
                Size = Settings.Default.SymTSWinSize;
            }
            else if (Settings.Default.SymTSMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Settings.Default.SymTSWinLocation;
                Size = Settings.Default.SymTSWinSize;
            }
            else
            {
                Location = Settings.Default.SymTSWinLocation;
                Size = Settings.Default.SymTSWinSize;
            }

            // A saved location outside every screen resets all Settings.Default values; the
            // location already applied on this load is kept.
            var allScreens = Screen.AllScreens;
            for (int i = 0; i < allScreens.Length; i++)
            {
                if (allScreens[i].Bounds.Contains(Settings.Default.SymTSWinLocation))
                {
                    break;
                }
                if (i == allScreens.Length - 1)
                {
                    Settings.Default.Reset();
                    break;
                }
            }

            // With no shared dictionary the form stays empty: no control, caption or TSales
            // change.
            if (FeatureMaster.TsScripsData == null)
            {
                return;
            }
            // An open token gains one more view on its entry; a new token gets an entry only while
            // the dictionary holds fewer than TotalBackLogTrades tokens, otherwise the message
            // shows and nothing is added.
            if (FeatureMaster.TsScripsData.ContainsKey(_token))
            {
                FeatureMaster.TsScripsData[_token].count++;
                FeatureMaster.TsScripsData[_token].tsales = true;
            }
            else if (FeatureMaster.TsScripsData.Count < FeatureMaster.TotalBackLogTrades)
            {
                var tsData = new TBStruct();
                tsData.tsales = true;
                tsData.count = 1;
                FeatureMaster.TsScripsData.Add(_token, tsData);
            }
            else
            {
                ConfirmBox.Show("You have exceeded maximum number of Trade views");
                return;
            }

            MaximizeBox = false;
            Size = new System.Drawing.Size(315, 569);
            _symTs = new TqTimeSales(_token)
            {
                ToolBarVisible = false,
                Dock = DockStyle.Fill
            };

            Controls.Add(_symTs);
            // Counts this open view; OnClosing decrements it whenever the token's entry exists.
            FeatureMaster.TSales++;
            SetCaption();
        }

        protected override void SetText()
        {
            // Args must hold a boxed int, since unboxing any other type throws
            // InvalidCastException; a null Args leaves _token at 0.
            if (Args == null)
            {
                return;
            }
            _token = (int) Args;
        }

        public override bool Accept(object args)
        {
            // Returns false for null args and for a new positive token while TSales and the
            // dictionary's token count are both under TotalBackLogTrades; a known token returns
            // its tsales flag, and the other paths return true. Args that fail to parse give token
            // 0 and return true. With TotalBackLogTrades 5 and TSales 5, a new token shows the
            // limit message and returns true.
            if (args == null)
            {
                return false;
            }

            int token;
            int.TryParse(args.ToString(), out token);
            if (FeatureMaster.TsScripsData == null || token <= 0)
            {
                return true;
            }
            if (FeatureMaster.TsScripsData.ContainsKey(token))
            {
                if (_token == token)
                {
                    return true;
                }
                // A known token with more than 4 views shows the limit message; this runs only
                // when the token differs from this form's own.
                if (FeatureMaster.TsScripsData[token].count > 4)
                {
                    ConfirmBox.Show("You have exceeded maximum number of Trade views");
                    return true;
                }

                return FeatureMaster.TsScripsData[token].tsales;
            }
            if (FeatureMaster.TSales >=
                 FeatureMaster.TotalBackLogTrades)
            {
                ConfirmBox.Show("You have exceeded maximum number of Trade views");
                return true;
            }
            if (FeatureMaster.TsScripsData.Count >=
                  FeatureMaster.TotalBackLogTrades)
            {
                ConfirmBox.Show("You have exceeded maximum number of Trade views");
                return true;
            }
            return false;
        }

        private const int WM_KEYUP = 0x0101;

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Escape on key-up closes the form; the message still passes to the base handler
            // afterwards.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int) Keys.Escape)
                {
                    Close();
                }
            }

            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                Settings.Default.SymTSWinLocation = RestoreBounds.Location;
                Settings.Default.SymTSWinSize = RestoreBounds.Size;
                Settings.Default.SymTSMaximised = true;
                Settings.Default.SymTSMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.SymTSWinLocation = Location;
                Settings.Default.SymTSWinSize = Size;
                Settings.Default.SymTSMaximised = false;
                Settings.Default.SymTSMinimised = false;
            }
            else
            {
                Settings.Default.SymTSWinLocation = RestoreBounds.Location;
                Settings.Default.SymTSWinSize = RestoreBounds.Size;
                Settings.Default.SymTSMaximised = false;
                Settings.Default.SymTSMinimised = true;
            }

            Settings.Default.Save();

            // Mirrors OnLoad: the token's count drops by one and its tsales flag is cleared, and
            // the entry is removed when the count reaches zero or below.
            if (FeatureMaster.TsScripsData != null && FeatureMaster.TsScripsData.ContainsKey(_token))
            {
                FeatureMaster.TsScripsData[_token].count--;
                FeatureMaster.TsScripsData[_token].tsales = false;
                if (FeatureMaster.TsScripsData[_token].count <= 0)
                {
                    FeatureMaster.TsScripsData.Remove(_token);
                }
                FeatureMaster.TSales--;
            }
            base.OnClosing(e);
        }

        #region Initialization
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(295, 292);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmSymTS";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
