/*
 * Implements the trading front end's service interface by opening and reusing its WinForms
 * screens, wiring them to singleton API bridges, and launching configured web pages in the default
 * handler. Most popup methods keep one cached form per screen, rebuild it only when it is null or
 * disposed, and request data from a bridge only on that rebuild. Each bridge holds a single
 * callback per data kind, so whichever form or control was wired last receives the next response.
 * When the trading workspace is open, several popups show a prompt and return instead of opening.
 * Web menu items read link templates from FeatureMaster and may fill them with an encrypted or
 * downloaded client code.
 */
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AppLogs;
using Core;
using Data;
using ExData;
using Symbols;
using WL;
using System.Text;
using System.Security.Cryptography;
using System;
using System.Drawing;
using Strings;
using Convert = System.Convert;
using Logs = AppLogs.Logs;
using Exception = System.Exception;
using Settings = MeltaLor.Properties.Settings;


namespace MeltaLor
{
    public class OmsApi : IOmsApi
    {
        private const string AssemblyName = "MeltaLor";

        /// <summary>
        /// The login, orders, updates, quote and user bridges are process-wide singletons, so
        /// callbacks set on them here are seen by every other user of the same bridge.
        /// </summary>
        private readonly LoginAPiBridge _loginApiBridge = LoginAPiBridge.Instance;
        private readonly OrdersApiBridge ordersApiBridge = OrdersApiBridge.Instance;
        /// <summary>
        /// The only bridge that is not a singleton: each OmsApi gets its own instance in the
        /// constructor, so net position and holdings callbacks set here live on this object's
        /// bridge.
        /// </summary>
        private readonly PortfolioApiBridge portfolioApiBridge;
        private readonly Portfolioupdates portfolioupdates = Portfolioupdates.Instance;
        private readonly MarketQuoteApiBridge marketQuoteApiBridge = MarketQuoteApiBridge.Instance;
        private readonly UserApiBridge userApiBridge = UserApiBridge.Instance;

        private readonly CWC _cwc = new CWC();
        /// <summary>
        /// Cached popup forms, one per screen; each Show method treats a null or disposed reference
        /// as "create a new one".
        /// </summary>
        private FrmOrderDetails _frmOrderDetails;
        private FrmNetPosition _frmNetPosition;
        private FrmOrderBook _frmOrderBook;
        private FrmTradeBook _frmTradeBook;
        private FrmHolding _holding;
        private FrmLimits _limits;
        private FrmSpreadOrderEntry _frmSpreadOrderEntry;
        private FrmSpreadOrderReport _frmSpreadOrderReport;
        private FrmTraderView _frmTraderView;

        private FrmMultiLegDetails _frmMultiLegDetails;

        private FrmOrder _frmOrderEntry;
        private FrmNewOrder _frmNewOrderEntry;
        private FrmBasketOrder _frmBasketOrder;
        private FrmMyProfile _frmMyProfile;
        /// <summary>
        /// Holds the result of the last Omsversion call; it is recomputed on every call, not read
        /// back as a cache.
        /// </summary>
        private string _omsVersion = "";
        /// <summary>
        /// Fallback used by Omsversion when FeatureMaster supplies no version.
        /// </summary>
        private const string OmsVersion = "01.0.0.1";
        /// <summary>
        /// Used for the quote and security-info requests below, while the order, portfolio and
        /// profile requests pass TradeFactory.apiVersion.
        /// </summary>
        public const string ApiVersion = "2.0";
        public object Token(string apiVersion, string code, string appKey, string appSecret, string redirectUri, string grantType)

        {

            // Direct pass-through; the result is whatever object the login bridge returns,
            // unchanged.
            return _loginApiBridge.Token(apiVersion, code, appKey, appSecret, redirectUri, grantType);
        }

        public string GetPortfolioStreamFeedAuthorize(string apiversion)
        {
            // Dereferences Data on the response, so a response without Data surfaces here as a
            // NullReferenceException instead of a null result.
            return this.portfolioupdates.GetPortfolioStreamFeedAuthorize(apiversion).Data.AuthorizedRedirectUri;
        }
        public OmsApi()
        {
            // Field initializers have already run, so these two lines assign the same singleton
            // instances again; only the portfolio bridge is actually created here.
            _loginApiBridge = LoginAPiBridge.Instance;
            ordersApiBridge = OrdersApiBridge.Instance;
            this.portfolioApiBridge = new PortfolioApiBridge();
        }

        /// <summary>
        /// To Fetch OMS Version
        /// </summary>
        /// <returns>omsVersion </returns>
        public string Omsversion()
        {
            // A FeatureMaster value of null or "" falls back to the constant, so an empty
            // configured version is never returned.
            _omsVersion = FeatureMaster.Omsversion;
            if (string.IsNullOrEmpty(_omsVersion))
            {
                _omsVersion = OmsVersion;
            }

            return _omsVersion;
        }

