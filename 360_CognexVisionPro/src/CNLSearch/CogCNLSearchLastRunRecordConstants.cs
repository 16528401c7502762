using System;

namespace Cognex.VisionPro.CNLSearch
{
    /// <summary>
    /// Enumeration of Non-Diagnostic data that can be provided in the Tool's LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordConstants"]/CONTENT' />
    /// </remarks>    
    [Flags]
    public enum CogCNLSearchLastRunRecordConstants : int
    {
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordConstants"]/constant[@name="cogCNLSearchLastRunRecordNone"]/CONTENT' />
        /// </remarks> 
        None                    =     0,

        /// <summary>
        /// Include the origin of each result in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordConstants"]/constant[@name="cogCNLSearchLastRunRecordResultsOrigin"]/CONTENT' />
        /// </remarks> 
        ResultsOrigin           =     1,

        /// <summary>
        /// Include the bounding box of each result in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordConstants"]/constant[@name="cogCNLSearchLastRunRecordResultsBoundingBox"]/CONTENT' />
        /// </remarks> 
        ResultsBoundingBox      =     2,

        /// <summary>
        /// Include the match region of each result in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordConstants"]/constant[@name="cogCNLSearchLastRunRecordResultsMatchRegion"]/CONTENT' />
        /// </remarks> 
        ResultsMatchRegion      =     4,

        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordConstants"]/constant[@name="cogCNLSearchLastRunRecordAll"]/CONTENT' />
        /// </remarks> 
        All                     =   ~0
    }

    /// <summary>
    /// Enumeration of Diagnostic data that can be provided in the Tool's LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordDiagConstants"]/CONTENT' />
    /// </remarks>   
    [Flags]
    public enum CogCNLSearchLastRunRecordDiagConstants : int
    {
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordDiagConstants"]/constant[@name="cogCNLSearchLastRunRecordDiagNone"]/CONTENT' />
        /// </remarks> 
        None                    =       0,

        /// <summary>
        /// Include a reference to the input image in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordDiagConstants"]/constant[@name="cogCNLSearchLastRunRecordDiagInputImageByReference"]/CONTENT' />
        /// </remarks> 
        InputImageByReference   =       1,

        /// <summary>
        /// Include a deep copy of the input image in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordDiagConstants"]/constant[@name="cogCNLSearchLastRunRecordDiagInputImageDeepCopy"]/CONTENT' />
        /// </remarks> 
        InputImageDeepCopy      =       4,
       
        /// <summary>
        /// Include the search region in the LastRunRecord.  The search region is not included
        /// in the LastRunRecord if SearchPointEnabled is true and the run-time
        /// algorithm is set to Linear Search.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordDiagConstants"]/constant[@name="cogCNLSearchLastRunRecordDiagSearchRegion"]/CONTENT' />
        /// </remarks> 
        SearchRegion            =      16,
        
        /// <summary>
        /// Include the search point in the LastRunRecord.  The search point is only included in the
        /// LastRunRecord if SearchPointEnabled is true and the run-time
        /// algorithm is set to Linear Search.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordDiagConstants"]/constant[@name="cogCNLSearchLastRunRecordDiagSearchPoint"]/CONTENT' />
        /// </remarks> 
        SearchPoint             =      32,

        /// <summary>
        /// Include a deep copy of the entire train image in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordDiagConstants"]/constant[@name="cogCNLSearchLastRunRecordDiagTrainImageDeepCopy"]/CONTENT' />
        /// </remarks> 
        TrainImageDeepCopy      =     256,

        /// <summary>
        /// Include a clone of the train region in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordDiagConstants"]/constant[@name="cogCNLSearchLastRunRecordDiagTrainRegion"]/CONTENT' />
        /// </remarks> 
        TrainRegion             =     512,

        /// <summary>
        /// Include a pattern origin in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordDiagConstants"]/constant[@name="cogCNLSearchLastRunRecordDiagPatternOrigin"]/CONTENT' />
        /// </remarks> 
        PatternOrigin           =    1024,

        /// <summary>
        /// Include a graphic representing the train image mask in the LastRunRecord.  Only available if
        /// running with the Linear Search algorithm.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordDiagConstants"]/constant[@name="cogCNLSearchLastRunRecordDiagTrainImageMask"]/CONTENT' />
        /// </remarks> 
        TrainImageMask          =    2048,

        /// <summary>
        /// Include a graphic representing the trained edges in the LastRunRecord.  Only available if
        /// running with the NonLinear CNLPAS algorithm.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordDiagConstants"]/constant[@name="cogCNLSearchLastRunRecordDiagTrainedEdges"]/CONTENT' />
        /// </remarks> 
        TrainedEdges            =    4096,

        /// <summary>
        /// Include the trained pattern image in the LastRunRecord.  Only available if the pattern
        /// is trained.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordDiagConstants"]/constant[@name="cogCNLSearchLastRunRecordDiagTrainedPatternImage"]/CONTENT' />
        /// </remarks> 
        TrainedPatternImage     =    8192,

        /// <summary>
        /// Include the non interactive train region on the trained pattern image of the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordDiagConstants"]/constant[@name="cogCNLSearchLastRunRecordDiagTrainedPatternRegion"]/CONTENT' />
        /// </remarks>   
        TrainedPatternRegion    =   16384,

        /// <summary>
        /// Include a non interactive pattern origin on the trained pattern image of the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordDiagConstants"]/constant[@name="cogCNLSearchLastRunRecordDiagTrainedPatternOrigin"]/CONTENT' />
        /// </remarks>   
        TrainedPatternOrigin    =   32768,
        
        /// <summary>
        /// Include a graphic representing the mask used to train the pattern.  This mask may
        /// include adjustments required to apply the region to the training image, based on the
        /// train region mode.  Only available if
        /// running with the Linear Search algorithm.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordDiagConstants"]/constant[@name="cogCNLSearchLastRunRecordDiagTrainedPatternImageMask"]/CONTENT' />
        /// </remarks>   
        TrainedPatternImageMask =   65536,

        /// <summary>
        /// Include a graphic representing the trained edges on the trained pattern image.  Only available if
        /// running with the NonLinear CNLPAS algorithm.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordDiagConstants"]/constant[@name="cogCNLSearchLastRunRecordDiagTrainedPatternEdges"]/CONTENT' />
        /// </remarks> 
        TrainedPatternEdges     =  131072,

        /// <summary>
        /// Include an image constructed by applying a search region, which must be an affine rectangle, to the run-time
		/// input image.  Only available if the region mode is affine transform.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordDiagConstants"]/constant[@name="cogCNLSearchLastRunRecordDiagTransformedRegionImage"]/CONTENT' />
        /// </remarks> 
        TransformedRegionImage             =  1048576,

        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchLastRunRecordDiagConstants"]/constant[@name="cogCNLSearchLastRunRecordDiagAll"]/CONTENT' />
        /// </remarks> 
        All                     =    ~0
    }
}
