namespace Controls {
    
    
    /// <summary>
    /// The Alert Expiry enumeration.
    /// </summary>
    public enum AlertExpiry {
        
        /// <summary>
        /// End of day
        /// </summary>
        EndOfDay = 0,
        
        /// <summary>
        /// End of week
        /// </summary>
        EndOfWeek = 1,
        
        /// <summary>
        /// End of month
        /// </summary>
        EndOfMonth = 2,
    }
}
