namespace Cognex.VisionPro.OC
{
    /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVCurrentRecordConstants"]/CONTENT' />
    ///<summary>Enumeration of data that can be provided in the Tool's CurrentRecord.</summary>
    ///<remarks> CogOCVTool's CurrentRecord contains all of the data used when driving the tool at the start of the Run method. </remarks>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVCurrentRecordConstants\"]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
    [System.FlagsAttribute]
    public enum CogOCVCurrentRecordConstants
    {
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVCurrentRecordConstants"]/constant[@name="cogOCVCurrentRecordNone"]/CONTENT' />
        ///<summary>Do not include any records in the CurrentRecord.</summary>
        ///<remarks> The value of this constant is 0. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Do not include any records in the CurrentRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVCurrentRecordConstants\"]/constant[@name=\"cogOCVCurrentRecordNone\"]/CONTENT' />")]
        None = 0,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVCurrentRecordConstants"]/constant[@name="cogOCVCurrentRecordInputImage"]/CONTENT' />
        ///<summary>Include the input image in the CurrentRecord.</summary>
        ///<remarks> The value of this constant is 1. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the input image in the CurrentRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVCurrentRecordConstants\"]/constant[@name=\"cogOCVCurrentRecordInputImage\"]/CONTENT' />")]
        InputImage = 1,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVCurrentRecordConstants"]/constant[@name="cogOCVCurrentRecordPatternPositionCoordinateAxes"]/CONTENT' />
        ///<summary>Include a coordinate axes at the origin of the pattern in the interactive composite shape used for setting up the run-time pattern position in the input image.</summary>
        ///<remarks> The value of this constant is 2. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVCurrentRecordConstants\"]/constant[@name=\"cogOCVCurrentRecordPatternPositionCoordinateAxes\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a coordinate axes at the origin of the pattern in the interactive composite shape used for setting up the run-time pattern position in the input image.")]
        PatternPositionCoordinateAxes = 2,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVCurrentRecordConstants"]/constant[@name="cogOCVCurrentRecordPatternPositionCharacterOrigins"]/CONTENT' />
        ///<summary>Include a point marker at the position of each character in the interactive composite shape used for setting up the run-time pattern position in the input image.</summary>
        ///<remarks> The value of this constant is 4. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a point marker at the position of each character in the interactive composite shape used for setting up the run-time pattern position in the input image.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVCurrentRecordConstants\"]/constant[@name=\"cogOCVCurrentRecordPatternPositionCharacterOrigins\"]/CONTENT' />")]
        PatternPositionCharacterOrigins = 4,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVCurrentRecordConstants"]/constant[@name="cogOCVCurrentRecordPatternPositionCharacterCoordinateAxes"]/CONTENT' />
        ///<summary>Include a coordinate axes at the position of each character in the interactive composite shape used for setting up the run-time pattern position in the input image.</summary>
        ///<remarks> The value of this constant is 8. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a coordinate axes at the position of each character in the interactive composite shape used for setting up the run-time pattern position in the input image.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVCurrentRecordConstants\"]/constant[@name=\"cogOCVCurrentRecordPatternPositionCharacterCoordinateAxes\"]/CONTENT' />")]
        PatternPositionCharacterCoordinateAxes = 8,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVCurrentRecordConstants"]/constant[@name="cogOCVCurrentRecordPatternPositionCharacterRegions"]/CONTENT' />
        ///<summary>Include an affine rectangle for the region of each character in the interactive composite shape used for setting up the run-time pattern position in the input image.</summary>
        ///<remarks> The value of this constant is 16. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVCurrentRecordConstants\"]/constant[@name=\"cogOCVCurrentRecordPatternPositionCharacterRegions\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include an affine rectangle for the region of each character in the interactive composite shape used for setting up the run-time pattern position in the input image.")]
        PatternPositionCharacterRegions = 16,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVCurrentRecordConstants"]/constant[@name="cogOCVCurrentRecordPatternPositionCharacterLabels"]/CONTENT' />
        ///<summary>Include a label, with the font model name and instance, for each character in the interactive composite shape used for up setting the run-time pattern position in the input image.</summary>
        ///<remarks> The value of this constant is 32. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVCurrentRecordConstants\"]/constant[@name=\"cogOCVCurrentRecordPatternPositionCharacterLabels\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a label, with the font model name and instance, for each character in the interactive composite shape used for up setting the run-time pattern position in the input image.")]
        PatternPositionCharacterLabels = 32,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVCurrentRecordConstants"]/constant[@name="cogOCVCurrentRecordPatternReferenceImage"]/CONTENT' />
        ///<summary>Include the pattern reference image in the CurrentRecord.</summary>
        ///<remarks> The value of this constant is 4096. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the pattern reference image in the CurrentRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVCurrentRecordConstants\"]/constant[@name=\"cogOCVCurrentRecordPatternReferenceImage\"]/CONTENT' />")]
        PatternReferenceImage = 4096,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVCurrentRecordConstants"]/constant[@name="cogOCVCurrentRecordPatternOriginUniform"]/CONTENT' />
        ///<summary>Include an interactive coordinate axes for the pattern origin on the pattern reference image.  All of the character positions will move in uniform with this pattern origin graphic as it is moved.</summary>
        ///<remarks> The value of this constant is 8192. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVCurrentRecordConstants\"]/constant[@name=\"cogOCVCurrentRecordPatternOriginUniform\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include an interactive coordinate axes for the pattern origin on the pattern reference image.  All of the character positions will move in uniform with this pattern origin graphic as it is moved.")]
        PatternOriginUniform = 8192,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVCurrentRecordConstants"]/constant[@name="cogOCVCurrentRecordPatternOriginFree"]/CONTENT' />
        ///<summary>Include an interactive coordinate axes for the pattern origin on the pattern reference image.  All of the character positions will remain in the same location relative the reference image as this pattern origin graphic is moved.</summary>
        ///<remarks> The value of this constant is 16384. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include an interactive coordinate axes for the pattern origin on the pattern reference image.  All of the character positions will remain in the same location relative the reference image as this pattern origin graphic is moved.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVCurrentRecordConstants\"]/constant[@name=\"cogOCVCurrentRecordPatternOriginFree\"]/CONTENT' />")]
        PatternOriginFree = 16384,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVCurrentRecordConstants"]/constant[@name="cogOCVCurrentRecordCharacterPositionsCoordinateAxes"]/CONTENT' />
        ///<summary>Include a coordinate axes graphic for each character position in the pattern reference image.</summary>
        ///<remarks> The value of this constant is 32768. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a coordinate axes graphic for each character position in the pattern reference image.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVCurrentRecordConstants\"]/constant[@name=\"cogOCVCurrentRecordCharacterPositionsCoordinateAxes\"]/CONTENT' />")]
        CharacterPositionsCoordinateAxes = 32768,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVCurrentRecordConstants"]/constant[@name="cogOCVCurrentRecordCharacterPositionsOrigin"]/CONTENT' />
        ///<summary>Include a point marker graphic for each character position in the pattern reference image.</summary>
        ///<remarks> The value of this constant is 65536. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a point marker graphic for each character position in the pattern reference image.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVCurrentRecordConstants\"]/constant[@name=\"cogOCVCurrentRecordCharacterPositionsOrigin\"]/CONTENT' />")]
        CharacterPositionsOrigin = 65536,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVCurrentRecordConstants"]/constant[@name="cogOCVCurrentRecordCharacterPositionsRegion"]/CONTENT' />
        ///<summary>Include an affine rectangle graphic for the region of each character position in the pattern reference image.</summary>
        ///<remarks> The value of this constant is 262144. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVCurrentRecordConstants\"]/constant[@name=\"cogOCVCurrentRecordCharacterPositionsRegion\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include an affine rectangle graphic for the region of each character position in the pattern reference image.")]
        CharacterPositionsRegion = 262144,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVCurrentRecordConstants"]/constant[@name="cogOCVCurrentRecordCharacterPositionsLabel"]/CONTENT' />
        ///<summary>Include a label graphic, with the font model name and instance, for each character position in the pattern reference image.</summary>
        ///<remarks> The value of this constant is 131072. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a label graphic, with the font model name and instance, for each character position in the pattern reference image.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVCurrentRecordConstants\"]/constant[@name=\"cogOCVCurrentRecordCharacterPositionsLabel\"]/CONTENT' />")]
        CharacterPositionsLabel = 131072,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVCurrentRecordConstants"]/constant[@name="cogOCVCurrentRecordAll"]/CONTENT' />
        ///<summary>Include all possible records in the CurrentRecord.</summary>
        ///<remarks> The value of this constant is -1. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include all possible records in the CurrentRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVCurrentRecordConstants\"]/constant[@name=\"cogOCVCurrentRecordAll\"]/CONTENT' />")]
        All = -1,
    }
    
