using System;
using Cognex.VisionPro.Implementation.Internal;


namespace Cognex.VisionPro.PMAlign
{
    /// <summary>
    /// Enumeration of Diagnostic data that can be provided in the Tool's LastRunRecord.
    /// </summary>
    /// <seealso cref="T:Cognex.VisionPro.PMAlign.CogPMAlignLastRunRecordDiagConstants"/>
    [Flags]
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignLastRunRecordDiagConstants\"]/CONTENT' />")]
    public enum CogPMAlignLastRunRecordDiagConstants
    {
        /// <summary>No diagnostic data should be included in the LastRunRecord.
        /// </summary>
        /// <remarks>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagNone"]/CONTENT' />
        /// </remarks>
        None = 0x0,


        /// <summary>Include a reference to the input image in the LastRunRecord.
        /// </summary>
        /// <remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagInputImageByReference"]/CONTENT' />
        ///</para>
        ///</remarks>
        InputImageByReference = 0x1, // 1

        /// <summary>Include a deep copy of the input image in the LastRunRecord.
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagInputImageDeepCopy"]/CONTENT' />
        ///</para>
        ///</remarks>
        InputImageDeepCopy = 0x4, // 4

        /// <summary>Include the entire train image in the LastRunRecord.
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagTrainImageDeepCopy"]/CONTENT' />
        ///</para>
        ///</remarks>
        TrainImageDeepCopy = 0x10, // 16

        /// <summary>Include the train region in the LastRunRecord.
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagTrainRegion"]/CONTENT' />
        ///</para>
        ///</remarks>
        TrainRegion = 0x20,

        /// <summary>Include a pattern origin in the LastRunRecord.
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagPatternOrigin"]/CONTENT' />
        ///</para>
        ///</remarks>
        PatternOrigin = 0x40, // 64

        /// <summary>Include the coarse features of the pattern in the LastRunRecord.
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagPatternFeaturesCoarse"]/CONTENT' />
        ///</para>
        ///</remarks>
        PatternFeaturesCoarse = 0x80, // 128

        /// <summary>Include the fine features of the pattern in the LastRunRecord.
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagPatternFeaturesFine"]/CONTENT' />
        ///</para>
        ///</remarks>
        PatternFeaturesFine = 0x100, // 256

        /// <summary>Include a graphic representing the train image mask in the LastRunRecord.
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagTrainImageMask"]/CONTENT' />
        ///</para>
        ///</remarks>
        TrainImageMask = 0x200,


        /// <summary>Include a graphic representing the train shape models in the LastRunRecord.
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagTrainShapeModels"]/CONTENT' />
        ///</para>
        ///</remarks>
        TrainShapeModels = 0x400,

        /// <summary>Include the trained pattern image in the LastRunRecord. This is just the portion of the image that was within the train region. 
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagTrainedPatternImage"]/CONTENT' />
        ///</para>
        ///</remarks>
        TrainedPatternImage = 0x1000, // 4096

        /// <summary>Include the pattern region in the trained pattern image of the LastRunRecord.
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagTrainedPatternRegion"]/CONTENT' />
        ///</para>
        ///</remarks>
        TrainedPatternRegion = 0x2000, // 8192

        /// <summary>Include the pattern origin in the trained pattern image of the LastRunRecord.
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagTrainedPatternOrigin"]/CONTENT' />
        ///</para>
        ///</remarks>
        TrainedPatternOrigin = 0x4000, // 16384

        /// <summary>Include the coarse features of the pattern in the trained pattern image of the LastRunRecord.
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagTrainedPatternFeaturesCoarse"]/CONTENT' />
        ///</para>
        ///</remarks>
        TrainedPatternFeaturesCoarse = 0x8000, // 32768

        /// <summary>Include the fine features of the pattern in the trained pattern image of the LastRunRecord.
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagTrainedPatternFeaturesFine"]/CONTENT' />
        ///</para>
        ///</remarks>
        TrainedPatternFeaturesFine = 0x10000, // 65536

        /// <summary>Include a graphic representing the trained pattern image mask in the LastRunRecord.
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagTrainedPatternImageMask"]/CONTENT' />
        ///</para>
        ///</remarks>
        TrainedPatternImageMask = 0x20000, // 131072

        /// <summary>Include a graphic representing the trained pattern shape models in the LastRunRecord.
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagTrainedPatternShapeModels"]/CONTENT' />
        ///</para>
        ///</remarks>
        TrainedPatternShapeModels = 0x40000, // 262144

        /// <summary>Include the match features of each result in the LastRunRecord.
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagResultsMatchFeatures"]/CONTENT' />
        ///</para>
        ///</remarks>
        ResultsMatchFeatures = 0x100000, // 1048576

        /// <summary>Include the search region in the LastRunRecord.
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagSearchRegion"]/CONTENT' />
        ///</para>
        ///</remarks>
        SearchRegion = 0x200000, // 2097152

        /// <summary>Include a graphic representing the input image mask in the LastRunRecord.
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagSearchImageMask"]/CONTENT' />
        ///</para>
        ///</remarks>
        SearchImageMask = 0x400000, // 4194304

        /// <summary>Include a graphic representing the PatFlex deformation transform in the LastRunRecord.
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagFlexDeformationGrid"]/CONTENT' />
        ///</para>
        ///</remarks>
        FlexDeformationGrid = 0x800000, // 8388608

        /// <summary>Include an image 'unwarped' by the PatFlex deformation transform in the LastRunRecord.
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagFlexUnwarpedImages"]/CONTENT' />
        ///</para>
        ///</remarks>
        FlexUnwarpedImages = 0x1000000, // 16777216

        /// <summary>Include all of the diagnostic data in the LastRunRecord.
        /// </summary>
        /// <Remarks><para>
        ///<include file='CognexPatmaxAlign.merged.xml' 
        ///    path='//enum[@name="CogPMAlignLastRunRecordDiagConstants"]/constant[@name="cogPMAlignLastRunRecordDiagAll"]/CONTENT' />
        ///</para>
        ///</remarks>
        All = unchecked((int)0xffffffff),  //-1
    };
}
