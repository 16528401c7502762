using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointCircleLastRunRecordDiagConstants"]/CONTENT' />
    /// </remarks>
    [CogDocSummaryAttribute("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointCircleLastRunRecordDiagConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogDistancePointCircleLastRunRecordDiagConstants
    {
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointCircleLastRunRecordDiagConstants"]/constant[@name="cogDistancePointCircleLastRunRecordDiagNone"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistancePointCircleLastRunRecordDiagNone\"]/CONTENT' />")]
        None = 0x00,
        /// <summary>
        /// Include a reference to the input image in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointCircleLastRunRecordDiagConstants"]/constant[@name="cogDistancePointCircleLastRunRecordDiagInputImageByReference"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistancePointCircleLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
        InputImageByReference = 0x01,
        /// <summary>
        /// Include a deep copy of the input image in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointCircleLastRunRecordDiagConstants"]/constant[@name="cogDistancePointCircleLastRunRecordDiagInputImageDeepCopy"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistancePointCircleLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
        InputImageDeepCopy = 0x04,
        /// <summary>
        /// Include a copy of the given point graphic in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointCircleLastRunRecordDiagConstants"]/constant[@name="cogDistancePointCircleLastRunRecordDiagPoint"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a copy of the given point graphic in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistancePointCircleLastRunRecordDiagPoint\"]/CONTENT' />")]
        Point = 0x10,
        /// <summary>
        /// Include a copy of the given circle graphic in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointCircleLastRunRecordDiagConstants"]/constant[@name="cogDistancePointCircleLastRunRecordDiagInputCircle"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a copy of the given circle graphic in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistancePointCircleLastRunRecordDiagInputCircle\"]/CONTENT' />")]
        InputCircle = 0x0020,
        /// <summary>
        /// Include an arrow graphic indicating the distance in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointCircleLastRunRecordDiagConstants"]/constant[@name="cogDistancePointCircleLastRunRecordDiagArrow"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include an arrow graphic indicating the distance in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistancePointCircleLastRunRecordDiagArrow\"]/CONTENT' />")]
        Arrow = 0x0040,
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointCircleLastRunRecordDiagConstants"]/constant[@name="cogDistancePointCircleLastRunRecordDiagAll"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistancePointCircleLastRunRecordDiagAll\"]/CONTENT' />")]
        All = -1
    }
}
