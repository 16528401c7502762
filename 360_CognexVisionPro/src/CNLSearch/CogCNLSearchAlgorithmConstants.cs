namespace Cognex.VisionPro.CNLSearch
{
    /// <summary>
    /// Enumeration of CNLSearch algorithms.
    /// </summary>
    /// <remarks>
    /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchAlgorithmConstants"]/CONTENT' />
    /// </remarks> 
    public enum CogCNLSearchAlgorithmConstants
    {
        /// <summary>
        /// A linear search mode which uses an aggressive search strategy.  The aggressiveness of this
        /// algorithm maximizes speed.  However, because of this, it may tend to discard some unpromising
        /// locations prematurely.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchAlgorithmConstants"]/constant[@name="cogCNLSearchAlgorithmLinearSearch"]/CONTENT' />
        /// </remarks> 
        LinearSearch = 1,

        /// <summary>
        /// A linear search mode which uses a conservative search strategy for identifying likely matches
        /// within an image.  This strategy is somewhat time consuming, but it greatly
        /// reduces the risk of missing an actual instance of the pattern in an image.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchAlgorithmConstants"]/constant[@name="cogCNLSearchAlgorithmLinearCNLPAS"]/CONTENT' />
        /// </remarks> 
        LinearCNLPAS = 2,

        /// <summary>
        /// A nonlinear search mode which handles nonlinear changes in brightness of the image when searching
        /// for a pattern.  This is an edge based algorithm which locates a pattern by finding the best
        /// match of the pattern's edge and non-edge pixels.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchAlgorithmConstants"]/constant[@name="cogCNLSearchAlgorithmNonLinearCNLPAS"]/CONTENT' />
        /// </remarks> 
        NonLinearCNLPAS = 4
        }
    }
