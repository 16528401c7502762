using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineCircleLastRunRecordConstants"]/CONTENT' />
    /// </remarks>
    [CogDocSummaryAttribute("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineCircleLastRunRecordConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogDistanceLineCircleLastRunRecordConstants
    {
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineCircleLastRunRecordConstants"]/constant[@name="cogDistanceLineCircleLastRunRecordNone"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineCircleLastRunRecordConstants\"]/constant[@name=\"cogDistanceLineCircleLastRunRecordNone\"]/CONTENT' />")]
        None = 0x00,
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineCircleLastRunRecordConstants"]/constant[@name="cogDistanceLineCircleLastRunRecordAll"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineCircleLastRunRecordConstants\"]/constant[@name=\"cogDistanceLineCircleLastRunRecordAll\"]/CONTENT' />")]
        All = -1
    }
}
