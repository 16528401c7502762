/*
 * Adds a "_Cut" entry to the context menu, in category "2New" at order 1 (Copy has order 2), with
 * a scissors icon. Its visibility rules come from ElementMenuItem.
 */
using System.Composition;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Diagnostics;

using HMIX = Cognex.Designer.HMI.IDE.Actions.Edit;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
  [ExportContextMenuEntry (
    typeof ( Properties.Resources ),
    "_Cut",
    null,
    IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/14-scissors_16xLG.png",
    OrderSet=1,
    CategorySet = "2New"
  )]
  internal class CutElementMenuItem : ElementMenuItem
  {
    [ImportingConstructor]
    public CutElementMenuItem ( IDevEnvModeProvider modeProvider) : 
    base ( modeProvider )
    { }

    /// <summary>
    /// Edit.Cut takes no arguments, so the node array goes unused.
    /// </summary>
    public override void Execute ( IBaseNode [] selectedNodes )
    {
      HMIX.Cut ();
    }
  } //class
}
