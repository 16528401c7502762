/*
 * Adds an explorer context-menu entry, shown only when the selected subject is a database, that
 * opens the dialog for changing that database's location. Visibility is a type test, enablement is
 * left unchanged from the base class, and executing forwards the subject to ChangeDatabasePath,
 * which casts it and hands it to the dialog helper.
 */
using System.Diagnostics.CodeAnalysis;
using Cognex.Designer.Database;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System.Composition;
using DatabaseTools;

namespace ChangePathMenu
{
	[ExportContextMenuEntry(typeof(Resources), "_ChangePath", null, OrderSet = 1, CategorySet = "0Custom")]
	internal class ChangePathMenuItem : SingleSubjectMenuItem
	{
		[ImportingConstructor]
		public ChangePathMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider)
		{
		}

		protected override void InternalExecuteDefault(object nodeObject)
		{
			ChangeDatabasePath(nodeObject);
		}

		protected override bool InternalGetIsEnabled(object nodeObject)
		{
			return base.InternalGetIsEnabled(nodeObject);
		}

		protected override bool InternalGetIsVisible(object nodeObject)
		{
			return nodeObject is IDatabase;
		}

		/// <summary>
		/// The cast throws InvalidCastException for any argument that is not a database, so callers
		/// must pass the same kind of subject InternalGetIsVisible accepts.
		/// </summary>
		internal static void ChangeDatabasePath(object database)
		{
			DatabaseDialogs.ChangeDatabaseLocation((IDatabase)database);
		}
	}
}
