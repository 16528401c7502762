/*
 * Selects the image CreateSegmentedImage returns; its default, 0, is cogBlobSegmentedImage.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogBlobSegmentedImageConstants
    {
        cogBlobSegmentedImage,
        cogBlobSegmentedImageBeforeMorphology,
        cogBlobSegmentedImageBeforeMasking
    }
}
