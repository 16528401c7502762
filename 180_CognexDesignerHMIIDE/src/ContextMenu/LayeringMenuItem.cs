/*
 * Adds a "Layering" entry to the HMI editor's context menu, in category "4HMIEditor" at order 4.
 * The parent entry's Execute is empty. GetSubItems returns two sub-items, BringToFront and
 * SendToBack, each built by ContextMenuHelper.CreateMenuItem and each calling a static Layering
 * action with no arguments. It shows for one or more selected nodes whose subjects are all
 * non-Page elements. The node type itself is not checked, as in GroupMenuItem.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

using HMIX = Cognex.Designer.HMI.IDE.Actions.Layering;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
  [ExportContextMenuEntry (
    typeof ( Properties.Resources ),
    "Layering",
    null, // Icon
    OrderSet = 4,
    CategorySet = "4HMIEditor"
  )]
  internal class LayeringMenuItem : BaseMenuItem
  {
    /// <summary>
    /// Kept alongside the base class's copy so GetSubItems can hand it to each sub-item it creates.
    /// </summary>
    readonly IDevEnvModeProvider m_modeProvider;

    [ImportingConstructor]
    public LayeringMenuItem ( IDevEnvModeProvider modeProvider ) : base ( modeProvider )
    {
      m_modeProvider = modeProvider;
    }

    /// <summary>
    /// No action on the parent entry itself.
    /// </summary>
    public override void Execute ( IBaseNode [] selectedNodes )
    {
    }

    /// <summary>
    /// Both lambdas discard the node array, so the layering actions receive nothing from this menu.
    /// </summary>
    public override IEnumerable<IBaseNodeContextMenuEntry> GetSubItems ( IBaseNode [] selectedNodes )
    {
      return new List<IBaseNodeContextMenuEntry>
      {
        ContextMenuHelper.CreateMenuItem(
          Properties.Resources.BringToFront,
          "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Properties/BringToFront.png",
          node => HMIX.BringToFront(),
          m_modeProvider),
        ContextMenuHelper.CreateMenuItem(
          Properties.Resources.SendToBack,
          "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Properties/SendToBack.png",
          node => HMIX.SendToBack(),
          m_modeProvider)
      };
    }
    public override bool IsVisible ( IBaseNode [] selectedNodes )
    {
      // Any() guards against an empty array, because All() on an empty sequence would return true
      // and show the entry with nothing selected.
      if ( selectedNodes.Any () )
        return selectedNodes.All ( p => p.Subject is IElement && !( p.Subject is Page ) );
      else
        return false;
    }
  }
}
