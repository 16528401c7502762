/*
 * Adds a shared context-menu entry that opens the system file explorer for one selected template
 * folder or template. IsVisible allows exactly one such node. Execute relies on that when it takes
 * the first node and casts any non-folder to a template.
 */
using System.Diagnostics;
using System.Linq;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Designer.Templates.IDE.Properties;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
  [ExportContextMenuEntry(typeof(Resources), nameof(Resources._ShowInExplorer), null, OrderSet = 1, CategorySet = "6Other")]
  [System.Composition.Shared]
  internal class ShowInExplorerMenuItem : BaseMenuItem
  {
    [System.Composition.ImportingConstructor]
    public ShowInExplorerMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
    {
    }

    public override bool IsVisible(IBaseNode[] selectedNodes)
    {
      // A null, empty or multi-node selection hides the entry.
      if (selectedNodes != null && selectedNodes.Length == 1)
        return selectedNodes.All(n => n is TemplateFolderViewModel || n is TemplateViewModel);
      return false;
    }

    public override void Execute(IBaseNode[] selectedNodes)
    {
      var directory = string.Empty;

      if (selectedNodes.First() is TemplateFolderViewModel folder)
      {
        // A folder without directory info leaves the explorer argument empty.
        if (folder.DirInfo != null)
          directory = folder.DirInfo.FullName;

        Process.Start(@"explorer", directory);
      }
      else
      {
        directory = ((TemplateViewModel) selectedNodes.First()).GetFullName();

        // The template's full path is put into the resource format string, and the result is
        // passed as the explorer argument.
        Process.Start(@"explorer", string.Format(Resources._PathToArgument, directory));
      }
    }
  }
}
