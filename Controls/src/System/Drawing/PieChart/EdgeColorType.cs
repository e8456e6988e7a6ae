namespace System.Drawing.PieChart {
    
    
    /// <summary>
    /// Chooses how a pie slice's edge is coloured relative to its surface. The values run from no
    /// edge, through a system colour and shades based on the surface, up to contrast levels of
    /// increasing strength. Code that tests these values by number relies on the explicit values 0
    /// to 9.
    /// </summary>
    public enum EdgeColorType {
        
        /// <summary>
        /// The slice will have no visiable edge.
        /// </summary>
        NoEdge = 0,
        
        /// <summary>
        /// The edge will be colored to match the system's window frame color.
        /// </summary>
        SystemColor = 1,
        
        /// <summary>
        /// The edge will be colored to match the slice's surface.
        /// </summary>
        SurfaceColor = 2,
        
        /// <summary>
        /// The edge will be colored darker than the surface of the slice.
        /// </summary>
        DarkerThanSurface = 3,
        
        /// <summary>
        /// The edge will be colored much darker than the surface of the slice.
        /// </summary>
        DarkerDarkerThanSurface = 4,
        
        /// <summary>
        /// The edge will be colored lighter than the surface of the slice.
        /// </summary>
        LighterThanSurface = 5,
        
        /// <summary>
        /// The edge will be colored much lighter than the surface of the slice.
        /// </summary>
        LighterLighterThanSurface = 6,
        
        /// <summary>
        /// The edge will be colored to provide contrast against the surface of the slice.
        /// </summary>
        Contrast = 7,
        
        /// <summary>
        /// The edge will be colored to provide enhanced contrast against the surface of the slice.
        /// </summary>
        EnhancedContrast = 8,
        
        /// <summary>
        /// The edge will be colored to provide for fully full contrast against the surface of the slice.
        /// </summary>
        FullContrast = 9,
    }
}
