/*
 * Defines bit flags with the values the Win32 PlaySound function takes, and declares the contract
 * the UI uses to drive an order management back end without knowing which vendor sits behind it.
 * Most window and order entry calls take an int instrument token. The book, position, holdings and
 * limits views can also be obtained as UserControls for the caller to host. Return shapes differ
 * from call to call: some return a status string, some a bool, Token an untyped object and
 * GetNetPosition a DataView.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Core
{

    /// <summary>
    /// [Flags] lets members be OR-ed together; for example SND_ASYNC | SND_FILENAME gives
    /// 0x00020001. SND_SYNC is zero, so it is the value when no bit is set, and
    /// Enum.HasFlag(SND_SYNC) is true for every value.
    /// </summary>
    [Flags]
    public enum SoundFlags
    {
        SND_SYNC = 0x0000,
        SND_ASYNC = 0x0001,
        SND_NODEFAULT = 0x0002,
        SND_LOOP = 0x0008,
        SND_NOSTOP = 0x0010,
        SND_PURGE = 0x0040,
        SND_NOWAIT = 0x00002000,
        SND_FILENAME = 0x00020000,
        /// <summary>
        /// This value is not a single bit: 0x00040004 holds both the 0x00040000 bit and the 0x4
        /// bit. A test such as (f &amp; SND_RESOURCE) != 0 therefore also matches a value that has
        /// only 0x4 set.
        /// </summary>
        SND_RESOURCE = 0x00040004,
    }



    /// <summary>
    /// IOmsApi class
    /// </summary>
    public interface IOmsApi
    {
        void Init();

        /// <summary>
        /// Returns object, so callers must cast the result to whatever type the implementation
        /// produces.
        /// </summary>
        object Token(string apiVersion, string v, string appKey, string appSecret, string redirectUri, string grantType);

        string GetPortfolioStreamFeedAuthorize(string apiversion);

        void ShowNetPosition(int token);    //net position

        void ShowNetPosition();    //net position

        void ClientMappingScreen(string filterId);

        void ShowOrderBook(int token);  //order section

        void ShowOrderDetails(string nestOrdNum);  //order section

        void ShowTradeBook(int token);  //order section

        void ShowSpreadOrderReport(int token);  //order section

        void ShowViewHolding();   //view holding section

        void ShowViewLimits();   //view Limits section

        void BuyOrder(int token);   //buy order section

        void OfflineBuyOrder(int token);   //buy order section

        void ChartBuyOrder(int token, double cls);

        void CoverOrderBuy(int token);   //buy order section

        void SellOrder(int token);   //sell order section

        void OfflineSellOrder(int token);   //sell order section

        void ChartSellOrder(int token, double cls);

        void CoverOrderSell(int token);   //sell order section

        void BracketOrderSell(int token);   //sell order section

        void BracketOrderBuy(int token);

        void SpreadOrder(int token);

        void ShowSystemMessages();

        void Logout();

        /// <summary>
        /// This overload returns its result as a string, while the two overloads taking a
        /// System.Action&lt;bool&gt; pass their result to that callback instead.
        /// </summary>
        string Login(string userName, string password, string panDob, string authenticationIp);

        UserControl GetSysMsgControl();

        void FundTransfer();//backoffice menu

        void Spanmargin();//tools

        void LiveTip();//tools

        void EnrichAcademy(); //tools

        void LiveLevel();//tools

        void KnowledgeCenter();//tools

        void Preference();
        void Reconnect();

        void ShowAlertLog();
        void OfflineOrder(int token);

        /// <summary>
        /// Identifies the position by the string originalToken plus a segment name rather than by
        /// the int token the Show methods take, and returns the rows as a DataView.
        /// </summary>
        DataView GetNetPosition(string originalToken, string segmentName);


        void GetDownloads();



        void Login(string userName, string password, System.Action<bool> callbackAction);

        void Login(string userName, string password, string pan, System.Action<bool> callbackAction);

        string ChangePassword(string userName, string oldPassword, string newPassword, string confirmNewPassword);

        string ChangePwd(string userName, string oldPassword, string newPassword, string confirmNewPassword, bool firstlogin);

        void Modify2FaQuestions();
        void ForgotPassword();

        void MyProfile(string userName);

        bool GetLogin(string tokenUrl, string data);

        void BasketOrderBuy(int token);

        void BasketOrderSell(int token);

        void Addfunds();
        void WithdrawFunds();
        void BackOfficeDashBoard();

        void MutualFunds();
        void IPO();

        void ReferClient();

        void Getsessionid();

        string Omsversion();

        /// <summary>
        /// Receives the instrument twice, as an exchange plus originalToken string and as the int
        /// token, so an implementation can use either key.
        /// </summary>
        void GetScripInfo(string exchange, string originalToken, int token);

        void SecurityInfo(int token);

        void ShowTraderViewWorkSpace();

        void ShowMultiLegDetails(string nestOrdNum);

        void GetSymbols(string exchange, string time);

        string sendForgotpwdRequest(string loginId, string pan, string emailId, string source, string authIp);

        string sendUnlockUserRequest(string loginId, string pan, string emailId, string source, string authIp);

        void GetScripwisePositions(int token);

        void Nfomargin();

        void Mcxmargin();
        Dictionary<string, string> GetHoldingdata();

        void CallViewHoldings();

        /// <summary>
        /// Returns int tokens, the same kind of key that the order and book methods take.
        /// </summary>
        List<int> GetHoldingSubsTokenList();

        void ClearLocalTradePositionPersistence();

        /// <summary>
        /// This method and the four Get...Instance methods after it return controls that the caller
        /// places in its own container, rather than asking the implementation to show a window.
        /// </summary>
        UserControl GetOrderBookInstance();

        UserControl GetTradeBookInstance();

        UserControl GetNetPositionInstance();

        UserControl GetViewHoldingInstance();

        UserControl GetViewLimitsInstance();

        void CloseOrderRelatedWindows();

        void UPI();

        void FundSatus();

        void NortavioKamblaLogout(bool clearCookies);

        bool GetProfile(string apiVersion);

        void GetHoldingsSymbol();

        void GetPandLReports();

        void UpstoxWrapperLogout(bool clearCookies);
    }

}
