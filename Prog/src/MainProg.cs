/*
 * Wires the application's main window and runs its start-up and shut-down. The static constructor
 * takes the frame's form, hooks its Activated, Shown, FormClosing and KeyUp events and installs
 * key filters. When the form is first shown, InitEvent registers the named EventManager handlers
 * and the default workspace loads. Dproc fills the frame's panels and starts data, alert and
 * scanner services, while the handlers move window work onto the form's thread. Two timers started
 * from the DYK handler poll heartbeat and admin messages; a termination or expiry reply, like a
 * confirmed close, runs DoFinalProcess to save state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Core;
using AppLogs;
using DDEServer;
using Symbols;
using Anns;
using Net;
using Controls;
using Charting.ChartData;
using Prog.Alertmanager;
using TQData;
using ExData;
using Prog.WorkSpaces;
using Manager = Core.WorkSpace.Manager;
using Timer = System.Timers.Timer;

namespace Prog
{
    public class MainProg
    {
        /// <summary>
        /// Heartbeat timer, created in Diduknow; it stays null until then, which is why
        /// form_FormClosing tests it before disabling it.
        /// </summary>
        static Timer _htimer;
        /// <summary>
        /// Admin message timer, with the same lifetime as _htimer.
        /// </summary>
        static Timer _cHadmintimer;

        /// <summary>
        /// The frame's form, set once in the static constructor and used by every handler for
        /// Invoke and disposal checks.
        /// </summary>
        static readonly Form Form;
        
        /// <summary>
        /// Runs once, before any static member of MainProg is first used, so the form's handlers
        /// and filters are in place before any other method here executes.
        /// </summary>
        static MainProg()
        {
            AppFrame.IsMDI = false;
            Form = AppFrame.AppForm;
            Form.KeyPreview = true;
            Form.Icon = Res.Images.AppIcon;

            Form.FormClosing += form_FormClosing;
            Form.Activated += form_Activated;
            Form.Shown += form_Shown;

            // AppKeyUp is handled by form_KeyUp, which republishes the key event as AppKeyPress
            // for any other listener.
            EventManager.Add("AppKeyUp", form_KeyUp);
            // With KeyPreview on, the main window sees the key-up of whichever of its controls has
            // focus first.
            Form.KeyUp += (s, e) => EventManager.Invoke("AppKeyUp", e);

            ShortCutKeyInvoke.LoadKeys();
            Application.AddMessageFilter(new KeyMessageFilter());

            // Workstation locking is set up only when the OMS vendor is not TranAct and the LOCKWS
            // feature is accepted; form_Activated checks the same pair before unlocking, so the
            // two stay in step.
            if (TradeFactory.OmsVendorInitialized != OmsVendor.TranAct && FeatureMaster.AcceptedSilent("LOCKWS"))
            {
                WorkStation.SetActive = true;
                Application.AddMessageFilter(new AppIdle());
            }
        }

        static void form_Activated(object sender, EventArgs e)
        {
            if (TradeFactory.OmsVendorInitialized != OmsVendor.TranAct && FeatureMaster.AcceptedSilent("LOCKWS"))
            {
                WorkStation.UnLock();
            }
        }

        public static Form MainFrame
        {
            get
            {
                return Form;
            }
        }

        /// <summary>
        /// Registers the named handlers other code raises through EventManager. It runs from
        /// form_Shown, so none of these events is handled before the main window has appeared.
        /// </summary>
        static void InitEvent()
        {
            EventManager.Add("Alert", DisplayAlert); // Alert
            EventManager.Add("SymAlert", SymDisplayAlert); // Alert
            EventManager.Add("UpdateTimeCompleted", OnUpdateTimeCompleted);
            EventManager.Add("ResearchCall", ResearchCall);
#pragma warning disable DF0011 // Event handler delegate not unsubscribed
            EventManager.Add("UpdateLTDateTime", UpdateLTDateTime);
#pragma warning restore DF0011 // Event handler delegate not unsubscribed
            EventManager.Add("NewFlash", NewFlash);
            EventManager.Add("DYK", Diduknow);
            EventManager.Add("UpdateHDVer", UpdateHDVer);
            EventManager.Add("SaveUserData", SaveUserData);
        }

        /// <summary>
        /// Saves one store chosen by the file name passed as obj. A null or unknown name does
        /// nothing, and an exception from a save is logged rather than passed on.
        /// </summary>
        static void SaveUserData(object obj)
        {
            if (obj == null)
            {
                return;
            }

            try
            {
                switch (obj.ToString())
                {
                    case "opplis.dat":
                        oppfin.SaveOpplis();
                        break;
                    case "cws.dat":
                        WorkSpaceManager.Savecws();
                        break;
                    case "Alerts.dat":
                        AlertManager.SaveAlerts();
                        break;
                    case "OptionsAlerts.dat":
                        AlertManager.SaveOptionsAlerts();
                        break;
                    case "WatchLists.cwl":
                        WatchLists.SaveWatchLists();
                        break;
                }
            }
            catch (Exception err)
            {
                Logs.Write(err);
            }
        }

        /// <summary>
        /// Takes a market segment number as text; a non-numeric, zero or negative value stops here,
        /// because TryParse leaves segment at 0 when parsing fails.
        /// </summary>
        static void UpdateHDVer(object obj)
        {
            try
            {
                if (obj == null)
                {
                    return;
                }

                int segment;

                int.TryParse(obj.ToString(), out segment);

                if (segment <= 0)
                {
                    return;
                }

                // The work runs only when the call comes from a thread other than the form's, and
                // then on the form's thread through Invoke. It copies the segment's HD entry from
                // DrawData into LrawData under the market name plus HD, then saves the versions.
                if (Form.IsDisposed == false && Form.InvokeRequired)
                {
                    Form.Invoke(new MethodInvoker(() =>
                    {
                        string marketName = UC.GetMarketName(segment);

                        SDManager.LrawData[marketName + "HD"] = SDManager.DrawData[marketName + "HD"];

                        SDManager.SaveVersion();
                    }));
                }
            }
            catch (Exception err)
            {
                Logs.Write(err, "HD version update form dispose");
            }
        }

        /// <summary>
        /// Opens the alert display window on the form's thread. Like the other handlers here, it
        /// acts only when called off that thread and while the form is not disposed.
        /// </summary>
        private static void DisplayAlert(object obj)
        {
            if (Form.IsDisposed == false && Form.InvokeRequired)
            {
                Form.Invoke(new MethodInvoker(() =>
                {
                    Manager.Create("Controls", "FrmPFDisplayAlert", obj, WindowsBound.Get("FrmPFDisplayAlert"));
                }));
            }
        }

        /// <summary>
        /// Same pattern as DisplayAlert, but opens the Alertmanager window, placed with the bounds
        /// saved for FrmPFDisplayAlert.
        /// </summary>
        private static void SymDisplayAlert(object obj)
        {
            if (Form.IsDisposed == false && Form.InvokeRequired)
            {
                Form.Invoke(new MethodInvoker(() =>
                {
                    Manager.Create("Alertmanager.FrmDisplayAlert", obj, WindowsBound.Get("FrmPFDisplayAlert"));
                }));
            }
        }

        /// <summary>
        /// Shows a new FrmNewFlash window unless the frame's title is HOMEPAGE.
        /// </summary>
        static void NewFlash(object obj)
        {
            try
            {
                if ((AppFrame.TitleText != "HOMEPAGE") && Form.IsDisposed == false && Form.InvokeRequired)
                {
                    Form.Invoke(new MethodInvoker(() =>
                    {
                        var newFlash = new FrmNewFlash();
                        newFlash.Show();
                    }));
                }
            }
            catch (Exception err)
            {
                Logs.Write(err, "Flash Data form dispose");
            }
        }

        /// <summary>
        /// On the DYK event, shows the did-you-know box when a new day is detected and the
        /// workspace setting allows it, then starts both polling timers.
        /// </summary>
        static void Diduknow(object obj)
        {
            try
            {
#pragma warning disable DF0011 // Event handler delegate not unsubscribed
                if (Form.IsDisposed == false && Form.InvokeRequired)
                {
                    Form.Invoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            int count = -1;

                            if (Dukbox.isnewday(ref count, false))
                            {
                                if (WorkSpace.isdidukn)
                                {
                                    Dukbox.Show2(count, false);
                                }
                            }
                        }
                        catch (Exception err)
                        {
                            Logs.Write(err, "did u know");
                        }
                    }));
                }
#pragma warning restore DF0011 // Event handler delegate not unsubscribed

                // The heartbeat runs every 115 seconds and admin messages every 300 seconds.
                // Elapsed fires on thread-pool threads, which is why those handlers use Invoke for
                // form work. Each handler is also called once directly, so the first poll does not
                // wait a full interval.
                _htimer = new Timer { Interval = 115000 };
                _htimer.Elapsed += htimer_Elapsed;
                _htimer.Start();

                htimer_Elapsed(null, null);

                _cHadmintimer = new Timer { Interval = 300000 };
                _cHadmintimer.Elapsed += CHadmintimer_Elapsed;
                _cHadmintimer.Start();

                CHadmintimer_Elapsed(null, null);
            }
            catch (Exception err)
            {
                Logs.Write(err, "Did u know form dispose");
            }
        }

        /// <summary>
        /// Converts a Julian value to text and checks its first eight characters as the current
        /// trading date. Values starting with 19 are ignored, and any failure, including obj not
        /// being an int or a result shorter than eight characters, is swallowed.
        /// </summary>
        public static void UpdateLTDateTime(object obj)
        {
            try
            {
                string s = DTConverter.DateTimeFromJulian((int)obj);
                
                if (String.IsNullOrEmpty(s))
                {
                    return;
                }

                string ltdate = s.Substring(0, 8);

                if (ltdate.StartsWith("19"))
                {
                    return;
                }

                CheckDate(ltdate);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Compares the date with LoginManager.TQDate as integers. Only when they differ is the
        /// stored date replaced and MarketOpen raised, so repeating the same date raises nothing. A
        /// non-numeric value throws inside the try and is dropped.
        /// </summary>
        private static void CheckDate(string ltd)
        {
            try
            {
                if (String.IsNullOrEmpty(ltd))
                {
                    return;
                }

                if (int.Parse(LoginManager.TQDate) == int.Parse(ltd))
                {
                    return;
                }

                LoginManager.TQDate = ltd;
                EventManager.Invoke("MarketOpen", null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the research call window on the form's thread with no event source; errors are
        /// swallowed.
        /// </summary>
        static void ResearchCall(object obj)
        {
            try
            {
                if (Form.IsDisposed == false && Form.InvokeRequired)
                {
                    Form.Invoke(new MethodInvoker(() =>
                    {
                        Manager.Create("FrmResearchCall", NullEventSource.Source, WindowsBound.Get("FrmResearchCall"));
                    }));
                }
            }
            catch { }
        }


        static void OnUpdateTimeCompleted(object obj)
        {
        }
        
        static void form_KeyUp(object obj)
        {
            EventManager.Invoke("AppKeyPress", obj);
        }
        
        /// <summary>
        /// Handlers are registered before the workspace loads, so they are already in place while
        /// the workspace's windows open.
        /// </summary>
        static void form_Shown(object sender, EventArgs e)
        {
            InitEvent();

            WorkSpaceManager.LoadWorkSpace(LoginManager.DefaultWorkSpace);
        }

        /// <summary>
        /// Builds the frame's panels and starts the background services. Everything sits in one
        /// try, so an exception stops the remaining steps and is only logged.
        /// </summary>
        public static void Dproc()
        {
            try
            {
                /// Set Navigation

                var navigation = new Navigation { Dock = DockStyle.Bottom };
                AppFrame.NavigationPanel.Controls.Add(navigation);
                // The favourite workspaces fill the favourites panel; the favourite scrips and tools
                // stand below them.
                AppFrame.FavouritesPanel.Controls.AddRange(new Control[] { new FavoriteWS { Dock = DockStyle.Fill }, new FavScrips { Dock = DockStyle.Bottom, Height = 230 }, new FavTools { Dock = DockStyle.Bottom, Height = 150 } });
                
                if (!AppFrame.IsNavPnl)
                {
                    AppFrame.NavigationPanel.Visible = false;
                }
                else if (AppFrame.IsNavPnl)
                {
                    AppFrame.NavigationPanel.Visible = true;
                }

                // The control panel's parts in the order the View commands read them (index
                // futures, indices, search panel), the ticker and the side tool bar, each shown as
                // its flag says.
                SearchPanelUC.Instance.Dock = DockStyle.Top;
                // The order of this array makes Controls[0] the index futures and Controls[1] the
                // indices, which the visibility lines below rely on.
                AppFrame.ControlPanel.Controls.AddRange(new Control[] { IndexPanel.IndexFutures(), IndexPanel.Indices(), SearchPanelUC.Instance });
                AppFrame.TickerPanel.Controls.Add(Ticker.Instance());
                // The side tool bar must be added before FillSideToolbar runs, because that method
                // takes it as Controls[0] of the left panel. It is rebuilt again whenever
                // FavoriteToolsChanged fires.
                AppFrame.ToolStripPanelDockLeft.Controls.Add(new CToolStrip { LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow });
                FillSideToolbar(null);
                EventManager.Add("FavoriteToolsChanged", FillSideToolbar);
                AppFrame.ControlPanel.Controls[0].Visible = AppFrame.IsCtrlPnlFUT;
                AppFrame.ControlPanel.Controls[1].Visible = AppFrame.IsCtrlPnl;
                SearchPanelUC.Instance.Visible = AppFrame.IsCtrlPnlRRSearchPanel;
                AppFrame.PanelDisplay();

                DDE.Init();

                Trades.Init();

                Core.Sound.LoadSoundFilePath();

                AlertManager.InitAlerts();

                // Start Anouncement process
                if(!LoginManager.IsSafeMode)
                {
                    // Announcements, TPF news and historical data downloads are all skipped in
                    // safe mode.
                    Announcements.StartProcess();
                    Anns.Commonthread.StartProcess();
                }

                // Start TPFnews Tcp stream request
                if (FeatureMaster.AcceptedSilent("TPFNEWS") && !LoginManager.IsSafeMode)
                {
                    TPFnewsReq.StartProcess();
                }

                if(!LoginManager.IsSafeMode)
                {
                    HistDataDownload.StartProcess();
                }

                // These load in every mode; the scanners, trend process and portfolio manager
                // below start only when their feature is accepted.
                IndexTokenList.Init();
                LiveScannerData.LoadData();
                LoadASMGSMData.LoadData();
                Stockperfrce.LoadData();
                MktTurnOverCalc.MktTurnOver();

                if (FeatureMaster.AcceptedSilent("LIVESCANNER"))
                {
                    ScanItem.StartProcess();
                }

                if (FeatureMaster.AcceptedSilent("TRENDSCANNER"))
                {
                    TrendProcess.StartProcess();
                }

                if(FeatureMaster.AcceptedSilent("PORTFOLIOMANAGER"))
                {
                    PortfolioManagement.LoadPortfolios();
                    PFAlertManagement.CreateInstance();
                }

                MktGalaxyData.Loadvalues();
            }
            catch (Exception err)
            {
                Logs.Write(err);
            }
        }

        /// <summary>
        /// The side tool bar: a button a favourite tool (as SelFavTools keeps them), each opening
        /// its window through FeatureInvoke, and ADD to choose them.
        /// </summary>
        static void FillSideToolbar(object obj)
        {
            // Clears the bar first, so a rebuild on FavoriteToolsChanged replaces the buttons
            // rather than adding to them. A null favourites list leaves only the ADD button, and
            // each click handler keeps its own key.
            var bar = (ToolStrip)AppFrame.ToolStripPanelDockLeft.Controls[0];
            bar.Items.Clear();
            foreach (var key in FavouriteList.GetFavToolsList() ?? new List<string>())
                bar.Items.Add(Strings.Strings.Get(key), null, (s, e) => FeatureInvoke.Invoke(key));
            bar.Items.Add(Strings.Strings.Get("ADD"), null, (s, e) => new SelFavTools().Show());
        }

        /// <summary>
        /// Asks only when the user closes the window; for other close reasons the method returns at
        /// once, skipping the prompt and the clean-up below.
        /// </summary>
        static void form_FormClosing(object sender, FormClosingEventArgs e)      // When close button clicked
        {
            if (e.CloseReason != CloseReason.UserClosing)
            {
                return;
            }

            e.Cancel = false;
            var result = ConfirmBox.Show(Strings.Strings.Get("MSG_EXITAPP"), ConfirmBox.Buttons.YesNoCancel, ConfirmBox.Icons.Question);

            // No or Cancel keeps the window open, so the rest of the method runs only for the
            // other answers.
            if (result == DialogResult.No || result.ToString().ToUpper() == "CANCEL")
            {
                e.Cancel = true;
                return;
            }

            Logs.UploadFile();

            // Either timer may still be null if the DYK event never fired.
            if (_htimer != null)
            {
                _htimer.Enabled = false;
            }

            if (_cHadmintimer != null)
            {
                _cHadmintimer.Enabled = false;
            }

            // Stops whichever TCP handler the login chose, plain or TLS.
            if(LoginManager.IsTCPStreamonSSL)
            {
                TlsTcpHandler.Instance.Stop();
            }
            else
            {
                TcpHandler.Instance.Stop();
            }

            var fsd = new FrmShutdown();
            fsd.Show();
            fsd.Refresh();

            // Tables and the theme are saved only for Yes and only when persistence is not being
            // cleared.
            if (result == DialogResult.Yes && !LoginManager.IsClearPersistance)
            {
                Core.Table.TableManagers.Save();
                LoginManager.ThemeId = Core.Table.Themes.CurrentThemeId();
            }

            // Logout runs on a background task while the final clean-up proceeds; the one-second
            // sleep then holds the closing thread before the form finishes closing.
            Task.Factory.StartNew(() => Core.WebProcess.Logout());

            DoFinalProcess();
            Thread.Sleep(1000);
        }

        /// <summary>
        /// Used both by a confirmed close and by a heartbeat termination or expiry. Clearing all
        /// events first stops EventManager handlers from running during the saves that follow.
        /// </summary>
        static void DoFinalProcess()
        {
            EventManager.ClearAllEvents();

            CleanUp.ClearTraceFiles();
            CleanUp.CleanUpResetMaster();

            LoginManager.SaveAllInformation();

            if (LoginManager.IsFyerskambala)
            {
                TradeFactory.NortavioKamblaLogout(true);
            }

            if (LoginManager.IsUpstpxWrapper)
            {
                TradeFactory.UpstoxWrapperLogout(true);
            }

            TrendProcess.Saveinfo();
            ScanItem.Saveinfo();
            MktGalaxyData.Save();
        }

        /// <summary>
        /// Each heartbeat reply line holds a two-letter code and a value. ST with TE dims and
        /// disables the form, saves state, shows the termination message and exits; ST with EX does
        /// the same with an expiry message. CN, SE and MI lines and unknown codes change nothing,
        /// and an empty reply stops here.
        /// </summary>
        static void htimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                string msg = Core.WebProcess.SendHeartbeat();

                if (msg == "")
                {
                    return;
                }

                var lines = msg.Trim().Split(new[] { '\n' });

                foreach (string eachLine in lines)
                {
                    string val;
                    var code = ParseAuthLine(eachLine, out val);

                    switch (code.ToUpper())
                    {
                        case "ST":

                            #region Session Termianated form other console

                            switch (val)
                            {
                                    // terminate message
                                case "CN":
                                    break;

                                    // terminate
                                case "TE":
                                    {
                                        // Timer callbacks arrive off the form's thread, so the
                                        // form is changed through Invoke; the else branch handles
                                        // a call already on the form's thread.
                                        if (Form.InvokeRequired)
                                        {
                                            Form.Invoke(new MethodInvoker(() =>
                                            {
                                                Form.Opacity = 0.4;
                                                Form.Enabled = false;
                                            }));
                                        }
                                        else
                                        {
                                            Form.Opacity = 0.4;
                                            Form.Enabled = false;
                                        }

                                        DoFinalProcess();

                                        ConfirmBox.Show(Strings.Strings.Get("SESSIONTERMINATE"));

                                        Environment.Exit(0);
                                    }
                                    break;

                                case "EX":
                                    {
                                        DoFinalProcess();

                                        ConfirmBox.Show("Your Subscription has expired...");

                                        Environment.Exit(0);
                                    }
                                    break;

                                case "SE":
                                    {
                                        // Sesson expired
                                    } break;
                            }

                            #endregion

                            break;

                        case "MI":
                            break;
                    }
                }
            }
            catch (Exception err)
            {
                Logs.Write(err);
            }
        }

        /// <summary>
        /// Id of the last admin message shown, sent with each request; it starts at 0.
        /// </summary>
        static int _chmsgid;

        /// <summary>
        /// Polls the data server for an admin message, skipped in safe mode, and an empty or "!"
        /// reply means there is none. A reply such as "12|Server restart" sets _chmsgid to 12 and
        /// shows the text in a warning box. A reply without two non-empty parts is ignored, and a
        /// non-numeric id stores 0.
        /// </summary>
        static void CHadmintimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (LoginManager.IsSafeMode)
            {
                return;
            }

            try
            {
                string buffer = Core.WebProcess.GetMessage("https://" + Core.LoginManager.DataServerIP + "/dataservice/imservice.aspx?cmd=chmstcp&n=" + _chmsgid);

                if (buffer == "" || buffer == "!")
                {
                    return;
                }

                var xdata = buffer.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

                if (xdata.Length < 2)
                {
                    return;
                }

                int cdata;

                Int32.TryParse(xdata[0].Trim(), out cdata);
                _chmsgid = cdata;

                ConfirmBox.Show(xdata[1].Trim(), ConfirmBox.Buttons.Ok, ConfirmBox.Icons.Warning);
            }
            catch (Exception err)
            {
                Logs.Write(err);
            }
        }

        /// <summary>
        /// Splits a line into its first two characters and the rest: "STTE" gives code ST and value
        /// TE. Lines under three characters return an empty code, so a bare "ST" matches no case.
        /// </summary>
        static string ParseAuthLine(string line, out string val)
        {
            val = "";

            if (line.Length < 3)
            {
                return "";
            }

            var code = line.Substring(0, 2);
            val = line.Substring(2);

            return code;
        }
    }
}
