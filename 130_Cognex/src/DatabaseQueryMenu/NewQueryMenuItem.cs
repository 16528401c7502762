/*
 * Offers a new query entry on table nodes and passes the chosen table to DatabaseActions.NewQuery.
 */
using Cognex.Designer.Database;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace DatabaseQueryMenu
{
    /// <summary>
    /// Context menu entry for new SQL query
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._NewQuery), CategorySet = "1New", OrderSet = 2)]
    sealed class NewQueryMenuItem : SingleSubjectMenuItem
    {
        protected override bool InternalGetIsVisible(object subject)
        {
            // The entry is hidden, not merely disabled, when the table is not connected; a null or
            // non-table subject also hides it.
            return subject is ITableProxy table && table.IsConnected;
        }

        protected override void InternalExecuteDefault(object subject)
        {
            DatabaseActions.NewQuery((ITableProxy)subject);
        }
    }
}
