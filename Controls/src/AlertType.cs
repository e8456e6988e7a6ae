namespace Controls {
    
    
    /// <summary>
    /// The Alert Type enumeration.
    /// </summary>
    public enum AlertType {
        
        /// <summary>
        /// GAINVAL
        /// </summary>
        GAINVAL = 0,
        
        /// <summary>
        /// GAINPERVAL
        /// </summary>
        GAINPERVAL = 1,
        
        /// <summary>
        /// LOSSVAL
        /// </summary>
        LOSSVAL = 2,
        
        /// <summary>
        /// LOSSPERVAL
        /// </summary>
        LOSSPERVAL = 3,
    }
}
