using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// Enumeration of data that can be provided in the Tool's CurrentRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineCircleCurrentRecordConstants"]/CONTENT' />
    /// </remarks>
    [CogDocSummaryAttribute("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineCircleCurrentRecordConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogDistanceLineCircleCurrentRecordConstants
    {
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineCircleCurrentRecordConstants"]/constant[@name="cogDistanceLineCircleCurrentRecordNone"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineCircleCurrentRecordConstants\"]/constant[@name=\"cogDistanceLineCircleCurrentRecordNone\"]/CONTENT' />")]
        None = 0x00,
        /// <summary>
        /// Include a reference to the input image in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineCircleCurrentRecordConstants"]/constant[@name="cogDistanceLineCircleCurrentRecordInputImage"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a reference to the input image in the CurrentRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineCircleCurrentRecordConstants\"]/constant[@name=\"cogDistanceLineCircleCurrentRecordInputImage\"]/CONTENT' />")]
        InputImage = 0x01,
        /// <summary>
        /// Include a reference to the given line graphic in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineCircleCurrentRecordConstants"]/constant[@name="cogDistanceLineCircleCurrentRecordLine"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a reference to the given line graphic in the CurrentRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineCircleCurrentRecordConstants\"]/constant[@name=\"cogDistanceLineCircleCurrentRecordLine\"]/CONTENT' />")]
        Line = 0x02,
        /// <summary>
        /// Include a reference to the given circle graphic in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineCircleCurrentRecordConstants"]/constant[@name="cogDistanceLineCircleCurrentRecordCircle"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a reference to the given circle graphic in the CurrentRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineCircleCurrentRecordConstants\"]/constant[@name=\"cogDistanceLineCircleCurrentRecordCircle\"]/CONTENT' />")]
        Circle = 0x04,
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineCircleCurrentRecordConstants"]/constant[@name="cogDistanceLineCircleCurrentRecordAll"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineCircleCurrentRecordConstants\"]/constant[@name=\"cogDistanceLineCircleCurrentRecordAll\"]/CONTENT' />")]
        All = -1
    }
}
