/*
 * Context-menu entry that expands each selected explorer node and all of its descendants. It is
 * shown only when every selected node is an ExplorerBaseNode with at least one child. Execute sets
 * IsExpanded on each selected node and then walks its Children recursively.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Properties;
using ICSharpCode.TreeView;

namespace Cognex.Designer.IDE.Explorer.Internal.MenuItems
{
	[Shared]
	[ExportContextMenuEntry(typeof(Resources), "Expand", null, CategorySet = "89Standard", OrderSet = 2)]
	internal class ExpandMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
		[ImportingConstructor]
		public ExpandMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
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
			// All returns true for an empty selection, so the entry is visible when nothing is
			// selected.
			return selectedNodes.All(node => node is ExplorerBaseNode && node.Children.Count > 0);
		}

		public void Execute(IBaseNode[] selectedNodes)
		{
			foreach(var node in selectedNodes)
			{
				node.IsExpanded = true;
				ExpandChildren(node);
			}
		}

		/// <summary>
		/// Recursion is depth-first and goes as deep as the tree does; leaf nodes end it because
		/// their Children loop does nothing.
		/// </summary>
		private static void ExpandChildren(IBaseNode node)
		{
			foreach(var child in node.Children)
			{
				child.IsExpanded = true;
				ExpandChildren(child);
			}
		}
	}
}