        /// <summary>
        /// To get position Id
        /// </summary>
        public static int positionSorterId { get; set; }
        /// <summary>
        /// To get position direction
        /// </summary>
        public static string positionSortDirection { get; set; }
        /// <summary>
        /// To get holding Id
        /// </summary>
        public static int HoldingSorterId { get; set; }
        /// <summary>
        /// To get position column
        /// </summary>
        public static string positionSorterColumn { get; set; }
        /// <summary>
        /// To get Holding column
        /// </summary>
        public static string holdingSorterColumn { get; set; }
        /// <summary>
        /// To get Holding symbols State
        /// </summary>
        public static List<string> HoldingSymbolList { get; set; }

        public void Init()
        {

        }

        public void GetScripwisePositions(int token)
        {
            // The token argument is not used; the call only reaches the private calculation
            // method.
            CalculatePositionValues();
        }

        private void CalculatePositionValues()
        {
        }

        /// <summary>
        /// To calculate Scrip wise positions from net position
        /// </summary>
        /// <param name="dataSet"></param>
        private void NetPosCallback(OmsDataSet dataSet)
        {
            // DataTableCollection returns null for a missing table name, so a dataset without a
            // "NetPosition" table passes null to the calculator.
            CalculateScipwisePositions.CalculateScripwisePositions(dataSet.Tables["NetPosition"]);
        }


        public void ShowMultiLegDetails(string nestOrdNum)
        {
        }

        /// <summary>
        /// To show client mapping screen
        /// </summary>
        /// <param name="filterId"></param>
        public void ClientMappingScreen(string filterId)
        {
            // The workspace manager builds the form by its type name inside this assembly and
            // passes filterId as its only constructor argument.
            WorkSpace.Manager.Create(AssemblyName, "FrmClientMapping", new[] { filterId }, new Size(830, 310));
        }

        /// <summary>
        /// To show order Book
        /// </summary>
        /// <param name="token"></param>
        public void ShowOrderBook(int token)
        {
            // With the trading workspace open, the order book lives in a workspace tab, so this
            // only tells the user where to look and opens no popup.
            if (LoginManager.IsTradingWorkspaceOpen)
            {
                OmsConfirmBox.Show("Click on OrderBook Tab in the workspace");
                return;
            }

            // The order book is requested only when a new form is built; reopening a live form
            // just restores and activates it without a fresh request.
            if ((_frmOrderBook == null) || _frmOrderBook.IsDisposed)
            {
                _frmOrderBook = new FrmOrderBook
                {
                    Size = new Size(1077, 325),
                    MinimumSize = new Size(980, 200),
                    Visible = true
                };
                // The callback must be assigned before GetOrderBook so the response is routed to
                // this form; it replaces whatever target the bridge had before.
                ordersApiBridge.OrderBookCallback = _frmOrderBook.OrderUpdateCallback;
                ordersApiBridge.GetOrderBook(TradeFactory.apiVersion);
                Logs.Instance.Trace("Order Book -> api call started");
            }
            if (_frmOrderBook.WindowState == FormWindowState.Minimized)
                _frmOrderBook.WindowState = FormWindowState.Normal;
            // Product support is pushed on every call, including reuse of an existing form.
            _frmOrderBook.SetProductSupported(_loginApiBridge.ProductSupported);
            _frmOrderBook.Activate();
        }

        public void ShowOrderDetails(string orderid)
        {

            // Unlike the book screens, only the form and callback are cached here; the details
            // request below runs on every call, so each call loads the given order id into the
            // same form.
            if ((_frmOrderDetails == null) || _frmOrderDetails.IsDisposed)
            {
                _frmOrderDetails = new FrmOrderDetails
                {
                    Size = new Size(1077, 325),
                    MinimumSize = new Size(980, 200),
                    Visible = true
                };
                ordersApiBridge.OrderDetailsCallback = _frmOrderDetails.OrderDetailsCallback;
            }
            // The log text is the same as the order book's, so trace lines from these two screens
            // cannot be told apart by message.
            ordersApiBridge.GetOrderDetails(orderid, TradeFactory.apiVersion);
            Logs.Instance.Trace("Order Book -> api call started");
            if (_frmOrderDetails.WindowState == FormWindowState.Minimized)
                _frmOrderDetails.WindowState = FormWindowState.Normal;
            _frmOrderDetails.Activate();
        }

        /// <summary>
        /// To show trade book
        /// </summary>
        /// <param name="token"></param>
        public void ShowTradeBook(int token)
        {
            // Same workspace rule as the order book: with the workspace open, the trade book is
            // reached through its tab.
            if (LoginManager.IsTradingWorkspaceOpen)
            {
                OmsConfirmBox.Show("Click on TradeBook Tab in the workspace");
                return;
            }

            if ((_frmTradeBook == null) || _frmTradeBook.IsDisposed)
            {
                _frmTradeBook = new FrmTradeBook
                {
                    Size = new Size(920, 325),
                    MinimumSize = new Size(850, 200),
                    Visible = true
                };
                // The width grows after the initializer, so for example a CaptionsWidth of 30
                // makes the form 950 px wide while its MinimumSize stays 850.
                _frmTradeBook.Width += _frmTradeBook.CaptionsWidth;
                // The history request goes out only when the form is newly built; an existing form
                // keeps showing what it already has.
                ordersApiBridge.TradeBookCallback = _frmTradeBook.TradeUpdateCallback;
                ordersApiBridge.GetTradeHistory(TradeFactory.apiVersion);
                Logs.Instance.Trace("Trade Book -> api call started");
            }
            if (_frmTradeBook.WindowState == FormWindowState.Minimized)
                _frmTradeBook.WindowState = FormWindowState.Normal;
            // Here the form is activated before product support is set, the reverse of the order
            // book's order.
            _frmTradeBook.Activate();
            _frmTradeBook.SetProductSupported(_loginApiBridge.ProductSupported);
        }

