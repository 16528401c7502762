/*
 * Bit flags that pick which inputs a line-parallel tool keeps in its CurrentRecord. The items are
 * the image, a point graphic and a line graphic, each in its own bit and combined with OR.
 */
using System;
using Cognex.VisionPro.Implementation.Internal;

#pragma warning disable 1591

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// The items occupy bits 0, 1 and 2, so all three named items together equal 7, while All is
    /// -1. Use bit tests rather than equality with 7 to see whether an item is selected.
    /// </summary>
    [Flags]
    [CogDocSummary("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
    [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineParallelCurrentRecordConstants\"]/CONTENT' />")]
    public enum CogCreateLineParallelCurrentRecordConstants
    {
        /// <summary>
        /// Zero clears every item. HasFlag(None) is true for any mask, so compare by equality.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineParallelCurrentRecordConstants\"]/constant[@name=\"cogCreateLineParallelCurrentRecordNone\"]/CONTENT' />")]
        None = 0,
        [CogDocSummary("Include a reference to the input image in the CurrentRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineParallelCurrentRecordConstants\"]/constant[@name=\"cogCreateLineParallelCurrentRecordInputImage\"]/CONTENT' />")]
        InputImage = 1 << 0,
        /// <summary>
        /// Point (2) and Line (4) are separate bits, so either graphic can be recorded without the
        /// other.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineParallelCurrentRecordConstants\"]/constant[@name=\"cogCreateLineParallelCurrentRecordPoint\"]/CONTENT' />")]
        [CogDocSummary("Include a reference to the given point graphic in the CurrentRecord.")]
        Point = 1 << 1,
        [CogDocSummary("Include a reference to the given line graphic in the CurrentRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineParallelCurrentRecordConstants\"]/constant[@name=\"cogCreateLineParallelCurrentRecordLine\"]/CONTENT' />")]
        Line = 1 << 2,
        /// <summary>
        /// -1 sets every bit, so each of the three items tests as present.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineParallelCurrentRecordConstants\"]/constant[@name=\"cogCreateLineParallelCurrentRecordAll\"]/CONTENT' />")]
        All = -1
    }
}
