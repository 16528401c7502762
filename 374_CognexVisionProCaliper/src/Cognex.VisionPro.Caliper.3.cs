namespace Cognex.VisionPro.Caliper
{
    /// <summary>
    /// Enumeration of data that can be provided in the Tool's CurrentRecord.
    /// </summary>
    /// <remarks>
    /// <para>Specify the subset of diagnostic edge detection information that is
    /// output during execution. The subset is used to turn on and off the output of 
    /// the individual sub-parts of the CogFindLineCurrentRecord which is returned
    /// from the CogFindLineTool.<see cref="CogFindLineTool.CurrentRecord">CogFindLineTool.(CurrentRecordEnable and CurrentRecord)</see>
    /// </para>
    /// <para>
    /// All results, values, regions, and shapes are generally returned in
    /// coordinate space of the input image in the CogFindLine applied to the input
    /// image.</para>
    /// <para>
    /// Interactive graphics are those records that can be changed via
    /// the built-in editing capabilities of the cog display control.
    /// </para>
    /// </remarks>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindLineCurrentRecordConstants\"]/CONTENT' />")]
    [System.Flags]
    public enum CogFindLineCurrentRecordConstants
    {
        /// <summary>No current record fields should be generated.</summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindLineCurrentRecordConstants\"]/constant[@name=\"cogFindLineCurrentRecordNone\"]/CONTENT' />")]
        None = 0,
        /// <summary>Include the input image in the CurrentRecord.</summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the input image in the CurrentRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindLineCurrentRecordConstants\"]/constant[@name=\"cogFindLineCurrentRecordInputImage\"]/CONTENT' />")]
        InputImage = 0x00001,
        /// <summary>Include the ExpectedLineSegment in the CurrentRecord.</summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindLineCurrentRecordConstants\"]/constant[@name=\"cogFindLineCurrentRecordExpectedLineSegment\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the ExpectedLineSegment in the CurrentRecord.")]
        ExpectedLineSegment = 0x00002,
        /// <summary>Include all of caliper regions, non-interactive, in the CurrentRecord.</summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindLineCurrentRecordConstants\"]/constant[@name=\"cogFindLineCurrentRecordCaliperRegions\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include all of caliper regions, non-interactive, in the CurrentRecord.")]
        CaliperRegions = 0x00004,
        /// <summary>
        /// Include a point marker that can be used to adjust the
        /// size of the caliper regions in the Current Record.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindLineCurrentRecordConstants\"]/constant[@name=\"cogFindLineCurrentRecordInteractiveCaliperSize\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a point marker that can be used to adjust the size of the caliper regions in the Current Record.")]
        InteractiveCaliperSize = 0x0008,
        /// <summary>Include all data in the CurrentRecord.</summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindLineCurrentRecordConstants\"]/constant[@name=\"cogFindLineCurrentRecordAll\"]/CONTENT' />")]
        All = -1, // all bits on
        /// <summary>
        /// Include a line segment that can be used to adjust the
        /// search direction of the caliper regions in the CurrentRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindLineCurrentRecordConstants\"]/constant[@name=\"cogFindLineCurrentRecordInteractiveCaliperSearchDirection\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a line segment that can be used to adjust the search direction of the caliper regions in the CurrentRecord.")]
        InteractiveCaliperSearchDirection = 0x0010

    }
    /// <summary>Constants used to specify desired result graphics.</summary>
    /// <remarks>
    /// <para>Specify the subset of result graphics information that is
    /// output during execution.  The subset is used to turn on and off the output of 
    /// the individual sub-parts of the result graphics.  
    /// </para>
    /// <para>
    /// All results, values, regions, and shapes are generally returned in
    /// coordinate space of the input image in the CogFindLine applied to the input
    /// image.
    /// </para>
    /// </remarks>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constants used to specify desired result graphics.")]
    [System.Flags]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleResultGraphicConstants\"]/CONTENT' />")]
    public enum CogFindCircleResultGraphicConstants
    {
        /// <summary>Draw no result graphics.</summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Draw no result graphics.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleResultGraphicConstants\"]/constant[@name=\"cogFindCircleResultGraphicNone\"]/CONTENT' />")]
        None = 0,
        /// <summary>Turn on tip text for result graphics.</summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Turn on tip text for result graphics.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleResultGraphicConstants\"]/constant[@name=\"cogFindCircleResultGraphicTipText\"]/CONTENT' />")]
        TipText = 0x0001,
        /// <summary>
        /// Draw a cross at the data point found by the caliper.  This will
        /// be the center point of the edge pair when the caliper is configured
        /// for edge pair mode.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Draw a cross at the data point found by the caliper.  This will be the center point of the edge pair when the caliper is configured for edge pair mode.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleResultGraphicConstants\"]/constant[@name=\"cogFindCircleResultGraphicDataPoint\"]/CONTENT' />")]
        DataPoint = 0x0002,
        /// <summary>
        /// Draw a line segment at the edge found by the caliper.  The length
        /// of the edge is determined by the caliper projection width.  Two
        /// edges are drawn when in edge pair mode.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleResultGraphicConstants\"]/constant[@name=\"cogFindCircleResultGraphicCaliperEdge\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Draw a line segment at the edge found by the caliper.  The length of the edge is determined by the caliper projection width.  Two edges are drawn when in edge pair mode.")]
        CaliperEdge = 0x0004,
        /// <summary>Draw the caliper region.</summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleResultGraphicConstants\"]/constant[@name=\"cogFindCircleResultGraphicCaliperRegion\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Draw the caliper region.")]
        CaliperRegion = 0x0008,
        
        /// <summary>Draw all result graphics.</summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Draw all result graphics.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleResultGraphicConstants\"]/constant[@name=\"cogFindCircleResultGraphicAll\"]/CONTENT' />")]
        All = -1
    }
    #region FindCircle Last Run Record

    /// <summary>
    /// Enumeration of non-diagnostic data that can be provided in the Tool's
    /// LastRunRecord.
    /// </summary>
    /// <remarks><include file='CognexCaliper.merged.xml' path='//enum[@name="CogFindCircleLastRunRecordConstants"]/CONTENT' /></remarks>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleLastRunRecordConstants\"]/CONTENT' />")]
    [System.Flags]
    public enum CogFindCircleLastRunRecordConstants
    {
        /// <summary>
        /// No non-diagnostic data is provided in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleLastRunRecordConstants\"]/constant[@name=\"cogFindCircleLastRunRecordNone\"]/CONTENT' />")]
        None = 0,
        /// <summary>
        /// Include the best fit Circle in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the best fit Circle in the LastRunRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleLastRunRecordConstants\"]/constant[@name=\"cogFindCircleLastRunRecordBestFitCircle\"]/CONTENT' />")]
        BestFitCircle = 1,
        /// <summary>
        /// Include the best fit CircularArc in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the best fit CircularArc in the LastRunRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleLastRunRecordConstants\"]/constant[@name=\"cogFindCircleLastRunRecordBestFitCircularArc\"]/CONTENT' />")]
        BestFitCircularArc = 2,
        /// <summary>
        /// Include a point marker for each point used in the fitting of the
        /// shape in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a point marker for each point used in the fitting of the shape in the LastRunRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleLastRunRecordConstants\"]/constant[@name=\"cogFindCircleLastRunRecordResultsUsedPoints\"]/CONTENT' />")]
        ResultsUsedPoints = 0x00000010,
        /// <summary>
        /// Include a point marker for each point ignored in the fitting of the
        /// shape in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a point marker for each point ignored in the fitting of the shape in the LastRunRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleLastRunRecordConstants\"]/constant[@name=\"cogFindCircleLastRunRecordResultsIgnoredPoints\"]/CONTENT' />")]
        ResultsIgnoredPoints = 0x00000020,
        /// <summary>
        /// Include the caliper edge of each result in the
        /// LastRunRecordDiagnostic.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the caliper edge of each result in the LastRunRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleLastRunRecordConstants\"]/constant[@name=\"cogFindCircleLastRunRecordResultsCaliperEdges\"]/CONTENT' />")]
        ResultsCaliperEdges = 0x00000040,
        /// <summary>
        /// Include the caliper region of each result in the
        /// LastRunRecordDiagnostic.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the caliper region of each result in the LastRunRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleLastRunRecordConstants\"]/constant[@name=\"cogFindCircleLastRunRecordResultsCaliperRegions\"]/CONTENT' />")]
        ResultsCaliperRegions = 0x00000080,
        /// <summary>
        /// Generate records containing the projection graph of each caliper.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Generate records containing the projection graph of each caliper.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleLastRunRecordConstants\"]/constant[@name=\"cogFindCircleLastRunRecordProjectionGraph\"]/CONTENT' />")]
        ProjectionGraph = 0x00000100,
        /// <summary>
        /// Generate records containing the filtered projection graph of each
        /// caliper.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Generate records containing the filtered projection graph of each caliper.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleLastRunRecordConstants\"]/constant[@name=\"cogFindCircleLastRunRecordFilteredProjectionGraph\"]/CONTENT' />")]
        FilteredProjectionGraph = 0x00000200,
        /// <summary>
        /// Generate a record containing the found edges in the caliper region
        /// data record.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleLastRunRecordConstants\"]/constant[@name=\"cogFindCircleLastRunRecordFoundEdges\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Generate a record containing the found edges in the caliper region data record.")]
        FoundEdges = 0x00000400,
        /// <summary>
        /// Include all data in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleLastRunRecordConstants\"]/constant[@name=\"cogFindCircleLastRunRecordAll\"]/CONTENT' />")]
        All = -1,
    }

    /// <summary>
    /// Enumeration of non-diagnostic data that can be provided in the Tool's
    /// LastRunRecord.
    /// </summary>
    /// <remarks><include file='CognexCaliper.merged.xml' path='//enum[@name="CogFindEllipseLastRunRecordConstants"]/CONTENT' /></remarks>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [System.Flags]
    public enum CogFindEllipseLastRunRecordConstants
    {
        /// <summary>
        /// No non-diagnostic data is provided in the LastRunRecord.
        /// </summary>
        None = 0,
        /// <summary>
        /// Include the best fit Ellipse in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the best fit Ellipse in the LastRunRecord.")]
        BestFitEllipse = 1,
        /// <summary>
        /// Include the best fit EllipticalArc in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the best fit EllipticalArc in the LastRunRecord.")]
        BestFitEllipticalArc = 2,
        /// <summary>
        /// Include a point marker for each point used in the fitting of the
        /// shape in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a point marker for each point used in the fitting of the shape in the LastRunRecord.")]
        ResultsUsedPoints = 0x00000010,
        /// <summary>
        /// Include a point marker for each point ignored in the fitting of the
        /// shape in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a point marker for each point ignored in the fitting of the shape in the LastRunRecord.")]
        ResultsIgnoredPoints = 0x00000020,
        /// <summary>
        /// Include the caliper edge of each result in the
        /// LastRunRecordDiagnostic.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the caliper edge of each result in the LastRunRecord.")]
        ResultsCaliperEdges = 0x00000040,
        /// <summary>
        /// Include the caliper region of each result in the
        /// LastRunRecordDiagnostic.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the caliper region of each result in the LastRunRecord.")]
        ResultsCaliperRegions = 0x00000080,
        /// <summary>
        /// Generate records containing the projection graph of each caliper.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Generate records containing the projection graph of each caliper.")]
        ProjectionGraph = 0x00000100,
        /// <summary>
        /// Generate records containing the filtered projection graph of each
        /// caliper.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Generate records containing the filtered projection graph of each caliper.")]
        FilteredProjectionGraph = 0x00000200,
        /// <summary>
        /// Generate a record containing the found edges in the caliper region
        /// data record.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Generate a record containing the found edges in the caliper region data record.")]
        FoundEdges = 0x00000400,
        /// <summary>
        /// Include all data in the LastRunRecord.
        /// </summary>
        All = -1,
    }

    /// <summary>
    /// Enumeration of diagnostic data that can be provided in the Tool's
    /// LastRunRecord.
    /// </summary>
    /// <remarks><include file='CognexCaliper.merged.xml' path='//enum[@name="CogFindCircleLastRunRecordDiagConstants"]/CONTENT' /></remarks>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleLastRunRecordDiagConstants\"]/CONTENT' />")]
    [System.Flags]
    public enum CogFindCircleLastRunRecordDiagConstants
    {
        /// <summary>
        /// No diagnostic data is provided in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogFindCircleLastRunRecordDiagNone\"]/CONTENT' />")]
        None = 0,
        /// <summary>
        /// Include a reference to the tool's input image in
        /// the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogFindCircleLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
        InputImageByReference = 1,
        /// <summary>
        /// Include a deep copy of the tool's input image in the
        /// LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogFindCircleLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
        InputImageDeepCopy = 4,
        /// <summary>
        /// Include a clone of the expected CircularArc in the
        /// LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a clone of the expected CircularArc in the LastRunRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogFindCircleLastRunRecordDiagExpectedCircularArc\"]/CONTENT' />")]
        ExpectedCircularArc = 0x00000010,
        /// <summary>
        /// Include an image in each caliper region record which contains the
        /// transformed pixels from inside the caliper region.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include an image in each caliper region record which contains the transformed pixels from within its caliper region.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogFindCircleLastRunRecordDiagTransformedRegionPixels\"]/CONTENT' />")]
        TransformedRegionPixels = 0x00000020,
        /// <summary>
        /// Include all diagnostic data in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogFindCircleLastRunRecordDiagAll\"]/CONTENT' />")]
        All = -1,
    }

    /// <summary>
    /// Enumeration of diagnostic data that can be provided in the Tool's
    /// LastRunRecord.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [System.Flags]
    public enum CogFindEllipseLastRunRecordDiagConstants
    {
        /// <summary>
        /// No diagnostic data is provided in the LastRunRecord.
        /// </summary>
        None = 0,
        /// <summary>
        /// Include a reference to the tool's input image in
        /// the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
        InputImageByReference = 1,
        /// <summary>
        /// Include a deep copy of the tool's input image in the
        /// LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.")]
        InputImageDeepCopy = 4,
        /// <summary>
        /// Include a clone of the expected EllipticalArc in the
        /// LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a clone of the expected EllipticalArc in the LastRunRecord.")]
        ExpectedEllipticalArc = 16,
        /// <summary>
        /// Include an image in each caliper region record which contains the
        /// transformed pixels from inside the caliper region.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include an image in each caliper region record which contains the transformed pixels from within its caliper region.")]
        TransformedRegionPixels = 32,
        /// <summary>
        /// Include all diagnostic data in the LastRunRecord.
        /// </summary>
        All = -1,
    }
    #endregion
}
