namespace Core
{
    /// <summary>
    /// Charges on a trade amount for the order calculator: the exchange's and the broker's, each a
    /// percentage of the amount. No rate is supplied by the program, so both stay 0 until set.
    /// </summary>
    public static class Commission
    {
        public static double MarketRate { get; set; }

        public static double BrokerRate { get; set; }

        public static double MarketCommission(double amount)
        {
            return amount * MarketRate / 100;
        }

        public static double BrokerCommission(double amount)
        {
            return amount * BrokerRate / 100;
        }
    }
}
