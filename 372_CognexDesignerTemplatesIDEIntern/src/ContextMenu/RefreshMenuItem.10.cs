/*
 * Adds a shared context-menu entry, exported through its attributes, that shows when the selection
 * holds any template folder. Running it refreshes each selected template folder in turn and
 * ignores other node types.
 */
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Designer.Templates.IDE.Properties;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
  [ExportContextMenuEntry(typeof(Resources), nameof(Resources._Refresh), null, OrderSet = 1, CategorySet = "3Refresh", IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/StandardRefresh_16xLG.png")]
  [System.Composition.Shared]

  internal class RefreshMenuItem : BaseMenuItem
  {
    [System.Composition.ImportingConstructor]
    public RefreshMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
    {
    }

    public override bool IsVisible(IBaseNode[] selectedNodes)
    {
      // The entry is visible if at least one selected node is a template folder, even in a mixed
      // selection.
      return selectedNodes.OfType<TemplateFolderViewModel>().Any();
    }

    public override void Execute(IBaseNode[] selectedNodes)
    {
      foreach (var templateFolder in selectedNodes.OfType<TemplateFolderViewModel>())
      {
        templateFolder.Refresh();
      }
    }
  }
}
