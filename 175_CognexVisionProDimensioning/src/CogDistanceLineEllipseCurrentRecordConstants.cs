using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// Enumeration of data that can be provided in the Tool's CurrentRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineEllipseCurrentRecordConstants"]/CONTENT' />
    /// </remarks>
    [CogDocSummaryAttribute("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineEllipseCurrentRecordConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogDistanceLineEllipseCurrentRecordConstants
    {
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineEllipseCurrentRecordConstants"]/constant[@name="cogDistanceLineEllipseCurrentRecordNone"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineEllipseCurrentRecordConstants\"]/constant[@name=\"cogDistanceLineEllipseCurrentRecordNone\"]/CONTENT' />")]
        None = 0x00,
        /// <summary>
        /// Include a reference to the input image in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineEllipseCurrentRecordConstants"]/constant[@name="cogDistanceLineEllipseCurrentRecordInputImage"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a reference to the input image in the CurrentRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineEllipseCurrentRecordConstants\"]/constant[@name=\"cogDistanceLineEllipseCurrentRecordInputImage\"]/CONTENT' />")]
        InputImage = 0x01,
        /// <summary>
        /// Include a reference to the given line graphic in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineEllipseCurrentRecordConstants"]/constant[@name="cogDistanceLineEllipseCurrentRecordLine"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a reference to the given line graphic in the CurrentRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineEllipseCurrentRecordConstants\"]/constant[@name=\"cogDistanceLineEllipseCurrentRecordLine\"]/CONTENT' />")]
        Line = 0x02,
        /// <summary>
        /// Include a reference to the given ellipse graphic in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineEllipseCurrentRecordConstants"]/constant[@name="cogDistanceLineEllipseCurrentRecordEllipse"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a reference to the given ellipse graphic in the CurrentRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineEllipseCurrentRecordConstants\"]/constant[@name=\"cogDistanceLineEllipseCurrentRecordEllipse\"]/CONTENT' />")]
        Ellipse = 0x04,
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineEllipseCurrentRecordConstants"]/constant[@name="cogDistanceLineEllipseCurrentRecordAll"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineEllipseCurrentRecordConstants\"]/constant[@name=\"cogDistanceLineEllipseCurrentRecordAll\"]/CONTENT' />")]
        All = -1
    }
}
