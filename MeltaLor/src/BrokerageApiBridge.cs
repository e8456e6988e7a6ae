/*
 * Wraps the Upstox charge API so the app can ask for the brokerage on a trade and get it back as
 * its own BrokerageResponseModel. GetBrokerageDetails calls GetBrokerage, which forwards to one
 * shared ChargeApi client and turns any exception into a logged null. A successful reply is copied
 * into the app's model by a JSON round trip. Only this synchronous path works; the other interface
 * methods throw NotSupportedException.
 */
using AppLogs;
using Newtonsoft.Json;
using System;
using UpstoxClient.Api;
using UpstoxClient.Client;
using UpstoxClient.Model;

namespace MeltaLor
{
    internal class BrokerageApiBridge : IChargeApi
    {
        #region Singleton
        private static BrokerageApiBridge brokerApiBridge;
        /// <summary>
        /// Creates the instance on first read and hands back that same object on every later read.
        /// </summary>
        internal static BrokerageApiBridge Instance
        {
            get
            {
                if (brokerApiBridge == null)
                    brokerApiBridge = new BrokerageApiBridge();
                return brokerApiBridge;
            }
        }
        #endregion

        #region Private Vars
        private readonly ChargeApi chargeApi = new ChargeApi();
        /// <summary>
        /// GetBrokerageDetails sends this version with every request in place of the caller's
        /// apiVersion argument.
        /// </summary>
        private readonly string _apiVersion = "2.0";
        #endregion

        public BrokerageApiBridge()
        {
            Configuration = Configuration.Default;
            ExceptionFactory = Configuration.DefaultExceptionFactory;
        }

        #region Members
        public Configuration Configuration { get; set; }
        public ExceptionFactory ExceptionFactory { get; set; }
        #endregion

        public MeltaLor.Models.BrokerageResponseModel GetBrokerageDetails(string instrumentToken, int? quantity, string product, string transactionType, float? price, string apiVersion)
        {
            GetBrokerageResponse res = GetBrokerage(instrumentToken, quantity, product, transactionType, price, _apiVersion);
            Logs.Debug($"Brokerage Request:- instrumentToken:{ instrumentToken}, quantity:{quantity}, " +
                $"product:{product}, transactionType:{transactionType}, price:{price}, apiVersion:{_apiVersion}");

            // Lower-casing makes the status check case-insensitive, so "Success" passes. A null
            // res or null Status gives null here, so the method returns null, as it does for any
            // other status.
            if (res?.Status?.ToString().ToLower() == "success")
            {
                // Serializing the library object and reading it back maps fields by JSON name, so
                // the app's model needs matching property names, and fields it lacks are dropped.
                var json = JsonConvert.SerializeObject(res);
                var brokerRespose = JsonConvert.DeserializeObject<MeltaLor.Models.BrokerageResponseModel>(json);
                Logs.Debug($"Brokerage Response: {Helper.JsonConvertion(brokerRespose)}");
                return brokerRespose;
            }
            return null;
        }

        public GetBrokerageResponse GetBrokerage(string instrumentToken, int? quantity, string product, string transactionType, float? price, string apiVersion)
        {

            // A failed library call is logged at debug level and reported as null, so callers
            // check for null rather than catch.
            try
            {
                return chargeApi.GetBrokerage(instrumentToken, quantity, product, transactionType, price, apiVersion);

            }
            catch (Exception ex)
            {
                Logs.Debug(ex.Message.ToString());
                return null;
            }

        }


        public ApiResponse<GetBrokerageResponse> GetBrokerageWithHttpInfo(string instrumentToken, int? quantity, string product, string transactionType, float? price, string apiVersion)
        {
            throw new NotSupportedException();
        }

        public System.Threading.Tasks.Task<GetBrokerageResponse> GetBrokerageAsync(string instrumentToken, int? quantity, string product, string transactionType, float? price, string apiVersion)
        {
            throw new NotSupportedException();
        }

        public System.Threading.Tasks.Task<ApiResponse<GetBrokerageResponse>> GetBrokerageAsyncWithHttpInfo(string instrumentToken, int? quantity, string product, string transactionType, float? price, string apiVersion)
        {
            throw new NotSupportedException();
        }
        public string GetBasePath()
        {
            throw new NotSupportedException();
        }
    }
}
