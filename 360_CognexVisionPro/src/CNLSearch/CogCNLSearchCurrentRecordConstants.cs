using System;

namespace Cognex.VisionPro.CNLSearch
{
    /// <summary>
	/// Enumeration of data that can be provided in the Tool's CurrentRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchCurrentRecordConstants"]/CONTENT' />
    /// </remarks> 
    [Flags]
    public enum CogCNLSearchCurrentRecordConstants
    {
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchCurrentRecordConstants"]/constant[@name="cogCNLSearchCurrentRecordNone"]/CONTENT' />
        /// </remarks> 
        None                =     0,

        /// <summary>
        /// Include the entire train image in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchCurrentRecordConstants"]/constant[@name="cogCNLSearchCurrentRecordTrainImage"]/CONTENT' />
        /// </remarks> 
        TrainImage          =     1,

        /// <summary>
        /// Include the (interactive) train region in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchCurrentRecordConstants"]/constant[@name="cogCNLSearchCurrentRecordTrainRegion"]/CONTENT' />
        /// </remarks> 
        TrainRegion         =     2,

        /// <summary>
        /// Include the (interactive) pattern origin in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchCurrentRecordConstants"]/constant[@name="cogCNLSearchCurrentRecordPatternOrigin"]/CONTENT' />
        /// </remarks> 
        PatternOrigin       =     4,

        /// <summary>
        /// Include a graphic representing the train image mask in the CurrentRecord.  Only 
        /// available if the Linear Search algorithm is enabled for training.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchCurrentRecordConstants"]/constant[@name="cogCNLSearchCurrentRecordTrainImageMask"]/CONTENT' />
        /// </remarks> 
        TrainImageMask      =     8,

        /// <summary>
        /// Include a graphic representing the trained edges on the train image.  Only available if 
		/// the pattern has been trained for the NonLinear CNLPAS algorithm.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchCurrentRecordConstants"]/constant[@name="cogCNLSearchCurrentRecordTrainedEdges"]/CONTENT' />
        /// </remarks> 
        TrainedEdges        =    16,
        
        /// <summary>
        /// Include the trained pattern image in the CurrentRecord.  Only available if the pattern
        /// is trained.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchCurrentRecordConstants"]/constant[@name="cogCNLSearchCurrentRecordTrainedPatternImage"]/CONTENT' />
        /// </remarks>
        TrainedPatternImage     =  0x0100,


        /// <summary>
        /// Include the non interactive train region on the trained pattern image of the current record.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchCurrentRecordConstants"]/constant[@name="cogCNLSearchCurrentRecordTrainedPatternRegion"]/CONTENT' />
        /// </remarks>
        TrainedPatternRegion    =  0x0200,


        /// <summary>
        ///	Include a non interactive pattern origin on the trained pattern image of the current record.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchCurrentRecordConstants"]/constant[@name="cogCNLSearchCurrentRecordTrainedPatternOrigin"]/CONTENT' />
        /// </remarks>
        TrainedPatternOrigin    = 0x00000400,

        
        /// <summary>
        /// Include a graphic representing the mask used to train the pattern.  This mask may
        /// include adjustments required to apply the region to the train image.  Only available if
        /// pattern has been trained for the Linear Search algorithm.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchCurrentRecordConstants"]/constant[@name="cogCNLSearchCurrentRecordTrainedPatternImageMask"]/CONTENT' />
        /// </remarks>   
        TrainedPatternImageMask =  0x0800,

        /// <summary>
        /// Include a graphic representing the trained edges on the trained pattern image.  Only available if the
        /// pattern has been trained for the NonLinear CNLPAS algorithm.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchCurrentRecordConstants"]/constant[@name="cogCNLSearchCurrentRecordTrainedPatternEdges"]/CONTENT' />
        /// </remarks>
        TrainedPatternEdges     =  0x1000,


        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchCurrentRecordConstants"]/constant[@name="cogCNLSearchCurrentRecordInputImage"]/CONTENT' />
        /// </remarks>   
        /// <summary>
        /// Include the input image in the CurrentRecord.
        /// </summary>
        InputImage          = 0x00010000,


        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchCurrentRecordConstants"]/constant[@name="cogCNLSearchCurrentRecordSearchRegion"]/CONTENT' />
        /// </remarks>   
        /// <summary>
        /// Include the search region in the CurrentRecord.  The search region is not included
        /// in the CurrentRecord if SearchPointEnabled is true and the run-time
        /// algorithm is set to Linear Search.
        /// </summary>
        SearchRegion        = 0x00020000,


        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchCurrentRecordConstants"]/constant[@name="cogCNLSearchCurrentRecordSearchPoint"]/CONTENT' />
        /// </remarks>   
        /// <summary>
        /// Include the search point in the CurrentRecord.  The search point is only included in the
        /// CurrentRecord if SearchPointEnabled is true and the run-time
        /// algorithm is set to Linear Search.
        /// </summary>
        SearchPoint         = 0x00040000,
        
        /// <remarks>
        /// <include file='CognexCNLSearch.merged.xml' path='//enum[@name="CogCNLSearchCurrentRecordConstants"]/constant[@name="cogCNLSearchCurrentRecordAll"]/CONTENT' />
        /// </remarks> 
        All                 =   ~0
    }
}
