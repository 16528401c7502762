/*
 * Offers a context-menu entry that creates a new folder under a single selected explorer node. It
 * is exported as a shared part whose instance receives a mode provider through its importing
 * constructor. IsVisible filters the selection, and Execute then asks each selected node to create
 * its folder.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Controls;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
	[Shared]
	[ExportContextMenuEntry(typeof(Resources), "_NewFolder", null, OrderSet = 5, CategorySet = "1New", IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/NewFolder.png")]
	internal class CreateNewFolderMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
		[ImportingConstructor]
		public CreateNewFolderMenuItem(IDevEnvModeProvider modeProvider)
			: base(modeProvider)
		{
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
			// Exactly one node must be selected; with zero or several nodes the entry is hidden,
			// so All below only ever checks that one node.
			if (Enumerable.Count(selectedNodes) != 1)
			{
				return false;
			}
			return selectedNodes.All(delegate(IBaseNode n)
			{
				ExplorerBaseNode explorerBaseNode = n as ExplorerBaseNode;
				return explorerBaseNode != null && explorerBaseNode.CanCreateFolder();
			});
		}

		public void Execute(IBaseNode[] selectedNodes)
		{
			IBaseNode[] array = selectedNodes;
			foreach (IBaseNode baseNode in array)
			{
				((ExplorerBaseNode)baseNode).CreateNewFolder();
			}
		}
	}
}
