/*
 * Holds the settings of one named portfolio: deposits, withdrawals, commission rate, and default
 * and visibility flags. It is serializable so it can be saved inside the portfolio files.
 */
using System;

namespace Controls
{
    [Serializable]
    public class Portfolio
    {
        private double totDeposite, totWithdraw, commRate;
        private bool isDefault;
        private string name;
        private bool isVisible;

        /// <summary>
        /// New portfolios start visible; the other fields keep their defaults.
        /// </summary>
        public Portfolio()
        {
            isVisible = true;
        }

        public double TotalDeposit { get { return totDeposite; } set { totDeposite = value; } }
        public double TotalWithdraw { get { return totWithdraw; } set { totWithdraw = value; } }
        public double CommissionRate { get { return commRate; } set { commRate = value; } }
        public string Name { get { return name; } set { name = value; } }
        public bool IsDefault { get { return isDefault; } set { isDefault = value; } }
        public bool IsVisible { get { return isVisible; } set { isVisible = value; } }
        /// <summary>
        /// Deposits minus withdrawals, e.g. 1000 - 250 = 750.
        /// </summary>
        public double NetAmount { get { return TotalDeposit - totWithdraw; } }
    }

}
