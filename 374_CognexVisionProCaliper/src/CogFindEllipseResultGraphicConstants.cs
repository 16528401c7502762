/*
 * Selects which result graphics a find-ellipse result draws, as bit flags that can be OR-ed
 * together, with None and All as the empty and full masks.
 */
using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Caliper
{
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
        "Constants used to specify desired result graphics.")]
    [Flags]
    public enum CogFindEllipseResultGraphicConstants
    {
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
        "Draw no result graphics.")]
        None = 0,
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
        "Turn on tip text for result graphics.")]
        TipText = 0x00000001,
        /// <summary>
        /// For example, DataPoint | CaliperEdge is 0x2 | 0x4 = 0x6, which draws both the cross and
        /// the edge segment.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
        "Draw a cross at the data point found by the caliper.  This will be the center point of the edge pair when the caliper is configured for edge pair mode.")]
        DataPoint = 0x00000002,
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
        "Draw a line segment at the edge found by the caliper.  The length of the edge is determined by the caliper projection width.  Two edges are drawn when in edge pair mode.")]
        CaliperEdge = 0x00000004,
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
        "Draw the caliper region.")]
        CaliperRegion = 0x00000008,
        /// <summary>
        /// ~0 sets every bit, so All is -1 and also includes TipText and any bit not named here.
        /// Check a single graphic with (value &amp; X) != 0 rather than by comparing to All.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
        "Draw all result graphics.")]
        All = ~0,
    }
}
