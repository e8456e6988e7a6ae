namespace Controls {
    
    
    /// <summary>
    /// The FandO enumeration.
    /// </summary>
    public enum FandO {
        
        /// <summary>
        /// FUT
        /// </summary>
        FUT = 0,
        
        /// <summary>
        /// OPT
        /// </summary>
        OPT = 1,
        
        /// <summary>
        /// COM
        /// </summary>
        COM = 2,
        
        /// <summary>
        /// CUR
        /// </summary>
        CUR = 3,
        
        /// <summary>
        /// EQT
        /// </summary>
        EQT = 4,
    }
}
