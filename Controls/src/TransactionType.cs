namespace Controls {
    
    
    /// <summary>
    /// The Transaction Type enumeration.
    /// </summary>
    public enum TransactionType {
        /// <summary>
        /// Buy
        /// </summary>
        BUY = 1,
        
        /// <summary>
        /// Sell
        /// </summary>
        SELL = -1,
    }
}
