/*
 * Chooses how kernel operations treat pixels near the image edge. The values are 1 and 2, so 0
 * names no mode.
 */
namespace Cognex.VisionPro.ImageProcessing {
    using Cognex.VisionPro.Implementation.Internal;

    [CogDocSummaryAttribute(@"Enumeration of boundary mode values.")]
    public enum CogIPOneImageBoundaryModeConstants {

        /// <summary>
        /// A 3x3 kernel cannot be fully centred on the outermost ring of pixels, so that ring has
        /// no defined output.
        /// </summary>
        [CogDocSummaryAttribute(@"In Clipped mode, output pixels, where not all the pixels inside the kernel window are available, are not defined. Therefore the output image is shrunk by the size of the kernel.")]
        Clipped = 1,

        [CogDocSummaryAttribute(@"In Reflected mode, missing pixels inside the kernel window are simulated as if the input image pixels are reflected at the image boundary. The size of the output image stays the same as the input image.")]
        Reflected = 2
    }
}
