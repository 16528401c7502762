/*
 * Provides an Expand context-menu entry that fully expands every selected explorer node and all
 * nodes below it. IsVisible offers the entry only when each selected node still has something
 * collapsed. Execute expands each node, then recurses through its children.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
	[Shared]
	[ExportContextMenuEntry(typeof(Resources), "Expand", null, OrderSet = 2, CategorySet = "89Standard")]
	internal class ExpandMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
		[ImportingConstructor]
		public ExpandMenuItem(IDevEnvModeProvider modeProvider)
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
			return selectedNodes.All((IBaseNode a) => a is ExplorerBaseNode && Contains(a));
		}

		/// <summary>
		/// Returns true if the node is collapsed or, when it is expanded, if any descendant reached
		/// through expanded nodes is collapsed; an expanded node without children yields false.
		/// </summary>
		private bool Contains(IBaseNode a)
		{
			if (a.IsExpanded)
			{
				foreach (IBaseNode child in a.Children)
				{
					if (Contains(child))
					{
						return true;
					}
				}
				return false;
			}
			return true;
		}

		public void Execute(IBaseNode[] selectedNodes)
		{
			IBaseNode[] array = selectedNodes;
			foreach (IBaseNode baseNode in array)
			{
				baseNode.IsExpanded = true;
				Expand(baseNode);
			}
		}

		private static void Expand(IBaseNode a)
		{
			foreach (IBaseNode child in a.Children)
			{
				// Children are expanded whatever their current state, all the way down to the
				// leaves.
				child.IsExpanded = true;
				Expand(child);
			}
		}
	}
}
