/*
 * A time-and-sales filter window for one symbol token. It registers the token in a per-token map
 * shared through FeatureMaster with other trade views, and counts itself in a global filter
 * counter. SetText takes the token from Args. Accept tests a requested token against the map and
 * the limits, and shows a limit message when trade views are used up. OnLoad registers the token,
 * hosts a FrmTSFilter control with a change-symbol and customize menu, and raises the counter;
 * changing the symbol moves the registration to the new token, and OnClosing undoes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AppLogs;
using Core;
using Strings;
using SDlg;
using Symbols;

namespace Prog
{
    public class FrmCTXTSFilter : WSForm
    {
        private ContextMenuStrip ctxMenu;
        private FrmTSFilter mainctrl;
        /// <summary>
        /// The symbol token this window shows; it comes from Args and is replaced when the user
        /// picks another symbol.
        /// </summary>
        private int token;

        private const int WM_KEYUP = 0x0101;

        protected override void SetText()
        {
            var par = Args;
            if (par != null)
            {
                // Args must hold a boxed int here, because any other type makes the cast throw.
                token = (int)par;
            }
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == FrmCTXTSFilter.WM_KEYUP)
            {
                if ((int)m.WParam == (int)Keys.Escape) Close();
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Null args give false. Args "abc" parse to 0 and give true. A token already in the map
        /// gives true when it is this window's own token. If its count is 5 it shows the limit
        /// message and gives true; otherwise it returns that entry's tsfilter flag. A token not in
        /// the map gives true with a message once the filter counter or the map size reaches
        /// TotalBackLogTrades, and false below that.
        /// </summary>
        public override bool Accept(Object args)
        {
            if (args == null)
            {
                return false;
            }
            int tk;
            int.TryParse(args.ToString(), out tk);
            // A failed parse leaves tk at 0, so unparsable args also land in this branch.
            if(FeatureMaster.TsScripsData ==null || tk <= 0)
            {
                return true;
            }
            if (FeatureMaster.TsScripsData.ContainsKey(tk))
            {
                if (token == tk)
                {
                    return true;
                }
                // An entry already at count 5 or more shows the message. At count 4 the check
                // passes, and OnLoad can then raise the count to 5.
                if (FeatureMaster.TsScripsData[tk].count >4)
                {
                    ConfirmBox.Show("You have exceeded maximum number of Trade views");
                    return true;
                }
                return FeatureMaster.TsScripsData[tk].tsfilter;
            }
            // TSFilter counts open filter windows, while the next test counts distinct tokens from
            // all trade views in the map.
            if (FeatureMaster.TSFilter >= FeatureMaster.TotalBackLogTrades)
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

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Properties.Settings.Default.CTXTSFilterMaximised)
            {
                WindowState = FormWindowState.Maximized;
                this.Location = Properties.Settings.Default.CTXTSFilterWinLocation;
                Size = Properties.Settings.Default.CTXTSFilterWinSize;
            }
            else if (Properties.Settings.Default.CTXTSFilterMinimised)
            {
                WindowState = FormWindowState.Minimized;
                this.Location = Properties.Settings.Default.CTXTSFilterWinLocation;
                Size = Properties.Settings.Default.CTXTSFilterWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.CTXTSFilterWinLocation;
                Size = Properties.Settings.Default.CTXTSFilterWinSize;
            }
            // check if window is visible on any screen else reset the Location.
            Screen[] sc;
            sc = System.Windows.Forms.Screen.AllScreens;
            // Every screen is checked: a location on no screen resets all saved settings, not just
            // this window's.
            for (int iCounter = 0; iCounter < sc.Length; iCounter++)
            {
                if (sc[iCounter].Bounds.Contains(Properties.Settings.Default.CTXTSFilterWinLocation))
                    break;
                else if (iCounter == sc.Length - 1)
                {
                    // After Reset only Location is read again; Size keeps the value applied above.
                    Properties.Settings.Default.Reset();
                    Location = Properties.Settings.Default.CTXTSFilterWinLocation;
                }
            }

            try
            {
                // With no shared map, loading ends here with no control, no title and no counter
                // change.
                if (FeatureMaster.TsScripsData == null)
                {
                    return;
                }
                if (FeatureMaster.TsScripsData.ContainsKey(token))
                {
                    // count is shared by every trade view of this token, and tsfilter marks that a
                    // filter view holds it.
                    FeatureMaster.TsScripsData[token].count++;
                    FeatureMaster.TsScripsData[token].tsfilter = true;
                }
                else if (FeatureMaster.TsScripsData.Count < FeatureMaster.TotalBackLogTrades)
                {
                    TBStruct str = new TBStruct { tsfilter =true, count=1 };
                    FeatureMaster.TsScripsData.Add(token, str);
                }
                else
                {
                    // This returns before the control is built, so the window stays empty and
                    // TSFilter is not raised.
                    ConfirmBox.Show("You have exceeded maximum number of Trade views");
                    return;
                }
                Text = "T & S Filter - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token);
                mainctrl = new FrmTSFilter(token, true) { ToolBarVisible = false, Dock = DockStyle.Fill };
                InitCtxMenu();
                mainctrl.ContextMenuStrip = ctxMenu;
                Controls.Add(mainctrl);
                // The counter goes up only after the control is added. An exception before this
                // line is logged and leaves the counter unchanged, even though the map entry above
                // may already have been counted.
                FeatureMaster.TSFilter++;
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (WindowState == FormWindowState.Maximized)
            {
                // RestoreBounds keeps the normal-state bounds when the window closes maximised or
                // minimised.
                Properties.Settings.Default.CTXTSFilterWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.CTXTSFilterWinSize = RestoreBounds.Size;
                Properties.Settings.Default.CTXTSFilterMaximised = true;
                Properties.Settings.Default.CTXTSFilterMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.CTXTSFilterWinLocation = Location;
                Properties.Settings.Default.CTXTSFilterWinSize = Size;
                Properties.Settings.Default.CTXTSFilterMaximised = false;
                Properties.Settings.Default.CTXTSFilterMinimised = false;
            }
            else
            {
                Properties.Settings.Default.CTXTSFilterWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.CTXTSFilterWinSize = RestoreBounds.Size;
                Properties.Settings.Default.CTXTSFilterMaximised = false;
                Properties.Settings.Default.CTXTSFilterMinimised = true;
            }

            Properties.Settings.Default.Save();
        }

        private void InitCtxMenu()
        {
            ctxMenu = new ContextMenuStrip();
            var mitem = new ToolStripMenuItem(Strings.Strings.Get("CHGSYMBOL"));
            mitem.Click += cs_Click;
            ctxMenu.Items.Add(mitem);
            ToolStripSeparator tss = new ToolStripSeparator();
            ctxMenu.Items.Add(tss);
            // The customize entry is a CMenuItem keyed "CUSTOMIZE" with NullEventSource, unlike
            // the plain change-symbol item above.
            mitem = new CMenuItem("CUSTOMIZE", "CUSTOMIZE", NullEventSource.Source);
            mitem.Click += customize_Click;
            ctxMenu.Items.Add(mitem);
        }

        private void customize_Click(object sender, EventArgs e)
        {
            // Passes the table model's customize settings to the hosted table.
            mainctrl.Tbl.Customize(mainctrl.tm.CustomizeTable());
        }

        private void cs_Click(object sender, EventArgs e)
        {
            // Nothing changes unless the dialog returns OK.
            var sdlg = SymbolsSelectionDialog.Instance(true);
            if (sdlg.ShowDialog() == DialogResult.OK)
            {
                int newToken = sdlg.Token;
                if (FeatureMaster.TsScripsData != null)
                {
                    // The old token is released first: its count drops, its filter flag clears,
                    // and the entry is removed at zero or below. Only then is the new token
                    // counted.
                    if (FeatureMaster.TsScripsData.ContainsKey(token))
                    {
                        FeatureMaster.TsScripsData[token].count--;
                        FeatureMaster.TsScripsData[token].tsfilter = false;
                        if (FeatureMaster.TsScripsData[token].count <= 0)
                        {
                            FeatureMaster.TsScripsData.Remove(token);
                        }
                    }
                    if (FeatureMaster.TsScripsData.ContainsKey(newToken))
                    {
                        FeatureMaster.TsScripsData[newToken].count++;
                        FeatureMaster.TsScripsData[newToken].tsfilter = true;
                    }
                    else
                    {
                        // The new token is added without a TotalBackLogTrades check. TSFilter
                        // stays the same because this window is still one filter view.
                        FeatureMaster.TsScripsData.Add(newToken, new TBStruct { tsfilter = true, count = 1 });
                    }
                }
                token = newToken;
                mainctrl.SymbolChanged(sdlg.Token);
                // This title uses the TSFILTER string and the symbol name only, unlike the
                // market-qualified title set in OnLoad.
                Text = Strings.Strings.Get("TSFILTER") + " - " + Symbols.Symbols.Name(sdlg.Token);
            }
        }

        /// <summary>
        /// Releases this window's hold on its token before the base closing logic runs. TSFilter is
        /// lowered only when the token is still in the map.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (FeatureMaster.TsScripsData!= null && FeatureMaster.TsScripsData.ContainsKey(token))
            {
                FeatureMaster.TsScripsData[token].count--;
                FeatureMaster.TsScripsData[token].tsfilter = false;
                if (FeatureMaster.TsScripsData[token].count <= 0)
                {
                    FeatureMaster.TsScripsData.Remove(token);
                }
                FeatureMaster.TSFilter--;
            }
            base.OnClosing(e);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.Name = "FrmCTXTSFilter";
            this.ResumeLayout(false);

        }
    }
}
