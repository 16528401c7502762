/*
 * Bit flags that choose which result graphics the histogram tool draws. The named bits are 0, 1
 * and 4 to 7, leaving bits 2 and 3 (values 4 and 8) unused. Same-named items sit on different bits
 * than in CogHistogramLastRunRecordConstants: Histogram is 16 here but 1 there, and Median is 128
 * here but 8 there. Casting a value between the two types therefore changes its meaning.
 */
namespace Cognex.VisionPro.ImageProcessing {
    using System;
    using Cognex.VisionPro.Implementation.Internal;

    [CogDocSummaryAttribute(@"Constants used to specify desired result graphics.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramResultGraphicConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogHistogramResultGraphicConstants {

        [CogDocSummaryAttribute(@"Draw no result graphics.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramResultGraphicConstants\"]/constant[@name=\"cogHistogramResultGraphicNone\"]/CONTENT' />")]
        None = 0,

        /// <summary>
        /// TipText and Axes take the two lowest bits, values 1 and 2, while the histogram curves
        /// and lines start at bit 4.
        /// </summary>
        [CogDocSummaryAttribute(@"Turn on tip text for result graphics.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramResultGraphicConstants\"]/constant[@name=\"cogHistogramResultGraphicTipText\"]/CONTENT' />")]
        TipText = 1,

        [CogDocSummaryAttribute(@"Draw a Coordinate Axes in which the histogram will be drawn.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramResultGraphicConstants\"]/constant[@name=\"cogHistogramResultGraphicAxes\"]/CONTENT' />")]
        Axes = 1 << 1,

        /// <summary>
        /// Histogram | Mean | Median is 16 + 64 + 128 = 208.
        /// </summary>
        [CogDocSummaryAttribute(@"Draw the histogram.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramResultGraphicConstants\"]/constant[@name=\"cogHistogramResultGraphicHistogram\"]/CONTENT' />")]
        Histogram = 1 << 4,

        [CogDocSummaryAttribute(@"Draw the cumulative histogram.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramResultGraphicConstants\"]/constant[@name=\"cogHistogramResultGraphicCumulativeHistogram\"]/CONTENT' />")]
        CumulativeHistogram = 1 << 5,

        [CogDocSummaryAttribute(@"Draw a white line designating the mean.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramResultGraphicConstants\"]/constant[@name=\"cogHistogramResultGraphicMean\"]/CONTENT' />")]
        Mean = 1 << 6,

        /// <summary>
        /// Median is 128, the top bit of the low byte, so the six named flags together come to 1 +
        /// 2 + 16 + 32 + 64 + 128 = 243.
        /// </summary>
        [CogDocSummaryAttribute(@"Draw a yellow line designating the median.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramResultGraphicConstants\"]/constant[@name=\"cogHistogramResultGraphicMedian\"]/CONTENT' />")]
        Median = 1 << 7,

        /// <summary>
        /// ~0 is -1 as an int. All &amp; Histogram is nonzero like any other flag test, but All
        /// never equals 243, the OR of the named flags.
        /// </summary>
        [CogDocSummaryAttribute(@"Draw all result graphics.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramResultGraphicConstants\"]/constant[@name=\"cogHistogramResultGraphicAll\"]/CONTENT' />")]
        All = ~0x0
    }
}
