/*
 * Bit flags that pick which diagnostic items an ellipse tool puts in its LastRunRecord. Callers OR
 * members into one mask, and a consumer records an item when its bit is set. None and All are the
 * empty and full masks.
 */
using System;
using Cognex.VisionPro.Implementation.Internal;

#pragma warning disable 1591

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// Named bits are 0, 2 and 4, leaving bits 1 and 3 to no member. For example, 1 | 16 = 17
    /// prints as "InputImageByReference, OutputEllipse".
    /// </summary>
    [Flags]
    [CogDocSummary("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateEllipseLastRunRecordDiagConstants\"]/CONTENT' />")]
    public enum CogCreateEllipseLastRunRecordDiagConstants
    {
        /// <summary>
        /// Zero selects nothing. HasFlag(None) is true for every mask, so test None by equality.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateEllipseLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateEllipseLastRunRecordDiagNone\"]/CONTENT' />")]
        None = 0,
        [CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateEllipseLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateEllipseLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
        InputImageByReference = 1 << 0,
        /// <summary>
        /// Value 4 is separate from value 1, so nothing in the type stops both image options being
        /// set together.
        /// </summary>
        [CogDocSummary("Include a deep copy of the input image in the LastRunRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateEllipseLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateEllipseLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
        InputImageDeepCopy = 1 << 2,
        [CogDocSummary("Include the output ellipse graphic in the LastRunRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateEllipseLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateEllipseLastRunRecordDiagOutputEllipse\"]/CONTENT' />")]
        OutputEllipse = 1 << 4,
        /// <summary>
        /// -1 sets all 32 bits, so All &amp; OutputEllipse is 16.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateEllipseLastRunRecordDiagConstants\"]/constant[@name=\"cogCreateEllipseLastRunRecordDiagAll\"]/CONTENT' />")]
        All = -1
    }
}