        /// <summary>
        /// To show Net position
        /// </summary>
        /// <param name="token"></param>
        public void ShowNetPosition(int token)
        {
            // Same workspace rule as the other books: with the workspace open, the Positions tab
            // is used instead.
            if (LoginManager.IsTradingWorkspaceOpen)
            {
                OmsConfirmBox.Show("Click on Positions Tab in the workspace");
                return;
            }

            if ((_frmNetPosition == null) || _frmNetPosition.IsDisposed)
            {
                _frmNetPosition = new FrmNetPosition
                {
                    // Its filter strip's thirteen fixed columns take 1015 px, which Mono does not
                    // shrink to fit, and the customize-column button follows them.
                    Size = new Size(1064, 310),
                    MinimumSize = new Size(950, 200)
                };
                // Visible is set only after this resize, so the new form first appears already at
                // its widened size.
                _frmNetPosition.Width += _frmNetPosition.CaptionsWidth;
                _frmNetPosition.Visible = true;
                // The positions request uses this instance's portfolio bridge, so
                // GetNetPositionInstance on the same OmsApi takes over this callback when it runs
                // later.
                portfolioApiBridge.NetPositionCallback = _frmNetPosition.NetPositionCallback;
                portfolioApiBridge.GetPositions(TradeFactory.apiVersion);
                Logs.Instance.Trace("View Net Position -> api call started");
            }
            if (_frmNetPosition.WindowState == FormWindowState.Minimized)
                _frmNetPosition.WindowState = FormWindowState.Normal;
            // Product support is set after activation, on both new and reused forms.
            _frmNetPosition.Activate();

            //variables for tags supported
            _frmNetPosition.SetProductSupported(_loginApiBridge.ProductSupported);
        }

        /// <summary>
        /// To Shwo Hiolding details
        /// </summary>
        public void ShowViewHolding()
        {
            // Same workspace rule: with the workspace open, holdings are shown in their tab and no
            // popup opens.
            if (LoginManager.IsTradingWorkspaceOpen)
            {
                OmsConfirmBox.Show("Click on Holdings Tab in the workspace");
                return;
            }

            if ((_holding == null) || _holding.IsDisposed)
            {
                _holding = new FrmHolding
                {
                    // The holdings control's designed width, over which its buttons and totals lie.
                    Size = new Size(1084, 290),
                    Visible = true
                };
                // The holdings request is sent only for a newly built form; reuse just restores
                // and activates.
                portfolioApiBridge.HoldingsCallback = _holding.HoldingsUpdateCallback;
                portfolioApiBridge.GetHoldings(TradeFactory.apiVersion);
                Logs.Instance.Trace("View Holdings -> api call started");
            }
            if (_holding.WindowState == FormWindowState.Minimized)
                _holding.WindowState = FormWindowState.Normal;
            _holding.Activate();
            _holding.SetProductSupported(_loginApiBridge.ProductSupported);
        }

        /// <summary>
        /// To show User profile details
        /// </summary>
        public void MyProfile(string uname)
        {

            // The uname argument is not read; the profile comes from SetUserProfile on the new
            // form.
            if (_frmMyProfile == null || _frmMyProfile.IsDisposed)
            {
                _frmMyProfile = new FrmMyProfile();
                // Profile data is loaded once, before the first Show; an existing form is only
                // restored and activated, never reloaded.
                _frmMyProfile.SetUserProfile();
                _frmMyProfile.Show();
                Logs.Instance.Trace("Profile -> api call started");
            }
            else
            {
                if (_frmMyProfile.WindowState == FormWindowState.Minimized)
                    _frmMyProfile.WindowState = FormWindowState.Normal;
                _frmMyProfile.Activate();
            }
        }

        /// <summary>
        /// To Show Net position 
        /// </summary>
        public void ShowNetPosition()
        {
            // This overload goes through the workspace manager at 1130 x 384 instead of the cached
            // popup used by ShowNetPosition(int).
            WorkSpace.Manager.Create(AssemblyName, "FrmNetPosition", null, new Size(1130, 384));
        }

        /// <summary>
        /// To View satus of the funds
        /// </summary>      
        public void ShowViewLimits()
        {
            // Same workspace rule: the Limits tab is used instead of a popup while the workspace
            // is open.
            if (LoginManager.IsTradingWorkspaceOpen)
            {
                OmsConfirmBox.Show("Click on Limits Tab in the workspace");
                return;
            }

            // No data request is made here; the limits form is only created, restored and shown.
            if ((_limits == null) || _limits.IsDisposed)
            {
                _limits = new FrmLimits
                {
                    Size = new Size(890, 210)
                };
            }
            Logs.Instance.Trace("View Limits -> api call started");

            if (_limits.WindowState == FormWindowState.Minimized)
                _limits.WindowState = FormWindowState.Normal;

            // Show is needed because the initializer does not set Visible; Activate then brings it
            // to the front.
            _limits.Show();
            _limits.Activate();
        }

