/*
 * Adds an "Align" entry to the HMI editor's context menu, in category "4HMIEditor" at order 0. The
 * entry's own Execute does nothing. Its work lies in six sub-items, each built by
 * ContextMenuHelper.CreateMenuItem and each calling one static alignment action with no arguments.
 * The entry is shown only when two or more nodes are selected. The mode provider from the
 * importing constructor goes to the base class and is also kept so that every sub-item can be
 * given it.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows.Controls;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Diagnostics;

using HMIX = Cognex.Designer.HMI.IDE.Actions.Align;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
  [ExportContextMenuEntry (
    typeof ( Properties.Resources ),
    "Align", // Name on menu
    null, // Icon
    OrderSet = 0,
    CategorySet = "4HMIEditor"
  )]
  internal class AlignMenuItem : BaseMenuItem
  {
    /// <summary>
    /// Kept because BaseMenuItem's copy isn't reachable here, and GetSubItems must pass it to each
    /// sub-item it creates.
    /// </summary>
    readonly IDevEnvModeProvider m_modeProvider;

    [ImportingConstructor]
    public AlignMenuItem ( IDevEnvModeProvider modeProvider ) : base ( modeProvider )
    {
      m_modeProvider = modeProvider;
    }

    /// <summary>
    /// Left empty on purpose; clicking happens on the sub-items that GetSubItems returns.
    /// </summary>
    public override void Execute ( IBaseNode [] selectedNodes )
    {
    }

    /// <summary>
    /// Builds a fresh list on every call. Each lambda ignores the node array it receives, so the
    /// alignment actions get nothing from this menu's selection.
    /// </summary>
    public override IEnumerable<IBaseNodeContextMenuEntry> GetSubItems ( IBaseNode [] selectedNodes )
    {
      return new List<IBaseNodeContextMenuEntry>
      {
        ContextMenuHelper.CreateMenuItem(
          Properties.Resources.AlignLeft,
          "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Properties/AlignLeft.png",
          node => HMIX.AlignLeft (),
          m_modeProvider),
        ContextMenuHelper.CreateMenuItem(
          Properties.Resources.AlignRight,
          "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Properties/AlignRight.png",
          node => HMIX.AlignRight (),
          m_modeProvider),
        ContextMenuHelper.CreateMenuItem(
          Properties.Resources.AlignTop,
          "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Properties/AlignTop.png",
          node => HMIX.AlignTop (),
          m_modeProvider),
        ContextMenuHelper.CreateMenuItem(
          Properties.Resources.AlignBottom,
          "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Properties/AlignBottom.png",
          node => HMIX.AlignBottom (),
          m_modeProvider),
        ContextMenuHelper.CreateMenuItem(
          Properties.Resources.AlignCenter,
          "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Properties/AlignCenter.png",
          node => HMIX.AlignCenter (),
          m_modeProvider),
        ContextMenuHelper.CreateMenuItem(
          Properties.Resources.AlignMiddle,
          "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Properties/AlignMiddle.png",
          node => HMIX.AlignMiddle (),
          m_modeProvider)
      };
    }

    public override bool IsVisible ( IBaseNode [] selectedNodes )
    {
      // Unlike ElementMenuItem, only the Subject is checked, not the node's own type. A single
      // node or an empty array hides the entry. Two buttons give true; a button plus a Page gives
      // false.
      if ( selectedNodes.Length > 1 )
        return selectedNodes.All ( p => p.Subject is IElement && !( p.Subject is Page ) );
      else
        return false;
    }
  }
}
