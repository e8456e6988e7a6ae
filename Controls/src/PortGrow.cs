/*
 * Defines a plain data record for portfolio entries and a form that hosts an OhlWatch control
 * filling its client area. OnLoad creates the control, restores the window state and bounds from
 * application settings, and falls back to the default bounds when the saved location lies on no
 * attached screen. FormClosing writes the current state and bounds back to the same settings and
 * saves them, so the next OnLoad reads them. Escape closes the form, both Accept overloads accept
 * everything, and each activation forwards focus handling to the hosted control.
 */
using System;
using System.Windows.Forms;
using Core;

namespace Controls
{
    /// <summary>
    /// Each constructor fills a different subset of the public fields; all other fields keep their
    /// initializers, empty strings or zero.
    /// </summary>
    public class Growthval
    {
        public int Token;
        public string Sector = "";
        public string Scrip = "";
        public string AddDate = "";
        public float Price;
        public float Weightage;
        public string ExitDate = "";
        public float ExitRate = 0.0F;
        public float Pricewithbrok = 0.0F;
        public string Perfmonthend = "";
        public float Portrtn = 0.0F;
        public float Bse100Rtn = 0.0F;
        public float Alphartn = 0.0F;
        public float Growthnetrtn = 0.0F;
        public float Portnav = 0.0F;
        public float Bse100Nav = 0.0F;
        public float Monthlyport = 0.0F;
        public string status = "";
        public string Bse100Level = "";
        public float Bse100Rtns = 0.0F;
        public float Exitratewithbrok = 0.0F;

        /// <summary>
        /// Exit fields stay at their initial values, with ExitDate empty and ExitRate 0, so an
        /// entry built here carries no exit data.
        /// </summary>
        public Growthval(int tok,string sec,string scrip,string adddate,float price,float pricebrok,float weightage)   // used for adding stocks in port
        {
            this.Token = tok;
            this.Sector = sec;
            this.Scrip = scrip;
            this.AddDate = adddate;
            this.Price = price;
            this.Pricewithbrok = pricebrok;
            this.Weightage = weightage;
        }
        /// <summary>
        /// Token stays 0 and Sector and Scrip stay empty, so a record from this constructor holds
        /// only month-end performance figures. No constructor sets Bse100Level, Bse100Rtns or
        /// Portrtn.
        /// </summary>
        public Growthval(string perf, string stats, float growthnet, float bsertn, float alpha, float portnavval, float bsenav, float mnthlyrtn)
        {
            this.Perfmonthend = perf;
            this.status = stats;
            this.Growthnetrtn = growthnet;
            this.Bse100Rtn = bsertn;
            this.Portnav = portnavval;
            this.Bse100Nav = bsenav;
            this.Monthlyport = mnthlyrtn;
            this.Alphartn = alpha;
        }
        /// <summary>
        /// Pricewithbrok is not assigned here and keeps its initial 0.0F.
        /// </summary>
        public Growthval(int tok, string sec, string scrip, string adddate, float price, float weightage, string exitdate, float exitrate, float exitratebrok)   // used for doing exits in stocks in port
        {
            this.Token = tok;
            this.Sector = sec;
            this.Scrip = scrip;
            this.AddDate = adddate;
            this.Price = price;
            this.Weightage = weightage;
            this.ExitDate = exitdate;
            this.ExitRate = exitrate;
            this.Exitratewithbrok = exitratebrok;
        }
    }

    public partial class FrmOhlWatch : WSForm
    {
        /// <summary>
        /// Win32 message id for a key release, compared against Message.Msg in ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYUP = 0x0101;
        /// <summary>
        /// Null until OnLoad runs; the Activated handler dereferences it.
        /// </summary>
        private OhlWatch OHLWATCH;
        public FrmOhlWatch() : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// base.OnLoad runs first, then the control is created and docked before the saved window
        /// placement is applied.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.OHLWATCH = new OhlWatch();
            this.Text = Strings.Strings.Get("OHLWATCH");
            this.OHLWATCH.Dock = DockStyle.Fill;
            Controls.Add(this.OHLWATCH);

