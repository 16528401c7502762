/*
 * Adds a New Folder entry to the explorer's context menu. It is visible only when a single
 * ExplorerBaseNode is selected and that node reports that it can create a folder. Running it asks
 * each selected node to create a new folder.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
    [ExportContextMenuEntry(typeof(Resources), "_NewFolder", OrderSet = 5, CategorySet = "1New",
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/NewFolder.png")]
    [Shared]
    internal class CreateNewFolderMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
    {
        [ImportingConstructor]
        public CreateNewFolderMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            return;
        }

        public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            return null;
        }

        public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
        {
            return null;
        }

        public bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Because && short-circuits, CanCreateFolder runs only after the is check succeeds, so
            // the as cast never yields null here.
            return (selectedNodes.Count() == 1) && selectedNodes.All(n => (n is ExplorerBaseNode) && (n as ExplorerBaseNode).CanCreateFolder());
        }

        public void Execute(IBaseNode[] selectedNodes)
        {
            // Under the visibility rule this loop normally runs once, and the hard cast throws for
            // any node that is not an ExplorerBaseNode.
            foreach (var node in selectedNodes)
            {
                ((ExplorerBaseNode)node).CreateNewFolder();
            }
        }
    }
}
