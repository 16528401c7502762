/*
 * Adds a context-menu entry in the "1New" category, visible only on the database manager service,
 * that starts the helper's dialog for adding a new database. Executing ignores the clicked subject
 * and calls CreateNewDatabase, which forwards to the dialog helper with no arguments.
 */
using System.Diagnostics.CodeAnalysis;
using Cognex.Designer.Database;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System.Composition;
using DatabaseTools;

namespace NewDatabaseMenu
{
	[ExportContextMenuEntry(typeof(Resources), "_NewDatabase", null, OrderSet = 2, CategorySet = "1New")]
	internal class NewDatabaseMenuItem : SingleSubjectMenuItem
	{
		[ImportingConstructor]
		public NewDatabaseMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider)
		{
		}

		protected override void InternalExecuteDefault(object nodeObject)
		{
			CreateNewDatabase();
		}

		/// <summary>
		/// Any other subject hides the entry; there is no separate enabled check, so the base rule
		/// applies.
		/// </summary>
		protected override bool InternalGetIsVisible(object nodeObject)
		{
			return nodeObject is DatabaseManagerService;
		}

		internal static void CreateNewDatabase()
		{
			DatabaseDialogs.AddSqlLiteDatabase();
		}
	}
}