        /// <summary>
        /// To show Trader view Workspace
        /// </summary>
        public void ShowTraderViewWorkSpace()
        {
            // The trader view form is cached like the others but only shown, not activated.
            if ((_frmTraderView == null) || _frmTraderView.IsDisposed)
            {
                _frmTraderView = new FrmTraderView
                {
                    Size = new Size(1080, 650)
                };
            }


            if (_frmTraderView.WindowState == FormWindowState.Minimized)
                _frmTraderView.WindowState = FormWindowState.Normal;
            _frmTraderView.Show();
        }

        /// <summary>
        /// To show backoffice dashboard
        /// </summary>
        public void BackOfficeDashBoard()
        {
            string link = "";
            string urlString = string.Empty;
            string clientcode = "";
            //****** Back Office Inegration ********//
            string encryptionkey = FeatureMaster.BackOfficeKeyGenerationUrl;
            // The whole flow depends on a configured key-generation URL; without one nothing is
            // downloaded or opened.
            if (!string.IsNullOrEmpty(encryptionkey))
            {
                // The URL template's {0} is filled with the client entity name, and the downloaded
                // response text becomes the client code.
                encryptionkey = string.Format(encryptionkey, LoginManager.ClientEntityName);
                var webClient = new CWC();
                clientcode = webClient.DownloadString(new Uri(encryptionkey));
                // The BO menu link is a template whose {0} receives the downloaded client code.
                if (FeatureMaster.PlusMenus.ContainsKey("BO"))
                {
                    link = FeatureMaster.PlusMenus["BO"].link;
                }
                if (!string.IsNullOrEmpty(link))
                {
                    urlString = string.Format(link, clientcode);
                }

                // The page is opened through the shell, so the system's default handler for the
                // URL is used.
                Process.Start(urlString);
            }
        }

        /// <summary>
        /// To call Refer Client URL view
        /// </summary>
        public void ReferClient()
        {
            string protocol = "";
            string link = "";
            // The RC menu link is a format template; its {0} receives the encrypted client name
            // built below.
            if (FeatureMaster.PlusMenus.ContainsKey("RC"))
            {
                link = FeatureMaster.PlusMenus["RC"].link;
            }

            // The client entity name is encrypted with hashing on, so the MD5 of the key text
            // becomes a 16-byte Triple DES key, and the result is Base64 text.
            string clientcode = CmotsEncryption(LoginManager.ClientEntityName, true, "<REFER_CLIENT_KEY>");
            if (!string.IsNullOrEmpty(link))
            {
                protocol = string.Format(link, clientcode);
            }

            // The shell opens protocol with the registered handler for its scheme.
            Process.Start(protocol);
        }

        /// <summary>
        /// To call IPO URL views
        /// </summary>
        public void IPO()
        {
            string protocol = "";
            string link = "";
            // Same pattern as ReferClient: the IPO link template gets the encrypted client name in
            // place of {0}.
            if (FeatureMaster.PlusMenus.ContainsKey("IPO"))
            {
                link = FeatureMaster.PlusMenus["IPO"].link;
            }

            // IPO and MutualFunds pass the same key text, so for a given client they produce the
            // same encrypted code.
            string clientcode = CmotsEncryption(LoginManager.ClientEntityName, true, "<CMOTS_SERVICE_KEY>");
            if (!string.IsNullOrEmpty(link))
            {
                protocol = string.Format(link, clientcode);
            }

            Process.Start(protocol);
        }

        /// <summary>
        /// To Show Mutual fund views
        /// </summary>
        public void MutualFunds()
        {

            string protocol = "";
            string link = string.Empty;
            // Same template pattern as IPO, read from the MF menu entry.
            if (FeatureMaster.PlusMenus.ContainsKey("MF"))
            {
                link = FeatureMaster.PlusMenus["MF"].link;
            }

            // Identical arguments to IPO's call, so the code inserted here matches the one in the
            // IPO link.
            string clientcode = CmotsEncryption(LoginManager.ClientEntityName, true, "<CMOTS_SERVICE_KEY>");
            if (!string.IsNullOrEmpty(link))
            {
                protocol = string.Format(link, clientcode);
            }

            Process.Start(protocol);

        }

        public void Spanmargin()
        {
            string protocol = "";
            // Margin links are used as stored, with no formatting or client code.
            if (FeatureMaster.PlusMenus.ContainsKey("SPMARGIN"))
            {
                protocol = FeatureMaster.PlusMenus["SPMARGIN"].link;
            }
            Process.Start(protocol);

        }

        public void Nfomargin()
        {
            string protocol = "";
            // Same as Spanmargin, read from the NFOMARGIN entry.
            if (FeatureMaster.PlusMenus.ContainsKey("NFOMARGIN"))
            {
                protocol = FeatureMaster.PlusMenus["NFOMARGIN"].link;
            }
            Process.Start(protocol);
        }

