/*
 * Before an order is placed, checks whether the holding given by its ISIN and quantity needs EDIS
 * authorization. It posts an OrderRequest to the CDSL verify endpoint with the login's access
 * token. The JSON reply is read into Response and EDISData. Depending on the reply's code, the
 * method opens an FrmEdisFlow window at the authorization page, marks EDIS as enabled on
 * LoginManager, or does neither. The bool result and the static ediscancel flag together tell the
 * caller what happened.
 */
using Core;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;

using AppLogs;

namespace MeltaLor
{
    class VerifyEdis
    {
        static FrmEdisFlow edisFlow;
        /// <summary>
        /// Set true only when the user declines the EDIS prompt. It is set false on the redirect,
        /// code "1008", HTTP-failure and exception paths. Any other reply leaves the value from an
        /// earlier call.
        /// </summary>
        public static bool ediscancel;
        /// <summary>
        /// Returns true when the authorization window is opened. It also returns true for code
        /// "1010" with isredirected set, or for any code other than "1010" and "1008". Example:
        /// code "1010", isredirected false, user presses OK gives true with ediscancel false.
        /// </summary>
        internal static bool VerifyEdisValidation(string instrument_isin, int quantity, Form parentForm, bool isredirected = false, bool isAmo = false)
        {
            try
            {
                string url = "https://api-v2.upstox.com/cdsl/verify";
                string accessToken = LoginManager.AccessToken;
                var client = new HttpClient();
                // A new HttpClient is built on each call, carrying TradeFactory's API version and
                // LoginManager's bearer token as default headers.
                client.DefaultRequestHeaders.Add("Api-Version", TradeFactory.apiVersion);
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + accessToken);
                var data = new OrderRequest
                {
                    IsAmo = isAmo,
                    Action = "place_order",
                    Scrips = new Scrip[]
                   {
                       new Scrip
                       {
                           InstrumentKey = instrument_isin,
                           Quantity = quantity,
                           OldQuantity = -1
                       }
                   }
                };
                string jsondata = Helper.JsonConvertion(data);
                Logs.Instance.Trace("EIDS Request:\t" + jsondata);
                // The body is serialized again with JsonConvert, separately from the logged
                // string, and sent with Encoding.Default. .Result waits synchronously for the
                // reply.
                var content = new StringContent(JsonConvert.SerializeObject(data), Encoding.Default, "application/json");
                HttpResponseMessage response = client.PostAsync(url, content).Result;

                if (response.IsSuccessStatusCode)
                {
                    String result = response.Content.ReadAsStringAsync().Result;
                    Response edisResponse = JsonConvert.DeserializeObject<Response>(result);
                    Logs.Instance.Trace("EIDS Response:");
                    Logs.Instance.Trace(result);

                    // A reply without data makes reading Data.Code throw, which the catch below
                    // turns into false.
                    if (edisResponse.Data.Code == "1010")
                    {
                        // With isredirected set, no prompt or window is shown and control falls
                        // through to the final return true.
                        if (!isredirected)
                        {
                            if (OmsConfirmBox.Show("EDIS validation is mandatory.\r\nYou are redirected for EDIS authorization", OmsConfirmBox.Buttons.OK, parentForm).ToString().ToUpper() == "OK")
                            {
                                ediscancel = false;                              
                                // The page URL carries Boid and ReferenceId from the reply plus
                                // the logged-in user name. Returning true reports that the window
                                // was opened, not that authorization finished.
                                edisFlow = new FrmEdisFlow
                                  ($"https://cdsl.upstox.com/edis-verification?&dpid={edisResponse.Data.Boid}&refid={edisResponse.Data.ReferenceId}&x-user-id={LoginManager.UserName}");                                
                                edisFlow.Show();
                                return true;
                            }                            
                            else
                            {
                                ediscancel = true;
                                return false;
                            }                           
                        }
                    }
                    else if (edisResponse.Data.Code == "1008")
                    {
                        ediscancel = false;
                        LoginManager.IsEdisEnabled = true;
                        return false;
                    }
                }
                else
                {
                    // The error body is read and discarded; only the status code is logged.
                    _ = response.Content.ReadAsStringAsync().Result;
                    ediscancel = false;
                    Logs.Instance.Trace($"Request failed with status code: {response.StatusCode}");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including network or deserialization errors, ends here and yields
                // false.
                Logs.Instance.Trace("Verify EDIS method:\t" + ex);
                ediscancel = false;
                return false;
            }
            return true;
        }


    }

    /// <summary>
    /// Request body for the verify endpoint; JsonProperty gives the snake_case keys that are sent.
    /// </summary>
    class OrderRequest
    {
        [JsonProperty("is_amo")]
        public bool IsAmo { get; set; }

        [JsonProperty("action")]
        public string Action { get; set; }

        [JsonProperty("scrips")]
        public Scrip[] Scrips { get; set; }
    }
    class Scrip
    {
        [JsonProperty("instrument_key")]
        public string InstrumentKey { get; set; }

        [JsonProperty("quantity")]
        public int Quantity { get; set; }

        [JsonProperty("old_quantity")]
        public int OldQuantity { get; set; }
    }

    class Response
    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("data")]
        public EDISData Data { get; set; }
    }
    /// <summary>
    /// Holds the data part of the verify reply; VerifyEdisValidation reads Code, Boid and
    /// ReferenceId from it.
    /// </summary>
    class EDISData
    {
        [JsonProperty("boid")]
        public string Boid { get; set; }

        [JsonProperty("is_more_than_100")]
        public bool IsMoreThan100 { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("reference_id")]
        public string ReferenceId { get; set; }
    }
}