    /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVLastRunRecordConstants"]/CONTENT' />
    ///<summary>Enumeration of Non-Diagnostic data that can be provided in the Tool's LastRunRecord.</summary>
    ///<remarks> CogOCVTool's LastRunRecord contains the data associated with the last run of the tool.  These constants specify the non-diagnostic data that may be included in this record. </remarks>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVLastRunRecordConstants\"]/CONTENT' />")]
    [System.FlagsAttribute]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of Non-Diagnostic data that can be provided in the Tool's LastRunRecord.")]
    public enum CogOCVLastRunRecordConstants
    {
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVLastRunRecordConstants"]/constant[@name="cogOCVLastRunRecordNone"]/CONTENT' />
        ///<summary>Do not include any of the non-diagnostic data in the LastRunRecord.</summary>
        ///<remarks> The value of this constant is 0. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVLastRunRecordConstants\"]/constant[@name=\"cogOCVLastRunRecordNone\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Do not include any of the non-diagnostic data in the LastRunRecord.")]
        None = 0,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVLastRunRecordConstants"]/constant[@name="cogOCVLastRunRecordPatternPosition"]/CONTENT' />
        ///<summary>Include a coordinate axes for the found pattern position in the last run input image.</summary>
        ///<remarks> The value of this constant is 1. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a coordinate axes for the found pattern position in the last run input image.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVLastRunRecordConstants\"]/constant[@name=\"cogOCVLastRunRecordPatternPosition\"]/CONTENT' />")]
        PatternPosition = 1,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVLastRunRecordConstants"]/constant[@name="cogOCVLastRunRecordResultsOrigin"]/CONTENT' />
        ///<summary>Include a point marker graphic at the position of each character result in the last run input image.</summary>
        ///<remarks> The value of this constant is 2. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVLastRunRecordConstants\"]/constant[@name=\"cogOCVLastRunRecordResultsOrigin\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a point marker graphic at the position of each character result in the last run input image.")]
        ResultsOrigin = 2,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVLastRunRecordConstants"]/constant[@name="cogOCVLastRunRecordResultsMatchRegion"]/CONTENT' />
        ///<summary>Include an affine rectangle graphic for the region of each character position result in the last run input image.</summary>
        ///<remarks> The value of this constant is 4. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVLastRunRecordConstants\"]/constant[@name=\"cogOCVLastRunRecordResultsMatchRegion\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include an affine rectangle graphic for the region of each character position result in the last run input image.")]
        ResultsMatchRegion = 4,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVLastRunRecordConstants"]/constant[@name="cogOCVLastRunRecordResultsCoordinateAxes"]/CONTENT' />
        ///<summary>Include a coordinate axes graphic at the position of each character result in the last run input image.</summary>
        ///<remarks> The value of this constant is 8. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVLastRunRecordConstants\"]/constant[@name=\"cogOCVLastRunRecordResultsCoordinateAxes\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a coordinate axes graphic at the position of each character result in the last run input image.")]
        ResultsCoordinateAxes = 8,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVLastRunRecordConstants"]/constant[@name="cogOCVLastRunRecordResultsLabel"]/CONTENT' />
        ///<summary>Include a label graphic, with the font model name and instance, for each character position in the last run input image.</summary>
        ///<remarks> The value of this constant is 16. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a label graphic, with the font model name and instance, for each character position in the last run input image.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVLastRunRecordConstants\"]/constant[@name=\"cogOCVLastRunRecordResultsLabel\"]/CONTENT' />")]
        ResultsLabel = 16,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVLastRunRecordConstants"]/constant[@name="cogOCVLastRunRecordAll"]/CONTENT' />
        ///<summary>Include all of the non-diagnostic data in the LastRunRecord.</summary>
        ///<remarks> The value of this constant is -1. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVLastRunRecordConstants\"]/constant[@name=\"cogOCVLastRunRecordAll\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include all of the non-diagnostic data in the LastRunRecord.")]
        All = -1,
    }
    
