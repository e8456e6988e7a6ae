namespace Controls {
    
    
    /// <summary>
    /// The Exchange enumeration.
    /// </summary>
    public enum Exchange {
        
        /// <summary>
        /// NSE
        /// </summary>
        NSE = 0,
        
        /// <summary>
        /// BSE
        /// </summary>
        BSE = 1,
        
        /// <summary>
        /// MCX
        /// </summary>
        MCX = 2,
        
        /// <summary>
        /// NCX
        /// </summary>
        NCX = 3,
    }
}
