namespace Cognex.VisionPro.Implementation
{
  /// <summary>
  /// This interface is required if a tool wants to add support for the copy command.
  /// You must implement ICogToolPaletteTool as well.
  /// </summary>
  public interface ICogToolPaletteToolWithCopySupport : ICogToolPaletteTool
  {
    /// <summary>
    /// Returns whether this tool can be copied now.
    /// </summary>
    bool CanCopy {get;}

    /// <summary>
    /// This method will be called by the ToolPalette when the tool that
    /// implements this interface is supposed to execute a copy. The tool is
    /// required to set the CanCopy property correctly and check its value in
    /// the Copy method. If CanCopy is false and the Copy method is called, the
    /// method should silently do nothing.
    /// </summary>
    void Copy();
  }
}
