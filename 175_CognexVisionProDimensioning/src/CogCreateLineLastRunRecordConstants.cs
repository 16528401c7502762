/*
 * The line tool's non-diagnostic LastRunRecord mask names no items, only the empty value and the
 * full value.
 */
using System;
using Cognex.VisionPro.Implementation.Internal;

#pragma warning disable 1591

namespace Cognex.VisionPro.Dimensioning
{
    [Flags]
    [CogDocSummary("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineLastRunRecordConstants\"]/CONTENT' />")]
    public enum CogCreateLineLastRunRecordConstants
    {
        /// <summary>
        /// Zero requests nothing.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineLastRunRecordConstants\"]/constant[@name=\"cogCreateLineLastRunRecordNone\"]/CONTENT' />")]
        None = 0,
        /// <summary>
        /// -1 sets all 32 bits, so any bitwise test against All succeeds and All | None stays All.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineLastRunRecordConstants\"]/constant[@name=\"cogCreateLineLastRunRecordAll\"]/CONTENT' />")]
        All = -1
    }
}
