namespace Cognex.VisionPro.Implementation
{
  /// <summary>
  /// This interface is required if a tool wants to add support for the cut command.
  /// You must implement ICogToolPaletteToolWithCopySupport as well.
  /// </summary>
  public interface ICogToolPaletteToolWithCutSupport : ICogToolPaletteToolWithCopySupport
  {
    /// <summary>
    /// Returns whether this tool can be cut now.
    /// </summary>
    bool CanCut {get;}

    /// <summary>
    /// This method will be called by the ToolPalette when the tool that
    /// implements this interface is supposed to execute a cut. The tool is
    /// required to set the CanCut property correctly and check its value in
    /// the Cut method. If CanCut is false and the Cut method is called, the
    /// method should silently do nothing.
    /// </summary>
    void Cut();
  }
}