    /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVLastRunRecordDiagConstants"]/CONTENT' />
    ///<summary>Enumeration of Diagnostic data that can be provided in the Tool's LastRunRecord.</summary>
    ///<remarks> CogOCVTool's Diagnostic LastRunRecord contains the data associated with the last run of the tool.  These constants specify the additional diagnostic data that may be included in this record. </remarks>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of Diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [System.FlagsAttribute]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVLastRunRecordDiagConstants\"]/CONTENT' />")]
    public enum CogOCVLastRunRecordDiagConstants
    {
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVLastRunRecordDiagConstants"]/constant[@name="cogOCVLastRunRecordDiagNone"]/CONTENT' />
        ///<summary>Do not include any of the diagnostic data in the LastRunRecord.</summary>
        ///<remarks> The value of this constant is 0. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Do not include any of the diagnostic data in the LastRunRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVLastRunRecordDiagConstants\"]/constant[@name=\"cogOCVLastRunRecordDiagNone\"]/CONTENT' />")]
        None = 0,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVLastRunRecordDiagConstants"]/constant[@name="cogOCVLastRunRecordDiagInputImageByReference"]/CONTENT' />
        ///<summary>Include a reference to the input image in the LastRunRecord.</summary>
        ///<remarks> The value of this constant is 1. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVLastRunRecordDiagConstants\"]/constant[@name=\"cogOCVLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
        InputImageByReference = 1,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVLastRunRecordDiagConstants"]/constant[@name="cogOCVLastRunRecordDiagInputImageDeepCopy"]/CONTENT' />
        ///<summary>Include a deep copy of the input image in the LastRunRecord.</summary>
        ///<remarks> The value of this constant is 4. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVLastRunRecordDiagConstants\"]/constant[@name=\"cogOCVLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
        InputImageDeepCopy = 4,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVLastRunRecordDiagConstants"]/constant[@name="cogOCVLastRunRecordDiagAll"]/CONTENT' />
        ///<summary>Include all of the diagnostic data in the LastRunRecord.</summary>
        ///<remarks> The value of this constant is -1. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVLastRunRecordDiagConstants\"]/constant[@name=\"cogOCVLastRunRecordDiagAll\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include all of the diagnostic data in the LastRunRecord.")]
        All = -1,
    }
    
