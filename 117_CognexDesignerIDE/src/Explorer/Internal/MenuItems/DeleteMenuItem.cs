/*
 * Provides the Delete context-menu entry for explorer nodes, handing the whole selection to
 * ExtendedTreeView.DeleteNodes. Visibility and enablement use different rules. The entry appears
 * when every selected node is an explorer node and at least one can be deleted, but it is enabled
 * only in Program mode and only when all of them can be deleted.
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
	[ExportContextMenuEntry(typeof(Resources), "_Delete", null, OrderSet = 1, CategorySet = "3Standard", IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/18_action_Cancel_16xLG.png")]
	internal class DeleteMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
		[ImportingConstructor]
		public DeleteMenuItem(IDevEnvModeProvider modeProvider)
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
			if (Enumerable.Count(selectedNodes) == 0)
			{
				return false;
			}
			if (!selectedNodes.All(delegate(IBaseNode n)
			{
				ExplorerBaseNode explorerBaseNode = n as ExplorerBaseNode;
				return explorerBaseNode != null;
			}))
			{
				return false;
			}
			// Any, not All, so a mixed selection still shows the entry: with two selected nodes of
			// which only one can be deleted, it is visible, while IsEnabled below returns false
			// for them.
			return selectedNodes.Any(delegate(IBaseNode n)
			{
				ExplorerBaseNode explorerBaseNode = n as ExplorerBaseNode;
				return explorerBaseNode != null && explorerBaseNode.CanDelete();
			});
		}

		public override bool IsEnabled(IBaseNode[] selectedNodes)
		{
			// Outside DevEnvMode.Program the entry stays disabled whatever the selection.
			if (base.ModeProvider.Mode != DevEnvMode.Program)
			{
				return false;
			}
			return selectedNodes.All(delegate(IBaseNode n)
			{
				ExplorerBaseNode explorerBaseNode = n as ExplorerBaseNode;
				return explorerBaseNode != null && explorerBaseNode.CanDelete();
			});
		}

		public void Execute(IBaseNode[] selectedNodes)
		{
			ExtendedTreeView.DeleteNodes(selectedNodes);
		}
	}
}
