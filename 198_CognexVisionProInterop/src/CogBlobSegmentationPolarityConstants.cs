/*
 * The Polarity argument of the threshold methods: dark is 0 and light is 1.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogBlobSegmentationPolarityConstants
    {
        cogBlobSegmentationPolarityDarkBlobs,
        cogBlobSegmentationPolarityLightBlobs
    }
}
