using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointEllipseLastRunRecordConstants"]/CONTENT' />
    /// </remarks>
    [CogDocSummaryAttribute("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointEllipseLastRunRecordConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogDistancePointEllipseLastRunRecordConstants
    {
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointEllipseLastRunRecordConstants"]/constant[@name="cogDistancePointEllipseLastRunRecordNone"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointEllipseLastRunRecordConstants\"]/constant[@name=\"cogDistancePointEllipseLastRunRecordNone\"]/CONTENT' />")]
        None = 0x00,
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointEllipseLastRunRecordConstants"]/constant[@name="cogDistancePointEllipseLastRunRecordAll"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointEllipseLastRunRecordConstants\"]/constant[@name=\"cogDistancePointEllipseLastRunRecordAll\"]/CONTENT' />")]
        All = -1
    }
}