        public void Mcxmargin()
        {
            string protocol = "";
            // Same as Spanmargin, read from the MCXMARGIN entry.
            if (FeatureMaster.PlusMenus.ContainsKey("MCXMARGIN"))
            {
                protocol = FeatureMaster.PlusMenus["MCXMARGIN"].link;
            }

            Process.Start(protocol);
        }

        public Dictionary<string, string> GetHoldingdata()
        {
            return null;
        }

        public List<int> GetHoldingSubsTokenList()
        {
            return null;
        }

        public void CallViewHoldings()
        {
        }

        /// <summary>
        ///  Live Tip Using call api method
        /// </summary>
        public void LiveTip()
        {
            string link = "";

            // Only this group of menu links is trimmed, so stray spaces around the stored link are
            // removed before it is started.
            if (FeatureMaster.PlusMenus.ContainsKey("ENRICHLIVETIP"))
            {
                link = FeatureMaster.PlusMenus["ENRICHLIVETIP"].link.Trim();
            }

            Process.Start(link);
        }

        /// <summary>
        /// To call Academy URL view
        /// </summary>
        public void EnrichAcademy()
        {
            string link = "";

            // Trimmed like LiveTip's link before being started.
            if (FeatureMaster.PlusMenus.ContainsKey("ACADEMY"))
            {
                link = FeatureMaster.PlusMenus["ACADEMY"].link.Trim();
            }

            Process.Start(link);
        }

        /// <summary>
        ///  Live Level Using call api method
        /// </summary>
        public void LiveLevel()
        {
            string link = "";

            // Trimmed like LiveTip's link, read from the ENRICHLIVE entry.
            if (FeatureMaster.PlusMenus.ContainsKey("ENRICHLIVE"))
            {
                link = FeatureMaster.PlusMenus["ENRICHLIVE"].link.Trim();
            }

            Process.Start(link);
        }

        /// <summary>
        /// To Open Knowledge center
        /// </summary>
        public void KnowledgeCenter()
        {
            string link = "";

            // Trimmed like LiveTip's link, read from the ENRICHKLDGE entry.
            if (FeatureMaster.PlusMenus.ContainsKey("ENRICHKLDGE"))
            {
                link = FeatureMaster.PlusMenus["ENRICHKLDGE"].link.Trim();
            }

            Process.Start(link);
        }

        public void Getsessionid()
        {

        }




        /// <summary>
        /// To Withdraw Funds
        /// </summary>
        public void WithdrawFunds()
        {
            string protocol = "";
            // Fund links come from FeatureMaster.Fundtransfer rather than PlusMenus and are used
            // as stored.
            if (FeatureMaster.Fundtransfer.ContainsKey("WF"))
            {
                protocol = FeatureMaster.Fundtransfer["WF"].link;
            }

            Process.Start(protocol);

        }

        /// <summary>
        /// To Add funds
        /// </summary>
        public void Addfunds()
        {
            string protocol = "";
            // Same as WithdrawFunds, read from the AF entry.
            if (FeatureMaster.Fundtransfer.ContainsKey("AF"))
            {
                protocol = FeatureMaster.Fundtransfer["AF"].link;
            }

            Process.Start(protocol);


        }

        /// <summary> 
        /// To add Funds using UPI
        /// </summary>
        public void UPI()
        {
            string protocol = "";

            // Same lookup pattern as the other fund links, using the UPI entry.
            if (FeatureMaster.Fundtransfer.ContainsKey("UPI"))
            {
                protocol = FeatureMaster.Fundtransfer["UPI"].link;
            }


            // string.Format with no arguments still parses braces: "{{" becomes "{", and any
            // single "{0}" style placeholder throws FormatException because there is nothing to
            // substitute.
            Process.Start(string.Format(protocol));
        }

        /// <summary>
        /// To Encrpt with Cmots
        /// </summary>
        /// <param name="toEncrypt"></param>
        /// <param name="useHashing"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public string CmotsEncryption(string toEncrypt, bool useHashing, string key)
        {
            byte[] keyArray;
            // A null toEncrypt makes GetBytes throw ArgumentNullException before any key work
            // happens.
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);

            if (useHashing)
            {
                var hashmd5 = new MD5CryptoServiceProvider();
                // MD5 always yields 16 bytes, which Triple DES accepts as a two-part key, so any
                // key text works when hashing is on.
                keyArray = hashmd5.ComputeHash(Encoding.UTF8.GetBytes(key));

                hashmd5.Clear();
            }
            else
                keyArray = Encoding.UTF8.GetBytes(key);

            // ECB with PKCS7 pads to whole 8-byte blocks: a 10-byte input pads to 16 bytes, and
            // those 16 bytes encode as 24 Base64 characters.
            var tdes = new TripleDESCryptoServiceProvider
            {
                Key = keyArray,
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };
            ICryptoTransform cTransform = tdes.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tdes.Clear();
            // Base64 keeps the ciphertext printable so callers can place it in a link template.
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        /// <summary>
        /// To Show spread Order
        /// </summary>
        /// <param name="token"></param>
        public void ShowSpreadOrderReport(int token)
        {
            // The spread report is cached but given no data call here; reuse only restores and
            // activates it.
            if ((_frmSpreadOrderReport == null) || _frmSpreadOrderReport.IsDisposed)
            {
                _frmSpreadOrderReport = new FrmSpreadOrderReport();

                _frmSpreadOrderReport.Visible = true;
            }
            if (_frmSpreadOrderReport.WindowState == FormWindowState.Minimized)
                _frmSpreadOrderReport.WindowState = FormWindowState.Normal;
            _frmSpreadOrderReport.Activate();
        }

