using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineCircleLastRunRecordDiagConstants"]/CONTENT' />
    /// </remarks>
    [CogDocSummaryAttribute("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineCircleLastRunRecordDiagConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogDistanceLineCircleLastRunRecordDiagConstants
    {
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineCircleLastRunRecordDiagConstants"]/constant[@name="cogDistanceLineCircleLastRunRecordDiagNone"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceLineCircleLastRunRecordDiagNone\"]/CONTENT' />")]
        None = 0x00,
        /// <summary>
        /// Include a reference to the input image in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineCircleLastRunRecordDiagConstants"]/constant[@name="cogDistanceLineCircleLastRunRecordDiagInputImageByReference"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceLineCircleLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
        InputImageByReference = 0x01,
        /// <summary>
        /// Include a deep copy of the input image in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineCircleLastRunRecordDiagConstants"]/constant[@name="cogDistanceLineCircleLastRunRecordDiagInputImageDeepCopy"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceLineCircleLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
        InputImageDeepCopy = 0x04,
        /// <summary>
        /// Include a copy of the given line graphic in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineCircleLastRunRecordDiagConstants"]/constant[@name="cogDistanceLineCircleLastRunRecordDiagLine"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a copy of the given line graphic in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceLineCircleLastRunRecordDiagLine\"]/CONTENT' />")]
        Line = 0x10,
        /// <summary>
        /// Include a copy of the given circle graphic in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineCircleLastRunRecordDiagConstants"]/constant[@name="cogDistanceLineCircleLastRunRecordDiagInputCircle"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a copy of the given circle graphic in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceLineCircleLastRunRecordDiagInputCircle\"]/CONTENT' />")]
        InputCircle = 0x0020,
        /// <summary>
        /// Include an arrow graphic indicating the distance in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineCircleLastRunRecordDiagConstants"]/constant[@name="cogDistanceLineCircleLastRunRecordDiagArrow"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include an arrow graphic indicating the distance in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceLineCircleLastRunRecordDiagArrow\"]/CONTENT' />")]
        Arrow = 0x0040,
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineCircleLastRunRecordDiagConstants"]/constant[@name="cogDistanceLineCircleLastRunRecordDiagAll"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceLineCircleLastRunRecordDiagAll\"]/CONTENT' />")]
        All = -1
    }
}
