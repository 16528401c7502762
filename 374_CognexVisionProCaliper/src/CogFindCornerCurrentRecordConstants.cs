using System;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolGroup;

namespace Cognex.VisionPro.Caliper
{
    /// <summary>
    /// Enumeration of data that can be provided in the Tool's CurrentRecord.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
        "Enumeration of data that can be provided in the Tool's CurrentRecord."
        )]
    [Flags]
    public enum CogFindCornerCurrentRecordConstants 
    {
        /// <summary>
        /// No CurrentRecord data.
        /// </summary>
        None = 0,

        /// <summary>
        /// Include the input image in the CurrentRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
            "Include the input image in the CurrentRecord."
            )]
        InputImage = (1 << 0),

        /// <summary>
        /// Include the expected line segments in the CurrentRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
            "Include the expected line segments in the CurrentRecord."
            )]
        ExpectedLineSegments = (1 << 1),

        /// <summary>
        /// Include all of caliper regions, non-interactive, in the CurrentRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
            "Include all of caliper regions, non-interactive, in the CurrentRecord."
            )]
        CaliperRegions = (1 << 2),

        /// <summary>
        /// Include a point marker that can be used to adjust the size of the caliper regions in the Current Record.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
            "Include a point marker that can be used to adjust the size of the caliper regions in the Current Record."
            )]
        InteractiveCaliperSize = (1 << 3),

        /// <summary>
        /// Include a line segment that can be used to adjust the search direction of the caliper regions in the CurrentRecord.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
            "Include a line segment that can be used to adjust the search direction of the caliper regions in the CurrentRecord."
            )]
        InteractiveCaliperSearchDirection = (1 << 4),        

        /// <summary>
        /// Include all CurrentRecord data.
        /// </summary>
        All = ~0
    }
}
