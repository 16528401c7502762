/*
 * Adds a multi-selection context-menu entry that turns on buffering for tables. It appears only
 * when every selected subject is a table proxy whose buffer size is zero. Executing opens the
 * buffer size configuration dialog once for each selected table, in selection order, through the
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

namespace EnableBufferMenu
{
	[ExportContextMenuEntry(typeof(Resources), "_EnableBuffer", null, OrderSet = 1, CategorySet = "0Custom")]
	internal class EnableBufferMenuItem : BaseMenuItem
	{
		[ImportingConstructor]
		public EnableBufferMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider)
		{
		}

		public override void Execute(IBaseNode[] nodes)
		{
			IBaseNode[] array = nodes;
			// One dialog call per table; the subject is cast unchecked, so a non-table node throws
			// mid-loop after earlier tables were handled.
			for (int i = 0; i < array.Length; i++)
			{
				ITableProxy tableProxy = (ITableProxy)GetSubject(array[i]);
				EnableBufferOnTable(tableProxy);
			}
		}

		public override bool IsVisible(IBaseNode[] nodes)
		{
			// An empty selection hides the entry because All is true for an empty sequence. Mixed
			// sizes such as 0 and 20 hide it too, so for any non-empty selection this entry and
			// the disable-buffer entry are never both visible.
			if (nodes.Any())
			{
				return nodes.All((IBaseNode n) => GetSubject(n) is ITableProxy && GetBufferSize(GetSubject(n)) == 0);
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

		internal static void EnableBufferOnTable(object tableProxy)
		{
			DatabaseDialogs.ConfigureBufferSize((ITableProxy)tableProxy);
		}
	}
}
