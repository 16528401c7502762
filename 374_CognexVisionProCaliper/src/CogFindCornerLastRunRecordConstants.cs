using System;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolGroup;

namespace Cognex.VisionPro.Caliper
{
    /// <summary>
    /// Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
        "Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord."
        )]
    [Flags]
    public enum CogFindCornerLastRunRecordConstants
    {
        /// <summary>
        /// No non-diagnostic LastRunRecord data.
        /// </summary>
        None = 0,

        /// <summary>
        /// Include the best fit lines in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
            "Include the best fit lines in the LastRunRecord."
            )]
        BestFitLines = (1 << 0),

        /// <summary>
        /// Include the best fit line segments in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
            "Include the best fit line segments in the LastRunRecord."
            )]
        BestFitLineSegments = (1 << 1),

        /// <summary>
        /// Include a point marker for each point used in the fitting of the lines in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
            "Include a point marker for each point used in the fitting of the lines in the LastRunRecord."
            )]
        ResultsUsedPoints = (1 << 4),

        /// <summary>
        /// Include a point marker for each point ignored in the fitting of the lines in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
            "Include a point marker for each point ignored in the fitting of the lines in the LastRunRecord."
            )]
        ResultsIgnoredPoints = (1 << 5),

        /// <summary>
        /// Include the caliper edge of each result in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
            "Include the caliper edge of each result in the LastRunRecord."
            )]
        ResultsCaliperEdges = (1 << 6),

        /// <summary>
        /// Include the caliper region of each result in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
            "Include the caliper region of each result in the LastRunRecord."
            )]
        ResultsCaliperRegions = (1 << 7),
        
        /// <summary>
        /// Include records containing the projection graph of each caliper.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
            "Generate records containing the projection graph of each caliper."
            )]
        ProjectionGraph = (1 << 8),
        
        /// <summary>
        /// Include records containing the filtered projection graph of each caliper.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
            "Generate records containing the filtered projection graph of each caliper."
            )]
        FilteredProjectionGraph = (1 << 9),
        
        /// <summary>
        /// Include a record containing the found edges in the caliper region data record.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
            "Generate a record containing the found edges in the caliper region data record."
            )]
        FoundEdges = (1 << 10),

        /// <summary>
        /// Include a point marker for the found corner in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
            "Include a point marker for the found corner in the LastRunRecord."
            )]
        FoundCorner = (1 << 11),

        /// <summary>
        /// Include all non-diagnostic LastRunRecord data.
        /// </summary>
        All = ~0
    }

    /// <summary>
    /// Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.
    /// </summary>
    [Flags]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
        "Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord."
        )]
    public enum CogFindCornerLastRunRecordDiagConstants 
    {
        /// <summary>
        /// No diagnostic LastRunRecord data.
        /// </summary>
        None = 0,

        /// <summary>
        /// Include a reference to the input image in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
            "Include a reference to the input image in the LastRunRecord."
            )]
        InputImageByReference = (1 << 0),

        /// <summary>
        /// Include a deep copy of the input image in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
            "Include a deep copy of the input image in the LastRunRecord."
            )]
        InputImageDeepCopy = (1 << 2),

        /// <summary>
        /// Include a clone of the expected line segments in the LastRunRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
            "Include a clone of the expected line segments in the LastRunRecord."
            )]
        ExpectedLineSegments = (1 << 4),

        /// <summary>
        /// Include an image in each caliper region record which contains the transformed pixels from within its caliper region.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
            "Include an image in each caliper region record which contains the transformed pixels from within its caliper region."
            )]
        TransformedRegionPixels = (1 << 5),

        /// <summary>
        /// Include all diagnostic LastRunRecord data.
        /// </summary>
        All = ~0
    }
}
