/*
 * Adds a Properties entry to the explorer context menu for web page nodes. It is visible when
 * every selected node is a web page. It is enabled only in Program mode and with exactly one node
 * selected. Execute opens the property editor of each selected node. The mode provider comes from
 * the importing constructor and is read through the base class's ModeProvider.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using System.Composition;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    using Resources = Cognex.Designer.WebHMI.IDE.Properties.Resources;
	/// <summary>
	/// Export for context menu
	/// </summary>
	[Shared]
	[ExportContextMenuEntry(typeof(Resources), "_Properties", OrderSet = 1, CategorySet = "4Prop")]
	internal class WebPagePropertiesContextMenuItem : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
		[ImportingConstructor]
		public WebPagePropertiesContextMenuItem(IDevEnvModeProvider modeProvider)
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
			// This check is needed because All returns true for an empty selection.
			if (selectedNodes.Count() == 0) { return false; }
			return selectedNodes.All(n => n is WebPageNode);
		}

		public override bool IsEnabled(IBaseNode[] selectedNodes)
		{
			return ModeProvider.Mode == DevEnvMode.Program && selectedNodes.Count() == 1;
		}

		public void Execute(IBaseNode[] selectedNodes)
		{
			// The cast relies on IsVisible having confirmed that every selected node is a
			// WebPageNode.
			for (int i = 0; i < selectedNodes.Length; ++i)
			{
				WebPageNode item = selectedNodes[i] as WebPageNode;
				item.EditProperties();
			}
		}
	}
}
