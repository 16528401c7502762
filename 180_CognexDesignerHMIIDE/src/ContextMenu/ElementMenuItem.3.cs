namespace Cognex.Designer.HMI.IDE.ContextMenu;

using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System.Linq;

// Base class for right-click menu items that apply to elements.
// IsVisible basically checks to see if that selection is any kind of
// element at all (pages excluded). If not, the r-click context menu
// item will be "invisible" and not show up in the drop-down list
internal abstract class ElementMenuItem : BaseMenuItem
{
    /// <summary>
    /// An empty selection is hidden, because All alone returns true on an empty array. The node
    /// must be an ElementNode and its subject an element that is not a Page.
    /// </summary>
    public override bool IsVisible(IBaseNode[] selectedNodes) =>
        selectedNodes.Any() && selectedNodes.All(n => n is ElementNode && n.Subject is HMI.Internal.IElement && n.Subject is not Controls.Internal.Page);
}
