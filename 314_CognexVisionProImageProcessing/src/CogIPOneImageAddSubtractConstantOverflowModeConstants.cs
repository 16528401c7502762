/*
 * Picks what happens when adding or subtracting a constant pushes a pixel outside the output
 * format's range: clamp to the limits (0, the default) or wrap around (1).
 */
namespace Cognex.VisionPro.ImageProcessing {
    using Cognex.VisionPro.Implementation.Internal;

    [CogDocSummaryAttribute(@"Enumeration of single image pixel addition and subtraction overflow modes.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageAddSubtractConstantOverflowModeConstants\"]/CONTENT' />")]
    public enum CogIPOneImageAddSubtractConstantOverflowModeConstants {

        /// <summary>
        /// For 8-bit unsigned output, 250 + 10 gives 255 and 5 - 10 gives 0.
        /// </summary>
        [CogDocSummaryAttribute(@"Clamp pixel values to lowest and highest values that can be represented by the OutputImageFormat type.  For 8 bit unsigned images, this is 0 and 255, respectively.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageAddSubtractConstantOverflowModeConstants\"]/constant[@name=\"cogIPOneImageAddSubtractConstantOverflowModeBounded\"]/CONTENT' />")]
        Bounded = 0,

        /// <summary>
        /// For 8-bit unsigned output the result is taken modulo 256: 250 + 10 = 260 becomes 4, and
        /// 5 - 10 = -5 becomes 251.
        /// </summary>
        [CogDocSummaryAttribute(@"Wrap pixel values that exceed the lowest and highest values that can be represented by the OutputImageFormat type.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageAddSubtractConstantOverflowModeConstants\"]/constant[@name=\"cogIPOneImageAddSubtractConstantOverflowModeWrap\"]/CONTENT' />")]
        Wrap = 1
    }
}
