/*
 * Adds a context-menu entry in the "2New" category, shown only when the subject is the database
 * manager service, that opens the dialog for connecting to an existing server database. Executing
 * ignores the clicked subject, since the dialog call takes no arguments.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Cognex.Designer.Database;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System.Composition;
using DatabaseTools;

namespace NewDatabaseConnectionMenu
{
	[ExportContextMenuEntry(typeof(Resources), "_NewDatabaseConnection", null, OrderSet = 3, CategorySet = "2New")]
	internal class NewDatabaseConnectionMenuItem : SingleSubjectMenuItem
	{
		[ImportingConstructor]
		public NewDatabaseConnectionMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider)
		{
		}

		protected override void InternalExecuteDefault(object nodeObject)
		{
			DatabaseDialogs.ConnectSqlServerDatabase();
		}

		/// <summary>
		/// Enablement is not overridden here, so whether the visible entry can be clicked follows
		/// the base menu item's rule.
		/// </summary>
		protected override bool InternalGetIsVisible(object nodeObject)
		{
			return nodeObject is DatabaseManagerService;
		}
	}
}