        public void BuyOrder(int token)
        {
            // Order-form shortcuts pass orderType 1 or 2, offlineOrder 1 or 0, an optional close
            // price, and at most one of the cover and bracket flags.
            ShowOrderForm(1, token, 1, 0, false, false);
        }

        public void OfflineBuyOrder(int token)
        {
            // The offline variants differ from BuyOrder and SellOrder only by passing offlineOrder
            // 0.
            ShowOrderForm(1, token, 0, 0, false, false);
        }

        public void CoverOrderBuy(int token)
        {
            // Cover orders set the fifth argument; bracket orders below set the sixth instead.
            ShowOrderForm(1, token, 1, 0, true, false);
        }

        public void CoverOrderSell(int token)
        {
            ShowOrderForm(2, token, 1, 0, true, false);
        }

        public void BracketOrderSell(int token)
        {
            ShowOrderForm(2, token, 1, 0, false, true);
        }

        public void BracketOrderBuy(int token)
        {
            ShowOrderForm(1, token, 1, 0, false, true);
        }

        public void ChartBuyOrder(int token, double cls)
        {
            // The chart's close price is passed as closePrice; the plain buy and sell calls pass
            // 0.
            ShowOrderForm(1, token, 1, cls, false, false);
        }

        public void SellOrder(int token)
        {
            ShowOrderForm(2, token, 1, 0, false, false);
        }

        public void OfflineSellOrder(int token)
        {
            ShowOrderForm(2, token, 0, 0, false, false);
        }

        public void ChartSellOrder(int token, double cls)
        {
            ShowOrderForm(2, token, 1, cls, false, false);
        }

        /// <summary>
        /// To show system messages
        /// </summary>
        public void ShowSystemMessages()
        {
            // Lookup is by form Name in Application.OpenForms, so any open SystemMessages form is
            // reused even though this class keeps no field for it.
            var systemMessages = Application.OpenForms["SystemMessages"] as SystemMessages;
            if (systemMessages == null || systemMessages.IsDisposed)
            {
                systemMessages = new SystemMessages();
            }

            if (systemMessages.WindowState == FormWindowState.Minimized)
                systemMessages.WindowState = FormWindowState.Normal;
            systemMessages.Activate();
            // Activate runs before Visible is set, so a newly built form is made visible only
            // after activation.
            systemMessages.Visible = true;
        }

        public void Logout()
        {
        }

        /// <summary>
        /// To show profit and loss reports
        /// </summary>
        public void GetPandLReports()
        {
            // A new reports form is built on every call, so repeated calls open separate windows.
            FrmReportswebView reportsView = new FrmReportswebView();
            reportsView.Show();
        }

        public void Login(string userName, string password, Action<bool> callbackAction)
        {
        }

        public void Login(string userName, string password, string pan, Action<bool> callbackAction)
        {
        }

        public bool GetLogin(string tokenUrl, string data)
        {
            return false;
        }

        public string ChangePassword(string userName, string oldPassword, string newPassword, string confirmNewPassword)
        {
            return "";
        }

        public string ChangePwd(string username, string oldpwd, string newpwd, string confirmNewPwd, bool firstlogin)
        {
            return "";
        }

        public void Modify2FaQuestions()
        {
        }

        public void ForgotPassword()
        {
        }

        internal void LoginTwoFactor(string userName, string answerOne, string answerTwo, string indexOne, string indexTwo)
        {
        }

        public string Login(string userName, string password, string panDob, string authenticationIp)
        {
            return "";
        }

        public UserControl GetSysMsgControl()
        {
            // Each call returns a fresh messages control; nothing is cached.
            return new UCSystemMessages();
        }

        /// <summary>
        /// To show fund transfer screen
        /// </summary>
        public void FundTransfer()
        {
            // Like the other workspace screens, the form is created by type name inside this
            // assembly.
            WorkSpace.Manager.Create(AssemblyName, "FrmFundTransfer", null, new Size(278, 235));
        }

        /// <summary>
        /// To show preferences
        /// </summary>
        public void Preference()
        {
            // ShowDialog blocks the caller until preferences close, and a new form is built each
            // time.
            new FrmPreference
            {
                Height = 550,
                Width = 488
            }.ShowDialog();
        }

        public void Reconnect()
        {
        }

        /// <summary>
        /// To show alert log
        /// </summary>
        public void ShowAlertLog()
        {
            // Opened through the workspace manager at 890 x 270, like FundTransfer.
            WorkSpace.Manager.Create(AssemblyName, "FrmAlertLog", null, new Size(890, 270));
        }

        public void OfflineOrder(int token)
        {
            // Passes the same arguments as BuyOrder: orderType 1, offlineOrder 1.
            ShowOrderForm(1, token, 1, 0, false, false);
        }

        public DataView GetNetPosition(string originalToken, string segmentName)
        {
            return null;
        }

        public void GetDownloads()
        {
        }

