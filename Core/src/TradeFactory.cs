/*
 * Provides one static entry point to a trading back end that is loaded at run time from a DLL.
 * Init maps the chosen vendor to a file name. CreateOmsApiInstance then loads that file and
 * creates the first public concrete type that implements IOmsApi, and Init calls that object's own
 * Init. Most other members forward to this single shared instance. When nothing is loaded they
 * return early or hand back an empty string, null or false, so Init has to succeed before they do
 * anything. Loading also sets LoginManager.IsOMSValid, which NortavioKamblaLogout changes as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Data;

namespace Core
{
    public static class TradeFactory
    {
        public static bool isLoginSuccess = false;

        /// <summary>
        /// Set at the start of Init, before any loading is tried, so it names the requested vendor
        /// even when no API could be loaded.
        /// </summary>
        public static OmsVendor OmsVendorInitialized { get; private set; }
        /// <summary>
        /// The single back end shared by the forwarding members; it stays null until a load
        /// succeeds.
        /// </summary>
        private static IOmsApi _omsApi;
        /// <summary>
        /// The value that GetPortfolioStreamFeedAuthorize and GetProfile hand to the API.
        /// </summary>
        public static string apiVersion = "2.0";

        /// <summary>
        /// Returns true only when a back end object is held after the switch, and that object's
        /// Init runs before the return. OmnysysTechnology, KambalaOms, UpstoxWrapper and Selnetra
        /// all load the same DLL, while RupeeSeed loads a different one.
        /// </summary>
        public static bool  Init(OmsVendor vendor)
        {
            // An exception while loading is caught and ignored. Like a vendor that matches no
            // case, it leaves _omsApi as it was, and the return value below reflects whatever
            // _omsApi then holds.
            try
            {
                OmsVendorInitialized = vendor;
                switch (vendor)
                {
                    case OmsVendor.OmnysysTechnology:
                        _omsApi = CreateOmsApiInstance("MeltaLor.dll");
                        break;
                    case OmsVendor.RupeeSeed:
                        _omsApi = CreateOmsApiInstance("Trade.dll");
                        break;
                    case OmsVendor.KambalaOms:
                    _omsApi=CreateOmsApiInstance("MeltaLor.dll");
                        break;
                    case OmsVendor.UpstoxWrapper:
                    case OmsVendor.Selnetra:
                        _omsApi = CreateOmsApiInstance("MeltaLor.dll");
                        break;
                }
            }
            catch (Exception)
            {
            }


            // The loaded object's own Init runs once for each call here that ends with an object
            // held.
            if (_omsApi != null)
                _omsApi.Init();
            return _omsApi != null;

        }

        /// <summary>
        /// This member and most that follow share one pattern: do nothing when no API is loaded,
        /// otherwise forward the call with its arguments unchanged.
        /// </summary>
        public static void SpanMargin()
        {
            if (_omsApi == null) return;
            _omsApi.Spanmargin();
        }
        public static void Mcxmargin()
        {
            if (_omsApi == null) return;
            _omsApi.Mcxmargin();
        }
        public static void Nfomargin()
        {
            if (_omsApi == null) return;
            _omsApi.Nfomargin();
        }
        public static void LiveTip()
        {
            if (_omsApi == null) return;
            _omsApi.LiveTip();
        }
        public static void KnowledgeCenter()
        {
            if (_omsApi == null) return;
            _omsApi.KnowledgeCenter();
        }
        /// <summary>
        /// Passes the six arguments through in order and returns the API's result, or an empty
        /// string when nothing is loaded.
        /// </summary>
        public static object Token(string apiVersion, string code, string appKey, string appSecret, string redirectUri, string grantType)
        {
            if (_omsApi == null) return "";
            return _omsApi.Token(apiVersion,code,appKey,appSecret,redirectUri,grantType);
        }

        public static string GetPortfolioStreamFeedAuthorize(string apiversion)
        {
            if (_omsApi == null) return "";
            return _omsApi.GetPortfolioStreamFeedAuthorize( apiVersion);
        }
        public static void EnrichAcademy()
        {
            if (_omsApi == null) return;
            _omsApi.EnrichAcademy();
        }
        public static void LiveLevel()
        {
            if (_omsApi == null) return;
            _omsApi.LiveLevel();
        }
        public static void WithdrawFunds()
        {
            if (_omsApi == null) return;
            _omsApi.WithdrawFunds();
        }
        /// <summary>
        /// Checks for the file relative to the current directory, then loads it by an absolute path
        /// built from that same directory, since Assembly.LoadFile needs an absolute path. The
        /// chosen type is created through its public parameterless constructor.
        /// LoginManager.IsOMSValid becomes true only when an object is produced; each other path
        /// sets it to false and returns null. A file that isn't a valid assembly, or a constructor
        /// that throws, raises an exception to the caller instead.
        /// </summary>
        private static IOmsApi CreateOmsApiInstance(string file)
        {
            if (!File.Exists(file))
            {
                LoginManager.IsOMSValid = false;
                return null;
            }

            // If several exported types are concrete and assignable to IOmsApi, only whichever one
            // GetExportedTypes lists first is used.
            Type walletType = Assembly.LoadFile(Path.Combine(Environment.CurrentDirectory, file)).
                GetExportedTypes().Where(t => !t.IsAbstract && !t.IsInterface && typeof(IOmsApi).IsAssignableFrom(t)).FirstOrDefault();

            if (walletType == null)
            {
                LoginManager.IsOMSValid = false;
                return null;
            }

            IOmsApi walletObject = Activator.CreateInstance(walletType) as IOmsApi;

            if (walletObject != null)
            {
                LoginManager.IsOMSValid = true;
                return walletObject;
            }

            LoginManager.IsOMSValid = false;
            return null;
        }
        public static void Getsessionid()
        {
           if (_omsApi == null) return; _omsApi.Getsessionid();
        }
        
        public static void GetPandLReports()
        {
          if (_omsApi == null) return; _omsApi.GetPandLReports();
        }
        public static void GetDownloads()
        {
          if (_omsApi == null) return; _omsApi.GetDownloads();
        }
        /// <summary>
        /// Returns the API's login response as a string, or an empty string when nothing is loaded.
        /// </summary>
        public static string Login(string userName, string password, string panDob, string authenticationIp)
        {
            if (_omsApi == null) return "";
           return _omsApi.Login(userName, password, panDob, authenticationIp);
        }
        public static void Addfunds()
        {
            if (_omsApi == null) return;
            _omsApi.Addfunds();
        }
        public static void FundSatus()
        {
            if (_omsApi == null) return;
            _omsApi.FundSatus();
        }
        public static string Omsversion()
        {
            if (_omsApi == null) return "";
            return _omsApi.Omsversion();
        }

        public static void BackOfficeDashBoard()
        {
            if (_omsApi == null) return; 
            _omsApi.BackOfficeDashBoard();
        }

        public static void ReferClient()
        {
            if (_omsApi == null) return; _omsApi.ReferClient();
        }

        public static void IPO()
        {
            if (_omsApi == null) return; _omsApi.IPO();
        }

        public static void MutualFunds()
        {
            if (_omsApi == null) return; _omsApi.MutualFunds();
        }

        /// <summary>
        /// This overload and the next call the API with no null check, so Init must have loaded an
        /// API first. The outcome arrives through callbackAction rather than as a return value.
        /// </summary>
        public static void Login(string userName, string password, System.Action<bool> callbackAction)
        {
            _omsApi.Login(userName, password, callbackAction);
        }

        public static void Login(string userName, string password, string pan, System.Action<bool> callbackAction)
        {
            _omsApi.Login(userName, password,pan, callbackAction);
        }

        /// <summary>
        /// The token sent on is the one last recorded for LoginManager.ActiveForm in FormLastToken,
        /// or LoginManager.LastTokenSelected when that form has no entry. ShowOrderBook and
        /// ShowTradeBook pick their token the same way.
        /// </summary>
        public static void ShowNetPosition(int token)
        {
            if (_omsApi == null) return;
            int tok = LoginManager.FormLastToken.ContainsKey(LoginManager.ActiveForm) ? LoginManager.FormLastToken[LoginManager.ActiveForm] : LoginManager.LastTokenSelected;
            _omsApi.ShowNetPosition(tok);
        }
        public static void ShowNetPosition()
        {
            if (_omsApi == null) return;
            _omsApi.ShowNetPosition();
        }
        public static void ClientMappingScreen(string filterid)
        {
            if (_omsApi == null) return;
            _omsApi.ClientMappingScreen(filterid);
        }
        public static void ShowOrderBook(int token)
        {
            if (_omsApi == null) return;
            int tok = LoginManager.FormLastToken.ContainsKey(LoginManager.ActiveForm) ? LoginManager.FormLastToken[LoginManager.ActiveForm] : LoginManager.LastTokenSelected;
            _omsApi.ShowOrderBook(tok);
        }
        public static void ShowOrderDetails(string nestOrderNo)
        {
            if (_omsApi == null) return;
            _omsApi.ShowOrderDetails(nestOrderNo);
        }
        public static void ShowMultiLegDetails(string nestOrderNo)
        {
            if (_omsApi == null) return;
            _omsApi.ShowMultiLegDetails(nestOrderNo);
        }
        public static void ShowTradeBook(int token)
        {
            if (_omsApi == null) return;
            int tok = LoginManager.FormLastToken.ContainsKey(LoginManager.ActiveForm) ? LoginManager.FormLastToken[LoginManager.ActiveForm] : LoginManager.LastTokenSelected;
            _omsApi.ShowTradeBook(tok);
        }
        /// <summary>
        /// Sends the given token as it is, with no lookup of the active form's token.
        /// </summary>
        public static void ShowSpreadOrder(int token)
        {
            if (_omsApi == null) return;
            _omsApi.ShowSpreadOrderReport(token);
        }
       

        public static void ShowViewHolding()
        {
            if (_omsApi == null) return;
            _omsApi.ShowViewHolding();
        }

        public static void GetScripwisePositions(int token)
        {
            if (_omsApi == null) return;
            _omsApi.GetScripwisePositions(token);
        }
        public static void ShowViewLimits()
        {
            if (_omsApi == null) return;
            _omsApi.ShowViewLimits();
        }

        public static void ShowTraderViewWorkSpace()
        {
            if (_omsApi == null) return;
            _omsApi.ShowTraderViewWorkSpace();
        }

        public static void BuyOrder(int token)
        {
            if (_omsApi == null) return;
            _omsApi.BuyOrder(token);
        }

        public static void CoverOrderBuy(int token)
        {
            if (_omsApi == null) return;
            _omsApi.CoverOrderBuy(token);
        }
        public static void CoverOrderSell(int token)
        {
            if (_omsApi == null) return;
            _omsApi.CoverOrderSell(token);
        }
        public static void BracketOrderSell(int token)
        {
            if (_omsApi == null) return;
            _omsApi.BracketOrderSell(token);
        }

        public static void BracketOrderBuy(int token)
        {
            if (_omsApi == null) return;
            _omsApi.BracketOrderBuy(token);
        }
        public static void OfflineBuyOrder(int token)
        {
            if (_omsApi == null) return;
            _omsApi.OfflineBuyOrder(token);
        }

        public static void ChartBuyOrder(int token, double cls)
        {
            if (_omsApi == null) return;
            _omsApi.ChartBuyOrder(token, cls);
        }

        public static void SellOrder(int token)
        {
            if (_omsApi == null) return;
            _omsApi.SellOrder(token);
        }

        public static void OfflineSellOrder(int token)
        {
            if (_omsApi == null) return;
            _omsApi.OfflineSellOrder(token);
        }

        public static void ChartSellOrder(int token, double cls)
        {
            if (_omsApi == null) return;
            _omsApi.ChartSellOrder(token, cls);
        }

        public static void SpreadOrder(int token)
        {
            if (_omsApi == null) return;
            _omsApi.SpreadOrder(token);
        }

        public static void ShowSystemMessages()
        {
            if (_omsApi == null) return;
            _omsApi.ShowSystemMessages();
        }

        public static void Logout()
        {
            if (_omsApi == null) return;
            _omsApi.Logout();
        }

        /// <summary>
        /// Returns null when nothing is loaded, so a caller placing the control on a form has to
        /// check for that.
        /// </summary>
        public static UserControl GetSysMsgControl()
        {
            if (_omsApi == null) return null;
            return _omsApi.GetSysMsgControl();
        }

        public static void FundTransfer()
        {
            if (_omsApi == null) return;
            _omsApi.FundTransfer();
        }

        public static void Preference()
        {
            if (_omsApi == null) return;
            _omsApi.Preference();
        }

        public static void Reconnect()
        {
            if (_omsApi == null) return;
            _omsApi.Reconnect();
        }

        public static void ShowAlertLog()
        {
            if (_omsApi == null) return;
            _omsApi.ShowAlertLog();
        }

        public static void OfflineOrder(int token)
        {
            if (_omsApi == null) return;
            _omsApi.OfflineOrder(token);
        }
        
        /// <summary>
        /// Returns null when nothing is loaded, so code binding the DataView must handle that case.
        /// </summary>
        public static DataView GetNetPosition(string originalToken,string segmentName)
        {
            if (_omsApi == null) return null;
            return _omsApi.GetNetPosition(originalToken, segmentName);
        }

        /// <summary>
        /// This overload calls ChangePassword on the API, while the one below with firstlogin calls
        /// ChangePwd. Both return null when nothing is loaded, not the empty string that Login
        /// returns.
        /// </summary>
        public static string ChangePassword(string userName, string oldPassword, string newPassword, string confirmNewPassword)
        {
            if (_omsApi == null) return null;
            return _omsApi.ChangePassword(userName, oldPassword, newPassword, confirmNewPassword);
        }
        public static string ChangePassword(string userName, string oldPassword, string newPassword, string confirmNewPassword,bool firstlogin)
        {
            if (_omsApi == null) return null;
            return _omsApi.ChangePwd(userName, oldPassword, newPassword, confirmNewPassword, firstlogin);
        }
        public static void Modify2FaQuestions()
        {
            if (_omsApi == null) return;
            _omsApi.Modify2FaQuestions();
        }

        /// <summary>
        /// Like sendUnlockUserRequest below, it returns null when nothing is loaded and otherwise
        /// returns the API's response string.
        /// </summary>
        public static string sendForgotpwdRequest(string Login_ID, string PAN, string EmailID, string Source, string _Auth_IP)
        {
            if (TradeFactory._omsApi == null) return null;
            return TradeFactory._omsApi.sendForgotpwdRequest(Login_ID, PAN, EmailID, Source, _Auth_IP);
        }

        public static string sendUnlockUserRequest(string Login_ID, string PAN, string EmailID, string Source, string _Auth_IP)
        {
            if (TradeFactory._omsApi == null) return null;
            return TradeFactory._omsApi.sendUnlockUserRequest(Login_ID, PAN, EmailID, Source, _Auth_IP);
        }

        public static void ForgotPassword()
        {
            if (_omsApi == null) return;
            _omsApi.ForgotPassword();
        }

        public static void MyProfile(string userName)
        {
            if (_omsApi == null) return;
            _omsApi.MyProfile(userName);
        }

        /// <summary>
        /// Returns false when nothing is loaded; otherwise it returns the API's result for the
        /// apiVersion field's value.
        /// </summary>
        public static bool GetProfile(string apiVersion)
        {
            if (_omsApi == null) return false;
            return _omsApi.GetProfile(TradeFactory.apiVersion);
        }

        public static void BasketOrderBuy(int token)
        {
            if (_omsApi == null) return;
            if (LoginManager.FormLastToken.ContainsKey(LoginManager.ActiveForm))
                token = LoginManager.FormLastToken[LoginManager.ActiveForm];
            else token = LoginManager.LastTokenSelected;
        }
        public static void BasketOrderSell(int token)
        {
            if (_omsApi == null) return;
            if (LoginManager.FormLastToken.ContainsKey(LoginManager.ActiveForm))
                token = LoginManager.FormLastToken[LoginManager.ActiveForm];
            else token = LoginManager.LastTokenSelected;
        }

        public static void GetScripInfo(string exchange, string orgtoken, int token)
        {
            if (_omsApi == null) return;
            _omsApi.GetScripInfo(exchange, orgtoken, token);
        }

        public static void GetSymbols(string exchange, string time)
        {
            if (_omsApi == null) return;
            _omsApi.GetSymbols(exchange, time);
        }

        public static void SecurityInfo(int token)
        {
            if (_omsApi == null)
                return;

            _omsApi.SecurityInfo(token);
        }

        /// <summary>
        /// Returns null, not an empty dictionary, when nothing is loaded; GetHoldingSubsTokenList
        /// below does the same with its list.
        /// </summary>
        public static Dictionary<string, string> Holdingdata()
        {
            if (_omsApi == null)
                return null;

            return _omsApi.GetHoldingdata();
        }

        public static List<int> GetHoldingSubsTokenList()
        {
            if (_omsApi == null)
                return null;

            return _omsApi.GetHoldingSubsTokenList();
        }

        public static void CallViewHoldings()
        {
            if (_omsApi == null) return;
            _omsApi.CallViewHoldings();
        }

        public static void ClearLocalPositionPersistence()
        {
            if (_omsApi == null) return;
            _omsApi.ClearLocalTradePositionPersistence();
        }

        /// <summary>
        /// This getter and the four below call the API with no null check, so an API must be loaded
        /// first. Each returns the control instance the API supplies.
        /// </summary>
        public static UserControl GetOrderBookUserControl()
        {
            return _omsApi.GetOrderBookInstance();
        }

        public static UserControl GetTradeBookUserControl()
        {
            return _omsApi.GetTradeBookInstance();
        }

        public static UserControl GetNetPositionUserControl()
        {
            return _omsApi.GetNetPositionInstance();
        }

        public static UserControl GetViewLimitsUserControl()
        {
            return _omsApi.GetViewLimitsInstance();
        }
        public static UserControl GetViewHoldingUserControl()
        {
            return _omsApi.GetViewHoldingInstance();
        }

        public static void CloseOrderRelatedWindows()
        {
            if (_omsApi == null) return;
            _omsApi.CloseOrderRelatedWindows();
        }

        public static void UPI()
        {
            if (_omsApi == null) return;
            _omsApi.UPI();
        }

        /// <summary>
        /// When LoginManager.IsFyerskambala is set, a fresh back end is loaded from TradeFy.dll and
        /// replaces _omsApi, and that load sets IsOMSValid. If the load fails, _omsApi becomes null
        /// and the method returns without logging out.
        /// </summary>
        public static void NortavioKamblaLogout(bool clearCookies)
        {
            if (LoginManager.IsFyerskambala)
            {
                _omsApi = CreateOmsApiInstance("TradeFy.dll");
            }
            if (_omsApi == null) return;
            
            // Cleared just before the API's logout runs, which overrides the true that a
            // successful load above has just set.
            LoginManager.IsOMSValid = false;
            
            _omsApi.NortavioKamblaLogout(clearCookies);
        }

        /// <summary>
        /// Unlike NortavioKamblaLogout, it neither reloads the back end nor changes IsOMSValid.
        /// </summary>
        public static void UpstoxWrapperLogout(bool clearCookies)
        {
            if (_omsApi == null) return;
            _omsApi.UpstoxWrapperLogout(clearCookies);
        }

        public static void GetHoldingsSymbol()
        {
            if (_omsApi == null) return;
             _omsApi.GetHoldingsSymbol();
        }
    }
}
