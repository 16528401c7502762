/*
 * Adds a "Group" entry to the HMI editor's context menu, in category "4HMIEditor" at order 3. The
 * entry's own Execute does nothing; its two sub-items, Group and UnGroup, are built by
 * ContextMenuHelper.CreateMenuItem with icons from this assembly's resources. Each sub-item calls
 * a static Grouping action with no arguments. The entry is visible for one or more selected nodes,
 * and every one must have a non-Page IElement subject.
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
using Cognex.Diagnostics;

using HMIX = Cognex.Designer.HMI.IDE.Actions.Grouping;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
  [ExportContextMenuEntry (
    typeof ( Properties.Resources ),
    "Group",
    null, // Icon
    OrderSet = 3,
    CategorySet = "4HMIEditor"
  )]
  internal class GroupMenuItem : BaseMenuItem
  {
    /// <summary>
    /// Passed to the base class and also kept here, because every sub-item needs it.
    /// </summary>
    readonly IDevEnvModeProvider m_modeProvider;

    [ImportingConstructor]
    public GroupMenuItem ( IDevEnvModeProvider modeProvider ) : base ( modeProvider )
    {
      m_modeProvider = modeProvider;
    }

    /// <summary>
    /// Empty; the actions hang off the sub-items instead.
    /// </summary>
    public override void Execute ( IBaseNode [] selectedNodes )
    {
    }

    /// <summary>
    /// Builds a new two-item list on each call. Both lambdas ignore their node argument.
    /// </summary>
    public override IEnumerable<IBaseNodeContextMenuEntry> GetSubItems ( IBaseNode [] selectedNodes )
    {
      return new List<IBaseNodeContextMenuEntry>
      {
        ContextMenuHelper.CreateMenuItem(
          Properties.Resources.Group,
          "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Properties/Group.png",
          node => HMIX.Group (),
          m_modeProvider),
        ContextMenuHelper.CreateMenuItem(
          Properties.Resources.UnGroup,
          "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Properties/UnGroup.png",
          node => HMIX.UnGroup (),
          m_modeProvider)
      };
    }

    public override bool IsVisible ( IBaseNode [] selectedNodes )
    {
      // Unlike Align, a single selected element is enough. The node's own type is not checked,
      // only its Subject. An empty selection gives false, as does a Page anywhere in it.
      if ( selectedNodes.Any () )
        return selectedNodes.All ( p => p.Subject is IElement && !( p.Subject is Page ) );
      else
        return false;
    }
  }
}