        /// <summary>
        /// To Show Order form
        /// </summary>
        private void ShowOrderForm(int orderType, int token, int offlineOrder = 1, double closePrice = 0, bool isCoverOrder = false, bool isBracketOrder = false)
        {
            // The user's preference and the menu flag decide which of two order forms is used;
            // whichever is chosen, the other one is closed first so only one order form stays
            // open.
            bool orderformfetcfromtoolbar = UCPreference.GetOrderscreenPrefrence();
            Logs.Instance.Trace("Order form DPR api call initiated......");

            // FrmNewOrder is used only when the order was not started from the menu and the
            // preference is set; a menu start always falls through to FrmOrder.
            if (!LoginManager.IsMenuOrderform && orderformfetcfromtoolbar)
            {
                // A token of 1001 is replaced by 0 before reaching the form, in both branches.
                if (token == 1001)
                {
                    token = 0;
                }
                // Close is called on the other form only while its reference exists; the reference
                // itself is kept and rebuilt later if disposed.
                if (_frmOrderEntry != null)
                    _frmOrderEntry.Close();

                if (_frmNewOrderEntry == null || _frmNewOrderEntry.IsDisposed)
                    _frmNewOrderEntry = new FrmNewOrder();
                _frmNewOrderEntry.Visible = true;
                if (_frmNewOrderEntry.WindowState == FormWindowState.Minimized)
                    _frmNewOrderEntry.WindowState = FormWindowState.Normal;
                // Parameters are applied on every call, so a reused form is refilled with the new
                // order type, token and flags.
                _frmNewOrderEntry.SetParams(orderType, token, offlineOrder, closePrice, isCoverOrder, isBracketOrder);
                _frmNewOrderEntry.SetProductSupported(_loginApiBridge.ProductSupported);
                _frmNewOrderEntry.Activate();
                return;
            }

            if (token == 1001)
            {
                token = 0;
            }
            if (LoginManager.IsMenuOrderform)
            {
                // The menu flag is consumed here, so the next order not started from the menu can
                // again follow the preference.
                LoginManager.IsMenuOrderform = false;
            }
            if (_frmNewOrderEntry != null)
                _frmNewOrderEntry.Close();

            if (_frmOrderEntry == null || _frmOrderEntry.IsDisposed)
                _frmOrderEntry = new FrmOrder();

            _frmOrderEntry.Visible = true;
            if (_frmOrderEntry.WindowState == FormWindowState.Minimized)
                _frmOrderEntry.WindowState = FormWindowState.Normal;
            // Same refill as the new-form branch, applied to FrmOrder.
            _frmOrderEntry.SetParams(orderType, token, offlineOrder, closePrice, isCoverOrder, isBracketOrder);
            _frmOrderEntry.SetProductSupported(_loginApiBridge.ProductSupported);
            _frmOrderEntry.Activate();
        }

        public void SpreadOrder(int token)
        {
            // Only positive tokens are checked; 0 or negative skips the check and opens the spread
            // form anyway.
            if (token > 0)
            {
                var response = Symbols.Symbols.SpreadSymbolData(token);
                // A scrip is accepted only when its spread data exists and its Series is exactly
                // "XX"; otherwise the user is told and no form opens.
                if (response == null || response.Series != "XX")
                {
                    OmsConfirmBox.Show("Spread Order not permitted for this Scrip", OmsConfirmBox.Buttons.OK, OmsConfirmBox.Icons.Information);
                    return;
                }
            }
            if ((_frmSpreadOrderEntry == null) || _frmSpreadOrderEntry.IsDisposed)
            {
                _frmSpreadOrderEntry = new FrmSpreadOrderEntry();
            }

            _frmSpreadOrderEntry.Visible = true;
            if (_frmSpreadOrderEntry.WindowState == FormWindowState.Minimized)
                _frmSpreadOrderEntry.WindowState = FormWindowState.Normal;
            _frmSpreadOrderEntry.Activate();
            // The token is set after activation, so a reused form keeps its previous contents
            // until this call.
            _frmSpreadOrderEntry.SetParams(token);
        }

        public void BasketOrderBuy(int token)
        {
        }

        public void BasketOrderSell(int token)
        {
        }

        /// <summary>
        /// to get scrip information
        /// </summary>
        /// <param name="exchange"></param>
        /// <param name="token"></param>
        public void GetScripInfo(string exchange, string originalToken, int token)
        {
            // Only token is used: it is converted to the bridge's instrument token string, and the
            // raw int goes along with it, presumably to match the response.
            string convertedToken = Helper.GetInstruemntToken(token);
            marketQuoteApiBridge.GetFullMarketQuote(convertedToken, ApiVersion, token);
        }

        /// <summary>
        /// To View security information Form
        /// </summary>
        /// <param name="token"></param>
        public void SecurityInfo(int token)
        {
            if (token == 0)
            {
                // A token of 0 means "use the scrip last selected in the session".
                token = LoginManager.LastTokenSelected;
            }

            // A new info form is built per call, and the bridge callback is then pointed at it, so
            // the newest form receives the next security-info response.
            FrmSecurityInfo securityInfo = new FrmSecurityInfo(token);
            securityInfo.Show();
            marketQuoteApiBridge.SecurityInfoCallback = securityInfo.GetSecurityInfo;
            marketQuoteApiBridge.GetSecurityInfo(Helper.GetInstruemntToken(token), ApiVersion);
        }

