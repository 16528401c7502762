using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// Enumeration of data that can be provided in the Tool's CurrentRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointCircleCurrentRecordConstants"]/CONTENT' />
    /// </remarks>
    [CogDocSummaryAttribute("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointCircleCurrentRecordConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogDistancePointCircleCurrentRecordConstants
    {
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointCircleCurrentRecordConstants"]/constant[@name="cogDistancePointCircleCurrentRecordNone"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointCircleCurrentRecordConstants\"]/constant[@name=\"cogDistancePointCircleCurrentRecordNone\"]/CONTENT' />")]
        None = 0x00,
        /// <summary>
        /// Include a reference to the input image in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointCircleCurrentRecordConstants"]/constant[@name="cogDistancePointCircleCurrentRecordInputImage"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a reference to the input image in the CurrentRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointCircleCurrentRecordConstants\"]/constant[@name=\"cogDistancePointCircleCurrentRecordInputImage\"]/CONTENT' />")]
        InputImage = 0x01,
        /// <summary>
        /// Include a reference to the given point graphic in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointCircleCurrentRecordConstants"]/constant[@name="cogDistancePointCircleCurrentRecordPoint"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a reference to the given point graphic in the CurrentRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointCircleCurrentRecordConstants\"]/constant[@name=\"cogDistancePointCircleCurrentRecordPoint\"]/CONTENT' />")]
        Point = 0x02,
        /// <summary>
        /// Include a reference to the given circle graphic in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointCircleCurrentRecordConstants"]/constant[@name="cogDistancePointCircleCurrentRecordCircle"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a reference to the given circle graphic in the CurrentRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointCircleCurrentRecordConstants\"]/constant[@name=\"cogDistancePointCircleCurrentRecordCircle\"]/CONTENT' />")]
        Circle = 0x04,
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointCircleCurrentRecordConstants"]/constant[@name="cogDistancePointCircleCurrentRecordAll"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointCircleCurrentRecordConstants\"]/constant[@name=\"cogDistancePointCircleCurrentRecordAll\"]/CONTENT' />")]
        All = -1
    }
}
