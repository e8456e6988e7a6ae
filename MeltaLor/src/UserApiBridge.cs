using System;
using System.Globalization;
using AppLogs;
using Core;
using Newtonsoft.Json.Linq;
using UpstoxClient.Api;
using UpstoxClient.Client;
using UpstoxClient.Model;

namespace MeltaLor
{
    /// <summary>
    /// The broker's user API: the profile, whose answer tells whether the session's token still
    /// holds (LoginManager.ProfileStatusCode), and the funds and margin of the limits window, put
    /// into the RmsLimits table a row per segment (StrCategory "equity" or "commodity").
    /// </summary>
    public class UserApiBridge
    {
        static UserApiBridge userApiBridge;
        internal static UserApiBridge Instance
        {
            get { return userApiBridge ?? (userApiBridge = new UserApiBridge()); }
        }

        private readonly UserApi userApi = new UserApi();
        private readonly OmsDataSet _omsDataSet = new OmsDataSet();

        /// <summary>
        /// Set once a call was refused with 401; the expiry notice is shown only before that.
        /// </summary>
        internal bool _isSessionExpired;

        public Action<OmsDataSet> UserFundsCallback { get; set; }

        public GetProfileResponse GetProfile(string apiVersion)
        {
            try
            {
                var profile = userApi.GetProfile(apiVersion);
                LoginManager.ProfileStatusCode = 200;
                return profile;
            }
            catch (ApiException ex)
            {
                LoginManager.ProfileStatusCode = ex.ErrorCode;
                Logs.Trace($"GetProfile Error: {ex.ErrorCode}. {ex.ErrorContent}");
                return null;
            }
        }

        public GetUserFundMarginResponse GetUserFundMargin(string apiVersion, string segment)
        {
            var table = _omsDataSet.RmsLimits;
            try
            {
                table.Clear();
                var response = userApi.GetUserFundMargin(apiVersion, segment);
                foreach (var category in response.Data?.Properties() ?? new JProperty[0])
                {
                    var funds = category.Value as JObject;
                    if (funds == null) continue;
                    var row = table.NewRow();
                    row["StrCategory"] = category.Name;
                    foreach (var field in funds.Properties())
                        if (table.Columns.Contains(field.Name) && field.Value is JValue value && value.Value != null)
                            row[field.Name] = value.ToString(CultureInfo.InvariantCulture);
                    table.Rows.Add(row);
                }
                table.AcceptChanges();
                UserFundsCallback?.Invoke(_omsDataSet);
                return response;
            }
            catch (ApiException ex)
            {
                LoginManager.ProfileStatusCode = ex.ErrorCode;
                Logs.Trace($"GetUserFundMargin Error: {ex.ErrorCode}. {ex.ErrorContent}");
                if (ex.ErrorCode == 401)
                {
                    SessionExpiredProcess();
                    _isSessionExpired = true;
                }
                return null;
            }
        }

        /// <summary>
        /// The broker no longer takes the session's token: the user is told once to sign in
        /// again.
        /// </summary>
        public void SessionExpiredProcess()
        {
            if (_isSessionExpired) return;
            string message = Strings.Strings.Get("TOKENEXPIRYMSG");
            LoginAPiBridge.Instance.MessageLog(message);
            OmsNotifyBox.Show(message);
        }
    }
}