    /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVPatternStatusConstants"]/CONTENT' />
    ///<summary>The overall status of an OCV inspection.</summary>
    ///<remarks> This value is returned by the Status property. </remarks>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVPatternStatusConstants\"]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The overall status of an OCV inspection.")]
    public enum CogOCVPatternStatusConstants
    {
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVPatternStatusConstants"]/constant[@name="cogOCVPatternStatusVerified"]/CONTENT' />
        ///<summary>All of the character positions in the pattern passed verification.</summary>
        ///<remarks> The value of this constant is 0. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("All of the character positions in the pattern passed verification.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVPatternStatusConstants\"]/constant[@name=\"cogOCVPatternStatusVerified\"]/CONTENT' />")]
        Verified = 0,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVPatternStatusConstants"]/constant[@name="cogOCVPatternStatusFailed"]/CONTENT' />
        ///<summary>One or more of the character positions in the pattern failed verification due to confusion or no model was found that scored above the accept threshold.</summary>
        ///<remarks> The value of this constant is 1. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("One or more of the character positions in the pattern failed verification due to confusion or no model was found that scored above the accept threshold.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVPatternStatusConstants\"]/constant[@name=\"cogOCVPatternStatusFailed\"]/CONTENT' />")]
        Failed = 1,
    }
    
