/*
 * Runs the login window: it starts trade initialisation in the background, opens a web-view
 * sign-in when Login is clicked, and on success sends an authentication request and downloads
 * data. It then compares local and server versions and may download an application update, an
 * order update, or both. Static fields hold the login result and update flags across these steps.
 * Calls run in a fixed chain: LoginCallback, CheckUpdateVersion, GetVersion, GetUpdates,
 * CheckUpdates, the two download methods, then VerifyAutoUpdate followed by either SaveVersions or
 * FailedAutoUpdate. A successful update ends with a restart message and process exit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using AppLogs;
using Microsoft.Win32;
using Core;
using LoginManager = Core.LoginManager;

namespace Login
{
     public class Login : Form
    {
        /// <summary>
        /// Result returned by Auth once the modal dialog closes. It is static so Auth can read it
        /// after the form is gone.
        /// </summary>
        private static bool _loginState;
        /// <summary>
        /// True when the server order version is higher than the local one. SaveAllDatas and
        /// FailedAutoUpdate branch on it, and SaveOrderversion clears it.
        /// </summary>
        private static bool _isOrderUpdate;
        /// <summary>
        /// Server switch for order updates. An empty or unparsable value counts as true, and while
        /// it is true a non-special user skips reading the server order version.
        /// </summary>
        private static bool _isOrderUpdateSwitch = true;
        /// <summary>
        /// Server switch for application updates, with the same defaulting rule as the order
        /// switch.
        /// </summary>
        private static bool _isCommonUpdateSwitch = true;
        /// <summary>
        /// Records that the form has been grown to show the update panel, so the panel height is
        /// added only once and the order prompt is skipped.
        /// </summary>
        private static bool _isHeightSet;
        /// <summary>
        /// Set when an application update fails with no order update pending. CheckUpdateVersion
        /// then does not attempt the order update.
        /// </summary>
        private static bool _isDsUpdateFailure;
        private static bool _isNoupdate;

        /// <summary>
        /// Starts as the data server host and is replaced by the third reply field of the version
        /// check, but only if that host answers a ping.
        /// </summary>
        public static string AutoupdateIP = LoginManager.DataServerIP;
        /// <summary>
        /// Gap between server and local versions at which the app refuses to run. The server may
        /// override it with a fourth reply field. Example: local 10 and server 18 give a difference
        /// of 8, which is at least 8, so the app exits.
        /// </summary>
        private static int Maxblockversion = 8;
        /// <summary>
        /// Local application version, set once in the constructor. It stays 0 when
        /// LoginManager.Version is not an integer.
        /// </summary>
        private readonly int _cver;
        private int _nver;
        private int _ordercurver;
        private int _orderSerVer;
        /// <summary>
        /// Set only when the server version field starts with "C" and is newer than the local
        /// version.
        /// </summary>
        private bool _isCompulsaryUpdate = false;
        /// <summary>
        /// Read from the SpecialUser app setting. When true, server versions are read even while
        /// the update switches are on.
        /// </summary>
        private static bool _isSpecialUserFlag = false;

        private FrmLoginWebView webView;

        private string _textpw;
        private CPanel cPanel1;
        private TableLayoutPanel tblControls;
        private LinkLabel llblConSet;
        private PictureBox picInitImage;
        private PictureBox picTitle;
        private Button btnQuit;
        private Button btnLogin;
        private Panel pnlUpdates;
        private ProgressBar prgUpdates;
        private Label lblCompleted;
        private Label lblUpdate;
        private Label lblFileStatus;
        private Label lblPStatus;

        /// <summary>
        /// Loads images and stored user info and parses the local version. Login click handling is
        /// attached here rather than in the designer code.
        /// </summary>
        public Login()
        {
            InitializeComponent();
            Icon = Core.Res.Images.AppIcon;
            picTitle.Image = Core.Res.Images.Get("LOGINTITLE");
            picInitImage.Image = Core.Res.Images.Get("LOGIN");

            LoginManager.LoadAllUserInfo();
            int.TryParse(LoginManager.Version, out _cver);
            btnLogin.Click += btnLogin_Click;
            btnLogin.Focus();
        }

        /// <summary>
        /// Exits at once if the framework check fails. Otherwise Login and Connection Settings stay
        /// disabled until TradeFactory.Init finishes on a worker thread.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            btnLogin.Enabled = false;
            llblConSet.Enabled = false;

            var specialvalue = System.Configuration.ConfigurationManager.AppSettings["SpecialUser"];
            if (!String.IsNullOrEmpty(specialvalue))
            {
                bool.TryParse(specialvalue, out _isSpecialUserFlag);
            }
            if (!CheckNetFx45())
            {
                ConfirmBox.Show("You are running an older version of .Net framework.\r\nYou are required to upgrade your .Net framework to version 4.5 or above.", ConfirmBox.Buttons.Ok, ConfirmBox.Icons.Error);
                Environment.Exit(0);
            }
            // The continuation runs off the UI thread, so it re-enables the controls through
            // Invoke. Reading task.Result rethrows if Init faulted.
            System.Threading.Tasks
            .Task<bool>
            .Factory
            .StartNew(() => TradeFactory.Init(Core.OmsVendor.Selnetra))
            .ContinueWith((task) =>
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    if (task.Result)
                    {
                        btnLogin.Enabled = true;
                        llblConSet.Enabled = true;
                    }
                    else
                    {
                        btnLogin.Enabled = true;
                        llblConSet.Enabled = true;
                    }
                }));
            });
        }


        /// <summary>
        /// The web view is shown modelessly, so DoOAuth returns at once and tblControls is
        /// re-enabled straight away. btnLogin stays disabled until the web view closes.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            btnLogin.Enabled = false;

            LoginManager.LoadOrderVersion();

            tblControls.Enabled = false;

              DoOAuth();

            tblControls.Enabled = true;
        }

        /// <summary>
        /// Creates a new sign-in window on each click and attaches all three handlers before Show,
        /// so no event can be missed.
        /// </summary>
        private void DoOAuth()
        {

            webView = new FrmLoginWebView(new AuthorizeRequest());

            webView.OnLoginSuccess += WebView_OnLoginSuccess;
            webView.OnLoginError += WebView_OnLoginError;
            webView.FormClosed += WebView_FormClosed;

            webView.Show();

        }

        /// <summary>
        /// Runs on every close, after success or error alike, so the user can try again.
        /// </summary>
        private void WebView_FormClosed(object sender, FormClosedEventArgs e)
        {
            btnLogin.Enabled = true;
        }

        /// <summary>
        /// Closing first fires FormClosed, which re-enables Login, and then the error text is
        /// shown.
        /// </summary>
        private void WebView_OnLoginError(string error)
        {
            webView.Close();

            ConfirmBox.Show(error);
        }

        /// <summary>
        /// The flag is set before LoginCallback so the authentication and update steps that follow
        /// run with it already set.
        /// </summary>
        private void WebView_OnLoginSuccess(bool response)
        {

            webView.Close();

            Core.LoginManager.IsUpstpxWrapper = true;
            LoginCallback(response);

        }

        /// <summary>
        /// Reads the Release value under the full .NET 4 setup key. It returns false when the key
        /// or value is missing or the value is below 378389. A non-numeric value makes Int32.Parse
        /// throw.
        /// </summary>
        private bool CheckNetFx45()
        {
            using (RegistryKey ndpKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full"))
            {
                if (ndpKey != null)
                {
                    object releaseKey = ndpKey.GetValue("Release");
                    if (releaseKey != null)
                        return (Int32.Parse(releaseKey.ToString()) >= 378389) ? true : false;
                }
                return false;
            }
        }

        /// <summary>
        /// The application version is fetched before the order version. Example: local 1200 and
        /// server 1205 give a difference of 5, below the default 8, so the application update is
        /// offered. The order update runs only if the application update did not fail and was not
        /// declined.
        /// </summary>
        private void CheckUpdateVersion()
        {
            GetVersion(false);
            GetVersion(true);
            
                _isOrderUpdate = (_orderSerVer > _ordercurver);

            var verdiff = (_nver - _cver);
            // When a switch made GetVersion skip the version, _nver stays 0, the difference is
            // negative, and neither the block nor an update happens.
            if (verdiff >= Maxblockversion)
            {
                ConfirmBox.Show("You are using very old version of our application \r\n Please uninstall the existing and install the new version \r\n Contact your administrator");
                Environment.Exit(0);
            }
            else
            {
                if (_nver > _cver)
                {
                    _isHeightSet = false;
                    GetUpdates(false);
                }
                if ((_isOrderUpdate && (!_isDsUpdateFailure) && (!_isNoupdate)))
                    GetUpdates(true);
            }
        }

        /// <summary>
        /// ShowDialog blocks until DialogResult is set to OK after a successful login, or Quit
        /// (Cancel) closes the form. The static login state is then returned.
        /// </summary>
        public static bool Auth()
        {
            Login login = new Login();
            login.ShowDialog();
            return _loginState;
        }

        public String Setpassword
        {
            private get
            {
                return _textpw;
            }
            set
            {
            }
        }


        /// <summary>
        /// Logs in with empty credentials and routes the result to LoginCallback. A
        /// TargetInvocationException is swallowed.
        /// </summary>
        private void DoAuthentication()
        {
            try
            {
                TradeFactory.Login(string.Empty, string.Empty, LoginCallback);
            }
            catch (System.Reflection.TargetInvocationException)
            {
            }
        }

          

        /// <summary>
        /// The callback can arrive on a non-UI thread. Invoke runs the handler synchronously on the
        /// UI thread before returning.
        /// </summary>
        public void LoginCallback(bool isSuccess)
        {
            if (this.InvokeRequired)
                this.Invoke(new Action<bool>(LoginCallbackThreadSafe), new object[] { isSuccess });
            else
                LoginCallbackThreadSafe(isSuccess);
        }
          
        /// <summary>
        /// On failure the controls are re-enabled for another attempt. On success the second
        /// authentication step decides the final state. CheckUpdateVersion may end the process
        /// before DialogResult is set.
        /// </summary>
        private void LoginCallbackThreadSafe(bool isSuccess)
        {
            _loginState = isSuccess;
            if (!_loginState)
            {
                tblControls.Enabled = true;
            }
            else
            {

                // The request text is fixed apart from today's date in yyyyMMdd form and the
                // AUTHENTICATIONIP resource string, which is repeated several times.
                string userFetchReq = "\r\n              STOK" + "\r\n" +
                                      "              UN" + Environment.NewLine +
                                      "PRG \r\n              PK8" + "\r\n" +
                                      "              ED29990101" + "\r\n" +
                                      "              CD" + DateTime.Today.ToString("yyyyMMdd") + Environment.NewLine +
                                      "VR0100" + "\r\n" +
                                      "              MI0             " + "\r\n" +
                                      "              XC1,3" + "\r\n" +
                                      "              MK1,NSE,29990101,A,1,1,1" + "\r\n" +
                                      "              MK3,MCX,29990101,A,1,1,0" + "\r\n" +
                                      "              DS" + Core.Res.Strings.Get("AUTHENTICATIONIP") + "," + Core.Res.Strings.Get("AUTHENTICATIONIP") + Environment.NewLine +
                                      "CF" + Core.Res.Strings.Get("AUTHENTICATIONIP") + "," + Core.Res.Strings.Get("AUTHENTICATIONIP") + Environment.NewLine +
                                      "CF" + Core.Res.Strings.Get("AUTHENTICATIONIP") + "," + Core.Res.Strings.Get("AUTHENTICATIONIP");
                LoginManager.CreateAuthKey(string.Empty);
                _loginState = UsersControl.GetAuthentication(userFetchReq, this);
                if (_loginState)
                {
                    Core.TradeFactory.GetDownloads();

                    LoginManager.SAuthenticationIP = LoginManager.AuthenticationIP;

                    // The local order version must be parsed before CheckUpdateVersion compares
                    // it. It stays 0 if it is not numeric.
                    int.TryParse(LoginManager.OrderVersion, out _ordercurver);
                    CheckUpdateVersion();
                    // Setting DialogResult on a modal form closes it, so Auth returns.
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    tblControls.Enabled = true;
                   
                }

            }
        }

        /// <summary>
        /// The designer size includes the hidden update panel. Shrinking here hides that area, and
        /// CheckUpdates adds it back.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Height -= pnlUpdates.Height;
        }
        private void DoClosingProcess()
        {
        
        }



        /// <summary>
        /// Fetches a comma-separated reply: field 0 is the version, field 1 the switch, and
        /// optional fields 2 and 3 are an update host and a block threshold. The application check
        /// makes one HTTPS attempt that includes the local version. The order check tries up to
        /// five times against the first DADIPs entry. Failures are only logged.
        /// </summary>
        private void GetVersion(bool isOrderupdate)
        {
            var cln = new UpdateWebClient();
            string url;
            // A single empty element makes a failed download stop at the length check below.
            var myvers = new[] { "" };
            if (!isOrderupdate)
            {
                url = "https://" + LoginManager.DataServerIP + "/AutoUpdateIM//AUVersionFlag.aspx?x=" + _cver;
                try
                {
                    var str = cln.DownloadString(new Uri((url)));
                    myvers = str.Split(new[] { "," }, StringSplitOptions.None);
                }
                catch (Exception e)
                {
                    Logs.Write(e);
                }
            }
            else
            {
                var cntr = 0;
                // The counter grows only on failure. A successful download breaks out, and five
                // failures leave the default reply.
                while (cntr < 5)
                {
                    url = Core.LoginManager.HttpProtocal + Core.LoginManager.DADIPs[0] + "/AUIMOMSOrder/AUVersionFlag.aspx?cmd=ver";
                    try
                    {
                        var str = cln.DownloadString(new Uri((url)));
                        myvers = str.Split(new[] { "," }, StringSplitOptions.None);
                    }
                    catch (Exception e)
                    {
                        cntr++;
                        Logs.Write(e);
                        continue;
                    }
                    break;
                }

            }
            // Needs at least two fields and a non-empty version. Otherwise nothing is changed.
            if (myvers.Length < 2 || string.IsNullOrEmpty(myvers[0])) return;
            if (!isOrderupdate)
            {
                if (string.IsNullOrEmpty(myvers[1]))
                {
                    _isCommonUpdateSwitch = true;
                }
                else
                {
                    try
                    {
                        _isCommonUpdateSwitch = bool.Parse(myvers[1]);
                    }
                    catch (Exception)
                    {
                        _isCommonUpdateSwitch = true;
                    }
                }



                //ipfrom server
                if (myvers.Length > 2)
                {
                    // The host is adopted only if it answers a ping, so an unreachable host keeps
                    // the previous value.
                    bool ipReply = PingResponse(myvers[2].Trim());
                    if (ipReply)
                    {
                    AutoupdateIP = myvers[2].Trim();
                }
                }
                //if max block version from server
                if (myvers.Length > 3)
                {
                    Maxblockversion = int.Parse(myvers[3].Trim());
                }
                // The host and threshold are applied before this check, so they take effect even
                // when updates are switched off.
                if (!_isSpecialUserFlag && _isCommonUpdateSwitch) return;
                // The leading letter is dropped. Example: "C1210" gives 1210. A one-character
                // field leaves an empty string, and _nver becomes 0.
                int.TryParse(myvers[0].Substring(1), out _nver);
                if (myvers[0].StartsWith("C"))
                {
                    _isCompulsaryUpdate = _nver > _cver;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(myvers[1]))
                {
                    _isOrderUpdateSwitch = true;
                }
                else
                {
                    try
                    {
                        _isOrderUpdateSwitch = bool.Parse(myvers[1]);
                    }
                    catch (Exception)
                    {
                        _isOrderUpdateSwitch = true;
                    }
                }
                if (!_isSpecialUserFlag && _isOrderUpdateSwitch) return;
                // The order version is parsed whole, with no prefix removed.
                int.TryParse(myvers[0], out _orderSerVer);

            }

        }

        /// <summary>
        /// Returns true only for a successful reply. Any exception, such as an unresolvable host,
        /// gives false.
        /// </summary>
        private static bool PingResponse(string IP)
        {
            try
            {
                Ping ping = new Ping();
                PingReply reply = ping.Send(IP);
                
                return (reply != null && reply.Status == IPStatus.Success) ?   true : false;
 
                   
            }
            catch (Exception)
            {
                return false;
                
            }

        }

        /// <summary>
        /// For the application update, declining logs out and exits. The order prompt appears only
        /// if no application update already grew the form in this run; otherwise the order download
        /// starts without asking. Exceptions are logged and swallowed.
        /// </summary>
        private void GetUpdates(bool isOrderUpDate)
        {
            try
            {
                if (!isOrderUpDate)
                {
                    if (ConfirmBox.Show("Your version has been updated. Do you wish to download the changes now?", ConfirmBox.Buttons.YesNo, ConfirmBox.Icons.Warning) == DialogResult.Yes)
                        CheckUpdates(isOrderUpDate);
                    else
                    {
                        _isNoupdate = true;
                        Core.TradeFactory.Logout();
                        Environment.Exit(0);
                    }
                }
                else if (isOrderUpDate && !_isHeightSet)
                {                           
                    if (ConfirmBox.Show("Your Order version has been updated. Do you wish to download the changes now?",
                            ConfirmBox.Buttons.YesNo, ConfirmBox.Icons.Warning) == DialogResult.Yes)
                        CheckUpdates(isOrderUpDate);
                    else
                    {
                        Core.TradeFactory.Logout();
                        Environment.Exit(0);
                    }
                }
                else CheckUpdates(isOrderUpDate);
            }
            catch (Exception e)
            {

                Logs.Write(e);
            }

        }

        /// <summary>
        /// Shows the update panel by growing the form, then locks the main controls and starts the
        /// matching download.
        /// </summary>
        private void CheckUpdates(bool isOrderUpDate)
        {
            if (!isOrderUpDate && !_isHeightSet)
            {
                Height += pnlUpdates.Height;
                _isHeightSet = true;
            }
            else if (isOrderUpDate && !_isHeightSet)
                Height += pnlUpdates.Height;
            tblControls.Enabled = false;
            if (!isOrderUpDate) GetBelbelorUpdates();
            if (isOrderUpDate) GetOrderUpdate(true);

        }

        /// <summary>
        /// Downloads the files needed to go from the local to the server version, with progress
        /// shown on the panel. Success requires both the download result and VerifyAutoUpdate. Any
        /// failure goes to FailedAutoUpdate(true).
        /// </summary>
        private void GetBelbelorUpdates()
        {
            var dn = new Downloader(false);
            dn.OnProgressChanged += dn_OnProgressChanged;
            pnlUpdates.Visible = true;
            var files = dn.DownloadFiles("" + _cver, "" + _nver, false); ;

            if (files)
            {
                if (VerifyAutoUpdate(_cver, _nver, true))
                    SaveVersions(false);
                else
                {
                    FailedAutoUpdate(true);
                }
                   
            }
            else
            {
                FailedAutoUpdate(true);
            }
        }

        /// <summary>
        /// Works like the application path but with order versions, and sends failures to
        /// FailedAutoUpdate(false).
        /// </summary>
        private void GetOrderUpdate(bool isorder)
        {
            var dn = new Downloader(true);
            dn.OnProgressChanged += dn_OnProgressChanged;
            pnlUpdates.Visible = true;
            var files = dn.DownloadFiles("" + _ordercurver, "" + _orderSerVer, true); ;

            if (files)
            {
                if (VerifyAutoUpdate(_ordercurver, _orderSerVer,false))
                    SaveVersions(true);
                else
                {
                    FailedAutoUpdate(false);
                
                }
            }
            else
            {
                FailedAutoUpdate(false);              
            }
        }

        /// <summary>
        /// Saves the matching version and then hands over to SaveAllDatas, which may end the
        /// process.
        /// </summary>
        private void SaveVersions(bool Isorder)
        {
            if (!Isorder)
            {
                SaveBelbelorVersion();
                SaveAllDatas();
            }
            else if (Isorder)
            {
                SaveOrderversion();
                SaveAllDatas();
            }



        }

        


        /// <summary>
        /// Adds one leading zero to versions shorter than four digits. Example: 987 becomes "0987",
        /// while 45 becomes only "045".
        /// </summary>
        private void SaveBelbelorVersion()
        {
            var nversioninstring = _nver.ToString();
            if (nversioninstring.Length < 4)
                nversioninstring = "0" + nversioninstring;
            LoginManager.Version = nversioninstring;
            LoginManager.SaveVers();
        }

        /// <summary>
        /// Does nothing while an order update is still pending, so CheckUpdateVersion can go on to
        /// it after the application update. Otherwise it saves, logs out, waits one second, asks
        /// for a restart and exits.
        /// </summary>
        private static void SaveAllDatas()
        {
            if (!_isOrderUpdate)
            {
                LoginManager.SaveAllInformation();
                Logout();
                Thread.Sleep(1000);

                ConfirmBox.Show("Your application has been updated successfully.\r\nPlease re-start the application for the updates to take effect");
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Clearing the pending flag here, before SaveVersions calls SaveAllDatas, makes the order
        /// path always end in the restart message and exit.
        /// </summary>
        private void SaveOrderversion()
        {
            var nversioninstring = _orderSerVer.ToString();
            if (nversioninstring.Length < 4)
                nversioninstring = "0" + nversioninstring;
            LoginManager.OrderVersion = nversioninstring;
            LoginManager.SaveOrdervers();
            _isOrderUpdate = false;

        }
        private static void Logout()
        {

            TradeFactory.Logout();
        }

        private void picTitle_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Looks for the Updates folder under the startup path and for Amendment.txt inside it.
        /// Success means the folder holds more files than the distinct names listed for newer
        /// versions. Example: three listed names need at least four files, and Amendment.txt counts
        /// as one of them. Any exception gives false.
        /// </summary>
        private bool VerifyAutoUpdate(int cver, int nver, bool commonUpdate)
        {
            var downloadpath = Application.StartupPath + "\\" + "Updates";
            if (!Directory.Exists(downloadpath)) return false;
            try
            {
                var fdds = downloadpath + "\\" + "Amendment.txt";
                if (!File.Exists(fdds)) return false;

                var fileDetails = GetFileDetails(cver, fdds, commonUpdate);
                if (fileDetails == null || fileDetails.Count <= 0) return false;
                var di = new DirectoryInfo(downloadpath);
                var fi = di.GetFiles();
                if (fi.Length == 0) return false;
                return (fi.Length > fileDetails.Count);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads tab-separated lines with exactly four fields. A line is skipped when field 0 is
        /// not newer than the local version, or when it names login.dll during an application
        /// update. Names are trimmed and de-duplicated. A non-numeric field 0 throws, and
        /// VerifyAutoUpdate reports that as failure.
        /// </summary>
        private List<string> GetFileDetails(int cver, string fpath, bool commonUpdate)
        {
            var k = new List<string>();
            using (var file = new StreamReader(fpath))
            {
                string line;
                while ((line = file.ReadLine()) != null)
                {
                    var chunk = line.Split(new[] { '\t' });

                    if (chunk.Length != 4) { continue; }
                    int ddd = Convert.ToInt32(chunk[0].Trim());
                    if (ddd <= cver) { continue; }
                    if (chunk[2].ToLower() == "login.dll" & (commonUpdate)) { continue; }
                    if (!k.Contains(chunk[2].Trim()))
                        k.Add(chunk[2].Trim());


                }
            }
            return k;
        }

        /// <summary>
        /// A failed application update with no order update pending shows a message and blocks the
        /// order update. A failed order update shows a message when one was pending. In every case
        /// the Updates folder is deleted, and deletion errors are ignored.
        /// </summary>
        private static void FailedAutoUpdate(bool isMsg)
        {
            if (!_isOrderUpdate & isMsg)
            {
                _isDsUpdateFailure = true;

                ConfirmBox.Show("New version update did not succeeded. You are running the old version.", ConfirmBox.Buttons.Ok,
                                                    ConfirmBox.Icons.Error);
            }
            else if (_isOrderUpdate && !isMsg)
            {
                ConfirmBox.Show("New version update did not succeeded. You are running the old version.", ConfirmBox.Buttons.Ok,
                                                     ConfirmBox.Icons.Error);
            }
            var downloadpath = Application.StartupPath + "\\" + "Updates";
            try
            {
                if (Directory.Exists(downloadpath)) Directory.Delete(downloadpath, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// UserState is a string array: index 1 is a zero-based file index and index 2 is the
        /// total. Example: "0" and "3" show "1/3". The percentage drives the bar, which has the
        /// default range of 0 to 100.
        /// </summary>
        private void dn_OnProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            var data = (string[])e.UserState;
            var types = data[0];
            lblFileStatus.Text = "" + (Convert.ToInt16(data[1]) + 1) + "/" + data[2];
            lblUpdate.Text = "Update(s)";
            lblPStatus.Text = "" + e.ProgressPercentage + "%";
            lblCompleted.Text = "Completed";
            prgUpdates.Value = e.ProgressPercentage;
        }

        #region UIcontrols

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases designer components only on an explicit dispose, then lets the base form
        /// finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the picture spans all three rows, the buttons sit in row 1, and the
        /// update panel is placed below the table and hidden. Enter triggers Login, and Quit
        /// carries DialogResult Cancel, so pressing it closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            tblControls = new TableLayoutPanel();
            picInitImage = new PictureBox();
            picTitle = new PictureBox();
            btnQuit = new Button();
            btnLogin = new Button();
            pnlUpdates = new Panel();
            prgUpdates = new ProgressBar();
            lblCompleted = new Label();
            lblUpdate = new Label();
            lblFileStatus = new Label();
            lblPStatus = new Label();
            cPanel1 = new CPanel();
            llblConSet = new LinkLabel();
            tblControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picInitImage).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picTitle).BeginInit();
            pnlUpdates.SuspendLayout();
            cPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tblControls
            // 
            tblControls.ColumnCount = 4;
            tblControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tblControls.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            tblControls.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 95F));
            tblControls.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            tblControls.Controls.Add(picInitImage, 0, 0);
            tblControls.Controls.Add(picTitle, 1, 0);
            tblControls.Controls.Add(btnQuit, 3, 1);
            tblControls.Controls.Add(btnLogin, 2, 1);
            tblControls.Controls.Add(cPanel1, 1, 2);
            tblControls.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            tblControls.Location = new Point(4, 4);
            tblControls.Name = "tblControls";
            tblControls.RowCount = 3;
            tblControls.RowStyles.Add(new RowStyle(SizeType.Percent, 50.01223F));
            tblControls.RowStyles.Add(new RowStyle(SizeType.Percent, 19.98044F));
            tblControls.RowStyles.Add(new RowStyle(SizeType.Percent, 30.00734F));
            tblControls.Size = new Size(366, 232);
            tblControls.TabIndex = 17;
            // 
            // picInitImage
            // 
            picInitImage.Dock = DockStyle.Fill;
            picInitImage.InitialImage = ((Image)(resources.GetObject("picInitImage.InitialImage")));
            picInitImage.Location = new Point(3, 3);
            picInitImage.Name = "picInitImage";
            tblControls.SetRowSpan(picInitImage, 3);
            picInitImage.Size = new Size(145, 226);
            picInitImage.SizeMode = PictureBoxSizeMode.StretchImage;
            picInitImage.TabIndex = 2;
            picInitImage.TabStop = false;
            // 
            // picTitle
            // 
            picTitle.Anchor = AnchorStyles.None;
            tblControls.SetColumnSpan(picTitle, 3);
            picTitle.Location = new Point(154, 48);
            picTitle.Margin = new Padding(3, 3, 8, 3);
            picTitle.Name = "picTitle";
            picTitle.Size = new Size(204, 20);
            picTitle.SizeMode = PictureBoxSizeMode.AutoSize;
            picTitle.TabIndex = 3;
            picTitle.TabStop = false;
            picTitle.Click += picTitle_Click;
            // 
            // btnQuit
            // 
            btnQuit.DialogResult = DialogResult.Cancel;
            btnQuit.Location = new Point(259, 119);
            btnQuit.Name = "btnQuit";
            btnQuit.Size = new Size(89, 22);
            btnQuit.TabIndex = 2;
            btnQuit.Text = "Quit";
            btnQuit.UseVisualStyleBackColor = true;
            // 
            // btnLogin
            // 
            btnLogin.Location = new Point(164, 119);
            btnLogin.Name = "btnLogin";
            btnLogin.Size = new Size(89, 22);
            btnLogin.TabIndex = 1;
            btnLogin.Text = "Login";
            btnLogin.UseVisualStyleBackColor = true;
            // 
            // pnlUpdates
            // 
            pnlUpdates.AutoSize = true;
            pnlUpdates.Controls.Add(prgUpdates);
            pnlUpdates.Controls.Add(lblCompleted);
            pnlUpdates.Controls.Add(lblUpdate);
            pnlUpdates.Controls.Add(lblFileStatus);
            pnlUpdates.Controls.Add(lblPStatus);
            pnlUpdates.Location = new Point(4, 242);
            pnlUpdates.Name = "pnlUpdates";
            pnlUpdates.Size = new Size(366, 66);
            pnlUpdates.TabIndex = 18;
            pnlUpdates.Visible = false;
            // 
            // prgUpdates
            // 
            prgUpdates.ForeColor = SystemColors.ControlText;
            prgUpdates.Location = new Point(6, 44);
            prgUpdates.Name = "prgUpdates";
            prgUpdates.Size = new Size(357, 19);
            prgUpdates.Step = 20;
            prgUpdates.TabIndex = 34;
            // 
            // lblCompleted
            // 
            lblCompleted.AutoSize = true;
            lblCompleted.BackColor = Color.Transparent;
            lblCompleted.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblCompleted.ForeColor = Color.Black;
            lblCompleted.Location = new Point(62, 26);
            lblCompleted.Name = "lblCompleted";
            lblCompleted.Size = new Size(0, 13);
            lblCompleted.TabIndex = 37;
            // 
            // lblUpdate
            // 
            lblUpdate.AutoSize = true;
            lblUpdate.BackColor = Color.Transparent;
            lblUpdate.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblUpdate.ForeColor = Color.Black;
            lblUpdate.Location = new Point(62, 8);
            lblUpdate.Name = "lblUpdate";
            lblUpdate.Size = new Size(0, 13);
            lblUpdate.TabIndex = 36;
            // 
            // lblFileStatus
            // 
            lblFileStatus.AutoSize = true;
            lblFileStatus.BackColor = Color.Transparent;
            lblFileStatus.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblFileStatus.ForeColor = Color.Black;
            lblFileStatus.Location = new Point(14, 8);
            lblFileStatus.Name = "lblFileStatus";
            lblFileStatus.Size = new Size(0, 13);
            lblFileStatus.TabIndex = 35;
            // 
            // lblPStatus
            // 
            lblPStatus.AutoSize = true;
            lblPStatus.BackColor = Color.Transparent;
            lblPStatus.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblPStatus.ForeColor = Color.Black;
            lblPStatus.Location = new Point(14, 26);
            lblPStatus.Name = "lblPStatus";
            lblPStatus.Size = new Size(0, 13);
            lblPStatus.TabIndex = 33;
            // 
            // cPanel1
            // 
            cPanel1.Anchor = AnchorStyles.Left;
            tblControls.SetColumnSpan(cPanel1, 3);
            cPanel1.Controls.Add(llblConSet);
            cPanel1.Location = new Point(154, 181);
            cPanel1.Name = "cPanel1";
            cPanel1.Size = new Size(209, 32);
            cPanel1.TabIndex = 9;
            // 
            // llblConSet
            // 
            llblConSet.Anchor = AnchorStyles.Top;
            llblConSet.AutoSize = true;
            llblConSet.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            llblConSet.ImageAlign = ContentAlignment.MiddleRight;
            llblConSet.Location = new Point(58, 5);
            llblConSet.Margin = new Padding(3, 5, 3, 0);
            llblConSet.Name = "llblConSet";
            llblConSet.Size = new Size(103, 13);
            llblConSet.TabIndex = 3;
            llblConSet.TabStop = true;
            llblConSet.Text = "Connection Settings";
            llblConSet.TextAlign = ContentAlignment.MiddleRight;
            llblConSet.LinkClicked += llblConSet_LinkClicked;
            // 
            // Login
            // 
            AcceptButton = btnLogin;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CancelButton = btnQuit;
            ClientSize = new Size(374, 307);
            Controls.Add(tblControls);
            Controls.Add(pnlUpdates);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Login";
            Padding = new Padding(4);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Login";
            tblControls.ResumeLayout(false);
            tblControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picInitImage).EndInit();
            ((System.ComponentModel.ISupportInitialize)picTitle).EndInit();
            pnlUpdates.ResumeLayout(false);
            pnlUpdates.PerformLayout();
            cPanel1.ResumeLayout(false);
            cPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        /// <summary>
        /// Opens the connection settings dialog modally. It is enabled only after background
        /// initialisation has finished.
        /// </summary>
        private void llblConSet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var dlg = new FrmConSetting();
            dlg.ShowDialog();
        }

        /// <summary>
        /// Passes the request straight to TradeFactory.ForgotPassword.
        /// </summary>
        private void llblForgetPwd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Core.TradeFactory.ForgotPassword();
        }
    }
}
