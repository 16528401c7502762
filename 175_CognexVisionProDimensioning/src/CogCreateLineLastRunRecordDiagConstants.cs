/*
 * Bit flags that pick which diagnostic items a line tool puts in its LastRunRecord. Callers OR
 * members into one mask, and a consumer records an item when its bit is set. None and All are the
 * empty and full masks.
 */
using System;
using Cognex.VisionPro.Implementation.Internal;

#pragma warning disable 1591

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// Named bits are 0, 2 and 4, so bits 1 and 3 belong to no member. For example, 4 | 16 = 20
    /// prints as "InputImageDeepCopy, OutputLine".
    /// </summary>
    [Flags]
    [CogDocSummary("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineLastRunRecordDiagConstants\"]/CONTENT' />")]
    public enum CogCreateLineLastRunRecordDiagConstants
    {
        /// <summary>
        /// Zero selects nothing. HasFlag(None) is true for every mask, so test None by equality.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLineLastRunRecordDiagNone\"]/CONTENT' />")]
        None = 0,
        [CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLineLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
        InputImageByReference = 1 << 0,
        /// <summary>
        /// Value 4 is separate from value 1, so nothing in the type keeps both image options from
        /// being set.
        /// </summary>
        [CogDocSummary("Include a deep copy of the input image in the LastRunRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLineLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
        InputImageDeepCopy = 1 << 2,
        [CogDocSummary("Include the output line graphic in the LastRunRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLineLastRunRecordDiagOutputLine\"]/CONTENT' />")]
        OutputLine = 1 << 4,
        /// <summary>
        /// -1 sets all 32 bits, so All &amp; OutputLine is 16.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateLineLastRunRecordDiagAll\"]/CONTENT' />")]
        All = -1
    }
}
