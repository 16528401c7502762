using Cognex.VisionPro.Display;

namespace Cognex.VisionPro.Implementation
{
  /// <summary>
  /// You must implement ICogToolPaletteTool in addition to this interface if you want
  /// a palette tool to receive the display command.
  /// </summary>
  public interface ICogToolPaletteToolWithDisplay : ICogToolPaletteTool
  {
    /// <summary>
    /// The SetDisplay method must be called by the CogToolPaletteClient whenever the
    /// display that was selected by the CogDisplayListBox is changed.
    /// </summary>
    /// <param name="display">CogDisplay reference or null if no display is selected.</param>
    void SetDisplay(CogDisplay display);
  }
}
