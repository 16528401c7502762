using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceCircleCircleLastRunRecordDiagConstants"]/CONTENT' />
    /// </remarks>
    [CogDocSummaryAttribute("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceCircleCircleLastRunRecordDiagConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogDistanceCircleCircleLastRunRecordDiagConstants
    {
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceCircleCircleLastRunRecordDiagConstants"]/constant[@name="cogDistanceCircleCircleLastRunRecordDiagNone"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceCircleCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceCircleCircleLastRunRecordDiagNone\"]/CONTENT' />")]
        None = 0x0000,
        /// <summary>
        /// Include a reference to the input image in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceCircleCircleLastRunRecordDiagConstants"]/constant[@name="cogDistanceCircleCircleLastRunRecordDiagInputImageByReference"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceCircleCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceCircleCircleLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
        InputImageByReference = 0x0001,
        /// <summary>
        /// Include a deep copy of the input image in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceCircleCircleLastRunRecordDiagConstants"]/constant[@name="cogDistanceCircleCircleLastRunRecordDiagInputImageDeepCopy"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceCircleCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceCircleCircleLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
        InputImageDeepCopy = 0x0004,
        /// <summary>
        /// Include a copy of the given circle A graphic in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceCircleCircleLastRunRecordDiagConstants"]/constant[@name="cogDistanceCircleCircleLastRunRecordDiagCircleA"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a copy of the given circle A graphic in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceCircleCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceCircleCircleLastRunRecordDiagCircleA\"]/CONTENT' />")]
        CircleA = 0x0010,
        /// <summary>
        /// Include a copy of the given circle B graphic in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceCircleCircleLastRunRecordDiagConstants"]/constant[@name="cogDistanceCircleCircleLastRunRecordDiagCircleB"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a copy of the given circle B graphic in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceCircleCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceCircleCircleLastRunRecordDiagCircleB\"]/CONTENT' />")]
        CircleB = 0x0020,
        /// <summary>
        /// Include an arrow graphic indicating the distance in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceCircleCircleLastRunRecordDiagConstants"]/constant[@name="cogDistanceCircleCircleLastRunRecordDiagArrow"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include an arrow graphic indicating the distance in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceCircleCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceCircleCircleLastRunRecordDiagArrow\"]/CONTENT' />")]
        Arrow = 0x0040,
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceCircleCircleLastRunRecordDiagConstants"]/constant[@name="cogDistanceCircleCircleLastRunRecordDiagAll"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceCircleCircleLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceCircleCircleLastRunRecordDiagAll\"]/CONTENT' />")]
        All = -1
    }
}
