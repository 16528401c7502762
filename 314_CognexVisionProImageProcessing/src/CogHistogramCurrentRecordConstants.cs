/*
 * Bit flags that choose which items the histogram tool places in its CurrentRecord. Members
 * combine with bitwise OR and are tested with bitwise AND, and None (0) yields an empty record.
 * Only bits 0, 1 and 3 are named, so value 4 has no meaning here.
 */
namespace Cognex.VisionPro.ImageProcessing {
    using System;
    using Cognex.VisionPro.Implementation.Internal;

    [CogDocSummaryAttribute(@"Enumeration of data that can be provided in the Tool's CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramCurrentRecordConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogHistogramCurrentRecordConstants {

        [CogDocSummaryAttribute(@"Do not include any records in the CurrentRecord.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramCurrentRecordConstants\"]/constant[@name=\"cogHistogramCurrentRecordNone\"]/CONTENT' />")]
        None = 0,

        /// <summary>
        /// InputImage | Region gives 1 + 2 = 3, and adding InputImageMask gives 11.
        /// </summary>
        [CogDocSummaryAttribute(@"Include the input image in the CurrentRecord.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramCurrentRecordConstants\"]/constant[@name=\"cogHistogramCurrentRecordInputImage\"]/CONTENT' />")]
        InputImage = 1,

        [CogDocSummaryAttribute(@"Include the (interactive) region to be used for the histogram in the CurrentRecord.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramCurrentRecordConstants\"]/constant[@name=\"cogHistogramCurrentRecordRegion\"]/CONTENT' />")]
        Region = 1 << 1,

        /// <summary>
        /// This flag uses bit 3 (value 8), not bit 2, which stays unassigned.
        /// </summary>
        [CogDocSummaryAttribute(@"Include a graphic representing the input image mask in the CurrentRecord.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramCurrentRecordConstants\"]/constant[@name=\"cogHistogramCurrentRecordInputImageMask\"]/CONTENT' />")]
        InputImageMask = 1 << 3,

        /// <summary>
        /// ~0 sets every bit, which is -1 as an int. A test such as (All &amp; flag) != 0 therefore
        /// succeeds for every member and for any other bit, but All does not equal 11, the OR of
        /// the named flags.
        /// </summary>
        [CogDocSummaryAttribute(@"Include all possible records in the CurrentRecord.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramCurrentRecordConstants\"]/constant[@name=\"cogHistogramCurrentRecordAll\"]/CONTENT' />")]
        All = ~0x0
    }
}
