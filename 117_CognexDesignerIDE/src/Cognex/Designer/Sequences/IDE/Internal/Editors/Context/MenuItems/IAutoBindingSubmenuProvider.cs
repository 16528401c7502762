using System.Collections.Generic;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
  /// <summary>
  /// Interface for submenu menu items that are supported for automatic tag binding
  /// </summary>
  public interface IAutoBindingSubmenuProvider
  {
    /// <summary>
    /// Method wether or not the search items the AutoPinBindingSubmenuProvider
    /// </summary>
    bool Handles(IAutoTagBindSource autoPinBindingSubmenuProvider);

    /// <summary>
    /// Returns the menu items for the current selection (only returns an collection 
    /// if the selection contains only items it foundHandles for in <see cref="Handles"/> method)
    /// </summary>
    IEnumerable<IBaseNodeContextMenuEntry> GetSubMenuItems(IAutoTagBindSource selectedItem);
    /// <summary>
    /// Decides if the provider have child item in submenu 
    /// </summary>
    bool GetHasChild(IAutoTagBindSource selectedNodes);
  }
}
