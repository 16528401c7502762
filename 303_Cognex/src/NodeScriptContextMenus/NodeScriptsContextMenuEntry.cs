/*
 * Builds a Scripts submenu for a single explorer node that implements INodeWithScripts, with one
 * entry per script point of the node's ScriptableObject. Each entry is headed by the point's
 * display name and gets the active-script icon when the object already has a definition for that
 * point's Id. Choosing an entry opens that point through Scripts.Edit. The parent entry does
 * nothing when executed, so only its generated sub-items act.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
using Cognex.Designer.Scripting.IDE.Properties;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace NodeScriptContextMenus
{
	/// <summary>
	/// Context menu entry for adding a script to an object.
	/// </summary>
	[ExportContextMenuEntry(typeof(Resources), nameof(Resources._Scripts), null, CategorySet = "5Scripts", OrderSet = 1)]
	[Shared]
	internal class NodeScriptsContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
		[ImportingConstructor]
		public NodeScriptsContextMenuEntry(IDevEnvModeProvider provider) : base(provider)
		{
		}

		public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
		{
			// Only the first node is read, because IsVisible admits exactly one node; the direct
			// cast throws if that node does not implement INodeWithScripts.
			var subject = ((INodeWithScripts)selectedNodes.First()).ScriptableObject;

			// Fill submenu manually because this menu entry must not be visible in runtime mode.
			var menuItems = new List<IBaseNodeContextMenuEntry>();
			if (subject == null || subject.ScriptPoints == null)
			{
				return menuItems;
			}

			foreach (var scriptPoint in subject.ScriptPoints)
			{
				var isUsed = subject.GetDefinition(scriptPoint.Id) != null;

				var metaData = new ContextMenuEntryMetadata
				{
					Header = scriptPoint.DisplayName,
				};

				if (isUsed)
				{
					metaData.Icon = new Uri(UiAssets.EditActiveScriptIconUri).ToString();
				}

				menuItems.Add(new DynamicBaseNodeContextMenuEntry(node => Scripts.Edit(subject, scriptPoint.Id), metaData, ModeProvider));
			}

			return menuItems;
		}

		public ContextMenuEntryMetadata GetInternalMetaData(IBaseNode[] selectedNodes)
		{
			return null;
		}

		public bool IsVisible(IBaseNode[] selectedNodes)
		{
			// Multi selection of script points is not supported.
			if (selectedNodes.Count() != 1)
			{
				return false;
			}

			// The entry shows only when the node is an INodeWithScripts whose ScriptableObject has
			// at least one script point; a null ScriptPoints makes the comparison false.
			return selectedNodes.All(n => n is INodeWithScripts node && node.ScriptableObject != null && node.ScriptableObject.ScriptPoints?.Count() > 0);
		}

		public void Execute(IBaseNode[] selectedNodes)
		{

		}
	}
}
