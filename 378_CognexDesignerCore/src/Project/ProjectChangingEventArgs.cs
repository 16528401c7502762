/*
 * Carries a pending project change, with optional new and old paths, to handlers that can veto it
 * through the inherited Cancel flag.
 */
using System.ComponentModel;

namespace Cognex.Designer.Core.Project
{
  /// <summary>
  /// Event Args Helper Class.
  /// </summary>
  public class ProjectChangingEventArgs : CancelEventArgs
  {
    readonly ProjectChange _change;
    readonly System.Uri _newPath;
    readonly System.Uri _oldPath;

    public ProjectChangingEventArgs(ProjectChange change, System.Uri newPath = null, System.Uri oldPath = null)
    {
      _change = change;
      _newPath = newPath;
      _oldPath = oldPath;

      // Starts uncancelled, so the change goes ahead unless a handler sets Cancel.
      Cancel = false;
    }

    /// <summary>Project change</summary>
    public ProjectChange Change => _change;
    /// <summary>New path</summary>
    public System.Uri NewPath => _newPath;
    /// <summary>Old  path</summary>
    public System.Uri OldPath => _oldPath;

  }
}
