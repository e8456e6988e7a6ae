using Core;
using System;
using System.Windows.Forms;

namespace Prog
{
    public class FrmWorldMarket : WSForm
    {
        private const int WM_KEYUP = 257;
        private readonly WorldMarket index;
        private System.ComponentModel.IContainer components;

        public FrmWorldMarket()
        {
            InitializeComponent();
            Text = Strings.Strings.Get("WORLDMARKET")+"(Delayed)";

            index = new WorldMarket();
            index.Dock = DockStyle.Fill;
            Controls.Add(index);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Properties.Settings.Default.WorldMarketMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Properties.Settings.Default.WorldMarketWinLocation;
                Size = Properties.Settings.Default.WorldMarketWinSize;
            }
            else if (Properties.Settings.Default.WorldMarketMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Properties.Settings.Default.WorldMarketWinLocation;
                Size = Properties.Settings.Default.WorldMarketWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.WorldMarketWinLocation;
                Size = Properties.Settings.Default.WorldMarketWinSize;
            }

            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.Bounds.Contains(Properties.Settings.Default.WorldMarketWinLocation))
                {
                    break;
                }
                if (screen == Screen.AllScreens[Screen.AllScreens.Length-1])
                {
                    Properties.Settings.Default.Reset();
                }
            }
        }

        private void FrmWorldMarket_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.WorldMarketWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.WorldMarketWinSize = RestoreBounds.Size;
                Properties.Settings.Default.WorldMarketMaximised = true;
                Properties.Settings.Default.WorldMarketMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.WorldMarketWinLocation = Location;
                Properties.Settings.Default.WorldMarketWinSize = Size;
                Properties.Settings.Default.WorldMarketMaximised = false;
                Properties.Settings.Default.WorldMarketMinimised = false;
            }
            else
            {
                Properties.Settings.Default.WorldMarketWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.WorldMarketWinSize = RestoreBounds.Size;
                Properties.Settings.Default.WorldMarketMaximised = false;
                Properties.Settings.Default.WorldMarketMinimised = true;
            }

            Properties.Settings.Default.Save();
        }

        public override bool Accept(object args)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m)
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
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "FrmWorldMarket";
            this.FormClosing += new FormClosingEventHandler(this.FrmWorldMarket_FormClosing);
        }
    }
}
