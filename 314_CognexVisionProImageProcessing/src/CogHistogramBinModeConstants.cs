/*
 * Selects how a histogram decides its bin count and how grey values map to bins. The choices are a
 * fixed NumBins with overflow folded into the last bin, NumBins spread evenly over the image's
 * range, or a count taken from the image's own bit depth. The values start at 1, so the type's
 * default of 0 matches no named mode.
 */
namespace Cognex.VisionPro.ImageProcessing {
    using Cognex.VisionPro.Implementation.Internal;

    [CogDocSummaryAttribute(@"Enumeration of the histogram bin processing modes.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramBinModeConstants\"]/CONTENT' />")]
    public enum CogHistogramBinModeConstants {

        /// <summary>
        /// With NumBins 4, an 8-bit pixel of 200 lands in bin 3 together with every value from 3 to
        /// 255, so that last bin can be far larger than the others.
        /// </summary>
        [CogDocSummaryAttribute(@"Compute a histogram with the number of bins equal to NumBins. Any observed pixel with a greyscale value greater than or equal to NumBins will cause the count in the last bin (index NumBins - 1) to be incremented. This means that if NumBins is set to 2, then all pixels with a greyscale value greater than or equal to 2 will be included in the count in the histogram bin with index 1. This behavior was once but is no longer the default.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramBinModeConstants\"]/constant[@name=\"cogHistogramBinModeCompatibility\"]/CONTENT' />")]
        Compatibility = 1,

        /// <summary>
        /// For an 8-bit image NumBins may be at most 255 + 1 = 256. NumBins 4 gives 64 grey levels
        /// per bin, while NumBins 3 splits 256 levels into bins of about 85 or 86.
        /// </summary>
        [CogDocSummaryAttribute(@"Compute a histogram with NumBins many bins, each of which corresponds to an approximately equal sized number of possible greyscale values spread uniformly across the entire dynamic range of the current input image. It is a run time error to call CogHistogram's Execute method in this mode with NumBins set to a value larger than the current input image's maximum greyscale value plus one.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramBinModeConstants\"]/constant[@name=\"cogHistogramBinModeUniform\"]/CONTENT' />")]
        Uniform = 2,

        /// <summary>
        /// Each listed count is 2 raised to the encoding's bit depth, giving one bin per possible
        /// grey value; for example Grey12 gives 2^12 = 4096 bins.
        /// </summary>
        [CogDocSummaryAttribute(@"Compute a histogram with the number of bins set at runtime to equal the full dynamic range of the current input image: 256 bins for a CogImage8Grey, 256 bins for a CogImage16Grey with Encoding set to Grey8, 1024 bins for a CogImage16Grey with Encoding set to Grey10, 4096 bins for a CogImage16Grey with Encoding set to Grey12, 16384 bins for a CogImage16Grey with Encoding set to Grey14, and 65536 bins for a CogImage16Grey with Encoding set to Grey16. The value of the NumBins property will be ignored in this mode. This mode is the default for CogHistogram.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogHistogramBinModeConstants\"]/constant[@name=\"cogHistogramBinModeAuto\"]/CONTENT' />")]
        Auto = 3
    }
}
