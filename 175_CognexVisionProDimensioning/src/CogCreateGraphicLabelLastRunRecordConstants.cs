/*
 * The graphic-label tool's non-diagnostic LastRunRecord mask holds only the empty value 0 and the
 * all-bits value -1.
 */
using System;
using Cognex.VisionPro.Implementation.Internal;

#pragma warning disable 1591

namespace Cognex.VisionPro.Dimensioning
{
    [Flags]
    [CogDocSummary("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
    public enum CogCreateGraphicLabelLastRunRecordConstants
    {
        None = 0,
        All = -1
    }
}
