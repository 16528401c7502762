using System;

namespace Cognex.Designer.Launcher.Controls.Helpers
{
  public class StartDesignerProjectRequestEventArgs : EventArgs
  {
    /// <summary>
    /// Path to CDP project
    /// </summary>
    public string ProjectPath { get; private set; }
    /// <summary>
    /// Path to CDP file to do initial Load From
    /// </summary>
    public string CdpToLoad { get; private set; }
    /// <summary>
    ///True to enable EditProjectPlugin, false otherwise.
    /// </summary>
    public bool EnableEditProjectPlugin { get; private set; }

    /// <summary>
    /// True if project is under the install location
    /// </summary>
    public bool IsSampleProject { get; private set; }
    /// <summary>
    /// Full path of the profile that is specified to be preloaded, if requested
    /// </summary>
    public string Profile { get; private set; }

    /// <summary>
    /// IsSampleProject is never set here and so always stays false for instances built by this
    /// constructor.
    /// </summary>
    public StartDesignerProjectRequestEventArgs(string projectPath, string cdpToLoad = null, string profile = null, bool enableEditProjectPlugin = false)
    {
      ProjectPath = projectPath;
      // A null cdpToLoad means no initial Load From file; a null profile means nothing is
      // preloaded.
      CdpToLoad = cdpToLoad;
      Profile = profile;
      EnableEditProjectPlugin = enableEditProjectPlugin;
    }
  }
}
