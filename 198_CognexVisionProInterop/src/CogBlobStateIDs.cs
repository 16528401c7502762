/*
 * Numbers the stored fields of the blob tool settings. The values are not in declaration order, so
 * code must go by names or values, never by member position.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogBlobStateIDs
    {
        cogBlob_SegmentationParams = 0x1010050,
        cogBlob_ConnectivityMode = 0x1010059,
        cogBlob_ConnectivityCleanup = 0x101005a,
        cogBlob_ConnectivityMinPixels = 0x101005b,
        cogBlob_ExtremaExcludeMode = 0x1010069,
        cogBlob_ExtremaExcludeArea = 0x101006a,
        cogBlob_ExtremaExcludeAreaPixels = 0x101006b,
        cogBlob_ExtremaExcludeAreaPercent = 0x101006c,
        cogBlob_ExtremaAngle = 0x101006d,
        cogBlob_MorphologyOperations = 0x10100a1,
        cogBlob_RunTimeMeasures = 0x10100d5,
        cogBlob_SaveSegmentedImage = 0x10100d7,
        cogBlob_SaveSegmentedImageBeforeMasking = 0x10100d8,
        cogBlob_SaveSegmentedImageBeforeMorphology = 0x10100d9,
        cogBlob_InputImageMask = 0x1010070,
        cogBlob_InputImageMaskOffsetX = 0x1010071,
        cogBlob_InputImageMaskOffsetY = 0x1010082,
        cogBlob_RegionMode = 0x1010083,
        /// <summary>
        /// The sort members are declared as enabled, ascending, measure, yet measure has 0x101004e,
        /// which falls between the other two.
        /// </summary>
        cogBlob_SortEnabled = 0x101004d,
        cogBlob_SortAscending = 0x101004f,
        cogBlob_SortMeasure = 0x101004e
    }
}
