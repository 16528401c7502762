/*
 * Adds a "_Delete" entry to the context menu, in its own category "1New" at order 1, apart from
 * Cut and Copy. The visibility check comes from ElementMenuItem.
 */
using System.Composition;
using System.Windows;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Diagnostics;

using HMIX = Cognex.Designer.HMI.IDE.Actions.Edit;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
  [ExportContextMenuEntry (
    typeof ( Properties.Resources ),
    "_Delete",
    null,
    IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/18_action_Cancel_16xLG.png",
    OrderSet = 1,
    CategorySet = "1New" )]
  internal class DeleteElementMenuItem : ElementMenuItem
  {
    [ImportingConstructor]
    public DeleteElementMenuItem( IDevEnvModeProvider modeProvider ) :
    base ( modeProvider )
    { }

    /// <summary>
    /// The static Delete action is called without the node array.
    /// </summary>
    public override void Execute ( IBaseNode [] selectedNodes )
    {
      HMIX.Delete ();
    }
  } //class
}
