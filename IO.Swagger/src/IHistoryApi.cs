using RestSharp;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Contract for candle data. GetHistoricalCandleData takes only an end date.
    /// GetHistoricalCandleData1 adds fromDate after toDate. Both dates are strings in yyyy-mm-dd
    /// form, so swapping them compiles but asks for a reversed range. The method summaries state
    /// that the end date of the first form excludes the current day. GetIntraDayCandleData takes no
    /// dates at all. Every method takes apiVersion last. Interval and dates are plain strings, so a
    /// wrong format is found only by the server. Each sync method has an async twin with identical
    /// arguments, and the two must change together.
    /// </summary>
    public interface IHistoryApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// **Description** Use this API to get the minutes, hourly, daily, weekly and monthly V2 candle data.    **Path Parameters** | Path Parameter | Description | | ------------- |:-------------:| | [instrument_key](#instruments) | instrument key | | [interval](#standard-interval) | candle interval | | to_date | end date of the range in yyyy-mm-dd  (current date not included) |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="instrumentKey">Accepts single instrument key</param>
        /// <param name="interval">Candle interval for which data is requested. Provided options</param>
        /// <param name="toDate">Date is represented in yyyy-mm-dd format. Custom request must always have to_date parameter</param>
        /// <param name="apiVersion"></param>
        /// <returns>GetHistoricalCandleResponse</returns>
        GetHistoricalCandleResponse GetHistoricalCandleData (string instrumentKey, string interval, string toDate, string apiVersion);

        /// <summary>
        /// **Description** Use this API to get the minutes, hourly, daily, weekly and monthly V2 candle data.    **Path Parameters** | Path Parameter | Description | | ------------- |:-------------:| | [instrument_key](#instruments) | instrument key | | [interval](#standard-interval) | candle interval | | to_date | end date of the range in yyyy-mm-dd  (current date not included) |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="instrumentKey">Accepts single instrument key</param>
        /// <param name="interval">Candle interval for which data is requested. Provided options</param>
        /// <param name="toDate">Date is represented in yyyy-mm-dd format. Custom request must always have to_date parameter</param>
        /// <param name="apiVersion"></param>
        /// <returns>ApiResponse of GetHistoricalCandleResponse</returns>
        ApiResponse<GetHistoricalCandleResponse> GetHistoricalCandleDataWithHttpInfo (string instrumentKey, string interval, string toDate, string apiVersion);
        /// <summary>
        /// **Description** Use this API to get the minutes, hourly, daily, weekly and monthly V2 candle data.    **Path Parameters** | Path Parameter | Description | | ------------- |:-------------:| | [instrument_key](#instruments) | instrument key | | [interval](#standard-interval) | candle interval | | from_date | Start date of the range in yyyy-mm-dd | | to_date | End date of the range in yyyy-mm-dd |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="instrumentKey">Accepts single instrument key</param>
        /// <param name="interval">Candle interval for which data is requested. Provided options</param>
        /// <param name="toDate">Date is represented in yyyy-mm-dd format. Custom request must always have to_date parameter</param>
        /// <param name="fromDate">Date is represented in yyyy-mm-dd format. To date is optional</param>
        /// <param name="apiVersion"></param>
        /// <returns>GetHistoricalCandleResponse</returns>
        GetHistoricalCandleResponse GetHistoricalCandleData1 (string instrumentKey, string interval, string toDate, string fromDate, string apiVersion);

        /// <summary>
        /// **Description** Use this API to get the minutes, hourly, daily, weekly and monthly V2 candle data.    **Path Parameters** | Path Parameter | Description | | ------------- |:-------------:| | [instrument_key](#instruments) | instrument key | | [interval](#standard-interval) | candle interval | | from_date | Start date of the range in yyyy-mm-dd | | to_date | End date of the range in yyyy-mm-dd |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="instrumentKey">Accepts single instrument key</param>
        /// <param name="interval">Candle interval for which data is requested. Provided options</param>
        /// <param name="toDate">Date is represented in yyyy-mm-dd format. Custom request must always have to_date parameter</param>
        /// <param name="fromDate">Date is represented in yyyy-mm-dd format. To date is optional</param>
        /// <param name="apiVersion"></param>
        /// <returns>ApiResponse of GetHistoricalCandleResponse</returns>
        ApiResponse<GetHistoricalCandleResponse> GetHistoricalCandleData1WithHttpInfo (string instrumentKey, string interval, string toDate, string fromDate, string apiVersion);
        /// <summary>
        /// **Description** Use this API to get the current day and previous days candle data.    **Path Parameters** | Path Parameter | Description | | ------------- |:-------------:| | [instrument_key](#instruments) | instrument key | | [interval](#standard-interval) | candle interval |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="instrumentKey">Accepts single instrument key</param>
        /// <param name="interval">Candle interval for which data is requested. Provided options</param>
        /// <param name="apiVersion"></param>
        /// <returns>GetIntraDayCandleResponse</returns>
        GetIntraDayCandleResponse GetIntraDayCandleData (string instrumentKey, string interval, string apiVersion);

        /// <summary>
        /// **Description** Use this API to get the current day and previous days candle data.    **Path Parameters** | Path Parameter | Description | | ------------- |:-------------:| | [instrument_key](#instruments) | instrument key | | [interval](#standard-interval) | candle interval |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="instrumentKey">Accepts single instrument key</param>
        /// <param name="interval">Candle interval for which data is requested. Provided options</param>
        /// <param name="apiVersion"></param>
        /// <returns>ApiResponse of GetIntraDayCandleResponse</returns>
        ApiResponse<GetIntraDayCandleResponse> GetIntraDayCandleDataWithHttpInfo (string instrumentKey, string interval, string apiVersion);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// **Description** Use this API to get the minutes, hourly, daily, weekly and monthly V2 candle data.    **Path Parameters** | Path Parameter | Description | | ------------- |:-------------:| | [instrument_key](#instruments) | instrument key | | [interval](#standard-interval) | candle interval | | to_date | end date of the range in yyyy-mm-dd  (current date not included) |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="instrumentKey">Accepts single instrument key</param>
        /// <param name="interval">Candle interval for which data is requested. Provided options</param>
        /// <param name="toDate">Date is represented in yyyy-mm-dd format. Custom request must always have to_date parameter</param>
        /// <param name="apiVersion"></param>
        /// <returns>Task of GetHistoricalCandleResponse</returns>
        System.Threading.Tasks.Task<GetHistoricalCandleResponse> GetHistoricalCandleDataAsync (string instrumentKey, string interval, string toDate, string apiVersion);

        /// <summary>
        /// **Description** Use this API to get the minutes, hourly, daily, weekly and monthly V2 candle data.    **Path Parameters** | Path Parameter | Description | | ------------- |:-------------:| | [instrument_key](#instruments) | instrument key | | [interval](#standard-interval) | candle interval | | to_date | end date of the range in yyyy-mm-dd  (current date not included) |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="instrumentKey">Accepts single instrument key</param>
        /// <param name="interval">Candle interval for which data is requested. Provided options</param>
        /// <param name="toDate">Date is represented in yyyy-mm-dd format. Custom request must always have to_date parameter</param>
        /// <param name="apiVersion"></param>
        /// <returns>Task of ApiResponse (GetHistoricalCandleResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<GetHistoricalCandleResponse>> GetHistoricalCandleDataAsyncWithHttpInfo (string instrumentKey, string interval, string toDate, string apiVersion);
        /// <summary>
        /// **Description** Use this API to get the minutes, hourly, daily, weekly and monthly V2 candle data.    **Path Parameters** | Path Parameter | Description | | ------------- |:-------------:| | [instrument_key](#instruments) | instrument key | | [interval](#standard-interval) | candle interval | | from_date | Start date of the range in yyyy-mm-dd | | to_date | End date of the range in yyyy-mm-dd |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="instrumentKey">Accepts single instrument key</param>
        /// <param name="interval">Candle interval for which data is requested. Provided options</param>
        /// <param name="toDate">Date is represented in yyyy-mm-dd format. Custom request must always have to_date parameter</param>
        /// <param name="fromDate">Date is represented in yyyy-mm-dd format. To date is optional</param>
        /// <param name="apiVersion"></param>
        /// <returns>Task of GetHistoricalCandleResponse</returns>
        System.Threading.Tasks.Task<GetHistoricalCandleResponse> GetHistoricalCandleData1Async (string instrumentKey, string interval, string toDate, string fromDate, string apiVersion);

        /// <summary>
        /// **Description** Use this API to get the minutes, hourly, daily, weekly and monthly V2 candle data.    **Path Parameters** | Path Parameter | Description | | ------------- |:-------------:| | [instrument_key](#instruments) | instrument key | | [interval](#standard-interval) | candle interval | | from_date | Start date of the range in yyyy-mm-dd | | to_date | End date of the range in yyyy-mm-dd |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="instrumentKey">Accepts single instrument key</param>
        /// <param name="interval">Candle interval for which data is requested. Provided options</param>
        /// <param name="toDate">Date is represented in yyyy-mm-dd format. Custom request must always have to_date parameter</param>
        /// <param name="fromDate">Date is represented in yyyy-mm-dd format. To date is optional</param>
        /// <param name="apiVersion"></param>
        /// <returns>Task of ApiResponse (GetHistoricalCandleResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<GetHistoricalCandleResponse>> GetHistoricalCandleData1AsyncWithHttpInfo (string instrumentKey, string interval, string toDate, string fromDate, string apiVersion);
        /// <summary>
        /// **Description** Use this API to get the current day and previous days candle data.    **Path Parameters** | Path Parameter | Description | | ------------- |:-------------:| | [instrument_key](#instruments) | instrument key | | [interval](#standard-interval) | candle interval |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="instrumentKey">Accepts single instrument key</param>
        /// <param name="interval">Candle interval for which data is requested. Provided options</param>
        /// <param name="apiVersion"></param>
        /// <returns>Task of GetIntraDayCandleResponse</returns>
        System.Threading.Tasks.Task<GetIntraDayCandleResponse> GetIntraDayCandleDataAsync (string instrumentKey, string interval, string apiVersion);

        /// <summary>
        /// **Description** Use this API to get the current day and previous days candle data.    **Path Parameters** | Path Parameter | Description | | ------------- |:-------------:| | [instrument_key](#instruments) | instrument key | | [interval](#standard-interval) | candle interval |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="instrumentKey">Accepts single instrument key</param>
        /// <param name="interval">Candle interval for which data is requested. Provided options</param>
        /// <param name="apiVersion"></param>
        /// <returns>Task of ApiResponse (GetIntraDayCandleResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<GetIntraDayCandleResponse>> GetIntraDayCandleDataAsyncWithHttpInfo (string instrumentKey, string interval, string apiVersion);
        #endregion Asynchronous Operations
    }
}
