/*
 * A time-and-sales summary window for one symbol token. It shares FeatureMaster's per-token map
 * and limits with the filter windows, but marks its entries with tssum and counts itself in
 * TSSummary. SetText takes the token from Args. OnLoad restores the saved bounds, registers the
 * token and hosts a TSSummary control with a change-symbol and customize menu. Accept answers
 * requests for a token from the map and limits and shows a message when trade views are used up.
 * OnClosing releases the token and saves the window bounds.
 */
using System;
using System.Windows.Forms;
using AppLogs;
using Core;
using Strings;
using SDlg;
using Symbols;
using System.ComponentModel;
using Prog.Properties;
using System.Drawing;

namespace Prog
{
    public class FrmCTXTSSummary : WSForm
    {
        private ContextMenuStrip ctxMenu;
        private int token;
        private TSSummary tss;
        private const int WM_KEYUP = 0x0101;

        protected override void SetText()
        {
            var par = Args;
            if (par != null)
            {
                // Args must be a boxed int; the token drives registration in OnLoad and the tests
                // in Accept.
                token = (int)par;
            }
        }

        /// <summary>
        /// Write-only property that sets the window title.
        /// </summary>
        public string Settext
        {
            set { Text = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Properties.Settings.Default.CTXTSSummaryMaximised)
            {
                WindowState = FormWindowState.Maximized;
                this.Location = Properties.Settings.Default.CTXTSSummaryWinLocation;
                Size = Properties.Settings.Default.CTXTSSummaryWinSize;
            }
            else if (Properties.Settings.Default.CTXTSSummaryMinimised)
            {
                WindowState = FormWindowState.Minimized;
                this.Location = Properties.Settings.Default.CTXTSSummaryWinLocation;
                Size = Properties.Settings.Default.CTXTSSummaryWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.CTXTSSummaryWinLocation;
                Size = Properties.Settings.Default.CTXTSSummaryWinSize;
            }
            // check if window is visible on any screen else reset the Location.
            Screen[] sc;
            sc = System.Windows.Forms.Screen.AllScreens;
            // Both branches break, so only the first screen is tested. Reset runs only when that
            // screen is also the last one, and Location and Size are not set again after it.
            for (int iCounter = 0; iCounter < sc.Length; iCounter++)
            {
                if (sc[iCounter].Bounds.Contains(Properties.Settings.Default.CTXTSSummaryWinLocation))
                    break;
                else
                {
                    if (iCounter == sc.Length - 1)
                        Properties.Settings.Default.Reset();
                    break;
                }
            }
            try
            {
                if (FeatureMaster.TsScripsData == null)
                {
                    return;
                }
                // count is shared with filter views of the same token, and tssum marks that a
                // summary view holds it.
                if (FeatureMaster.TsScripsData.ContainsKey(token))
                {
                    FeatureMaster.TsScripsData[token].count++;
                    FeatureMaster.TsScripsData[token].tssum = true;
                }
                else if (FeatureMaster.TsScripsData.Count < FeatureMaster.TotalBackLogTrades)
                {
                    TBStruct str = new TBStruct {tssum=true, count=1  };
                    FeatureMaster.TsScripsData.Add(token, str);
                }
                else
                {
                    // This returns before the control is built, so the window opens empty and
                    // TSSummary is not raised.
                    ConfirmBox.Show("You have exceeded maximum number of Trade views");
                    return;
                }
                Text = "T & S SUMMARY - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token);
                // The form itself is passed to the control along with the token.
                tss = new TSSummary(token, this, true);
                InitCtxMenu();
                tss.ContextMenuStrip = ctxMenu;
                tss.Dock = DockStyle.Fill;
                Controls.Add(tss);
                // The counter is raised only after the control is in place. An exception earlier
                // is logged and leaves the counter unchanged.
                FeatureMaster.TSSummary++;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Works like the filter window's Accept, but returns the entry's tssum flag and tests the
        /// TSSummary counter. A token of another window already in the map with count 3 and tssum
        /// false returns false. With count 5 it shows the message and returns true.
        /// </summary>
        public override bool Accept(Object args)
        {
            if (args == null)
            {
                return false;
            }
            int tk;
            // A failed parse gives 0, which falls into the next branch and returns true.
            int.TryParse(args.ToString(), out tk);
            if (FeatureMaster.TsScripsData == null || tk <= 0)
            {
                return true;
            }
            if (FeatureMaster.TsScripsData.ContainsKey(tk))
            {
                if (token == tk)
                {
                    return true;
                }
                if (FeatureMaster.TsScripsData[tk].count > 4)
                {
                    ConfirmBox.Show("You have exceeded maximum number of Trade views");
                    return true;
                }
                return FeatureMaster.TsScripsData[tk].tssum;
            }
            if (FeatureMaster.TSSummary >= FeatureMaster.TotalBackLogTrades)
            {
                ConfirmBox.Show("You have exceeded maximum number of Trade views");
                return true;
            }
            if (FeatureMaster.TsScripsData.Count >= FeatureMaster.TotalBackLogTrades)
            {
                ConfirmBox.Show("You have exceeded maximum number of Trade views");
                return true;
            }
            return false;
        }

        private void InitCtxMenu()
        {
            ctxMenu = new ContextMenuStrip();
            var mitem = new ToolStripMenuItem(Strings.Strings.Get("CHGSYMBOL"));
            mitem.Click += cs_Click;
            ctxMenu.Items.Add(mitem);
            ToolStripSeparator tss = new ToolStripSeparator();
            ctxMenu.Items.Add(tss);
            mitem = new CMenuItem("CUSTOMIZE", "CUSTOMIZE", NullEventSource.Source);
            mitem.Click += customize_Click;
            ctxMenu.Items.Add(mitem);
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == FrmCTXTSSummary.WM_KEYUP)
            {
                if ((int)m.WParam == (int)Keys.Escape) Close();
            }
            return base.ProcessKeyPreview(ref m);
        }

        private void customize_Click(object sender, EventArgs e)
        {
            tss.Tbl.Customize(tss.Tm.CustomizeTable());
        }

        private void cs_Click(object sender, EventArgs e)
        {
            var sdlg = SymbolsSelectionDialog.Instance(true);
            if (sdlg.ShowDialog() == DialogResult.OK)
            {
                // Only the hosted control and the title follow the new symbol. The token field and
                // the map entry stay on the original token, and OnClosing later releases that one.
                tss.ChangeSymbol(sdlg.Token);
                // This title uses Ticker with the TSSUMMARY string, not the market-and-name form
                // from OnLoad.
                Text = Strings.Strings.Get("TSSUMMARY") + " - " + Symbols.Symbols.Ticker(sdlg.Token);
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The token is released before base.OnClosing runs. TSSummary is lowered only when the
            // token is still in the map.
            if (FeatureMaster.TsScripsData != null && FeatureMaster.TsScripsData.ContainsKey(token))
            {
                FeatureMaster.TsScripsData[token].count--;
                FeatureMaster.TsScripsData[token].tssum = false;
                if (FeatureMaster.TsScripsData[token].count <= 0)
                {
                    FeatureMaster.TsScripsData.Remove(token);
                }
                FeatureMaster.TSSummary--;
            }
            base.OnClosing(e);

            // Bounds are stored here in OnClosing. RestoreBounds is used when the window is
            // maximised or minimised, so the normal-state bounds are kept.
            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.CTXTSSummaryWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.CTXTSSummaryWinSize = RestoreBounds.Size;
                Properties.Settings.Default.CTXTSSummaryMaximised = true;
                Properties.Settings.Default.CTXTSSummaryMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.CTXTSSummaryWinLocation = Location;
                Properties.Settings.Default.CTXTSSummaryWinSize = Size;
                Properties.Settings.Default.CTXTSSummaryMaximised = false;
                Properties.Settings.Default.CTXTSSummaryMinimised = false;
            }
            else
            {
                Properties.Settings.Default.CTXTSSummaryWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.CTXTSSummaryWinSize = RestoreBounds.Size;
                Properties.Settings.Default.CTXTSSummaryMaximised = false;
                Properties.Settings.Default.CTXTSSummaryMinimised = true;
            }

            Properties.Settings.Default.Save();
        }
    }
}
