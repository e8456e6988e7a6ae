using RestSharp;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Contract for the brokerage charge estimate. The blocking and async forms take the same six
    /// arguments in the same order, and the WithHttpInfo forms add the status and headers to the
    /// parsed body. Quantity and price are nullable types, so a caller can pass null. Whether null
    /// is rejected or omitted is left to the implementation. The transaction type is a string, not
    /// an enum, so values such as BUY or SELL are not checked at compile time. Any implementation
    /// must keep the parameter order, because callers pass these arguments by position.
    /// </summary>
    public interface IChargeApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// **Description** Use this API to get brokerage calculation  **Query Parameters** | Query Parameter | Description | | ------------- |:-------------:| | instrument_token | [Instrument](#instruments) key | | quantity | Quantity of order| | product|Product name | | transaction_type| `BUY` or `SELL`| | price| Transaction price of instrument |  **Response Codes** | Response Code | Description | | ------ |:-------------:| | 200 | OK with responses in data |  **Responses** | Key | Description | | ------- |:-------------:| | `Brokerage` | dictionary with instrument details and their traded prices and quantities |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="instrumentToken"></param>
        /// <param name="quantity"></param>
        /// <param name="product"></param>
        /// <param name="transactionType"></param>
        /// <param name="price"></param>
        /// <param name="apiVersion"></param>
        /// <returns>GetBrokerageResponse</returns>
        GetBrokerageResponse GetBrokerage (string instrumentToken, int? quantity, string product, string transactionType, float? price, string apiVersion);

        /// <summary>
        /// **Description** Use this API to get brokerage calculation  **Query Parameters** | Query Parameter | Description | | ------------- |:-------------:| | instrument_token | [Instrument](#instruments) key | | quantity | Quantity of order| | product|Product name | | transaction_type| `BUY` or `SELL`| | price| Transaction price of instrument |  **Response Codes** | Response Code | Description | | ------ |:-------------:| | 200 | OK with responses in data |  **Responses** | Key | Description | | ------- |:-------------:| | `Brokerage` | dictionary with instrument details and their traded prices and quantities |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="instrumentToken"></param>
        /// <param name="quantity"></param>
        /// <param name="product"></param>
        /// <param name="transactionType"></param>
        /// <param name="price"></param>
        /// <param name="apiVersion"></param>
        /// <returns>ApiResponse of GetBrokerageResponse</returns>
        ApiResponse<GetBrokerageResponse> GetBrokerageWithHttpInfo (string instrumentToken, int? quantity, string product, string transactionType, float? price, string apiVersion);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// **Description** Use this API to get brokerage calculation  **Query Parameters** | Query Parameter | Description | | ------------- |:-------------:| | instrument_token | [Instrument](#instruments) key | | quantity | Quantity of order| | product|Product name | | transaction_type| `BUY` or `SELL`| | price| Transaction price of instrument |  **Response Codes** | Response Code | Description | | ------ |:-------------:| | 200 | OK with responses in data |  **Responses** | Key | Description | | ------- |:-------------:| | `Brokerage` | dictionary with instrument details and their traded prices and quantities |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="instrumentToken"></param>
        /// <param name="quantity"></param>
        /// <param name="product"></param>
        /// <param name="transactionType"></param>
        /// <param name="price"></param>
        /// <param name="apiVersion"></param>
        /// <returns>Task of GetBrokerageResponse</returns>
        System.Threading.Tasks.Task<GetBrokerageResponse> GetBrokerageAsync (string instrumentToken, int? quantity, string product, string transactionType, float? price, string apiVersion);

        /// <summary>
        /// **Description** Use this API to get brokerage calculation  **Query Parameters** | Query Parameter | Description | | ------------- |:-------------:| | instrument_token | [Instrument](#instruments) key | | quantity | Quantity of order| | product|Product name | | transaction_type| `BUY` or `SELL`| | price| Transaction price of instrument |  **Response Codes** | Response Code | Description | | ------ |:-------------:| | 200 | OK with responses in data |  **Responses** | Key | Description | | ------- |:-------------:| | `Brokerage` | dictionary with instrument details and their traded prices and quantities |
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="instrumentToken"></param>
        /// <param name="quantity"></param>
        /// <param name="product"></param>
        /// <param name="transactionType"></param>
        /// <param name="price"></param>
        /// <param name="apiVersion"></param>
        /// <returns>Task of ApiResponse (GetBrokerageResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<GetBrokerageResponse>> GetBrokerageAsyncWithHttpInfo (string instrumentToken, int? quantity, string product, string transactionType, float? price, string apiVersion);
        #endregion Asynchronous Operations
    }
}
