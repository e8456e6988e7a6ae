/*
 * Holds one price alert on an instrument token and decides, from live quotes, whether it has
 * fired. The constructors store the comparison and threshold, and compute an expiry from the
 * chosen AlertExpiry. CheckOccurance reads the current value for the alert's type from Symbol or
 * Index. It compares that value through ChkCriteria, or with a fixed greater-than test for volume
 * and percent change. On a hit it records the value and time unless HasDisplayedToday is already
 * set, so the first hit of the day is kept. OptionsAlert sums the SYMBOL_TPRICE values of several
 * tokens and fires when the total exceeds a threshold.
 */
using System;
using System.Collections.Generic;
using Data;

namespace Prog.Alertmanager
{
    [Serializable]
    public class Alert
    {
        private AlertCriteria criteria;
        private DateTime expiry;
        public double fiftyTwoHigh;
        public double fiftyTwoLow;
        /// <summary>
        /// Set once the alert has been shown; together with hasDisplayedToday it decides whether
        /// the manager shows the alert again.
        /// </summary>
        private bool hasDisplayed;

        /// <summary>
        /// Excluded from binary serialization; CheckOccurance and ChkCriteria read it to stop later
        /// hits from overwriting the recorded trigger.
        /// </summary>
        [NonSerialized]
        private bool hasDisplayedToday;

        private DateTime lastTriggeredDate;
        public double lastTriggeredValue;
        private int marketID;
        private DateTime setDate;

        /// <summary>
        /// Only alerts with this true are polled by the manager's timer; the parameterised
        /// constructors set it true.
        /// </summary>
        [NonSerialized]
        private bool status;

        /// <summary>
        /// Set by CheckOccurance for short tokens; picks Index instead of Symbol for target price
        /// and change percent.
        /// </summary>
        private bool _isIndices;
        private int symbolID;
        private int token;
        private AlertType type;
        private double value;

        private string msgcontent;
        private string OrderType;
        private AlertExpiry alertexpiry;
        private string IndicesName;


        public int SymbolID
        {
            get { return symbolID; }
            set { symbolID = value; }
        }

        public int MarketID
        {
            get { return marketID; }
            set { marketID = value; }
        }

        public int Token
        {
            get { return token; }
            set { token = value; }
        }

        public AlertType Type
        {
            get { return type; }
            set { type = value; }
        }

        public AlertCriteria Criteria
        {
            get { return criteria; }
            set { criteria = value; }
        }

        public double Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Returns only the date part, so any time of day in the stored value is dropped when the
        /// manager compares it with the current time.
        /// </summary>
        public DateTime Expiry
        {
            get { return expiry.Date; }
            set { expiry = value; }
        }

        public DateTime SetDate
        {
            get { return setDate; }
            set { setDate = value; }
        }

        public DateTime LastTriggeredDate
        {
            get { return lastTriggeredDate; }
            set { lastTriggeredDate = value; }
        }

        public double LastTriggeredValue
        {
            get { return lastTriggeredValue; }
            set { lastTriggeredValue = value; }
        }

        public bool Status
        {
            get { return status; }
            set { status = value; }
        }

        public bool HasDisplayed
        {
            get { return hasDisplayed; }
            set { hasDisplayed = value; }
        }

        public bool HasDisplayedToday
        {
            get { return hasDisplayedToday; }
            set { hasDisplayedToday = value; }
        }

        public string PersonalizeMsg
        {
            get { return msgcontent; }
            set { msgcontent = value; }
        }

        public string OrderPopUp
        {
            get { return OrderType; }
            set { OrderType = value; }
        }

        public AlertExpiry Alertexpiry
        {
            get { return alertexpiry; }
            set { alertexpiry = value; }
        }


        /// <summary>
        /// Used by XmlSerializer when loading; leaves status false, expiry at DateTime.MinValue and
        /// the other fields at their defaults until the serializer fills them.
        /// </summary>
        public Alert()
        {
            setDate = DateTime.Now;
        }

