/*
 * Shape of the option-premium response read by GetApiDataAsync<Premium>: a timestamp and a list of
 * rows. Each row gives a token, contract details, prices, premium, volume and oiValue.
 */
using System.Collections.Generic;

namespace Prog
{
    public class Premium
    {
        public string timeStamp;

        public List<PremiumData> data;
    }
    public class PremiumData
    {
        /// <summary>
        /// Used as the key for each table row.
        /// </summary>
        public int token { get; set; }
        public string ticker { get; set; }
        public string expiry { get; set; }
        public string optionType { get; set; }
        public double strikePrice { get; set; }
        public double spotPrice { get; set; }
        public double OptionPrice { get; set; }
        public double OptionPremium { get; set; }
        public long volume { get; set; }
        public long oiValue { get; set; }
    }
}
