namespace Cognex.VisionPro.CNLSearch
{
    /// <summary>
    /// Enumeration used to indicate whether a pattern instance was found against one or more edges
    /// of the search region.
    /// </summary>
    /// <remarks>
    /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchEdgeHitConstants"]/CONTENT' />
    /// </remarks>    
    public enum CogCNLSearchEdgeHitConstants
    {
        /// <summary>
        /// The pattern match was not found against any of the edges of the search region.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchEdgeHitConstants"]/constant[@name="cogCNLSearchEdgeHitNone"]/CONTENT' />
        /// </remarks> 
        None    = 0,

        /// <summary>
        /// The pattern match was found against an unknown edge of the search region.  The Linear Search
        /// algorithm can indicate that an edge was hit, but this algorithm can not indicate the
        /// specific edge.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchEdgeHitConstants"]/constant[@name="cogCNLSearchEdgeHitUnknown"]/CONTENT' />
        /// </remarks> 
        Unknown = 1,

        /// <summary>
        /// The pattern match was found against the left edge of the search region.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchEdgeHitConstants"]/constant[@name="cogCNLSearchEdgeHitLeft"]/CONTENT' />
        /// </remarks> 
        Left    = 2,

        /// <summary>
        /// The pattern match was found against the top edge of the search region.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchEdgeHitConstants"]/constant[@name="cogCNLSearchEdgeHitTop"]/CONTENT' />
        /// </remarks> 
        Top     = 4,

        /// <summary>
        /// The pattern match was found against the right edge of the search region.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchEdgeHitConstants"]/constant[@name="cogCNLSearchEdgeHitRight"]/CONTENT' />
        /// </remarks> 
        Right   = 8,

        /// <summary>
        /// The pattern match was found against the bottom edge of the search region.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchEdgeHitConstants"]/constant[@name="cogCNLSearchEdgeHitBottom"]/CONTENT' />
        /// </remarks> 
        Bottom  = 16
    }
}
