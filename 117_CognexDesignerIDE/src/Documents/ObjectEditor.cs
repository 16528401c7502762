using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Documents
{
  /// <summary>
  /// Base of the object editors for one kind of object: it can open the subjects of that kind.
  /// </summary>
  /// <typeparam name="T">The kind of object the editor opens.</typeparam>
  public abstract class ObjectEditor<T> : IObjectEditor
  {
    /// <summary>
    /// Tests if the object editor can be opened: the subject is of the editor's kind.
    /// </summary>
    public virtual bool CanOpen(IApplicationComponent subject, string path = "")
    {
      return subject is T;
    }

    /// <summary>
    /// Opens the object editor for the subject.
    /// </summary>
    public abstract void Open(IApplicationComponent subject, string path = "");
  }
}
