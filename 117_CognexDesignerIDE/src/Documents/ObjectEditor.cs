using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.IDE.Documents
{
  /// <summary>
  /// Base of the object editors for one kind of object: it can open the subjects of that kind.
  /// </summary>
  /// <typeparam name="T">The kind of object the editor opens.</typeparam>
  public abstract class ObjectEditor<T> : IObjectEditor
  {
    protected ObjectEditor()
    {
    }

    /// <summary>
    /// An editor that knows the environment's mode (see <see cref="ModeProvider"/>).
    /// </summary>
    protected ObjectEditor(IDevEnvModeProvider modeProvider)
    {
      this.ModeProvider = modeProvider;
    }

    /// <summary>
    /// An editor that knows the environment's mode; unless <paramref name="openInRunMode"/> is
    /// set, it does not open while the environment runs.
    /// </summary>
    protected ObjectEditor(IDevEnvModeProvider modeProvider, bool openInRunMode)
      : this(modeProvider)
    {
      this.OpenInRunMode = openInRunMode;
      this.checksRunMode = true;
    }

    private readonly bool checksRunMode;

    /// <summary>The environment's mode, where the editor was given it.</summary>
    protected IDevEnvModeProvider ModeProvider { get; }

    /// <summary>Whether the editor opens while the environment runs.</summary>
    protected bool OpenInRunMode { get; }

    /// <summary>
    /// Tests if the object editor can be opened: the subject is of the editor's kind (and the
    /// environment does not run, for an editor that does not open in run mode).
    /// </summary>
    public virtual bool CanOpen(IApplicationComponent subject, string path = "")
    {
      if (this.checksRunMode && !this.OpenInRunMode && this.ModeProvider != null && this.ModeProvider.Mode == DevEnvMode.Run)
      {
        return false;
      }

      return subject is T;
    }

    /// <summary>
    /// Opens the object editor for the subject.
    /// </summary>
    public abstract void Open(IApplicationComponent subject, string path = "");
  }
}
