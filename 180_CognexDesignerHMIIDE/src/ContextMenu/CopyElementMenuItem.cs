/*
 * Adds a "_Copy" entry to the context menu, in category "2New" at order 2, shown with a copy icon
 * from the themes assembly. When and whether it is visible comes from ElementMenuItem.
 */
using System.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Diagnostics;

using HMIX = Cognex.Designer.HMI.IDE.Actions.Edit;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
  [ExportContextMenuEntry (
    typeof ( Properties.Resources ),
    "_Copy",
    null,
    IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/12_Copy_6524.png",
    OrderSet = 2,
    CategorySet = "2New"
  )]
  internal class CopyElementMenuItem : ElementMenuItem
  {
    [ImportingConstructor]
    public CopyElementMenuItem ( IDevEnvModeProvider modeProvider ) : 
    base ( modeProvider )
    { }

    /// <summary>
    /// Edit.Copy takes no arguments, so selectedNodes is not passed on.
    /// </summary>
    public override void Execute ( IBaseNode [] selectedNodes )
    {
      HMIX.Copy ();
    }
  } //class
}
