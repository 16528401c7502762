/*
 * Adds a context-menu entry in the "1New" category, shown only for table proxies that report being
 * connected, which opens the dialog for adding a query on that table. Executing passes the clicked
 * subject through CreateNewQuery, which casts it and hands it to the helper.
 */
using System.Diagnostics.CodeAnalysis;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.ServiceLocator;
using System.Composition;
using DatabaseTools;

namespace NewQueryMenu
{
	[ExportContextMenuEntry(typeof(Resources), "_NewQuery", null, OrderSet = 2, CategorySet = "1New")]
	internal class NewQueryMenuItem : SingleSubjectMenuItem
	{
		[ImportingConstructor]
		public NewQueryMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider)
		{
		}

		protected override void InternalExecuteDefault(object nodeObject)
		{
			CreateNewQuery(nodeObject);
		}

		protected override bool InternalGetIsVisible(object nodeObject)
		{
			// The type test runs first, so the cast is reached only for table proxies; a
			// disconnected table hides the entry instead of disabling it.
			return nodeObject is ITableProxy && ((ITableProxy)nodeObject).IsConnected;
		}

		internal static void CreateNewQuery(object tableProxy)
		{
			DatabaseDialogs.AddTableQuery((ITableProxy)tableProxy);
		}
	}
}
