/*
 * Adds a context-menu entry in the "1New" category for database subjects that opens the table
 * designer to create a new table. It is visible for every database, but enabled only when the base
 * rule allows it and the database reports itself editable.
 */
using System.Diagnostics.CodeAnalysis;
using Cognex.Designer.Database;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System.Composition;
using DatabaseTools;

namespace NewTableMenu
{
	[ExportContextMenuEntry(typeof(Resources), "_NewTable", null, OrderSet = 2, CategorySet = "1New")]
	internal class NewTableMenuItem : SingleSubjectMenuItem
	{
		[ImportingConstructor]
		public NewTableMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider)
		{
		}

		protected override void InternalExecuteDefault(object nodeObject)
		{
			DatabaseDialogs.CreateTableFromDesigner((IDatabase)nodeObject);
		}

		protected override bool InternalGetIsEnabled(object nodeObject)
		{
			// Short-circuiting means IsEditable, whose cast is unchecked, runs only after the base
			// check passes; a non-database subject reaching it would throw InvalidCastException.
			return base.InternalGetIsEnabled(nodeObject) && IsEditable(nodeObject);
		}

		protected override bool InternalGetIsVisible(object nodeObject)
		{
			return nodeObject is IDatabase;
		}

		internal static bool IsEditable(object database)
		{
			return ((IDatabase)database).IsEditable;
		}
	}
}
