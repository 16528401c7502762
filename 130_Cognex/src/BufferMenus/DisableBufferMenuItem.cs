/*
 * Offers a context-menu entry that turns off buffering for selected tables: IsVisible shows it
 * only when every selected node is a table with a nonzero buffer size, and Execute disables each
 * one.
 */
using System.Linq;
using BufferTools;
using Cognex.Designer.Database;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace BufferMenus
{
	/// <summary>
	/// Context menu entry to disable buffering in tables.
	/// </summary>
	[ExportContextMenuEntry(CategorySet = "0Custom", HeaderSet = "_Disable Buffer", OrderSet = 1.0d)]
	class DisableBufferMenuItem : BaseMenuItem
	{
		public override void Execute(IBaseNode[] c)
		{
			foreach (var node in c)
			{
				// The cast expects IsVisible to have already limited the selection to table nodes.
				TableBufferControl.DisableBuffer((ITableProxy)node.Subject);
			}
		}

		public override bool IsVisible(IBaseNode[] c)
		{
			// Any() is needed because All() returns true for an empty selection.
			return c.Any() && c.All(x => (x.Subject as ITableProxy) != null && ((ITableProxy)x.Subject).BufferSize != 0);
		}
	}
}
