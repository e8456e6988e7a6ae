/*
 * Shows market breadth (advancing, declining and unchanged counts) in a window with one tab per
 * broker market. On load it builds the tabs, each hosting a display made by the shared
 * MarketBreadth object, and subscribes to the "UpdateMB" event. Each event rebuilds the mb
 * dictionary from Data.MB.GetMBValues on the UI thread, then pushes the selected tab's counts back
 * into MarketBreadth. Tabs for inactive markets cannot be selected, and closing unsubscribes,
 * lowers Data.MB.isMB and ends the Start loop.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
namespace Prog
{
    public class FrmMBLowEnd : Core.WSForm
    {
        const int WM_KEYUP = 0x101;
        /// <summary>
        /// Counts for the selected market and its broker market ID, refreshed by UpdateMarkets;
        /// adv, dec and unchg are still zero when InitTab passes them to CreateMarket.
        /// </summary>
        private int adv, dec, mid;
        private Panel panel;
        private TabControl tabControl;
        private TabPage tabpage;
        private TableLayoutPanel tlpnl;
        private int unchg;
        private System.ComponentModel.IContainer components;
        private readonly MarketBreadth m;
        /// <summary>
        /// Breadth counts keyed by market ID (1 for 'C', 2 for 'B', 0 otherwise), replaced
        /// wholesale on each download.
        /// </summary>
        private Dictionary<int, MB> mb;
        /// <summary>
        /// Loop condition for Start; OnClosing sets it false so the loop ends after its current
        /// pass.
        /// </summary>
        private bool proceed = true;
        public FrmMBLowEnd()
        {
            InitializeComponent();
            m = new MarketBreadth();
            mb = new Dictionary<int, MB>();
        }
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // Releasing Escape closes the window.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }

            return base.ProcessKeyPreview(ref m);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Data.MB.isMB = true;

            InitTab();
        }
        private void InitTab()
        {
            tlpnl = new TableLayoutPanel();
            tlpnl.Dock = DockStyle.Fill;
            tlpnl.ColumnCount = 1;
            // Tab index i corresponds to the market returned by GetBrokerMktID(i), which
            // UpdateMarkets and tabControl_Selecting rely on.
            int brokermarketCount = Core.UC.GetBrokerMktCount();
            tlpnl.RowCount = brokermarketCount;
            tabControl = new TabControl();
            tabControl.Dock = DockStyle.Fill;
            for (int i = 0; i < brokermarketCount; i++)
            {
                string MktName = Core.UC.GetMarketName(Core.UC.GetBrokerMktID(i));

                tabpage = new TabPage();
                panel = new Panel();
                panel.Location = new System.Drawing.Point(4, 22);
                panel.Dock = DockStyle.Fill;
                panel.Size = new System.Drawing.Size(138, 98);
                panel.Controls.Add(m.CreateMarket(MktName + " - CASH", adv, dec, unchg));

                tabpage.Location = new System.Drawing.Point(4, 22);
                tabpage.Name = "TabCtrl" + MktName;
                tabpage.Padding = new Padding(3);
                tabpage.Size = new System.Drawing.Size(138, 98);
                tabpage.Text = MktName;
                tabpage.UseVisualStyleBackColor = true;
                tabpage.Controls.Add(panel);
                tabControl.Controls.Add(tabpage);
            }
            tabControl.SelectedIndexChanged += this.tabControl_SelectedIndexChanged;
            tabControl.Selecting += this.tabControl_Selecting;
            Controls.Add(tabControl);
            Core.EventManager.Add("UpdateMB", UpdateMB);
            tabControl.SelectedIndex = 0;
            // mb is still empty here, so this call returns at its ContainsKey check and the tabs
            // show zeros until the first download.
            if (InvokeRequired)
                Invoke(new MethodInvoker(() => { UpdateMarkets(); }));
            else
                UpdateMarkets();
        }

        /// <summary>
        /// Runs the rebuild on the UI thread, since the event may be raised from another thread.
        /// </summary>
        private void UpdateMB(object obj)
        {
            if (InvokeRequired)
                Invoke(new MethodInvoker(() => { DownloadMBFile(); }));
            else
                DownloadMBFile();
        }

        /// <summary>
        /// Cancels the switch to a tab whose market is not active and tells the user, so the
        /// previous tab stays selected.
        /// </summary>
        void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            int BrkerMktID = Core.UC.GetBrokerMktID(e.TabPageIndex);

            if (!Core.UC.IsActiveMarket(BrkerMktID))
            {
                String MktName = Core.UC.GetMarketName(BrkerMktID);

                Core.ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + MktName + " " + Strings.Strings.Get("XCH"));
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Blocks its calling thread, downloading and redrawing once per pass until proceed turns
        /// false; the download itself is marshalled to the UI thread.
        /// </summary>
        private void Start()
        {
            while (proceed)
            {
                if (InvokeRequired)
                    Invoke(new MethodInvoker(() => { DownloadMBFile(); }));
                else
                    DownloadMBFile();
                DelayUpdate();
            }
        }
        /// <summary>
        /// Pauses 15 seconds between passes only for entitlements at or below UserDiamond; higher
        /// entitlements loop without pausing.
        /// </summary>
        private static void DelayUpdate()
        {
            if (Core.LoginManager.Entitlement <= Core.FeatureMaster.UserDiamond)
            {
                Thread.Sleep(15000);
            }
        }
        public override bool Accept(object args)
        {
            return true;
        }

        protected override void SetText()
        {
            Text = Strings.Strings.Get("MARKETBREADTH");
        }

        /// <summary>
        /// Each outer key maps to a market ID and each inner value supplies one count by Level: 'A'
        /// advance, 'D' decline, 'U' unchanged. A missing level stays zero and a repeated level
        /// keeps its last value. If two keys map to the same ID, for example two unknown keys both
        /// giving 0, only the first is kept. Exceptions during the rebuild are swallowed, keeping
        /// what was added before the failure, and the selected tab is refreshed afterwards.
        /// </summary>
        void DownloadMBFile()
        {
            // A fresh dictionary, so markets missing from this download drop out instead of
            // keeping stale counts.
            mb = new Dictionary<int, MB>();
            try
            {
                foreach (KeyValuePair<char, Dictionary<char, Data.MB.MBData>> prvMB in Data.MB.GetMBValues)
                {
                    int mktID = 0;
                    switch (prvMB.Key)
                    {
                        case 'C':
                            mktID = 1;
                            break;
                        case 'B':
                            mktID = 2;
                            break;
                    }
                    Dictionary<char, Data.MB.MBData> mbData = prvMB.Value;
                    int advance = 0, decline = 0, unchanged = 0;
                    foreach (Data.MB.MBData mbValue in mbData.Values)
                    {
                        if (mbValue.Level == 'A')
                        {
                            advance = mbValue.point;
                        }
                        if (mbValue.Level == 'D')
                        {
                            decline = mbValue.point;
                        }
                        if (mbValue.Level == 'U')
                        {
                            unchanged = mbValue.point;
                        }
                    }
                    if (!mb.ContainsKey(mktID))
                    {
                        mb.Add(mktID, new MB(advance, decline) { unchanged = unchanged });
                    }
                }
            }
            catch
            {
            }
            if (InvokeRequired)
                Invoke(new MethodInvoker(() => { UpdateMarkets(); }));
            else
                UpdateMarkets();
        }

        void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            adv = dec = unchg = 0;
            UpdateMarkets();
        }
        /// <summary>
        /// Maps the selected tab index to its broker market ID and, if mb holds counts for it,
        /// copies them into the fields and passes them to MarketBreadth for that tab. A market
        /// without data leaves the display unchanged; exceptions are logged.
        /// </summary>
        private void UpdateMarkets()
        {
            if (mb == null)
            {
                return;
            }
            try
            {
                int index = tabControl.SelectedIndex;
                mid = Core.UC.GetBrokerMktID(index);
                if (!mb.ContainsKey(mid))
                {
                    return;
                }
                adv = mb[mid].advanced;
                dec = mb[mid].declined;
                unchg = mb[mid].unchanged;
                m.SetValue(index, adv, dec, unchg);
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }
        /// <summary>
        /// Undoes what OnLoad and InitTab set up, namely the event subscription, the flag and the
        /// controls, then stops the Start loop.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            Core.EventManager.Remove("UpdateMB", UpdateMB);
            Data.MB.isMB = false;
            Controls.Clear();
            proceed = false;
            base.OnClosing(e);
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
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(284, 79);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "FrmMBLowEnd";
            Text = "FrmMBLowEnd";
            ResumeLayout(false);
        }
    }
}
