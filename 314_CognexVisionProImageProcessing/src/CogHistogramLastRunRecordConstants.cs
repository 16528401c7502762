/*
 * Bit flags that pick which non-diagnostic histogram graphics the tool stores in its
 * LastRunRecord; input image, region and mask data belong to the separate diagnostic flags. The
 * four named flags occupy consecutive bits 0 to 3 (values 1, 2, 4 and 8), so any mix of them fits
 * in the low four bits. None stores nothing and All sets every bit.
 */
namespace Cognex.VisionPro.ImageProcessing {
    using System;
    using Cognex.VisionPro.Implementation.Internal;

    [CogDocSummaryAttribute(@"Enumeration of Non-Diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramLastRunRecordConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogHistogramLastRunRecordConstants {

        [CogDocSummaryAttribute(@"Do not include any of the non-diagnostic data in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramLastRunRecordConstants\"]/constant[@name=\"cogHistogramLastRunRecordNone\"]/CONTENT' />")]
        None = 0,

        [CogDocSummaryAttribute(@"Include the histogram graph in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramLastRunRecordConstants\"]/constant[@name=\"cogHistogramLastRunRecordHistogram\"]/CONTENT' />")]
        Histogram = 1,

        [CogDocSummaryAttribute(@"Include the cumulative histogram graph with the histogram graphics in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramLastRunRecordConstants\"]/constant[@name=\"cogHistogramLastRunRecordCumulativeHistogram\"]/CONTENT' />")]
        CumulativeHistogram = 1 << 1,

        /// <summary>
        /// Histogram | Mean | Median is 1 + 4 + 8 = 13.
        /// </summary>
        [CogDocSummaryAttribute(@"Include a white line designating the mean with the histogram graphics in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramLastRunRecordConstants\"]/constant[@name=\"cogHistogramLastRunRecordMean\"]/CONTENT' />")]
        Mean = 1 << 2,

        /// <summary>
        /// Median uses bit 3, so the OR of all four named flags is 15.
        /// </summary>
        [CogDocSummaryAttribute(@"Include a yellow line designating the median with the histogram graphics in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramLastRunRecordConstants\"]/constant[@name=\"cogHistogramLastRunRecordMedian\"]/CONTENT' />")]
        Median = 1 << 3,

        /// <summary>
        /// ~0 is -1 as an int, so All also sets bits 4 and above, which name no member here. A flag
        /// test against All succeeds for every member, but an equality check against All matches
        /// only -1 and never 15.
        /// </summary>
        [CogDocSummaryAttribute(@"Include all of the non-diagnostic data in the LastRunRecord.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramLastRunRecordConstants\"]/constant[@name=\"cogHistogramLastRunRecordAll\"]/CONTENT' />")]
        All = ~0x0
    }
}