            if (global::Controls.Properties.Settings.Default.OhlcMaximised == true)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Location = global::Controls.Properties.Settings.Default.OhlcWinLocation;
                this.Size = global::Controls.Properties.Settings.Default.OhlcWinSize;
            }
            else if (global::Controls.Properties.Settings.Default.OhlcMinimised == true)
            {

                this.WindowState = FormWindowState.Minimized;
                this.Location = global::Controls.Properties.Settings.Default.OhlcWinLocation;
                this.Size = global::Controls.Properties.Settings.Default.OhlcWinSize;
            }
            else
            {
                this.Location = global::Controls.Properties.Settings.Default.OhlcWinLocation;
                this.Size = global::Controls.Properties.Settings.Default.OhlcWinSize;

            }
            // The loop stops at the first screen containing the saved location. The reset runs
            // only when the last screen also misses. For example, with two screens and a point on
            // neither, i=0 fails and continues, then i=1 fails and resets. With no screens the
            // loop body never runs.
            Screen[] screens = Screen.AllScreens;

            // Runs after the saved bounds are applied; if the saved location lies on no attached
            // screen, the stored window settings are reset and the default bounds are applied to
            // this window as well.
            for (int i = 0; i < screens.Length; i++)
            {
                if (screens[i].Bounds.Contains(global::Controls.Properties.Settings.Default.OhlcWinLocation))
                {
                    break;
                }
                if (i != screens.Length - 1)
                {
                    continue;
                }
                // Reset reverts every property of this settings class, not only the Ohlc ones,
                // before the defaults are read back.
                global::Controls.Properties.Settings.Default.Reset();
                this.Location = global::Controls.Properties.Settings.Default.OhlcWinLocation;
                this.Size = global::Controls.Properties.Settings.Default.OhlcWinSize;
                break;
            }
        }

        /// <summary>
        /// Accepts any event source unconditionally.
        /// </summary>
        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        /// <summary>
        /// Any key message is still passed to the base class after the Escape check, so normal
        /// key-preview handling continues.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // Escape is acted on at key-up, so the matching
                // key-down has already been handled.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }

            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Accepts any argument unconditionally.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        /// <summary>
        /// When the form is maximized or minimized, RestoreBounds is stored instead of the current
        /// bounds, so the normal-size placement is what OnLoad restores. At most one of the two
        /// state flags is set true.
        /// </summary>
        private void FrmOhlWatch_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (this.WindowState == FormWindowState.Maximized)
            {
                global::Controls.Properties.Settings.Default.OhlcWinLocation = this.RestoreBounds.Location;
                global::Controls.Properties.Settings.Default.OhlcWinSize = this.RestoreBounds.Size;
                global::Controls.Properties.Settings.Default.OhlcMaximised = true;
                global::Controls.Properties.Settings.Default.OhlcMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                global::Controls.Properties.Settings.Default.OhlcWinLocation = this.Location;
                global::Controls.Properties.Settings.Default.OhlcWinSize = this.Size;
                global::Controls.Properties.Settings.Default.OhlcMaximised = false;
                global::Controls.Properties.Settings.Default.OhlcMinimised = false;
            }
            else
            {
                global::Controls.Properties.Settings.Default.OhlcWinLocation = this.RestoreBounds.Location;
                global::Controls.Properties.Settings.Default.OhlcWinSize = this.RestoreBounds.Size;
                global::Controls.Properties.Settings.Default.OhlcMaximised = false;
                global::Controls.Properties.Settings.Default.OhlcMinimised = true;
            }
            // Persists the values so the next OnLoad of this form reads them.
            global::Controls.Properties.Settings.Default.Save();
        }

        private void FrmOhlWatch_Activated(object sender, EventArgs e)
        {

            // Passes null for both sender and event arguments. This relies on OnLoad having
            // already created OHLWATCH.
            this.OHLWATCH.tbl_gotfocus(null, null);
        }
    }
}
