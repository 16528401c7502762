// The blob library's enumerations and resource keys that its classes and editors name and no file held.
// Values follow the component's numbering as the interop type library of part 198 gives it.
namespace Cognex.VisionPro.Blob
{
    /// <summary>How the input image is segmented into blob and background pixels.</summary>
    public enum CogBlobSegmentationModeConstants
    {
        None = 0,
        Map = 1,
        HardFixedThreshold = 2,
        HardRelativeThreshold = 3,
        HardDynamicThreshold = 4,
        SoftFixedThreshold = 5,
        SoftRelativeThreshold = 6,
        SubtractionImage = 7
    }

    /// <summary>Whether blobs are the dark or the light pixels.</summary>
    public enum CogBlobSegmentationPolarityConstants
    {
        DarkBlobs = 0,
        LightBlobs = 1
    }
}

namespace Cognex.VisionPro.Blob.Resources
{
    /// <summary>Resource keys of the blob library; each key is its own name.</summary>
    public class CogBlobResourceKeys
    {
        public static string RkBlobInvalidID = "RkBlobInvalidID";
        public static string RkBlobInvalidSoftFixedThresholds = "RkBlobInvalidSoftFixedThresholds";
        public static string RkBlobInvalidSoftRelativeThresholds = "RkBlobInvalidSoftRelativeThresholds";
        public static string RkBlobInvalidTailSum = "RkBlobInvalidTailSum";
        public static string RkBlobSegmentationMapNonconformal = "RkBlobSegmentationMapNonconformal";
        public static string RkBlobSegmentationSubtractionImagePostMapNonconformal = "RkBlobSegmentationSubtractionImagePostMapNonconformal";
    }
}
