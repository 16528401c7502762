/*
 * Bit flags that pick which diagnostic items a circle tool puts in its LastRunRecord. Callers OR
 * members into one mask, and a consumer records an item when its bit is set. None and All are the
 * empty and full masks, not items of their own.
 */
using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

#pragma warning disable 1591

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// Named bits are 0, 2 and 4, so bits 1 and 3 belong to no member. With [Flags], 1 | 16 = 17
    /// prints as "InputImageByReference, OutputCircle".
    /// </summary>
    [Flags]
    [CogDocSummary("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateCircleLastRunRecordDiagConstants\"]/CONTENT' />")]
    public enum CogCreateCircleLastRunRecordDiagConstants
    {
        /// <summary>
        /// Zero selects nothing. HasFlag(None) is true for every mask, so test for an empty
        /// selection by equality.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateCircleLastRunRecordDiagNone\"]/CONTENT' />")]
        None = 0,
        [CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateCircleLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
        InputImageByReference = 1 << 0,
        /// <summary>
        /// Value 4 does not overlap value 1, so a mask can carry both image options at once.
        /// </summary>
        [CogDocSummary("Include a deep copy of the input image in the LastRunRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateCircleLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
        InputImageDeepCopy = 1 << 2,
        [CogDocSummary("Include the output circle graphic in the LastRunRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateCircleLastRunRecordDiagOutputCircle\"]/CONTENT' />")]
        OutputCircle = 1 << 4,
        /// <summary>
        /// -1 sets all 32 bits, so All &amp; OutputCircle is 16 and every bit test succeeds.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateCircleLastRunRecordDiagAll\"]/CONTENT' />")]
        All = -1
    }
}
