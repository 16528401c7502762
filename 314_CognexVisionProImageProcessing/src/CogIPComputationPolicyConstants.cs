/*
 * Picks, per output pixel, whether a masked operation uses the computed value or copies the input
 * pixel. The members have no explicit values, so UseCenterPel is 0 and is the default.
 */
namespace Cognex.VisionPro.ImageProcessing {
    using Cognex.VisionPro.Implementation.Internal;

    [CogDocSummaryAttribute(@"Whether each pixel in the intermediate image is a newly computed value or a copied value from the corresponding pixel of the input image.")]
    public enum CogIPComputationPolicyConstants {

        [CogDocSummaryAttribute(@"If the InputImageMask pixel at the center of the kernel is Care, use the computed value. Otherwise copy the input pixel value.")]
        UseCenterPel,

        /// <summary>
        /// For a 3x3 kernel with 6 Care pixels the fraction is 6/9 ≈ 0.67: the computed value is
        /// used when CarePelsMinFraction is 0.5, and the input is copied when it is 0.7.
        /// </summary>
        [CogDocSummaryAttribute(@"If the fraction of Care pixels within the kernel of the InputImageMask are greater than or equal to CarePelsMinFraction, use the computed value. Otherwise copy the input pixel value.")]
        UseCarePelsMinFraction
    }
}
