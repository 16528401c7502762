/*
 * Numbers each stored field of the segmentation parameters. The last three values equal the
 * dispatch IDs of the PreMap, PostMap and Map accessors. The values skip from 0x1010058 to
 * 0x101005d and from 0x1010060 to 0x10100b7, and none of them repeats a value in CogBlobStateIDs.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogBlobSegmentationParamsStateIDs
    {
        cogBlobSegmentationParams_Mode = 0x1010053,
        cogBlobSegmentationParams_TailLow = 0x1010054,
        cogBlobSegmentationParams_TailHigh = 0x1010055,
        cogBlobSegmentationParams_SoftFixedThresholdLow = 0x1010056,
        cogBlobSegmentationParams_SoftFixedThresholdHigh = 0x1010057,
        cogBlobSegmentationParams_Softness = 0x1010058,
        cogBlobSegmentationParams_SoftRelativeThresholdLow = 0x101005d,
        cogBlobSegmentationParams_SoftRelativeThresholdHigh = 0x101005e,
        cogBlobSegmentationParams_HardFixedThreshold = 0x101005f,
        cogBlobSegmentationParams_HardRelativeThreshold = 0x1010060,
        cogBlobSegmentationParams_Polarity = 0x10100b7,
        cogBlobSegmentationParams_SubtractionImage = 0x10100b8,
        cogBlobSegmentationParams_SubtractionImageOffsetX = 0x10100b9,
        cogBlobSegmentationParams_SubtractionImageOffsetY = 0x10100ba,
        cogBlobSegmentationParams_ScalingValue = 0x10100bb,
        cogBlobSegmentationParams_PreMap = 0x10100bc,
        cogBlobSegmentationParams_PostMap = 0x10100bd,
        cogBlobSegmentationParams_Map = 0x10100be
    }
}
