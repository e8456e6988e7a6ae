/*
 * Keeps the login, session and display settings as static members shared by the whole process, and
 * saves them to text files under the shared application-data folder in a letter-tagged, encoded
 * form. The static constructor reads the version files and works out the shared folder. It then
 * loads the shared settings file, the history dates for each market and the proxy settings, and
 * finally probes the authentication host to choose between http and https; any exception in these
 * steps shows a message and ends the process. LoadAppData needs UserName and Entitlement to be set
 * first, because it builds the per-user folder that UserPath, SaveAppData and ScannerEvent use.
 * Each saved line is one tag letter followed by its value, passed through Encode. Each Load method
 * decodes a line and switches on that letter to fill the matching member.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Net.Http;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Imaging;
using Core.Res;
using Core.Table;
using System.Net;
using System.Threading;
using System.Timers;
using X.Pack;

using Newtonsoft.Json;
using System.Net.Http.Headers;
using System.Threading.Tasks;


namespace Core
{
    /// <summary>
    /// All state lives in static members, so every caller sees the same session values; the public
    /// constructor makes an instance with no state of its own.
    /// </summary>
    public sealed class LoginManager
    {
        private static string _usertypeid = "";
        /// <summary>
        /// Starting version text; LoadVers replaces it when avs.dll holds a positive integer, and
        /// SaveVers writes it back to that file.
        /// </summary>
        private static string _version = "0726";
        private static string _allUserPath;
        private static string _defWorkspace = "";
        private static string _sAuthIPs = "";
        /// <summary>
        /// Readonly, so only the static constructor can set it; it ends with a backslash, so file
        /// names are appended to it directly.
        /// </summary>
        private static readonly string HdatePath = "";

        /// <summary>
        /// Path of the shared settings file, built in the static constructor from the APPTITLE
        /// resource; LoadAllUserInfo reads it and SaveAllUserInfo overwrites it.
        /// </summary>
        private static readonly string Fname;
        private const string Sysproduct = "G";
        /// <summary>
        /// Default eight-character yyyyMMdd text; the 'T' line of the shared settings file replaces
        /// it.
        /// </summary>
        private static string _tqDate = "20100101";

        /// <summary>
        /// Change thresholds are kept as text and pass unchanged through the 'H', 'O', 'h' and 'o'
        /// lines of the per-user file.
        /// </summary>
        private static string _chgPerHigh = "4";
        private static string _chgPerLow = "-2";
        private static string _chgPerHigh2 = "2";
        private static string _chgPerLow2 = "-4";

        private static string _pubIp = "";
        /// <summary>
        /// Replaced by a non-empty 'D' line from the shared settings file.
        /// </summary>
        public static string DataserverIp = "www.dataserver.example";
        private static string DataserverIp1 = "www.dataserver.example";
        private const string _dataserverBkup = "www.dataserver-backup.example";

        /// <summary>
        /// Stays null until LoadAppData runs; SaveAppData returns without writing while it is null.
        /// </summary>
        private static string _userPath;
        public static string _userPathOnly;
        private static string _ufname;
        /// <summary>
        /// Becomes the last folder of the per-user path, so changing it before LoadAppData selects
        /// a different settings folder.
        /// </summary>
        private static int _entitlement = 1;
        /// <summary>
        /// LoadAppData writes the 'T' value straight into this field with TryParse, so a value that
        /// does not parse sets the theme to 0.
        /// </summary>
        private static int _themeId = 6;
        /// <summary>
        /// The 'E' line is parsed straight into this field, so a value that does not parse sets it
        /// to 0.
        /// </summary>
        private static int _setdefaultmid = 0;
        private static bool _isOmsValid = false;
        public static string HstartDtFromFM = "";
        public static string HdSDtForCA = "";
        private static bool _isMcXonly;
        public static bool IsProxyUsed = false;
        /// <summary>
        /// Declared volatile so that a value written through DisConnect on one thread is seen by
        /// other threads that read it.
        /// </summary>
        private static volatile bool
            _disconnet = false;
        private static IWebProxy _proxy;
        public static Dictionary<int, List<string>> TradingDates { get; set; }
        public static bool IsOnDemandSubscribe { get; set; }
        /// <summary>
        /// Both arrays have ten slots; LoadAppData fills every slot of _serverDateTime with the
        /// current time.
        /// </summary>
        private static string[] _hversTable = new string[10];
        /// <summary>
        /// Starts from the AUTHENTICATIONIP resource; an 'A' line in the shared settings file
        /// replaces it before CheckSSL probes it.
        /// </summary>
        private static string _authIPs = Res.Strings.Get("AUTHENTICATIONIP");
        public static bool ChartLoading { get; set; }
        public static bool AllowRowSelect { get; set; }
        private static bool _isChartdragdrop = false;
        private static DateTime _currentDate = DateTime.Now;
        private static DateTime[] _serverDateTime = new DateTime[10];

        private static bool _isentitlement = false;
        private static bool _iscashbalance = false;
        /// <summary>
        /// Server dates are supplied by callers through LTDateFromServer, while local dates are
        /// loaded from and saved to EodHisdate.dat; a lookup of a local date falls back to the
        /// server date.
        /// </summary>
        private static Dictionary<int, DateTime> _ltdFromServer = new Dictionary<int, DateTime>();
        private static Dictionary<int, DateTime> _ltdFromLocal = new Dictionary<int, DateTime>();
        private static Color _chghighColor = Color.FromArgb(35, 143, 35);
        private static Color _chglowColor = Color.FromArgb(255, 99, 71);
        private static Color _chghighcolor2 = Color.FromArgb(50, 205, 50);
        private static Color _chglowcolor2 = Color.FromArgb(255, 38, 0);
        public static bool IsNetPosOpen { get; set; }

        /// <summary>
        /// Filled by the 'u' and 'p' lines of the shared settings file; LoadProxy turns them into
        /// ProxyCredential only when both are non-empty.
        /// </summary>
        private static string _pxyUser = "";
        private static string _pxyPwd = "";
        public static bool IsClearPersistance { get; set; }
        private static bool[] _isRtnHisDwld = new bool[3];
        public static Dictionary<string, int> FormLastToken = new Dictionary<string, int>();
        public static bool _Ischartdateshowhidesepreator = true;
        public static bool Ischartdateshowhidesepreator
        {
            get { return _Ischartdateshowhidesepreator; }
            set { _Ischartdateshowhidesepreator = value; }
        }
        public static int TradingQty = 0;
        public static string TradingProduct = "";
        public static string ActiveForm = "";

        private static string Payout = "TR";
        public static string BROKERPAYOUT
        {
            get { return Payout; }
            set { Payout = value; }
        }
        public static string ChartDataPath
        {
            get { return HdatePath; }
        }
        public static bool IsOMSValid
        {
            get { return _isOmsValid; }
            set { _isOmsValid = value; }
        }

        private static string nsecm_bo_algoid = "NULL";
        private static string nsefo_bo_algoid = "NULL";
        private static string nsecd_bo_algoid = "NULL";
        public static string NSECM_BO_ALGOID
        {
            get { return nsecm_bo_algoid; }
            set { nsecm_bo_algoid = value; }
        }
        public static string NSEFO_BO_ALGOID
        {
            get { return nsefo_bo_algoid; }
            set { nsefo_bo_algoid = value; }
        }
        public static string NSECD_BO_ALGOID
        {
            get { return nsecd_bo_algoid; }
            set { nsecd_bo_algoid = value; }
        }

        public static bool IsTradingWorkspaceOpen = false;
        public static bool IsTradingWindowOpen = false;
        public static bool IsTCPPortAuth = false;
        public static bool IsTCPStreamonSSL = false;
        private static bool _isUpstoxWrapper = false;
        private static string _subscriptionValue = "N500B500ALLFUT";
        /// <summary>
        /// CheckSSL replaces this at startup with the scheme that answered the probe.
        /// </summary>
        public static string HttpProtocal = "http://";
        public static string ISTCPFeedIp = "";
        
        public static string ChartLastValue { get; set; }

        public static string MxdsAuth = "OAUTH";
        public static string RestApiAuth = "NAUTH";
        public static bool IsReadBrokerVersion = true;

        //Risk Dislcosure for info form
        public static string RiskDisclosure1 = "●  9 out of 10 individual traders in equity Futures and Options Segment, incurred net losses.";
        public static string RiskDisclosure2 = "●  On an average, loss makers registered net trading loss close to ₹50,000.";
        public static string RiskDisclosure3 = "●  Over and above the net trading losses incurred, loss makers expended an additional 28% of net trading losses as transaction costs.";
        public static string RiskDisclosure4 = "●  Those making net trading profits, incurred between 15% to 50% of such profits as transaction cost.";


        public static Dictionary<int, Tuple<float, float, float>> _coverorder = new Dictionary<int, Tuple<float, float, float>>();
        public static bool IsMenuOrderform = false;
        /// <summary>
        /// While the type is being initialized _userPath is still null, so UserPath swallows the
        /// failed folder creation and returns null, and this value is just the file name with a
        /// leading backslash; ScannerEvent rebuilds the path before using it.
        /// </summary>
        private static string _filepath = UserPath + @"\SSEvent.dat";

        public static int TCPReceiveTimeout { get; set; } = 15;
        public static int TCPBufferSize { get; set; } = 32;
        public static int ProfileStatusCode { get; set; } = 200;

        public LoginManager()
        {
        }
        static LoginManager()
        {
            // The field is declared without an initializer, so its starting value is set here.
            _workStationTimeoutTime = 3600000;
            try
            {
                LoadVers();
                // Static field initializers run before this body, so IsReadBrokerVersion is
                // already true here and LoadOrderVersion runs.
                if(IsOMSValid || IsReadBrokerVersion)
                {
                    LoadOrderVersion();
                }
                string s = Application.UserAppDataPath;
                // Two folders up (version, product); GetDirectoryName also splits Mono's "/" paths.
                s = Path.GetDirectoryName(Path.GetDirectoryName(s));
                _allUserPath = s;
                // Folder for chart data under the shared folder; LoadLastHistoryDate and
                // SaveHistoryDate keep EodHisdate.dat in it.
                HdatePath = _allUserPath + "\\Data\\Charts\\";
                Fname = _allUserPath + "\\" + Res.Strings.Get("APPTITLE") + "_App.dat";
                // The order of these calls matters. LoadAllUserInfo supplies the proxy user and
                // password that LoadProxy needs, and the 'A' line may replace AuthenticationIP,
                // which CheckSSL then probes. LoadLastHistoryDate and LoadProxy need the paths
                // assigned just above.
                LoadAllUserInfo();
                LoadLastHistoryDate();
                LoadProxy();
                CheckSSL();
                // Created only after all the loading above has succeeded, because a failure in any
                // step exits the process first.
                TradingDates = new Dictionary<int, List<string>>();
            }
            catch(Exception)
            {
                // Any exception in the loading steps ends the process after this message, and
                // Environment.Exit(0) reports exit code 0.
                MessageBox.Show("There is an issue while initialzing login module, Please contact administrator...");
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// A null or empty id leaves AuthKey unchanged. Otherwise the token comes from
        /// TokenGenerator with the loopback address and a fixed five-element array. Any exception
        /// is swallowed, and AuthKey keeps its earlier value.
        /// </summary>
        public static void CreateAuthKey(string userid)
        {
            if (string.IsNullOrEmpty(userid))
                return;

            try
            {
                Core.TokenGenerator tokenGenerator = new Core.TokenGenerator();
                LoginManager.AuthKey = tokenGenerator.CreateAuthenticationToken("127.0.0.1", userid, new string[] { "1", "1", "1", "-1", "-1" });
            }
            catch
            {
            }
        }

        /// <summary>
        /// The text returned by JwdToken is deserialized as a JSON string, so it must be a quoted
        /// string literal. Text that is not one throws, the exception is swallowed, and Jwdtoken
        /// keeps its earlier value.
        /// </summary>
        public static async Task CreateJwdtoken(string userid)
        {
            try
            {
                JWDTokGeneration authtok = new JWDTokGeneration();
                string xx = await authtok.JwdToken();
                LoginManager.Jwdtoken = JsonConvert.DeserializeObject<string>(xx);
            }
            catch (Exception)
            {

            }
        }
        public static string SubscriptionValue
        {
            get { return _subscriptionValue; }
            set { _subscriptionValue = value; }
        }

        public static string UserTypeID
        {
            get { return _usertypeid; }
            set { _usertypeid = value; }

        }
        public static bool ChartDragDrop
        {
            get { return _isChartdragdrop; }
            set { _isChartdragdrop = value; }

        }

        public static NetworkCredential ProxyCredential { get; set; }

        public static Size WorkPanelSize { get { return AppFrame.WorkPanel.Size; } }

        /// <summary>
        /// Each read creates the folder if it is missing and ignores any failure, so callers can
        /// get back a folder that does not exist, or null before LoadAppData has run.
        /// </summary>
        public static string UserPath
        {
            get
            {
                try
                {
                    if (!Directory.Exists(_userPath))
                        Directory.CreateDirectory(_userPath);
                }
                catch { }
                return _userPath;
            }
        }

        /// <summary>
        /// Same lazy creation as UserPath, one level higher: the folder named after UserName,
        /// without the Entitlement subfolder.
        /// </summary>
        public static string UserPathOnly
        {
            get
            {
                try
                {
                    if (!Directory.Exists(_userPathOnly))
                        Directory.CreateDirectory(_userPathOnly);
                }
                catch { }
                return _userPathOnly;
            }
        }

        public static int ThemeId
        {
            get { return _themeId; }
            set { _themeId = value; }
        }

        public static string DefaultWorkSpace
        {
            get { return _defWorkspace; }
            set { _defWorkspace = value; }
        }
        public static string AuthKey { get; set; }
        public static string DartsToken { get; set; }

        public static string AccessToken { get; set; }

        public static string Jwdtoken { get; set; }
        public static string[] EODData
        {
            get { return _eod; }
            set { _eod = value; }
        }

        public static float EQCOPer { get; set; }
        public static float FOCOPer { get; set; }
        public static float CURCOPer { get; set; }

        public static float COMCOPer { get; set; }

        public static string PANNO { get; set; }
        public static string Status { get; set; }
        public static string UserName { get; set; }
        public static string TempNewPassword { get; set; }
        public static string PANDOBNumber { get; set; }
        public static bool IsSafeMode { get; set; }
        public static string ClientEntityID { get; set; }
        public static string ClientEntityName { get; set; }
        public static string ClientName { get; set; }
        public static bool IsOrderbookRefresh { get; set; }
        public static bool IsTradebookRefresh { get; set; }
        public static bool IsNetpositionRefresh { get; set; }
        public static bool IsSingleTimeeventLSScanner { get; set; }
        public static bool IsSingleTimeeventTSScanner { get; set; }
        public static bool[] IsReturnHisDwld
        {
            get { return _isRtnHisDwld; }
            set { _isRtnHisDwld = value; }
        }
        public static bool IsEntitlement
        {
            get { return _isentitlement; }
            set { _isentitlement = value; }
        }
        public static bool _isedisenabled = false;
        public static bool IsEdisEnabled
        {
            get { return _isedisenabled; }
            set { _isedisenabled = value; }
        }
        public static bool Iscashbalance
        {
            get { return _iscashbalance; }
            set { _iscashbalance = value; }
        }
        public static double CashBalance { get; set; }

        public static string SystemProduct
        {
            get { return Sysproduct; }
        }
        public static string UserProduct { get; set; }
        public static int Entitlement
        {
            get { return _entitlement; }
            set { _entitlement = value; }
        }
        public static DateTime ExpiryDate { get; set; }
        public static string Version
        {
            get { return _version; }
            set { _version = value; }
        }
        public static string OrderVersion { get; set; }
        public static string RROrderVersion { get; set; }
        public static string[] DADIPs { get; set; }
        public static string[] CFSIPs { get; set; }
        public static int MessageId { get; set; }
        public static string[] Exchanges { get; set; }
        public static Dictionary<string, string[]> ExchSeg { get; set; }

        public static DateTime[] ServerDateTime
        {
            get { return _serverDateTime; }
            set { _serverDateTime = value; }
        }

        private static string _ltdate = "";
        private static string[] _eod = new string[10];

        public static string LastTradeDate
        {
            get { return _ltdate; }
            set { _ltdate = value; }
        }

        /// <summary>
        /// Splits _ltdate on spaces and returns the first token, so "yyyyMMdd HH:mm:ss" gives its
        /// date part. A value with no space, including a bare date, yields today's date in yyyyMMdd
        /// format instead.
        /// </summary>
        public static string LTDatePart
        {
            get
            {
                string[] ltParts = _ltdate.Split(new char[] { ' ' });
                if (ltParts.Length <= 1)
                    return DateTime.Today.ToString("yyyyMMdd");
                return ltParts[0];
            }
        }
        public static void ScannerEvent()
        {
            try
            {
                // Rebuilt on every call because _userPath is known only after LoadAppData; a
                // missing file leaves both flags unchanged.
                _filepath = UserPath + @"\SSEvent.dat";
                if (!File.Exists(_filepath))
                {
                    return;
                }
                // The file's bytes go through X.Pack.Compression.Decompress, and the returned text
                // holds '|'-separated fields.
                string data = X.Pack.Compression.Decompress(File.ReadAllBytes(_filepath));
                if (string.IsNullOrEmpty(data))
                {
                    return;
                }
                string[] datas = data.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                // At least four non-empty fields are needed, but only fields 0 and 2 are read.
                if (datas.Length < 4)
                {
                    return;
                }

                // bool.Parse accepts only true or false text; if field 2 fails after field 0
                // succeeded, the LS flag keeps its new value while the TS flag keeps its old one.
                IsSingleTimeeventLSScanner = bool.Parse(datas[0]);
                IsSingleTimeeventTSScanner = bool.Parse(datas[2]);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Second space-separated token of _ltdate, or an empty string when there is no space.
        /// </summary>
        public static string LTTimePart
        {
            get
            {
                string[] ltParts = _ltdate.Split(new char[] { ' ' });
                if (ltParts.Length <= 1)
                    return "";
                return ltParts[1];
            }
        }

        public static string Password { get; set; }
        public static string LoginName { get; set; }
        public static string Language { get; set; }
        public static double InterestRate { get; set; }

        public static string SAuthenticationIP
        {
            get { return _sAuthIPs; }
            set { _sAuthIPs = value; }
        }
        public static string AuthenticationIP
        {
            get { return _authIPs; }
            set { _authIPs = value; }
        }

        public static string AllUsersPath
        {
            get { return _allUserPath; }
            set { _allUserPath = value; }
        }

        public static string TQDate
        {
            get { return _tqDate; }
            set { _tqDate = value; }
        }

        public static string CurrentPubIP { get; set; }
        public static string AnalyticsIP { get; set; }
        private static int _tcpPort = 22110;

        public static int TcpPort
        {
            get { return _tcpPort; }
            set { _tcpPort = value; }
        }

        public static string ChgPerHigh
        {
            get { return _chgPerHigh; }
            set { _chgPerHigh = value; }
        }

        public static string ChgPerLow
        {
            get { return _chgPerLow; }
            set { _chgPerLow = value; }
        }

        public static string ChgPerHigh2
        {
            get { return _chgPerHigh2; }
            set { _chgPerHigh2 = value; }
        }

        public static string ChgPerLow2
        {
            get { return _chgPerLow2; }
            set { _chgPerLow2 = value; }
        }

        public static Color ChgHighColor
        {
            get { return _chghighColor; }
            set { _chghighColor = value; }
        }

        public static Color ChgLowColor
        {
            get { return _chglowColor; }
            set { _chglowColor = value; }
        }
        public static Color ChgHighColor2
        {
            get { return _chghighcolor2; }
            set { _chghighcolor2 = value; }
        }

        public static Color ChgLowColor2
        {
            get { return _chglowcolor2; }
            set { _chglowcolor2 = value; }
        }

        public static string PublisherIP
        {
            get { return _pubIp; }
            set { _pubIp = value; }
        }

        public static bool DisConnect
        {
            get { return _disconnet; }
            set { _disconnet = value; }
        }

        public static string DataServerIP
        {
            get { return DataserverIp; }
            set { DataserverIp = value; }
        }

        public static string DataServerIP1
        {
            get { return DataserverIp1; }
            set { DataserverIp1 = value; }
        }

        public static string DataserverBkup
        {
            get { return _dataserverBkup; }
        }

        public static DateTime CurrentDate
        {
            get { return _currentDate; }
            set { _currentDate = value; }
        }

        public static int SetDefaultExchangeID
        {
            get { return _setdefaultmid; }
            set { _setdefaultmid = value; }
        }
        /// <summary>
        /// Assigning null clears IsProxyUsed, but assigning a proxy leaves the flag as it was;
        /// SaveProxy is where the flag becomes true.
        /// </summary>
        public static IWebProxy ProxyServer
        {
            get { return _proxy; }
            set
            {
                _proxy = value;
                if (_proxy == null)
                {
                    IsProxyUsed = false;
                }
            }
        }
        public static int UpdateFrequency
        {
            get { return _updatefreq; }
            set { _updatefreq = value; }
        }

        private static int _updatefreq = 1500;
        public static bool MCXonlySubscribe
        {
            get { return _isMcXonly; }
            set { _isMcXonly = value; }
        }
        public static bool IsFyerskambala
        {
            get { return _isNortavioKambala; }
            set { _isNortavioKambala = value; }
        }
        private static bool _isNortavioKambala = false;
        public static bool IsUpstpxWrapper
        {
            get { return _isUpstoxWrapper; }
            set { _isUpstoxWrapper = value; }
        }
        public static bool IsTranscationPassword = false;
        public static bool IsTcpClientConnect = false;

        public static string DefaultExchange { get; set; }
        public static string DefaultSegment { get; set; }
        public static string DefaultCursor { get; set; }
        public static string DefaultOrderQty { get; set; }
        public static string DefaultCmProduct { get; set; }
        public static string DefaultFoProduct { get; set; }
        public static string DefaultOrderType { get; set; }
        public static bool OrderConfirmation { get; set; }

        /// <summary>
        /// GetLTDateFromServer, GetLTDateFromLocal, GetLTDateFromFM and GetLTDateForCA all read the
        /// dictionary set here, so replacing it changes what those methods return.
        /// </summary>
        public static Dictionary<int, DateTime> LTDateFromServer
        {
            get { return _ltdFromServer; }
            set { _ltdFromServer = value; }
        }
        public static int WorkStationTimeoutTime
        {
            get
            {
                return _workStationTimeoutTime;
            }
            set
            {
                _workStationTimeoutTime = value;
            }
        }

        public static int LastTokenSelected { get; set; }

        private static int _minTailingTicks = 0;

        public static int MinimumTralingTicks
        {
            get { return _minTailingTicks; }
            set { _minTailingTicks = value; }
        }

        private static int _workStationTimeoutTime;

        /// <summary>
        /// Writes every local entry as "mid|ticks", the layout LoadLastHistoryDate parses,
        /// replacing the old file. Errors while creating the folder or opening the writer reach the
        /// caller; only errors while writing are swallowed.
        /// </summary>
        public static void SaveHistoryDate()
        {
            if (!Directory.Exists(HdatePath))
                Directory.CreateDirectory(HdatePath);

            using (StreamWriter sw = new StreamWriter(HdatePath + "EodHisdate.dat"))
            {
                try
                {
                    foreach (KeyValuePair<int, DateTime> entry in _ltdFromLocal)
                        sw.WriteLine(entry.Key + "|" + entry.Value.Ticks);
                }
                catch (Exception)
                {

                    // ignored
                }
            }
        }


        /// <summary>
        /// Returns the server date for the market if one is known. With no _ltdate it returns a
        /// fixed fallback date. Otherwise it returns 15 days before the date in the first eight
        /// characters of _ltdate, as read by GetTime.
        /// </summary>
        public static DateTime GetLTDateFromServer(int mid)
        {
            if (_ltdFromServer.ContainsKey(mid))
                return _ltdFromServer[mid];
            if (string.IsNullOrEmpty(_ltdate))
                return new DateTime(2015, 12, 31);
            return GetTime(_ltdate).AddDays(-15);
        }

        /// <summary>
        /// Overwrites any earlier date for the same mid; the value persists only when
        /// SaveHistoryDate runs.
        /// </summary>
        public static void SetLTDateFromLocal(int mid, DateTime dt)
        {
            _ltdFromLocal[mid] = dt;
        }

        /// <summary>
        /// Local date first, then server date, then new DateTime(1, 1, 1), which equals
        /// DateTime.MinValue, when neither is known.
        /// </summary>
        public static DateTime GetLTDateFromLocal(int mid)
        {
            if (_ltdFromLocal.ContainsKey(mid))
                return _ltdFromLocal[mid];
            if (_ltdFromServer.ContainsKey(mid))
                return _ltdFromServer[mid];
            return new DateTime(1, 1, 1);
        }

        /// <summary>
        /// With a server date and TotalHDataYr = 3, HstartDtFromFM becomes the date 3 years and 15
        /// days before it, formatted as yyyyMMdd. With only _ltdate, it is 15 days before that
        /// date, with no years taken off. With neither, it keeps its previous value. GetLTDateForCA
        /// always runs afterwards.
        /// </summary>
        public static void GetLTDateFromFM(int mid)
        {
            int HTDataYears = FeatureMaster.TotalHDataYr;

            DateTime serversDT; DateTime hStartDateTime; DateTime hStart2DT;
            //HStartDtFromFM
            if (_ltdFromServer.ContainsKey(mid))
            {
                serversDT = _ltdFromServer[mid];
                hStartDateTime = serversDT.AddYears(-HTDataYears);
                hStart2DT = hStartDateTime.AddDays(-15);
                HstartDtFromFM = hStart2DT.ToString("yyyyMMdd");
            }
            else if (!string.IsNullOrEmpty(_ltdate))
            {
                hStartDateTime = GetTime(_ltdate);
                hStart2DT = hStartDateTime.AddDays(-15);
                HstartDtFromFM = hStart2DT.ToString("yyyyMMdd");
            }
            GetLTDateForCA(mid);
        }
        /// <summary>
        /// Same fallback order as GetLTDateFromFM, but with a fixed window: one year and 15 days
        /// before the server date, or 15 days before _ltdate; with neither, HdSDtForCA keeps its
        /// previous value.
        /// </summary>
        private static void GetLTDateForCA(int mid)
        {
            DateTime serversDTCA;
            DateTime hStart1DT;
            DateTime hStart3DT;
            //HdSDtForCA
            if (_ltdFromServer.ContainsKey(mid))
            {
                serversDTCA = _ltdFromServer[mid];
                hStart3DT = serversDTCA.AddYears(-1);
                hStart1DT = hStart3DT.AddDays(-15);
                HdSDtForCA = hStart1DT.ToString("yyyyMMdd");
            }
            else if (!String.IsNullOrEmpty(_ltdate))
            {
                hStart1DT = GetTime(_ltdate);
                hStart1DT = hStart1DT.AddDays(-15);
                HdSDtForCA = hStart1DT.ToString("yyyyMMdd");
            }

        }
        /// <summary>
        /// Parses into a new dictionary and replaces _ltdFromLocal only after the whole file has
        /// been read, so a line with no '|' or with non-numeric parts discards the whole file. When
        /// a mid appears twice, the later line wins.
        /// </summary>
        private static void LoadLastHistoryDate()
        {
            string fName = HdatePath + "EodHisdate.dat";
            if (File.Exists(fName))
            {
                using (StreamReader sr = new StreamReader(fName))
                {
                    try
                    {
                        Dictionary<int, DateTime> dates = new Dictionary<int, DateTime>();
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            string[] parts = line.Split('|');
                            dates[int.Parse(parts[0])] = new DateTime(long.Parse(parts[1]));
                        }
                        _ltdFromLocal = dates;
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Reads avs.dll from the current working directory as text. The text is kept only when it
        /// parses to a positive integer, and it is stored as read: "0726" parses to 726 but stays
        /// "0726". Surrounding whitespace passes TryParse and is kept too.
        /// </summary>
        private static void LoadVers()
        {
            if (!File.Exists("avs.dll"))
                return;
            string data = File.ReadAllText("avs.dll");

            if (string.IsNullOrEmpty(data))
                return;
            int data1;
            int.TryParse(data, out data1);
            if (data1 > 0)
            {
                Version = data;
            }
        }

        /// <summary>
        /// Same rule as LoadVers, applied to Oavs.dll and OrderVersion.
        /// </summary>
        public static void LoadOrderVersion()
        {
            if (!File.Exists("Oavs.dll"))
                return;
            string data = File.ReadAllText("Oavs.dll");

            if (string.IsNullOrEmpty(data))
                return;
            int TempOrderVer;
            int.TryParse(data, out TempOrderVer);
            if (TempOrderVer > 0)
            {
                OrderVersion = data;
            }
        }

        public static void LoadProxy()
        {
            NetworkCredential pxyCred = null;
            if (_pxyUser != "" && _pxyPwd != "")
            {
                if (_pxyUser.Contains("\\"))
                {
                    string[] strings = _pxyUser.Split(new[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
                    if (strings.Length > 1)
                        pxyCred = new NetworkCredential(strings[1], _pxyPwd, strings[0]);
                }
                else
                    pxyCred = new NetworkCredential(_pxyUser, _pxyPwd);

                // ProxyCredential changes only when a credential was built; otherwise it keeps its
                // earlier value.
                if (pxyCred != null)
                    ProxyCredential = pxyCred;
            }

            // wpx.dat holds three lines: address, bypass-on-local flag and a semicolon-separated
            // bypass list, the same layout SaveProxy writes.
            string fName = _allUserPath + @"\wpx.dat";
            if (!File.Exists(fName))
                return;

            using (StreamReader sr = new StreamReader(fName))
            {
                WebProxy proxy = null;
                try
                {
                    string address = sr.ReadLine();
                    bool bypassOnLocal;
                    // A missing or unparsable line leaves bypassOnLocal false.
                    bool.TryParse(sr.ReadLine(), out bypassOnLocal);
                    string bypass = sr.ReadLine();
                    // If the WebProxy constructor throws on a malformed address, the exception is
                    // swallowed, proxy stays null and ProxyServer is left unchanged.
                    if (!string.IsNullOrEmpty(address))
                        proxy = new WebProxy(address, bypassOnLocal, string.IsNullOrEmpty(bypass) ? new string[0] : bypass.Split(';'));
                }
                catch
                {
                }
                if (proxy == null)
                    return;

                if (pxyCred != null)
                    proxy.Credentials = pxyCred;

                // Set through the property. IsProxyUsed is not set here; it comes from the 'P'
                // line read earlier.
                ProxyServer = proxy;
            }
        }
        public static void LoadAllUserInfo()
        {
            if (!File.Exists(Fname))
                return;

            using (StreamReader sr = new StreamReader(Fname))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (line.Trim() == "")
                        continue;

                    // Decode returns an empty string for a line of odd length, so such lines are
                    // skipped; lines with an unknown tag letter are ignored.
                    var lineData = Decode(line.Trim());
                    if (String.IsNullOrEmpty(lineData)) continue;

                    switch (lineData.Trim()[0])
                    {
                        case 'N':
                            LoginName = lineData.Substring(1);
                            break;
                        case 'W':
                            Password = lineData.Substring(1);
                            break;
                        case 'O':
                            PANDOBNumber = lineData.Substring(1);
                            break;
                        case 'A':
                            SAuthenticationIP = lineData.Substring(1);
                            //for QA in-house authentication
                            if (SAuthenticationIP == "127.0.0.1")
                            {
                                SAuthenticationIP = Res.Strings.Get("AUTHENTICATIONIP");
                            }
                            // AuthenticationIP gets the trimmed value, while SAuthenticationIP
                            // keeps the untrimmed one, and that is what SaveAllUserInfo writes
                            // back.
                            AuthenticationIP = SAuthenticationIP.Trim();
                            break;
                        case 'T':
                            TQDate = lineData.Substring(1);
                            break;
                        case 'I':
                            PublisherIP = lineData.Substring(1);
                            break;
                        case 'D':
                            // An empty 'D' value keeps the current DataserverIp.
                            if (lineData.Substring(1) != "")
                                DataServerIP = lineData.Substring(1);
                            break;
                        case 'P':
                            // TryParse writes straight into the field, so text that does not parse
                            // sets IsProxyUsed to false.
                            bool.TryParse(lineData.Substring(1), out IsProxyUsed);
                            break;
                        case 'u':
                            _pxyUser = lineData.Substring(1);
                            break;
                        case 'p':
                            _pxyPwd = lineData.Substring(1);
                            break;

                    }
                }
            }
        }

        public static void LoadAppData()
        {
            _userPath = _allUserPath + "\\" + UserName + "\\" + Entitlement;
            _ufname = _userPath + "/App.dat";
            _userPathOnly = _allUserPath + "\\" + UserName;
            if (!Directory.Exists(_userPathOnly))
            {
                Directory.CreateDirectory(_userPathOnly);
            }

            // All ten server times are reset on every call, even when no settings file exists.
            for (int i = 0; i < 10; i++)
                _serverDateTime[i] = DateTime.Now;

            if (!File.Exists(_ufname))
                return;

            using (StreamReader sr = new StreamReader(_ufname))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (line.Trim() == "")
                        continue;
                    line = Decode(line.Trim());
                    if (String.IsNullOrEmpty(line)) continue;

                    // The tag letters match those SaveAppData writes, so a saved file loads back
                    // into the same members.
                    switch (line.Trim()[0])
                    {
                        case 'D':
                            DefaultWorkSpace = line.Substring(1);
                            break;
                        case 'L':
                            Language = line.Substring(1);
                            break;
                        case 'T':
                            int.TryParse(line.Substring(1), out _themeId);
                            break;
                        case 'H':
                            ChgPerHigh = line.Substring(1);
                            break;
                        case 'O':
                            ChgPerLow = line.Substring(1);
                            break;
                        case 'h':
                            ChgPerHigh2 = line.Substring(1);
                            break;
                        case 'o':
                            ChgPerLow2 = line.Substring(1);
                            break;
                        case 'E':
                            int.TryParse(line.Substring(1), out _setdefaultmid);
                            break;
                        case 'u':
                            // Color lines are "R,G,B". Non-numeric parts or values outside 0 to
                            // 255 make int.Parse or Color.FromArgb throw; the exception is caught
                            // and the previous color is kept. Fields after the third are ignored.
                            try
                            {
                                string[] tickcolor = line.Substring(1).Split(new char[] { ',' });
                                if (tickcolor != null && tickcolor.Length >= 3)
                                    TableDefaults.TickUp = Color.FromArgb(int.Parse(tickcolor[0]), int.Parse(tickcolor[1]), int.Parse(tickcolor[2]));
                            }
                            catch { }
                            break;
                        case 'd':
                            try
                            {
                                string[] tickcolor = line.Substring(1).Split(new char[] { ',' });
                                if (tickcolor != null && tickcolor.Length >= 3)
                                    TableDefaults.TickDown = Color.FromArgb(int.Parse(tickcolor[0]), int.Parse(tickcolor[1]), int.Parse(tickcolor[2]));
                            }
                            catch { }
                            break;
                        case 'C':
                            try
                            {
                                string[] tickcolor = line.Substring(1).Split(new char[] { ',' });
                                if (tickcolor != null && tickcolor.Length >= 3)
                                    ChgHighColor = Color.FromArgb(int.Parse(tickcolor[0]), int.Parse(tickcolor[1]), int.Parse(tickcolor[2]));
                            }
                            catch { }
                            break;
                        case 'V':
                            try
                            {
                                string[] tickcolor = line.Substring(1).Split(new char[] { ',' });
                                if (tickcolor != null && tickcolor.Length >= 3)
                                    ChgLowColor = Color.FromArgb(int.Parse(tickcolor[0]), int.Parse(tickcolor[1]), int.Parse(tickcolor[2]));
                            }
                            catch { }
                            break;
                        case 'c':
                            try
                            {
                                string[] tickcolor = line.Substring(1).Split(new char[] { ',' });
                                if (tickcolor != null && tickcolor.Length >= 3)
                                    ChgHighColor2 = Color.FromArgb(int.Parse(tickcolor[0]), int.Parse(tickcolor[1]), int.Parse(tickcolor[2]));
                            }
                            catch { }
                            break;
                        case 'v':
                            try
                            {
                                string[] tickcolor = line.Substring(1).Split(new char[] { ',' });
                                if (tickcolor != null && tickcolor.Length >= 3)
                                    ChgLowColor2 = Color.FromArgb(int.Parse(tickcolor[0]), int.Parse(tickcolor[1]), int.Parse(tickcolor[2]));
                            }
                            catch { }
                            break;
                        case 'e':
                            try
                            {
                                // Boolean.Parse throws on anything other than true or false text;
                                // the exception is caught and ChartDragDrop keeps its value.
                                ChartDragDrop = Boolean.Parse(line.Substring(1).ToString());
                            }
                            catch { }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// SaveProxy must run first because it sets IsProxyUsed, which SaveAllUserInfo writes as
        /// the 'P' line. IsClearPersistance skips only the per-user file.
        /// </summary>
        public static void SaveAllInformation()
        {
            SaveProxy();
            if (!IsClearPersistance)
                SaveAppData();
            SaveAllUserInfo();
        }
        /// <summary>
        /// Writes Version to avs.dll in the current working directory, the file LoadVers reads;
        /// write errors are ignored.
        /// </summary>
        public static void SaveVers()
        {
            try
            {
                File.WriteAllText("avs.dll", Version);
            }
            catch
            {

            }
        }
        public static void SaveOrdervers()
        {
            try
            {
                File.WriteAllText("Oavs.dll", OrderVersion);
            }
            catch
            {

            }
        }
        /// <summary>
        /// With no proxy, the flag is cleared and wpx.dat is left as it is, so an existing file is
        /// loaded again at the next start. A proxy that is not a WebProxy sets the flag but writes
        /// nothing.
        /// </summary>
        private static void SaveProxy()
        {
            if (_proxy == null)
            {
                IsProxyUsed = false;
                return;
            }
            IsProxyUsed = true;
            if (_proxy is WebProxy)
            {
                using (StreamWriter sw = new StreamWriter(_allUserPath + @"\wpx.dat"))
                {
                    try
                    {
                        WebProxy webProxy = _proxy as WebProxy;
                        sw.WriteLine(webProxy.Address == null ? "" : webProxy.Address.ToString());
                        sw.WriteLine(webProxy.BypassProxyOnLocal.ToString());
                        // An empty bypass list writes an empty line, which LoadProxy reads back as
                        // no bypass entries.
                        sw.WriteLine(string.Join(";", webProxy.BypassList));
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Does nothing until LoadAppData has set _userPath; otherwise it overwrites App.dat with
        /// one tagged line per setting.
        /// </summary>
        public static void SaveAppData()
        {
            if (_userPath == null)
                return;

            if (!Directory.Exists(_userPath))
                Directory.CreateDirectory(_userPath);
            using (StreamWriter sw = new StreamWriter(_ufname))
            {
                sw.WriteLine(Encode("D" + DefaultWorkSpace));
                sw.WriteLine(Encode("L" + Language));
                sw.WriteLine(Encode("T" + ThemeId));
                sw.WriteLine(Encode("H" + ChgPerHigh));
                sw.WriteLine(Encode("O" + ChgPerLow));
                sw.WriteLine(Encode("h" + ChgPerHigh2));
                sw.WriteLine(Encode("o" + ChgPerLow2));
                sw.WriteLine(Encode("E" + SetDefaultExchangeID));
                sw.WriteLine(Encode("u" + TableDefaults.TickUp.R + "," + TableDefaults.TickUp.G + "," + TableDefaults.TickUp.B));
                sw.WriteLine(Encode("d" + TableDefaults.TickDown.R + "," + TableDefaults.TickDown.G + "," + TableDefaults.TickDown.B));
                sw.WriteLine(Encode("C" + ChgHighColor.R + "," + ChgHighColor.G + "," + ChgHighColor.B));
                sw.WriteLine(Encode("V" + ChgLowColor.R + "," + ChgLowColor.G + "," + ChgLowColor.B));
                sw.WriteLine(Encode("c" + ChgHighColor2.R + "," + ChgHighColor2.G + "," + ChgHighColor2.B));
                sw.WriteLine(Encode("v" + ChgLowColor2.R + "," + ChgLowColor2.G + "," + ChgLowColor2.B));
                sw.WriteLine(Encode("e" + ChartDragDrop.ToString()));
                sw.Close();
            }
        }

        /// <summary>
        /// Creates the shared folder if needed and overwrites the shared settings file read by
        /// LoadAllUserInfo.
        /// </summary>
        public static void SaveAllUserInfo()
        {
            if (!Directory.Exists(_allUserPath))
                Directory.CreateDirectory(_allUserPath);

            using (StreamWriter sw = new StreamWriter(Fname))
            {
                sw.WriteLine(Encode("N" + LoginName));
                sw.WriteLine(Encode("W" + Password));
                sw.WriteLine(Encode("O" + PANDOBNumber));
                sw.WriteLine(Encode("A" + SAuthenticationIP));
                sw.WriteLine(Encode("T" + TQDate));
                // The 'D' line carries a fixed host rather than DataServerIP, so LoadAllUserInfo
                // restores that host at the next start.
                sw.WriteLine(Encode("Dwww.dataserver.example"));
                sw.WriteLine(Encode("P" + IsProxyUsed.ToString()));
                // With no credential, no 'u' or 'p' lines are written, so the proxy user and
                // password stay empty on the next load.
                if (ProxyCredential != null)
                {
                    NetworkCredential pxyCred = ProxyCredential;

                    // The domain and user name are joined with a backslash, which is the form
                    // LoadProxy splits; an empty domain writes the bare user name.
                    string username = pxyCred.Domain == "" ? pxyCred.UserName : pxyCred.Domain + "\\" + pxyCred.UserName;

                    sw.WriteLine(Encode("u" + username));
                    sw.WriteLine(Encode("p" + pxyCred.Password));
                }
            }
        }

        /// <summary>
        /// Each character becomes two letters: its high and low four bits, each added to 65. For
        /// example, 'N' (0x4E) gives 4+65='E' and 14+65='O', so "EO". Only the letters 'A' to 'P'
        /// appear in the output.
        /// </summary>
        private static string Encode(string stringToEncode)
        {
            try
            {
                string returndata = "";
                for (int i = 0; i < stringToEncode.Length; i++)
                {
                    // The cast keeps only the low eight bits, so characters above U+00FF do not
                    // decode back to themselves.
                    byte b = (byte)stringToEncode[i];
                    int hi = ((b >> 4) & 0xf);
                    int lo = (b & 0xf);
                    returndata += ((char)(hi + 65));
                    returndata += ((char)(lo + 65));
                }
                return returndata;
            }
            catch (Exception)
            {
                return "";
            }

        }

        /// <summary>
        /// Reverses Encode two letters at a time: for "EO", (69-65)&lt;&lt;4 = 64 plus (79-65) = 14
        /// gives 78, which is 'N'.
        /// </summary>
        private static string Decode(string strDecrypt)
        {
            try
            {
                StringBuilder returndata = new StringBuilder();
                // Text of odd length cannot come from Encode, so it yields an empty string, which
                // both loaders skip.
                if (strDecrypt.Length % 2 != 0)
                    return returndata.ToString();

                for (int i = 0; i < strDecrypt.Length; i = i + 2)
                {
                    int hi = (strDecrypt[i] - 65) << 4;
                    hi += (strDecrypt[i + 1] - 65);
                    returndata.Append((char)(hi));
                }
                return returndata.ToString();
            }
            catch (Exception)
            {
                return "";
            }

        }



        /// <summary>
        /// Reads the first eight characters as yyyyMMdd. Null or shorter text returns
        /// default(DateTime). The length is checked before trimming. A part that does not parse
        /// becomes 0, and the DateTime constructor then throws ArgumentOutOfRangeException to the
        /// caller.
        /// </summary>
        public static DateTime GetTime(string sdate)
        {
            if (string.IsNullOrEmpty(sdate) || sdate.Length < 8)
                return new DateTime();

            sdate = sdate.Trim();

            int year; int month; int date;
            int.TryParse(sdate.Substring(0, 4), out year);
            int.TryParse(sdate.Substring(4, 2), out month);
            int.TryParse(sdate.Substring(6, 2), out date);

            return new DateTime(year, month, date);
        }

        public static int JDTime { get; set; }

        /// <summary>
        /// JDTime is a count of seconds added to the fixed epoch above; JDTime = 86400 gives the
        /// day after it.
        /// </summary>
        public static DateTime LastTradeDateTime
        {
            get
            {
                var dt1 = new DateTime(1980, 1, 1);
                return dt1.AddSeconds(JDTime);
            }
        }

        public static bool IsTransactionPasswordChecked { get; set; }
        public static bool Firstorderopen { get; set; }
        public static bool IsResetRequested { get; set; }
        private static int _tickRequestInterval = 1000;

        public static int TickRequestInterval
        {
            get
            {
                return _tickRequestInterval;
            }
            set
            {
                _tickRequestInterval = value;
            }
        }

        #region Public Methods
        public static string VnsToken { get; set; }

        /// <summary>
        /// Sends a blocking HTTPS GET to the host and waits up to timeout seconds. A success status
        /// code returns true. Any other status, a timeout, a null ip or any other exception returns
        /// false. Each call also sets the process-wide ServicePointManager.SecurityProtocol to TLS
        /// 1.2.
        /// </summary>
        public static bool PingResponse(string ip, int timeout)
        {
            bool? reachable = null;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            using (var client = new System.Net.Http.HttpClient())
            {
                try
                {
                    client.Timeout = TimeSpan.FromSeconds(timeout);
                    var response = client.GetAsync(@"https://" + ip.Trim()).Result;
                    reachable = response.IsSuccessStatusCode;
                }
                catch (OperationCanceledException)
                {
                    reachable = false;
                }
                catch (HttpRequestException)
                {
                    reachable = false;
                }
                catch (Exception)
                {
                    reachable = false;
                }
                // Every path through the try block assigns reachable, so the cast never meets
                // null.
                return (bool)reachable;
            }
        }

        public static string[] HistoryVersionTable
        {
            get { return _hversTable; }
            set { _hversTable = value; }
        }

        private static bool CheckSSL()
        {
            bool reachable = PingResponse(AuthenticationIP, 2);
            HttpProtocal = reachable ? "https://" : "http://";
            return reachable;
        }

        #endregion
    }
}
