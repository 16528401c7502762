/*
 * Adds a new table entry to database nodes, enabled only for editable databases, and forwards the
 * database to DatabaseActions.NewTable.
 */
using Cognex.Designer.Database;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace DatabaseTableMenu
{
    /// <summary>
    /// Context menu entry for new table
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._NewTable), CategorySet = "1New", OrderSet = 2)]
    sealed class NewTableMenuItem : SingleSubjectMenuItem
    {
        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is IDatabase;
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            // The as cast yields null for a non-database subject, which the null check below turns
            // into a disabled entry instead of an exception.
            var database = subject as IDatabase;
            // For example, a read-only database with IsEditable false still shows the entry, but
            // greyed out; the base check runs first.
            return base.InternalGetIsEnabled(subject) && database != null && database.IsEditable;
        }

        protected override void InternalExecuteDefault(object subject)
        {
            DatabaseActions.NewTable((IDatabase)subject);
        }
    }
}
