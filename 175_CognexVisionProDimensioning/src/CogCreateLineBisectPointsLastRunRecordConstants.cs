/*
 * The line-bisect-points tool's non-diagnostic LastRunRecord mask names no items, only None (0)
 * and All (-1).
 */
using System;
using Cognex.VisionPro.Implementation.Internal;

#pragma warning disable 1591

namespace Cognex.VisionPro.Dimensioning
{
    [Flags]
    [CogDocSummary("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineBisectPointsLastRunRecordConstants\"]/CONTENT' />")]
    public enum CogCreateLineBisectPointsLastRunRecordConstants
    {
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineBisectPointsLastRunRecordConstants\"]/constant[@name=\"cogCreateLineBisectPointsLastRunRecordNone\"]/CONTENT' />")]
        None = 0,
        /// <summary>
        /// Because -1 has every bit set, a bitwise test of any flag against All succeeds, and All |
        /// None is still All.
        /// </summary>
        [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogCreateLineBisectPointsLastRunRecordConstants\"]/constant[@name=\"cogCreateLineBisectPointsLastRunRecordAll\"]/CONTENT' />")]
        All = -1
    }
}
