using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

    namespace Cognex.VisionPro.Dimensioning
    {
    /// <summary>
    /// Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineEllipseLastRunRecordDiagConstants"]/CONTENT' />
    /// </remarks>
    [CogDocSummaryAttribute("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineEllipseLastRunRecordDiagConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogDistanceLineEllipseLastRunRecordDiagConstants
    {
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineEllipseLastRunRecordDiagConstants"]/constant[@name="cogDistanceLineEllipseLastRunRecordDiagNone"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineEllipseLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceLineEllipseLastRunRecordDiagNone\"]/CONTENT' />")]
        None = 0x00,
        /// <summary>
        /// Include a reference to the input image in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineEllipseLastRunRecordDiagConstants"]/constant[@name="cogDistanceLineEllipseLastRunRecordDiagInputImageByReference"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineEllipseLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceLineEllipseLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
        InputImageByReference = 0x01,
        /// <summary>
        /// Include a deep copy of the input image in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineEllipseLastRunRecordDiagConstants"]/constant[@name="cogDistanceLineEllipseLastRunRecordDiagInputImageDeepCopy"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineEllipseLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceLineEllipseLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
        InputImageDeepCopy = 0x04,
        /// <summary>
        /// Include a copy of the given line graphic in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineEllipseLastRunRecordDiagConstants"]/constant[@name="cogDistanceLineEllipseLastRunRecordDiagLine"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a copy of the given line graphic in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineEllipseLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceLineEllipseLastRunRecordDiagLine\"]/CONTENT' />")]
        Line = 0x10,
        /// <summary>
        /// Include a copy of the given ellipse graphic in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineEllipseLastRunRecordDiagConstants"]/constant[@name="cogDistanceLineEllipseLastRunRecordDiagEllipse"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include a copy of the given ellipse graphic in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineEllipseLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceLineEllipseLastRunRecordDiagEllipse\"]/CONTENT' />")]
        Ellipse = 0x20,
        /// <summary>
        /// Include an arrow graphic indicating the distance in the LastRunRecord.
        /// </summary>
        /// <remarks>
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineEllipseLastRunRecordDiagConstants"]/constant[@name="cogDistanceLineEllipseLastRunRecordDiagArrow"]/CONTENT' />
        /// </remarks>
        [CogDocSummaryAttribute("Include an arrow graphic indicating the distance in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineEllipseLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceLineEllipseLastRunRecordDiagArrow\"]/CONTENT' />")]
        Arrow = 0x40,
        /// <include file='CognexDimensioning.merged.xml' path='//enum[@name="CogDistanceLineEllipseLastRunRecordDiagConstants"]/constant[@name="cogDistanceLineEllipseLastRunRecordDiagAll"]/CONTENT' />
        [CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//enum[@name=\"CogDistanceLineEllipseLastRunRecordDiagConstants\"]/constant[@name=\"cogDistanceLineEllipseLastRunRecordDiagAll\"]/CONTENT' />")]
        All = -1
    }
}
