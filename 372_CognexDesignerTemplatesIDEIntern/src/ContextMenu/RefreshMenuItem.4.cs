/*
 * Adds a context-menu entry that is shown when the selection holds at least one template folder,
 * and that refreshes every selected template folder when chosen.
 */
using System.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Designer.Templates.IDE.Properties;

namespace Cognex.Designer.Templates.IDE.Internal.ContextMenu
{
	[ExportContextMenuEntry(typeof(Resources), "_Refresh", null, OrderSet = 1, CategorySet = "3Refresh", IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/StandardRefresh_16xLG.png")]
	[Shared]
	internal class RefreshMenuItem : BaseMenuItem
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IsVisible(IBaseNode[] selectedNodes)
		{
			// One template folder anywhere in the selection is enough, so a mixed selection still
			// shows the entry.
			return selectedNodes.OfType<TemplateFolderViewModel>().Any();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Execute(IBaseNode[] selectedNodes)
		{
			// Other node types are filtered out here, so in a mixed selection only the folders are
			// refreshed.
			foreach (var traverseNode in selectedNodes.OfType<TemplateFolderViewModel>())
			{
				traverseNode.Refresh();
			}
		}
	}
}
