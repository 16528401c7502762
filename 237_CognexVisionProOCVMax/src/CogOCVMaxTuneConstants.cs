using System;

namespace Cognex.VisionPro.OCVMax
{
    /// <summary>The properties that tuning may change (combinable).</summary>
    [Flags]
    public enum CogOCVMaxTuneConstants
    {
        ParaffinSpotCount = 1,
        ParaffinWidth = 2,
        ParaffinHeight = 4,
        ParaffinBlobs = 8,
        ParaffinBlobVariance = 16,
        SpotSize = 32,
        SpotSpacingX = 64,
        SpotSpacingY = 128,
        CenterPositions = 256,
    }
}
