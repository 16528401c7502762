using Cognex.VisionPro;

namespace Cognex.VisionPro.Implementation
{
  /// <summary>
  /// You must implement ICogToolPaletteTool in addition to this interface if you
  /// want a palette tool to receive a mask.  This interface is intended to be 
  /// internal to VisionPro, and will not be supported for third party tools.
  /// </summary>
  public interface ICogToolPaletteToolWithMask : ICogToolPaletteTool
  {
    /// <summary>
    /// Called by the palette to set a new mask.
    /// </summary>
    /// <param name="mask">New mask image or null.  The size and origin
    /// are expected to match the associated Image.</param>
    void SetMask(Cognex.VisionPro.CogImage8Grey mask);

    /// <summary>
    /// Called by the palette to set the new mask offset x
    /// </summary>
    /// <param name="x">New x offset for the mask</param>
    void SetMaskOffsetX(double x);

    /// <summary>
    /// Called by the palette to set the new mask offset y
    /// </summary>
    /// <param name="y">New y offset for the mask</param>
    void SetMaskOffsetY(double y);
  }
}
