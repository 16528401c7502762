/*
 * Supplies the bold first entry of an explorer node's context menu, labelled with and running that
 * node's default action. It is shown for one selected explorer node that has a default action
 * name, and it is enabled only while the node reports it can execute that action. Execute runs the
 * action on each selected node.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
	[Shared]
	[ExportContextMenuEntry(OrderSet = 1, CategorySet = "0Default")]
	internal class DefaultActionMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
		[ImportingConstructor]
		public DefaultActionMenuItem(IDevEnvModeProvider modeProvider)
			: base(modeProvider)
		{
		}

		public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
		{
			return null;
		}

		public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
		{
			IBaseNode[] source = selectedNodes;
			// The label comes from the first node; when exactly one node is selected, as IsVisible
			// requires, that is the clicked node.
			return new SimpleContextMenuEntryMetadata(source.First().DefaultActionName, isBold: true);
		}

		public bool IsVisible(IBaseNode[] selectedNodes)
		{
			if (Enumerable.Count(selectedNodes) != 1)
			{
				return false;
			}
			return selectedNodes.All((IBaseNode n) => n is ExplorerBaseNode && !string.IsNullOrEmpty(n.DefaultActionName));
		}

		public void Execute(IBaseNode[] selectedNodes)
		{
			IBaseNode[] array = selectedNodes;
			foreach (IBaseNode baseNode in array)
			{
				(baseNode as ExplorerBaseNode).ExecuteDefaultAction();
			}
		}

		public override bool IsEnabled(IBaseNode[] selectedNodes)
		{
			return selectedNodes.All((IBaseNode n) => n is ExplorerBaseNode && n.CanExecuteDefaultAction);
		}
	}
}