        public void GetSymbols(string exchange, string time)
        {

        }

        public string sendForgotpwdRequest(string loginId, string pan, string emailId, string source, string authIp)
        {
            return "";
        }

        public string sendUnlockUserRequest(string loginId, string pan, string emailId, string source, string authIp)
        {
            return "";
        }

        public void ClearLocalTradePositionPersistence()
        {
            // Reset restores every setting in this Settings class to its default, not just trade
            // or position values.
            Settings.Default.Reset();
        }


        public UserControl GetOrderBookInstance()
        {
            // CreateControl builds the control before it is handed to the bridge as a callback
            // target.
            OrderBookUC orderBookControl = new OrderBookUC();
            orderBookControl.CreateControl();
            // This replaces the callback used by a popup order book, so responses after this point
            // go to this workspace control instead.
            ordersApiBridge.OrderBookCallback = orderBookControl.OrderUpdateCallback;
            ordersApiBridge.GetOrderBook(TradeFactory.apiVersion);
            Logs.Instance.Trace("Order Book -> api call started");
            orderBookControl.SetProductSupported(_loginApiBridge.ProductSupported);
            return orderBookControl;
        }

        public UserControl GetTradeBookInstance()
        {
            TradeBookUC tradeBookUc = new TradeBookUC();
            tradeBookUc.CreateControl();
            // As with the order book, this takes the trade book callback away from any popup form.
            ordersApiBridge.TradeBookCallback = tradeBookUc.TradeUpdateCallback;
            ordersApiBridge.GetTradeHistory(TradeFactory.apiVersion);
            Logs.Instance.Trace("Trade Book -> api call started");
            tradeBookUc.SetProductSupported(_loginApiBridge.ProductSupported);
            return tradeBookUc;
        }

        public UserControl GetNetPositionInstance()
        {
            NetPositionUC netPositionUc = new NetPositionUC();
            netPositionUc.CreateControl();

            // Uses this instance's portfolio bridge, so it replaces the popup's net position
            // callback set by ShowNetPosition.
            portfolioApiBridge.NetPositionCallback = netPositionUc.NetPositionCallback;
            portfolioApiBridge.GetPositions(TradeFactory.apiVersion);
            Logs.Instance.Trace("View Net Position -> api call started");
            netPositionUc.SetProductSupported(_loginApiBridge.ProductSupported);
            return netPositionUc;
        }

        public UserControl GetViewHoldingInstance()
        {
            ViewHoldingUC VwHoldingRootUc = new ViewHoldingUC();
            VwHoldingRootUc.CreateControl();
            // The holdings callback now targets this control; unlike the other three, no product
            // support is set on it.
            portfolioApiBridge.HoldingsCallback = VwHoldingRootUc.ViewHoldingsCallback;
            portfolioApiBridge.GetHoldings(TradeFactory.apiVersion);
            Logs.Instance.Trace("View holdings -> api call started");
            return VwHoldingRootUc;
        }

        public UserControl GetViewLimitsInstance()
        {
            // The limits control is only built; this method makes no data request.
            ViewLimitsUC viewLimitsControl = new ViewLimitsUC();
            viewLimitsControl.CreateControl();
            return viewLimitsControl;
        }

        public void CloseOrderRelatedWindows()
        {
            // Only these five popups are closed; order entry, details, profile and other forms
            // stay open. Fields keep their references, and the Show methods rebuild them once
            // disposed.
            _frmOrderBook?.Close();
            _frmTradeBook?.Close();
            _frmNetPosition?.Close();
            _holding?.Close();
            _limits?.Close();
        }

        public void FundSatus()
        {
        }

        public bool GetProfile(string apiVersion)
        {
            // The call uses TradeFactory.apiVersion, not the apiVersion argument, and the result
            // is read afterwards from LoginManager.ProfileStatusCode.
            userApiBridge.GetProfile(TradeFactory.apiVersion);
            // Only status 401 counts as failure; every other code, including other errors, returns
            // true.
            if (LoginManager.ProfileStatusCode == 401)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// To Logout with clear Cookies
        /// </summary>
        /// <param name="clearCookies"></param>
        public void UpstoxWrapperLogout(bool clearCookies)
        {
            // The logout view is built with the cookie flag; if the last profile check returned
            // 401, the user sees the token-expiry message and the process ends with exit code 0.
            LogoutWebView lgoutvw = new LogoutWebView(clearCookies);
            if (LoginManager.ProfileStatusCode == 401)
            {
                ConfirmBox.Show(Strings.Strings.Get("TOKENEXPIRYMSG"), ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                Environment.Exit(0);
            }
        }

        public void NortavioKamblaLogout(bool clearCookies)
        {
        }

        public void GetHoldingsSymbol()
        {
            // Replaces the shared static symbol list with the portfolio bridge's current holdings
            // symbols, so every OmsApi instance sees the last caller's list.
            HoldingSymbolList = portfolioApiBridge.GetHoldingsSymbol();
        }
    }
}
