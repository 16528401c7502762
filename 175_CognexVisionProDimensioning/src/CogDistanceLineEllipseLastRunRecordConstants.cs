using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineEllipseLastRunRecordConstants"]/CONTENT' />
    /// </remarks>
    [CogDocSummaryAttribute("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineEllipseLastRunRecordConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogDistanceLineEllipseLastRunRecordConstants
    {
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineEllipseLastRunRecordConstants"]/constant[@name="cogDistanceLineEllipseLastRunRecordNone"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineEllipseLastRunRecordConstants\"]/constant[@name=\"cogDistanceLineEllipseLastRunRecordNone\"]/CONTENT' />")]
        None = 0x00,
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineEllipseLastRunRecordConstants"]/constant[@name="cogDistanceLineEllipseLastRunRecordAll"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineEllipseLastRunRecordConstants\"]/constant[@name=\"cogDistanceLineEllipseLastRunRecordAll\"]/CONTENT' />")]
        All = -1
    }
}
