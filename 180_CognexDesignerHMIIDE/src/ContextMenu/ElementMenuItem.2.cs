using System.Linq;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System.Windows;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
  /// <summary>
  /// Represents context menu items dealing with elements on a page
  /// </summary>
  internal abstract class ElementMenuItem : BaseMenuItem
  {
    // the constructor that the items call, as ElementMenuItem.cs has it
    protected ElementMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider)
    {
    }

    /// <summary>
    /// Gets whether this item is visible
    /// </summary>
    public override bool IsVisible(IBaseNode[] selectedNodes)
    {
      // An empty selection hides the item, because All() on an empty array would return true.
      if (selectedNodes.Any())
      {
        // Every selected node must be a non-page element, so a mixed selection hides the item.
        return selectedNodes.All(n => n is ElementNode
                                      && n.Subject is IElement
                                      && !(((ElementNode)n).Subject is Page));
      }

      return false;
    }
  }
}
