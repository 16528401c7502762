using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// Enumeration of data that can be provided in the Tool's CurrentRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointEllipseCurrentRecordConstants"]/CONTENT' />
    /// </remarks>
    [CogDocSummaryAttribute("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointEllipseCurrentRecordConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogDistancePointEllipseCurrentRecordConstants
    {
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointEllipseCurrentRecordConstants"]/constant[@name="cogDistancePointEllipseCurrentRecordNone"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointEllipseCurrentRecordConstants\"]/constant[@name=\"cogDistancePointEllipseCurrentRecordNone\"]/CONTENT' />")]
        None = 0x00,
        /// <summary>
        /// Include a reference to the input image in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointEllipseCurrentRecordConstants"]/constant[@name="cogDistancePointEllipseCurrentRecordInputImage"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a reference to the input image in the CurrentRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointEllipseCurrentRecordConstants\"]/constant[@name=\"cogDistancePointEllipseCurrentRecordInputImage\"]/CONTENT' />")]
        InputImage = 0x01,
        /// <summary>
        /// Include a reference to the given point graphic in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointEllipseCurrentRecordConstants"]/constant[@name="cogDistancePointEllipseCurrentRecordPoint"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a reference to the given point graphic in the CurrentRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointEllipseCurrentRecordConstants\"]/constant[@name=\"cogDistancePointEllipseCurrentRecordPoint\"]/CONTENT' />")]
        Point = 0x02,
        /// <summary>
        /// Include a reference to the given ellipse graphic in the CurrentRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointEllipseCurrentRecordConstants"]/constant[@name="cogDistancePointEllipseCurrentRecordEllipse"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a reference to the given ellipse graphic in the CurrentRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointEllipseCurrentRecordConstants\"]/constant[@name=\"cogDistancePointEllipseCurrentRecordEllipse\"]/CONTENT' />")]
        Ellipse = 0x04,
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistancePointEllipseCurrentRecordConstants"]/constant[@name="cogDistancePointEllipseCurrentRecordAll"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistancePointEllipseCurrentRecordConstants\"]/constant[@name=\"cogDistancePointEllipseCurrentRecordAll\"]/CONTENT' />")]
        All = -1
    }
}