        /// <summary>
        /// Builds an active alert; Expiry is derived from exp relative to the current day, and the
        /// other arguments are stored as given.
        /// </summary>
        public Alert(int tok, AlertType aType, AlertCriteria aCriteria, double val, AlertExpiry exp, string msg)
        {
            token = tok;
            type = aType;
            criteria = aCriteria;
            value = val;
            alertexpiry = exp;
            setDate = DateTime.Now;
            status = true;
            msgcontent = msg;
            switch (exp)
            {
                case AlertExpiry.EndOfDay:
                    // EndOfDay expires at midnight starting tomorrow, e.g. an alert set on the
                    // 10th expires at the 11th 00:00.
                    expiry = DateTime.Today.AddDays(1);
                    break;
                case AlertExpiry.EndOfWeek:
                    DateTime today = DateTime.Today;
                    // Days to the coming Friday plus one, so expiry is the Saturday 00:00 after
                    // that Friday: Wednesday gives (5-3+7)%7+1 = 3, Friday gives 1, and Saturday
                    // gives 7, the following Saturday.
                    int daysUntilFriday = ((int) DayOfWeek.Friday - (int) today.DayOfWeek + 7)%7 + 1;
                    expiry = today.AddDays(daysUntilFriday);
                    break;
                case AlertExpiry.EndOfMonth:
                    // First day of next month; Month%12+1 maps December (12) to 1, and only then
                    // is the year raised, so 15 December gives 1 January of the next year.
                    expiry = new DateTime(DateTime.Now.Month == 12 ? DateTime.Now.Year + 1 : DateTime.Now.Year,
                                          DateTime.Now.Month%12 + 1, 1);
                    break;
                case AlertExpiry.Never:
                    // Never is 99 years ahead, so the manager's expiry check does not disable the
                    // alert in practice.
                    expiry = DateTime.Now.AddYears(99);
                    break;
                // Any other AlertExpiry leaves expiry at DateTime.MinValue, which the manager's
                // load step treats as already expired.
                default:
                    break;
            }
        }


