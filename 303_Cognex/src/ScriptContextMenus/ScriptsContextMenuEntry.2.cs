/*
 * Builds the same Scripts submenu as the node-script variant, but takes the scriptable object from
 * the selected node's Subject instead of from an INodeWithScripts node. Each script point gets one
 * entry headed by its display name, marked with the active-script icon when a definition exists
 * for its Id, and opened through Scripts.Edit. Visibility excludes INodeWithScripts nodes, so for
 * a single selection this entry and the node-script variant are never both visible.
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

namespace ScriptContextMenus
{
	/// <summary>
	/// Context menu entry for adding a script to an object.
	/// </summary>
	[ExportContextMenuEntry(typeof(Resources), nameof(Resources._Scripts), null, CategorySet = "5Scripts", OrderSet = 1)]
	[Shared]
	internal class ScriptsContextMenuEntry : BaseNodeContextMenuEntry, IBaseNodeContextMenuEntry
	{
		[ImportingConstructor]
		public ScriptsContextMenuEntry(IDevEnvModeProvider provider) : base(provider)
		{
		}

		public IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
		{
			// A Subject that is not an IScriptableObject becomes null here and yields an empty
			// submenu instead of throwing.
			var subject = selectedNodes.First().Subject as IScriptableObject;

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

			if (selectedNodes.Any(n => n is INodeWithScripts))
			{
				return false;
			}

			// Visible only when the Subject is an IScriptableObject with at least one script
			// point; a non-scriptable Subject or a null ScriptPoints counts as zero.
			return selectedNodes.All(n => ((n.Subject as IScriptableObject)?.ScriptPoints?.Count() ?? 0) > 0);
		}

		public void Execute(IBaseNode[] selectedNodes)
		{

		}
	}
}
