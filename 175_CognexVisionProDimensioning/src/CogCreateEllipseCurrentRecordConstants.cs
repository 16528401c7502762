/*
 * Bit flags that pick which inputs an ellipse tool keeps in its CurrentRecord. Members are ORed
 * into one mask, and each item is present when its bit is set.
 */
using System;
using Cognex.VisionPro.Implementation.Internal;

#pragma warning disable 1591

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// The two items sit in adjacent bits 0 and 1, so InputImage | InputEllipse is 3. That differs
    /// from All (-1), so check items with bit tests, not by equality with 3.
    /// </summary>
    [Flags]
    [CogDocSummary("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
    [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateEllipseCurrentRecordConstants\"]/CONTENT' />")]
    public enum CogCreateEllipseCurrentRecordConstants
    {
        /// <summary>
        /// Zero clears every item. Compare to None by equality, because HasFlag(None) is true for
        /// any mask.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateEllipseCurrentRecordConstants\"]/constant[@name=\"cogCreateEllipseCurrentRecordNone\"]/CONTENT' />")]
        None = 0,
        [CogDocSummary("Include a reference to the input image in the CurrentRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateEllipseCurrentRecordConstants\"]/constant[@name=\"cogCreateEllipseCurrentRecordInputImage\"]/CONTENT' />")]
        InputImage = 1 << 0,
        [CogDocSummary("Include a reference to the input ellipse graphic in the CurrentRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateEllipseCurrentRecordConstants\"]/constant[@name=\"cogCreateEllipseCurrentRecordInputEllipse\"]/CONTENT' />")]
        InputEllipse = 1 << 1,
        /// <summary>
        /// -1 sets every bit, so both items test as present.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateEllipseCurrentRecordConstants\"]/constant[@name=\"cogCreateEllipseCurrentRecordAll\"]/CONTENT' />")]
        All = -1
    }
}
