/*
 * Adds a new-page entry, with its label from resources, to the explorer context menu in the "1New"
 * category at order 1; the override only names the category node type the base class uses.
 */
using System;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;

namespace Cognex.Designer.HMI.IDE.Explorer.ContextMenu
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources;
	[ExportContextMenuEntry(typeof(Resources), "_NewPage", CategorySet = "1New", OrderSet = 1)]
	public class NewPageMenuItem : CategoryNodeNewMenuItem
	{
		[System.Composition.ImportingConstructor]
		public NewPageMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider)
		{
		}

		protected override Type GetCategoryTypeNode()
		{
			return typeof (PageServiceCategoryNode);
		}
	}
}
