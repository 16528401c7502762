using Cognex.VisionPro;

namespace Cognex.VisionPro.Implementation
{
  /// <summary>
  /// Indicates that a tool has an image source and its image value
  /// is settable.  Currently, the only use of this is to distinguish
  /// between tools which do and do not have image sources to support
  /// tools display implementation.  This interface is intended to be
  /// internal to VisionPro.  Third party tools need not implement it.
  /// </summary>
  public interface ICogToolPaletteToolWithImage : ICogToolPaletteTool
  {
    /// <summary>
    /// The SetImage method sets the image the tool is using at the source (optional, but recommended).
    /// </summary>
    /// <param name="image">New image or null if unspecified.</param>
    void SetImage(ICogImage image);
  }
}
