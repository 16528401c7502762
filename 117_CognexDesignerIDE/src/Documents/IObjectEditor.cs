using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Documents
{
  /// <summary>
  /// Special interface to open objects that do not represent a document.
  /// (Example: The DeviceProperty object editor).
  /// </summary>
  public interface IObjectEditor
  {
    /// <summary>
    /// Tests if the object editor can be opened.
    /// All object editors, which specify CanOpen should have a path of null|path != null implemented too.
    /// </summary>
    bool CanOpen(IApplicationComponent subject, string path = "");

    /// <summary>
    /// Creates the object editor after finding the right editor for it.
    /// </summary> 
    /// <param name="subject">The application component containing the document.</param>
    /// <param name="path">The path information to uniquely identify the document, ex: Task[1].Sequences.Sequence.Chart.</param> 
    void Open(IApplicationComponent subject, string path = "");
  }
}
