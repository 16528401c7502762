/*
 * Chooses which mask applies to the intermediate image. The members have no explicit values, so
 * UseInputImageMask is 0 and is what an unassigned field holds; in that case IntermediateImageMask
 * goes unused until UseIntermediateImageMask (1) is selected.
 */
namespace Cognex.VisionPro.ImageProcessing {
    using Cognex.VisionPro.Implementation.Internal;

    [CogDocSummaryAttribute(@"An alternative to using a user provided IntermediateImageMask is to (re)use the InputImageMask.")]
    public enum CogIPIntermediateImageMaskSelectConstants {

        [CogDocSummaryAttribute(@"This value means that the InputImageMask should be applied not just to the InputImage, but to the intermediate image as well. This implies that the operator will ignore the IntermediateImageMask property.")]
        UseInputImageMask,

        [CogDocSummaryAttribute(@"Apply the provided IntermediateImageMask to the intermediate image.")]
        UseIntermediateImageMask
    }
}
