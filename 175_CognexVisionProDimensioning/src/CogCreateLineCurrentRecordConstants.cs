/*
 * Bit flags that pick which inputs a line tool keeps in its CurrentRecord. Members are ORed into
 * one mask, and each item is present when its bit is set.
 */
using System;
using Cognex.VisionPro.Implementation.Internal;

#pragma warning disable 1591

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// The two items take adjacent bits 0 and 1, so InputImage | InputLine is 3. That is not equal
    /// to All (-1), so check items with bit tests.
    /// </summary>
    [Flags]
    [CogDocSummary("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
    [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineCurrentRecordConstants\"]/CONTENT' />")]
    public enum CogCreateLineCurrentRecordConstants
    {
        /// <summary>
        /// Zero clears every item. HasFlag(None) is true for any mask, so detect an empty selection
        /// by equality.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineCurrentRecordConstants\"]/constant[@name=\"cogCreateLineCurrentRecordNone\"]/CONTENT' />")]
        None = 0,
        [CogDocSummary("Include a reference to the input image in the CurrentRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineCurrentRecordConstants\"]/constant[@name=\"cogCreateLineCurrentRecordInputImage\"]/CONTENT' />")]
        InputImage = 1 << 0,
        [CogDocSummary("Include a reference to the input line graphic in the CurrentRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineCurrentRecordConstants\"]/constant[@name=\"cogCreateLineCurrentRecordInputLine\"]/CONTENT' />")]
        InputLine = 1 << 1,
        /// <summary>
        /// -1 sets every bit, so both items test as present.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineCurrentRecordConstants\"]/constant[@name=\"cogCreateLineCurrentRecordAll\"]/CONTENT' />")]
        All = -1
    }
}
