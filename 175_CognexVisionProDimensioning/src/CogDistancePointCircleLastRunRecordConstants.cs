using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointCircleLastRunRecordConstants"]/CONTENT' />
    /// </remarks>
    [CogDocSummaryAttribute("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointCircleLastRunRecordConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogDistancePointCircleLastRunRecordConstants
    {
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointCircleLastRunRecordConstants"]/constant[@name="cogDistancePointCircleLastRunRecordNone"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointCircleLastRunRecordConstants\"]/constant[@name=\"cogDistancePointCircleLastRunRecordNone\"]/CONTENT' />")]
        None = 0x00,
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointCircleLastRunRecordConstants"]/constant[@name="cogDistancePointCircleLastRunRecordAll"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointCircleLastRunRecordConstants\"]/constant[@name=\"cogDistancePointCircleLastRunRecordAll\"]/CONTENT' />")]
        All = -1
    }
}
