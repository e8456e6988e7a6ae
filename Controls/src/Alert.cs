/*
 * Holds a threshold on the gain or loss of one holding, identified by portfolio name and token,
 * and tests it against the shared PortfolioManagement.ConsHoldings list. CheckOccurance finds the
 * matching holding, turns its gain or loss into a one-signed figure for the alert type, and passes
 * it to chkCriteria. chkCriteria compares that figure with Value and, on a hit, records the figure
 * and the current time. The class is serializable, but lastTriggeredValue is excluded from
 * serialization.
 */
namespace Controls
{
    using System;

    [Serializable]
    public class Alert {
        private int token;
        private string portfolioname;
        private AlertType type;
        private AlertCriteria criteria;
        private double value;
        private bool hasDisplayed;

        /// <summary>
        /// Marked NonSerialized, so after deserialization this field is 0 until the alert triggers
        /// again. lastTriggeredDate, by contrast, is serialized.
        /// </summary>
        [NonSerialized]
        public double lastTriggeredValue;
        private DateTime setDate;
        private DateTime lastTriggeredDate;

        public int Token {
            get {
                return token;
            }
            set {
                token = value;
            }
        }
        public string PortfolioName {
            get {
                return portfolioname;
            }
            set {
                portfolioname = value;
            }
        }
        public AlertType Type {
            get {
                return type;
            }
            set {
                type = value;
            }
        }
        public AlertCriteria Criteria {
            get {
                return criteria;
            }
            set {
                criteria = value;
            }
        }
        public double Value {
            get {
                return value;
            }
            set {
                this.value = value;
            }
        }
        public bool HasDisplayed {
            get {
                return hasDisplayed;
            }
            set {
                hasDisplayed = value;
            }
        }

        public double LastTriggeredValue {
            get {
                return lastTriggeredValue;
            }
            set {
                lastTriggeredValue = value;
            }
        }
        public DateTime SetDate {
            get {
                return setDate;
            }
            set {
                setDate = value;
            }
        }
        public DateTime LastTriggeredDate {
            get {
                return lastTriggeredDate;
            }
            set {
                lastTriggeredDate = value;
            }
        }

        /// <summary>
        /// Only SetDate is filled in here. The other fields keep their defaults until the
        /// properties are set.
        /// </summary>
        public Alert() {
            setDate = DateTime.Now;
        }
        /// <summary>
        /// SetDate is stamped with the local time of construction, not supplied by the caller.
        /// </summary>
        public Alert(int tok, string pname, AlertType aType, AlertCriteria aCriteria, double val) {
            token = tok;
            portfolioname = pname;
            type = aType;
            criteria = aCriteria;
            value = val;
            setDate = DateTime.Now;
        }

        /// <summary>
        /// The pname and tok arguments choose the holding to look up. The alert's own portfolioname
        /// and token fields are not consulted here.
        /// </summary>
        public bool CheckOccurance(string pname, int tok) {
            int index;
            bool pfolioFound = false;
            // check holdings
            for (index = 0; index < PortfolioManagement.ConsHoldings.Count; index++) {
                if (PortfolioManagement.ConsHoldings[index].Portfolio.Name == pname && PortfolioManagement.ConsHoldings[index].Token == tok) {
                    pfolioFound = true;
                    break;
                }
            }
            if (!pfolioFound) {
                return false;
            }
            // Each case keeps only the sign the type cares about and uses 0 otherwise. For
            // example, a GAINVAL alert on a GainLoss of -50 yields 0, which chkCriteria rejects.
            double dValue = 0;
            try {
                switch (type) {
                    case AlertType.GAINVAL:
                        dValue = double.Parse((PortfolioManagement.ConsHoldings[index].GainLoss > 0 ? PortfolioManagement.ConsHoldings[index].GainLoss.ToString() : "0"));
                        return chkCriteria(dValue);
                    case AlertType.GAINPERVAL:
                        dValue = double.Parse((PortfolioManagement.ConsHoldings[index].GainLossPC > 0 ? PortfolioManagement.ConsHoldings[index].GainLossPC.ToString() : "0"));
                        return chkCriteria(dValue);
                    case AlertType.LOSSVAL:
                        dValue = double.Parse((PortfolioManagement.ConsHoldings[index].GainLoss < 0 ? PortfolioManagement.ConsHoldings[index].GainLoss.ToString() : "0"));
                        return chkCriteria(dValue);
                    case AlertType.LOSSPERVAL:
                        dValue = double.Parse((PortfolioManagement.ConsHoldings[index].GainLossPC < 0 ? PortfolioManagement.ConsHoldings[index].GainLossPC.ToString() : "0"));
                        return chkCriteria(dValue);
                    default:
                        return false;
                }
            }
            catch (Exception ex) {
                // Any exception, including a parse failure, is logged and reported as not
                // triggered.
                AppLogs.Logs.Write(ex);
                return false;
            }
        }
        private bool chkCriteria(double newdValue) {
            try {
                // Zero means the holding has no gain or loss of the requested sign, so it never
                // triggers, whatever Value is.
                if (newdValue == 0) {
                    return false;
                }
                switch (Criteria) {
                    case AlertCriteria.GREATERTHAN:
                        // The direction of the test comes from the enum name's prefix, so new
                        // AlertType members must begin with GAIN or LOSS to be handled.
                        if (type.ToString().StartsWith("GAIN")) {
                            // The comparison is strict. With Value 100, a gain of exactly 100 does
                            // not trigger, but 100.5 does.
                            if (newdValue > this.Value) {
                                // alert triggered
                                lastTriggeredValue = newdValue;
                                lastTriggeredDate = DateTime.Now;
                                return true;
                            } else {
                                return false;
                            }
                        } else if (type.ToString().StartsWith("LOSS")) {
                            // Loss thresholds are stored as positive numbers and negated here.
                            // With Value 10 and a LOSSPERVAL figure of -12, the check -12 < -10
                            // triggers; a figure of -8 does not.
                            double minDev = (this.Value * -1);
                            if (newdValue < minDev) {
                                // alert triggered
                                lastTriggeredValue = newdValue;
                                lastTriggeredDate = DateTime.Now;
                                return true;
                            } else {
                                return false;
                            }
                        } else {
                            return false;
                        }

                    // Only GREATERTHAN is handled; any other criteria never triggers.
                    default:
                        return false;
                }
            } catch (Exception ex) {
                // Failures are logged and treated as not triggered, leaving lastTriggeredValue and
                // lastTriggeredDate unchanged.
                AppLogs.Logs.Write(ex);
                return false;
            }
        }
    }
}
