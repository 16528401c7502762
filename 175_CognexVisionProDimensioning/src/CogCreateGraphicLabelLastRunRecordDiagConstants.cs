/*
 * Diagnostic LastRunRecord flags for the graphic-label tool. They use the adjacent bits 0, 1 and
 * 2, unlike the spaced bits of the other diagnostic masks here.
 */
using System;
using Cognex.VisionPro.Implementation.Internal;

#pragma warning disable 1591

namespace Cognex.VisionPro.Dimensioning
{
    [Flags]
    [CogDocSummary("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
    public enum CogCreateGraphicLabelLastRunRecordDiagConstants
    {
        None = 0,
        [CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
        InputImageByReference = 1 << 0,
        /// <summary>
        /// Value 2 does not overlap bit 0, so both image options can be set. All three items
        /// together give 7, which is not equal to All.
        /// </summary>
        [CogDocSummary("Include a deep copy of the input image in the LastRunRecord.")]
        InputImageDeepCopy = 1 << 1,
        [CogDocSummary("Include the output graphic label in the LastRunRecord.")]
        OutputGraphicLabel = 1 << 2,
        All = -1
    }
}