    /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVResultGraphicConstants"]/CONTENT' />
    ///<summary>Constants used to specify desired result graphics.</summary>
    ///<remarks> Used by the ResultGraphics property. </remarks>
    [System.FlagsAttribute]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVResultGraphicConstants\"]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constants used to specify desired result graphics.")]
    public enum CogOCVResultGraphicConstants
    {
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVResultGraphicConstants"]/constant[@name="cogOCVResultGraphicNone"]/CONTENT' />
        ///<summary>Draw no result graphics.</summary>
        ///<remarks> The value of this constant is 0. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Draw no result graphics.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVResultGraphicConstants\"]/constant[@name=\"cogOCVResultGraphicNone\"]/CONTENT' />")]
        None = 0,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVResultGraphicConstants"]/constant[@name="cogOCVResultGraphicTipText"]/CONTENT' />
        ///<summary>Turn on tip text for result graphics.</summary>
        ///<remarks> The value of this constant is 1. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Turn on tip text for result graphics.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVResultGraphicConstants\"]/constant[@name=\"cogOCVResultGraphicTipText\"]/CONTENT' />")]
        TipText = 1,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVResultGraphicConstants"]/constant[@name="cogOCVResultGraphicOrigin"]/CONTENT' />
        ///<summary>Draw a cross at the font model origin of this result.</summary>
        ///<remarks> The value of this constant is 2. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Draw a cross at the font model origin of this result.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVResultGraphicConstants\"]/constant[@name=\"cogOCVResultGraphicOrigin\"]/CONTENT' />")]
        Origin = 2,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVResultGraphicConstants"]/constant[@name="cogOCVResultGraphicCoordinateAxes"]/CONTENT' />
        ///<summary>Draw a coordinate axes at the font model origin of this result.</summary>
        ///<remarks> The value of this constant is 4. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Draw a coordinate axes at the font model origin of this result.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVResultGraphicConstants\"]/constant[@name=\"cogOCVResultGraphicCoordinateAxes\"]/CONTENT' />")]
        CoordinateAxes = 4,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVResultGraphicConstants"]/constant[@name="cogOCVResultGraphicMatchRegion"]/CONTENT' />
        ///<summary>Draw the match region for this result.  This is a mapped version of the font model's image border indicating where the font model was found in the run-time image.</summary>
        ///<remarks> The value of this constant is 8. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Draw the match region for this result.  This is a mapped version of the font model's image border indicating where the font model was found in the run-time image.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVResultGraphicConstants\"]/constant[@name=\"cogOCVResultGraphicMatchRegion\"]/CONTENT' />")]
        MatchRegion = 8,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVResultGraphicConstants"]/constant[@name="cogOCVResultGraphicLabel"]/CONTENT' />
        ///<summary>Draw a graphic label indicating the name and instance of the font model found.</summary>
        ///<remarks> The value of this constant is 16. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Draw a graphic label indicating the name and instance of the font model found.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVResultGraphicConstants\"]/constant[@name=\"cogOCVResultGraphicLabel\"]/CONTENT' />")]
        Label = 16,
        /// <include file='CognexOC.merged.xml' path='//enum[@name="CogOCVResultGraphicConstants"]/constant[@name="cogOCVResultGraphicAll"]/CONTENT' />
        ///<summary>Draw all result graphics.</summary>
        ///<remarks> The value of this constant is -1. </remarks>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexOC.merged.xml' path='//enum[@name=\"CogOCVResultGraphicConstants\"]/constant[@name=\"cogOCVResultGraphicAll\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Draw all result graphics.")]
        All = -1,
    }
}
