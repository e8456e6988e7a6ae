namespace System.Drawing.PieChart {
    
    
    /// <summary>
    /// Chooses how a shadow is drawn under the pie. The numeric values 0 to 2 are fixed explicitly,
    /// so stored or compared values stay stable.
    /// </summary>
    public enum ShadowStyle {
        
        /// <summary>
        /// No Shadow
        /// </summary>
        NoShadow = 0,
        
        /// <summary>
        /// UniformShadow gives the visual appearance of a shadow that is consistant across the entire circumferance of the pie.
        /// </summary>
        UniformShadow = 1,
        
        /// <summary>
        /// GradualShadow give each slice a shadow that will get more promenint along the arch from the start to finish of the slice.
        /// </summary>
        GradualShadow = 2,
    }
}
