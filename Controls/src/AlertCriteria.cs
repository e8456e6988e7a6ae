namespace Controls {
    
    
    /// <summary>
    /// The Alert Criteria enumeration.
    /// </summary>
    public enum AlertCriteria {
        
        /// <summary>
        /// Greater Than
        /// </summary>
        GREATERTHAN = 0,
    }
}
