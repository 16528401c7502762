using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
  /// <summary>
  /// Interface for category/catalogue node types.
  /// </summary>
  public interface ICategoryNode : IBaseNode, IViewModel
  {
    /// <summary>
    /// Support creation of new items (if this is supported by the node type).
    /// Used by the context menu "AddNewItem" command for instance.
    /// </summary>
    /// <param name="pathToFolder">Addational sub-folder to add a new item to.</param>
    void AddNewItemToParent(string pathToFolder = null);
  }
}