        /// <summary>
        /// Same as the constructor above, and also stores orderType, which is exposed as
        /// OrderPopUp.
        /// </summary>
        public Alert(int tok, AlertType aType, AlertCriteria aCriteria, double val, AlertExpiry exp, string msg,
                     string orderType)
        {
            token = tok;
            type = aType;
            criteria = aCriteria;
            value = val;
            alertexpiry = exp;
            setDate = DateTime.Now;
            status = true;
            msgcontent = msg;
            this.OrderType = orderType;

            switch (exp)
            {
                case AlertExpiry.EndOfDay:
                    expiry = DateTime.Today.AddDays(1);
                    break;
                case AlertExpiry.EndOfWeek:
                    DateTime today = DateTime.Today;
                    int daysUntilFriday = ((int) DayOfWeek.Friday - (int) today.DayOfWeek + 7)%7 + 1;
                    expiry = today.AddDays(daysUntilFriday);
                    break;
                case AlertExpiry.EndOfMonth:
                    expiry = new DateTime(DateTime.Now.Month == 12 ? DateTime.Now.Year + 1 : DateTime.Now.Year,
                                          DateTime.Now.Month%12 + 1, 1);
                    break;
                case AlertExpiry.Never:
                    expiry = DateTime.Now.AddYears(99);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns true on every poll while the condition holds, not just on the first crossing.
        /// Any exception, such as Double.Parse on an empty or non-numeric quote, is logged and
        /// reported as not triggered.
        /// </summary>
        public bool CheckOccurance()
        {
            try
            {
                // Tokens of at most three digits, e.g. 26 or 999, count as indices. For them
                // target price and change percent come from Index, while bid, ask and volume still
                // come from Symbol.
                if (token.ToString().Length <= 3)
                    _isIndices = true;
                double newValue;
                switch (type)
                {
                    case AlertType.BidPrice:
                        // Bid, ask and target price go through ChkCriteria, which applies the
                        // chosen comparison.
                        newValue = Double.Parse(Symbol.Value(Token, "SYMBOL_BID"));
                        return ChkCriteria(newValue);
                    case AlertType.AskPrice:
                        newValue = Double.Parse(Symbol.Value(Token, "SYMBOL_ASK"));
                        return ChkCriteria(newValue);
                    case AlertType.TargetPrice:
                        newValue = Double.Parse(!_isIndices ? Symbol.Value(Token, "SYMBOL_TPRICE") : Index.Value(Token, "INDEX_CURRENTVALUE"));
                        return ChkCriteria(newValue);
                    case AlertType.TargetVolumn:
                        // Volume ignores Criteria and fires only when strictly above Value: 50000
                        // against a threshold of 50000 does not fire.
                        newValue = Double.Parse(Symbol.Value(Token, "SYMBOL_TOTVOL"));
                        if (newValue > value)
                        {
                            // Once shown today, later hits still return true but keep the first
                            // recorded value and time.
                            if (HasDisplayedToday == false)
                            {
                                lastTriggeredValue = newValue;
                                lastTriggeredDate = DateTime.Now;
                            }
                            return true;
                        }
                        return false;
                    case AlertType.PriceGainPc:
                        // Gain percent also ignores Criteria; a change of 3.2 against a Value of 3
                        // fires.
                        newValue = Double.Parse(!_isIndices ? Symbol.Value(Token, "SYMBOL_CHANGEPC") : Index.Value(Token, "INDEX_CHANGE_PERCENT"));
                        if (newValue > value)
                        {
                            if (HasDisplayedToday == false)
                            {
                                lastTriggeredValue = newValue;
                                lastTriggeredDate = DateTime.Now;
                            }
                            return true;
                        }
                        return false;
                    case AlertType.PriceLossPc:
                        newValue = Double.Parse(!_isIndices ? Symbol.Value(Token, "SYMBOL_CHANGEPC") : Index.Value(Token, "INDEX_CHANGE_PERCENT"));
                        // Only a fall counts, and its magnitude is compared. A change of -2.5
                        // against a value of 2 triggers; a rise of 2.5 does not.
                        if (newValue < 0.0)
                        {
                            newValue = -newValue;
                        }
                        else
                        {
                            return false;
                        }
                        if (newValue > value)
                        {
                            if (HasDisplayedToday == false)
                            {
                                lastTriggeredValue = newValue;
                                lastTriggeredDate = DateTime.Now;
                            }
                            return true;
                        }
                        return false;
                    default:
                        return false;
                }
            }
            catch (Exception e)
            {
                AppLogs.Logs.Write(e);
                return false;
            }
        }

        /// <summary>
        /// Applies Criteria to a reading against Value and records the first hit of the day, the
        /// same way CheckOccurance does; an unknown criteria returns false.
        /// </summary>
        private bool ChkCriteria(double newdValue)
        {
            try
            {
                // A reading of exactly 0 never fires, so a LessThan 100 alert stays quiet on a 0
                // quote.
                if (newdValue == 0)
                    return false;

                switch (Criteria)
                {
                    case AlertCriteria.LessThan:
                        if (newdValue < Value)
                        {
                            if (HasDisplayedToday == false)
                            {
                                lastTriggeredValue = newdValue;
                                lastTriggeredDate = DateTime.Now;
                            }
                            return true;
                        }
                        return false;
                    case AlertCriteria.LessThanOrEqual:
                        if (newdValue <= Value)
                        {
                            if (HasDisplayedToday == false)
                            {
                                lastTriggeredValue = newdValue;
                                lastTriggeredDate = DateTime.Now;
                            }
                            return true;
                        }
                        return false;
                    case AlertCriteria.Equal:
                        // Exact double comparison with no tolerance, so the parsed quote must be
                        // the very same double as Value.
                        if (newdValue == Value)
                        {
                            if (HasDisplayedToday == false)
                            {
                                lastTriggeredValue = newdValue;
                                lastTriggeredDate = DateTime.Now;
                            }
                            return true;
                        }
                        return false;
                    case AlertCriteria.GreaterThanOrEqual:
                        if (newdValue >= Value)
                        {
                            if (HasDisplayedToday == false)
                            {
                                lastTriggeredValue = newdValue;
                                lastTriggeredDate = DateTime.Now;
                            }
                            return true;
                        }
                        return false;
                    case AlertCriteria.GreaterThan:
                        if (newdValue > Value)
                        {
                            if (HasDisplayedToday == false)
                            {
                                lastTriggeredValue = newdValue;
                                lastTriggeredDate = DateTime.Now;
                            }
                            return true;
                        }
                        return false;

                    default:
                        return false;
                }
            }
            catch (Exception e)
            {
                AppLogs.Logs.Write(e);
                return false;
            }
        }
    }

    /// <summary>
    /// Threshold on the combined price of several tokens; the manager keys these alerts by name and
    /// persists them through AlertItems.
    /// </summary>
    public class OptionsAlert
    {
        public List<int> Tokens { get; set; }
        public double AlertValue { get; set; }
        /// <summary>
        /// Set when the manager reports a trigger; the manager's timer skips alerts with this true.
        /// </summary>
        public bool HasTriggeredToday { get; set; }
        public DateTime AlertSetTime { get; set; }
        public DateTime AlertTrigeredTime { get; set; }
        public string Status { get; set; }

        /// <summary>
        /// Total from the last check that exceeded the threshold; on load, a value above 0 marks
        /// the alert as already triggered.
        /// </summary>
        public double TriggeredValue { get; set; }

        /// <summary>
        /// Uses its arguments rather than the Tokens and AlertValue properties, though the manager
        /// passes those properties in.
        /// </summary>
        public bool CheckOptionsPremiumOccurance(List<int> tokens, double alertValue)
        {
            double price = 0;
            foreach (int token in tokens)
            {
                Double newValue;
                // A quote that fails to parse adds 0. With tokens priced 12.5 and 7.5 the total is
                // 20, which fires against 18 and sets TriggeredValue to 20. An empty list totals
                // 0.
                double.TryParse(Symbol.Value(token, "SYMBOL_TPRICE"), out newValue);
                price += newValue;
            }

            // TriggeredValue changes only on a hit, so a miss keeps the previous total.
            if (price > alertValue)
                TriggeredValue = price;
            return price > alertValue;
        }
    }
}
