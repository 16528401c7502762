/*
 * Lists the segmentation modes: the first two take the implicit values 0 and 1, and the rest are
 * explicit from 2 to 7, one for each SetSegmentation method.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogBlobSegmentationModeConstants
    {
        cogBlobSegmentationModeNone,
        cogBlobSegmentationModeMap,
        cogBlobSegmentationModeHardFixedThreshold = 2,
        cogBlobSegmentationModeHardRelativeThreshold = 3,
        cogBlobSegmentationModeHardDynamicThreshold = 4,
        cogBlobSegmentationModeSoftFixedThreshold = 5,
        cogBlobSegmentationModeSoftRelativeThreshold = 6,
        cogBlobSegmentationModeSubtractionImage = 7
    }
}
