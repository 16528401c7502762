/*
 * Bit flags that pick which inputs a line-bisect-points tool keeps in its CurrentRecord. The items
 * are the image and the start and end point graphics, each in its own bit and ORed into one mask.
 */
using System;
using Cognex.VisionPro.Implementation.Internal;

#pragma warning disable 1591

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// The three items take bits 0, 1 and 2, so naming all of them gives 1 | 2 | 4 = 7, while All
    /// is -1. An equality check against 7 would not match All, but bit tests match both.
    /// </summary>
    [Flags]
    [CogDocSummary("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
    [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineBisectPointsCurrentRecordConstants\"]/CONTENT' />")]
    public enum CogCreateLineBisectPointsCurrentRecordConstants
    {
        /// <summary>
        /// Zero selects no item. HasFlag(None) is true for any mask, so test this by equality.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineBisectPointsCurrentRecordConstants\"]/constant[@name=\"cogCreateLineBisectPointsCurrentRecordNone\"]/CONTENT' />")]
        None = 0,
        [CogDocSummary("Include a reference to the input image in the CurrentRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineBisectPointsCurrentRecordConstants\"]/constant[@name=\"cogCreateLineBisectPointsCurrentRecordInputImage\"]/CONTENT' />")]
        InputImage = 1 << 0,
#pragma warning disable 1584,1591
        /// <summary>
        /// StartPoint and EndPoint are separate bits, so either point can be recorded without the
        /// other.
        /// </summary>
        [CogDocSummary("Include a reference to the given start-point graphic in the CurrentRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineBisectPointsCurrentRecordConstants\"]/constant[@name=\"cogCreateLineBisectPointsCurrentRecordStartPoint\"]/CONTENT' />")]
        StartPoint = 1 << 1,
        [CogDocSummary("Include a reference to the given end-point graphic in the CurrentRecord.")]
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineBisectPointsCurrentRecordConstants\"]/constant[@name=\"cogCreateLineBisectPointsCurrentRecordEndPoint\"]/CONTENT' />")]
        EndPoint = 1 << 2,
#pragma warning restore 1584,1591
        /// <summary>
        /// -1 sets every bit, so each item tests as present.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineBisectPointsCurrentRecordConstants\"]/constant[@name=\"cogCreateLineBisectPointsCurrentRecordAll\"]/CONTENT' />")]
        All = -1
    }
}
