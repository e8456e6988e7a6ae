/*
 * Hosts a fundamentals browser and three windows that get their input through WSForm's Args.
 * FundamentalInfo turns a numeric token into a code, fills a drop-down from the FundInfoList enum,
 * and points an embedded WebBrowser at the page matching the selected index. FrmFundamentalInfo
 * reads the token in SetText, and OnLoad builds the control from whatever token is stored by then.
 * FrmHeatMap reads a token list and watch-list name, restores its window state and bounds from
 * Settings.Default on load, and writes them back when closing. FrmHMScripList copies a TreeMap's
 * symbol list into the tokens of an HMScripList. All three forms close when Escape is released.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Strings;
using System.Windows.Forms;
using Core;
using AppLogs;
using Settings = Controls.Properties.Settings;

namespace Controls
{
    /// <summary>
    /// Shows fundamental data for one token, with a drop-down in a 27-pixel top row that picks a
    /// page and a browser filling the rest.
    /// </summary>
    public class FundamentalInfo : UserControl
    {
        public FundamentalInfo(int tok)
        {
            // The token is stored before Init runs, because Init derives Code from it.
            token = tok;
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The members take the values 0 to 7 in declared order. Init fills the combo box in that
        /// order, and the switch in cboInfo_SelectedIndexChanged compares the selected index with
        /// these values, so reordering or inserting a member changes which page each entry opens.
        /// </summary>
        public enum FundInfoList
        {
            KEYFINRATIO,
            QUARTERRESULT,
            BALANCESHEET5YR,
            PLACC5YR,
            COMPANYBACKGRD,
            BOARDOFDIR,
            SHAREPRIMONTHHLC,
            GETQUOTES
        };

        void Init()
        {
            cboInfo.Items.Clear();
            // Enum.Parse on the string form of i returns the member whose value is i, so each
            // entry's localized text lines up with its value; for i = 2 it adds the text for
            // BALANCESHEET5YR.
            for (int i = 0; i < Enum.GetNames(typeof(FundInfoList)).Length; i++)
            {
                String str_enum_item = Enum.Parse(typeof(FundInfoList), i.ToString()).ToString();
                cboInfo.Items.Add(Strings.Strings.Get(str_enum_item));
            }
            int mkid = Symbols.Symbols.MarketID(token);
            string ticker = Symbols.Symbols.Ticker(token);
            // Tokens of 500000 or more take Code from BSEScripCode with the market id and ticker;
            // smaller tokens use the ticker itself as Code.
            if (token >= 500000)
                Code = Symbols.Symbols.BSEScripCode(mkid, ticker);
            else
                Code = ticker;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // After Init the combo has items but no selection (index -1), so setting 0 raises
            // SelectedIndexChanged and opens the KEYFINRATIO page as soon as the control loads.
            cboInfo.SelectedIndex = 0;
            Logs.WriteFeatureCount("FUNDAMENTALINFO");
        }

        private int token;
        private String Code;
        private IContainer components = null;
        private WebBrowser webbwrCompInfo;
        private CTableLayoutPanel tableLayoutPanel1;
        private ComboBox cboInfo;

        private void cboInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no code no page can be addressed, so the browser keeps whatever it shows.
            if ((Code == null) || (Code == ""))
                return;

            int inx = cboInfo.SelectedIndex;
            String url = "";
            // Each case appends Code to a fixed page address. Index -1, or any value outside the
            // enum, falls to default and leaves url empty.
            switch (inx)
            {
                case (int)FundInfoList.KEYFINRATIO:
                    url = "http://www.companyprofile.example/CompanyProfile/Key-Financial-Ratios.aspx?code=" + Code;
                    break;
                case (int)FundInfoList.QUARTERRESULT:
                    url = "http://www.companyprofile.example/CompanyProfile/Quarterly-Results.aspx?code=" + Code;
                    break;
                case (int)FundInfoList.BALANCESHEET5YR:
                    url = "http://www.companyprofile.example/CompanyProfile/Balance-Sheet.aspx?code=" + Code;
                    break;
                case (int)FundInfoList.PLACC5YR:
                    url = "http://www.companyprofile.example/CompanyProfile/Profit-Loss-Accounts.aspx?code=" + Code;
                    break;
                case (int)FundInfoList.COMPANYBACKGRD:
                    url = "http://www.companyprofile.example/CompanyProfile/Company-Background.aspx?code=" + Code;
                    break;
                case (int)FundInfoList.BOARDOFDIR:
                    url = "http://www.companyprofile.example/CompanyProfile/Board-of-Directors.aspx?code=" + Code;
                    break;
                case (int)FundInfoList.SHAREPRIMONTHHLC:
                    url = "http://www.companyprofile.example/CompanyProfile/Share-Prices.aspx?code=" + Code;
                    break;
                case (int)FundInfoList.GETQUOTES:
                    url = "http://www.companyprofile.example/CompanyProfile/Get-Quotes.aspx?code=" + Code;
                    break;
                default:
                    break;
            }
            if (url == "")
                return;

            // Assigning Url starts navigation, and each later selection replaces the page.
            webbwrCompInfo.Url = new Uri(url);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.webbwrCompInfo = new System.Windows.Forms.WebBrowser();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.cboInfo = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // webbwrCompInfo
            // 
            this.webbwrCompInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webbwrCompInfo.Location = new System.Drawing.Point(3, 30);
            this.webbwrCompInfo.MinimumSize = new System.Drawing.Size(20, 20);
            this.webbwrCompInfo.Name = "webbwrCompInfo";
            this.webbwrCompInfo.Size = new System.Drawing.Size(743, 348);
            this.webbwrCompInfo.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.webbwrCompInfo, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboInfo, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(749, 381);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // cboInfo
            // 
            this.cboInfo.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cboInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInfo.FormattingEnabled = true;
            this.cboInfo.Location = new System.Drawing.Point(561, 3);
            this.cboInfo.Name = "cboInfo";
            this.cboInfo.Size = new System.Drawing.Size(185, 21);
            this.cboInfo.TabIndex = 1;
            this.cboInfo.SelectedIndexChanged += new System.EventHandler(this.cboInfo_SelectedIndexChanged);
            // 
            // FundamentalInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FundamentalInfo";
            this.Size = new System.Drawing.Size(749, 381);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    public class FrmFundamentalInfo : WSForm
    {
        public FrmFundamentalInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Args is expected to hold a boxed int. When it is null token stays 0, and a value of any
        /// other type makes the cast throw.
        /// </summary>
        protected override void SetText()
        {
            object args = Args;
            if (args != null)
                token = (int)args;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The control is built from token here, so the value SetText stored before this point
            // decides which code is shown.
            ci = new FundamentalInfo(token);
            ci.Dock = DockStyle.Fill;
            Text = Strings.Strings.Get("FUNDAMENTALINFO");
            Controls.Add(ci);
        }

        private FundamentalInfo ci;
        private int token;

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // 0x0101 is the Win32 key-up message. Releasing Escape closes the form, and the
            // message still goes on to the base handler.
            if (m.Msg == WM_KEYUP)
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                    Close();

            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Accepts any argument.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }
        private const int WM_KEYUP = 0x0101;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmCompanyInfo";
        }
    }

    public class FrmHeatMap : WSForm
    {
        #region Constructor

        public FrmHeatMap()
        {
            InitializeComponent();
        }

        #endregion
        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // wlName stays empty unless SetText found an argument array of at least two elements.
            // An empty name therefore selects the parameterless HeatMap and the plain title.
            if (wlName == "")
            {
                hm = new HeatMap();
                Text = Strings.Strings.Get("HEATMAP");
            }
            else
            {
                hm = new HeatMap(token, wlName);
                Text = Strings.Strings.Get("HEATMAP") + " [WatchList - " + wlName + "]";
            }
            hm.Dock = DockStyle.Fill;
            Controls.Add(hm);
            // Both branches restore the saved location and size and differ only in window state. A
            // window saved as neither maximized nor minimized reopens in the normal state.
            if (Settings.Default.HeatMapMaximised == true)
            {
                WindowState = FormWindowState.Maximized;
                Location = Settings.Default.HeatMapWinLocation;
                Size = Settings.Default.HeatMapWinSize;
            }
            else
            {
                if (Settings.Default.HeatMapMinimised == true)
                    WindowState = FormWindowState.Minimized;
                Location = Settings.Default.HeatMapWinLocation;
                Size = Settings.Default.HeatMapWinSize;
            }
            // If the saved location lies on no current screen, every setting in Settings.Default
            // is reset, not just the heat-map ones. The window keeps the position it was just
            // given for this showing, then moves to the reset location. With no screens the loop body never runs.
            var screens = Screen.AllScreens;
            for (int i = 0; i < screens.Length; i++)
            {
                if (screens[i].Bounds.Contains(Settings.Default.HeatMapWinLocation))
                {
                    break;
                }
                else if (i == screens.Length - 1)
                {
                    Settings.Default.Reset();
                    Location = Settings.Default.HeatMapWinLocation;
                    break;
                }
            }
        }

        /// <summary>
        /// Accepts any event source, the same as the object overload.
        /// </summary>
        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        public override bool Accept(object args)
        {
            return true;
        }

        #endregion


        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                    Close();

            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Expects Args to be an object array holding a List&lt;int&gt; first and a name second.
        /// With a non-array or fewer than two elements, token stays null and wlName empty. A first
        /// element of any other type makes the cast throw.
        /// </summary>
        protected override void SetText()
        {
            base.SetText();
            object[] args = Args as Object[];
            if (args == null) return;
            if (args.Length < 2) return;
            wlName = args[1].ToString();
            token = (List<int>)args[0];
        }

        List<int> token;
        HeatMap hm;
        string wlName = "";

        private void FrmHeatMap_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                // While maximized or minimized, Location and Size describe that state, so
                // RestoreBounds is saved instead. The next load then restores the normal-state
                // rectangle together with the state flags.
                Settings.Default.HeatMapWinLocation = RestoreBounds.Location;
                Settings.Default.HeatMapWinSize = RestoreBounds.Size;
                Settings.Default.HeatMapMaximised = true;
                Settings.Default.HeatMapMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.HeatMapWinLocation = Location;
                Settings.Default.HeatMapWinSize = Size;
                Settings.Default.HeatMapMaximised = false;
                Settings.Default.HeatMapMinimised = false;
            }
            else
            {
                Settings.Default.HeatMapWinLocation = RestoreBounds.Location;
                Settings.Default.HeatMapWinSize = RestoreBounds.Size;
                Settings.Default.HeatMapMaximised = false;
                Settings.Default.HeatMapMinimised = true;
            }
            // Persisting here lets the next FrmHeatMap's OnLoad read these values.
            Settings.Default.Save();
        }
        private IContainer components = null;
        private const int WM_KEYUP = 0x0101;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmHeatMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "FrmHeatMap";
            this.Text = "FrmHeatMap";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmHeatMap_FormClosing);
            this.ResumeLayout(false);
        }
    }

    public class FrmHMScripList : WSForm
    {
        #region Constructor

        public FrmHMScripList()
        {
            InitializeComponent();
        }

        #endregion
        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // toks is filled by SetText. Without a usable TreeMap it stays empty, so the list is
            // built with no tokens.
            HMScripList hmsl = new HMScripList(toks);
            hmsl.Dock = DockStyle.Fill;

            Text = Strings.Strings.Get("SCRIPLIST") + " - " + secName;
            Controls.Add(hmsl);
        }

        #endregion


        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                    Close();

            return base.ProcessKeyPreview(ref m);
        }

        public override bool Accept(object args)
        {
            return true;
        }

        System.Collections.Generic.List<int> toks = new List<int>();
        private string secName = "";
        protected override void SetText()
        {
            // The cast throws if Args holds another type. A TreeMap with a null or empty Name is
            // ignored entirely, leaving secName empty and toks unchanged.
            TreeMap map = (TreeMap)Args;
            if (map == null) return;
            if (map.Name == null || map.Name == "") return;
            secName = map.Name;
            // Symbols are appended to toks rather than replacing it, so a second SetText call adds
            // the same tokens again.
            foreach (var t in map.SymList)
            {
                toks.Add(t);
            }
        }

    private IContainer components = null;
      private const int WM_KEYUP = 0x0101;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmScripList";
        }
    }
}
