/*
 * Hosts a MktTurnOver control filling a window whose state, location and size are kept in user
 * settings. OnLoad restores them, falling back to the settings' defaults when the saved location
 * lies on no current screen. The FormClosing handler wired in InitializeComponent writes them back
 * and saves, and releasing Escape closes the window.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Core;
using Strings;

namespace Prog
{
    public class FrmMarketTurnOver : WSForm
    {
        const int WM_KEYUP = 0x101;
        private readonly MktTurnOver mto;
        IContainer components;
        public FrmMarketTurnOver()
        {
            InitializeComponent();
            Text = Strings.Strings.Get("MARKETTURNOVER");
            mto = new MktTurnOver
                      {
                          Dock = DockStyle.Fill
                      };
            Controls.Add(mto);
        }
        
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Maximised is checked before Minimised, so if both flags were set the window opens
            // maximized; Location and Size are applied in every branch.
            if (Properties.Settings.Default.MarketTurnOverMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Properties.Settings.Default.MarketTurnOverWinLocation;
                Size = Properties.Settings.Default.MarketTurnOverWinSize;
            }
            else if (Properties.Settings.Default.MarketTurnOverMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Properties.Settings.Default.MarketTurnOverWinLocation;
                Size = Properties.Settings.Default.MarketTurnOverWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.MarketTurnOverWinLocation;
                Size = Properties.Settings.Default.MarketTurnOverWinSize;
            }
            // A screen containing the saved location ends the search; only when the last screen
            // also fails are the settings reset and their defaults applied. Example: with two
            // screens and a location saved on a screen since removed, neither contains it, so the
            // second pass resets.
            foreach (var screen in Screen.AllScreens)
            {
                // The settings are reset, and their default bounds applied, only when no screen
                // contains the saved location.
                if (screen.Bounds.Contains(Properties.Settings.Default.MarketTurnOverWinLocation)) break;
                if (screen != Screen.AllScreens[Screen.AllScreens.Length - 1]) continue;
                Properties.Settings.Default.Reset();
                Location = Properties.Settings.Default.MarketTurnOverWinLocation;
                Size = Properties.Settings.Default.MarketTurnOverWinSize;
                break;
            } 
        }

        /// <summary>
        /// For a maximized or minimized window RestoreBounds gives the normal-state bounds, so the
        /// saved location and size are those the window returns to; a normal window saves its
        /// current bounds. At most one state flag is stored as true.
        /// </summary>
        private void FrmMarketTurnOver_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.MarketTurnOverWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.MarketTurnOverWinSize = RestoreBounds.Size;
                Properties.Settings.Default.MarketTurnOverMaximised = true;
                Properties.Settings.Default.MarketTurnOverMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.MarketTurnOverWinLocation = Location;
                Properties.Settings.Default.MarketTurnOverWinSize = Size;
                Properties.Settings.Default.MarketTurnOverMaximised = false;
                Properties.Settings.Default.MarketTurnOverMinimised = false;
            }
            else
            {
                Properties.Settings.Default.MarketTurnOverWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.MarketTurnOverWinSize = RestoreBounds.Size;
                Properties.Settings.Default.MarketTurnOverMaximised = false;
                Properties.Settings.Default.MarketTurnOverMinimised = true;
            }
            // Persists the values so the next OnLoad sees them.
            Properties.Settings.Default.Save();
        }

        public override bool Accept(object args)
        {
            return true;
        }
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                int x = m.WParam.ToInt32();
                // Releasing Escape closes the window.
                if (x == (int)Keys.Escape) Close();
            }

            return base.ProcessKeyPreview(ref m);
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
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "FrmMarketTurnOver";
            FormClosing += new FormClosingEventHandler(FrmMarketTurnOver_FormClosing);
        }
    }
}
