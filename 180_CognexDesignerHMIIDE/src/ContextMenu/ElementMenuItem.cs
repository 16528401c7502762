/*
 * Shared base of the Cut, Copy and Delete entries; it supplies their common visibility rule.
 * Execute is left for each subclass.
 */
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
  internal abstract class ElementMenuItem : BaseMenuItem 
  {
    protected ElementMenuItem ( IDevEnvModeProvider modeProvider ) : 
    base ( modeProvider ) 
    { }

    /// <summary>
    /// Shows the entry only when there is at least one node and every node is an ElementNode whose
    /// subject is an IElement other than a Page. A lone Page node, or one non-element node in the
    /// mix, hides it.
    /// </summary>
    public override bool IsVisible ( IBaseNode [] selectedNodes )
    {
      if ( selectedNodes.Any () )
        return selectedNodes.All ( n =>
          n is ElementNode &&
          n.Subject is IElement &&
          !( n.Subject is Page ) );
      else
        return false;
    }
  }
}
