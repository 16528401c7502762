/*
 * The ellipse tool's non-diagnostic LastRunRecord mask names no items of its own, only the empty
 * and the full masks.
 */
using System;
using Cognex.VisionPro.Implementation.Internal;

#pragma warning disable 1591

namespace Cognex.VisionPro.Dimensioning
{
    [Flags]
    [CogDocSummary("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateEllipseLastRunRecordConstants\"]/CONTENT' />")]
    public enum CogCreateEllipseLastRunRecordConstants
    {
        /// <summary>
        /// Zero requests nothing.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateEllipseLastRunRecordConstants\"]/constant[@name=\"cogCreateEllipseLastRunRecordNone\"]/CONTENT' />")]
        None = 0,
        /// <summary>
        /// -1 sets all 32 bits, so any bitwise test against All succeeds and All | None is still
        /// All.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateEllipseLastRunRecordConstants\"]/constant[@name=\"cogCreateEllipseLastRunRecordAll\"]/CONTENT' />")]
        All = -1
    }
}
