namespace Cognex.Designer.Core.Project
{
  /// <summary>
  /// Event Args Helper Class
  /// </summary>
  public class ProjectChangedEventArgs : System.EventArgs
  {
    readonly ProjectChange _change;

    /// <summary>
    /// The change is fixed at construction, and Change only exposes it.
    /// </summary>
    public ProjectChangedEventArgs(ProjectChange change) => _change = change;
    /// <summary>Project change</summary>
    public ProjectChange Change => _change;
  }
}
