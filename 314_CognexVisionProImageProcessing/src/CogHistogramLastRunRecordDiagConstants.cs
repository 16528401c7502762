/*
 * Bit flags that choose which diagnostic data the histogram tool keeps in its LastRunRecord, kept
 * apart from the non-diagnostic flags. The named bits are spread out at positions 0, 2, 8 and 12
 * (values 1, 4, 256 and 4096), and the bits between them are unassigned. None keeps nothing.
 */
namespace Cognex.VisionPro.ImageProcessing {
    using System;
    using Cognex.VisionPro.Implementation.Internal;

    [CogDocSummaryAttribute(@"Enumeration of Diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramLastRunRecordDiagConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogHistogramLastRunRecordDiagConstants {

        [CogDocSummaryAttribute(@"Do not include any of the diagnostic data in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramLastRunRecordDiagConstants\"]/constant[@name=\"cogHistogramLastRunRecordDiagNone\"]/CONTENT' />")]
        None = 0,

        /// <summary>
        /// The by-reference and deep-copy options sit on separate bits (values 1 and 4). The enum
        /// itself therefore does not prevent both from being set in one value.
        /// </summary>
        [CogDocSummaryAttribute(@"Include a reference to the input image in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramLastRunRecordDiagConstants\"]/constant[@name=\"cogHistogramLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
        InputImageByReference = 1,

        [CogDocSummaryAttribute(@"Include a deep copy of the input image in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramLastRunRecordDiagConstants\"]/constant[@name=\"cogHistogramLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
        InputImageDeepCopy = 1 << 2,

        /// <summary>
        /// Region | InputImageMask is 256 + 4096 = 4352, and adding InputImageByReference gives
        /// 4353.
        /// </summary>
        [CogDocSummaryAttribute(@"Include the region used for image processing in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramLastRunRecordDiagConstants\"]/constant[@name=\"cogHistogramLastRunRecordDiagRegion\"]/CONTENT' />")]
        Region = 1 << 8,

        [CogDocSummaryAttribute(@"Include a graphic representing the input image mask in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramLastRunRecordDiagConstants\"]/constant[@name=\"cogHistogramLastRunRecordDiagInputImageMask\"]/CONTENT' />")]
        InputImageMask = 1 << 12,

        /// <summary>
        /// ~0 sets every bit, so All includes both InputImageByReference and InputImageDeepCopy
        /// together, as well as every unassigned bit; as an int it is -1.
        /// </summary>
        [CogDocSummaryAttribute(@"Include all of the diagnostic data in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramLastRunRecordDiagConstants\"]/constant[@name=\"cogHistogramLastRunRecordDiagAll\"]/CONTENT' />")]
        All = ~0x0
    }
}
