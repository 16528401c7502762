namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
  /// <summary>
  /// Live display mode.
  /// </summary>
  public enum CogImageModeConstants
  {
    /// <summary>
    /// Intensity image is displayed.
    /// </summary>
    Intensity,
    /// <summary>
    /// Height map image is displayed.
    /// </summary>
    Waterfall,
    /// <summary>
    /// Greyscale image overlaid with false color image derived from intensity.
    /// </summary>
    RangeWithGrey,
    /// <summary>
    /// Only the most recent image is displayed.
    /// </summary>
    RecentOnly
  }
}
