/*
 * Turns a pixel map image depth into the number of grey levels it spans; the private pixel map
 * wrapper stores these counts as its input and output grey ranges.
 */
namespace Cognex.VisionPro.PixelMap
{
  internal class PixMapHelpers
  {
    public static int MaxGreyFromDepth(CogPixelMapImageDepthConstants depth)
    {
      switch (depth)
      {
        case CogPixelMapImageDepthConstants.Unknown:
        case CogPixelMapImageDepthConstants.Eight:
          return 256;
        case CogPixelMapImageDepthConstants.Ten:
          return 1024;
        case CogPixelMapImageDepthConstants.Twelve:
          return 4096;
        case CogPixelMapImageDepthConstants.Fourteen:
          return 16384;
        // Any other depth falls back to 65536 levels, the sixteen-bit range.
        default:
          return 65536;
      }
    }
  }
}
