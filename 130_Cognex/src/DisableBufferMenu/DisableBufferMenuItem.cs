/*
 * Adds a multi-selection context-menu entry that removes buffering from tables. It appears only
 * when every selected node's subject is a table proxy with a nonzero buffer size. Executing resets
 * the buffer size of each selected table, one after another in selection order, through the
 * database dialog helper.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Cognex.Designer.Database;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System.Composition;
using DatabaseTools;

namespace DisableBufferMenu
{
	[ExportContextMenuEntry(typeof(Resources), "_DisableBuffer", null, OrderSet = 1, CategorySet = "0Custom")]
	internal class DisableBufferMenuItem : BaseMenuItem
	{
		[ImportingConstructor]
		public DisableBufferMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider)
		{
		}

		public override void Execute(IBaseNode[] nodes)
		{
			IBaseNode[] array = nodes;
			// Each subject is cast without a check, so a node that is not a table throws partway
			// through the loop, after the earlier tables have already been reset.
			foreach (IBaseNode iBaseNode in array)
			{
				ITableProxy tableProxy = (ITableProxy)GetSubject(iBaseNode);
				DisableBufferOnTable(tableProxy);
			}
		}

		public override bool IsVisible(IBaseNode[] nodes)
		{
			// An empty selection hides the entry, since All alone returns true for no nodes. A
			// selection of two tables with buffer sizes 50 and 0 also hides it.
			if (nodes.Any())
			{
				return nodes.All((IBaseNode n) => n.Subject is ITableProxy && GetBufferSize(GetSubject(n)) != 0);
			}
			return false;
		}

		internal static object GetSubject(object node)
		{
			return ((IBaseNode)node).Subject;
		}

		internal static int GetBufferSize(object tableProxy)
		{
			return ((ITableProxy)tableProxy).BufferSize;
		}

		internal static void DisableBufferOnTable(object tableProxy)
		{
			DatabaseDialogs.ResetTableBufferSize((ITableProxy)tableProxy);
		}
	}
}
