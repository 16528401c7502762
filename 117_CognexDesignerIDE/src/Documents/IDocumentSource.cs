using System.Collections.Generic;
using Cognex.Designer.IDE.ToolWindows.Internal;

namespace Cognex.Designer.IDE.Documents
{
  /// <summary>
  /// Registry of all known <see cref="IDocumentProvider"/>, since <see cref="DocumentProviderBase{T}"/> is generic and can
  /// not be exported.
  /// </summary>
  public interface IDocumentSource
  {
    /// <summary>
    /// Returns all document providers, regardless if they are exported or not.
    /// </summary>
    IEnumerable<IDocumentProvider> DocumentProviders { get; }

    /// <summary>
    /// Returns all object editors, regardless if they are exported or not.
    /// </summary>
    IEnumerable<IObjectEditor> ObjectEditors { get; }

    /// <summary>
    /// Creates a tool window instance
    /// </summary>
    ToolViewModelBase CreateToolWindow(string toolWindow);
  }
}
