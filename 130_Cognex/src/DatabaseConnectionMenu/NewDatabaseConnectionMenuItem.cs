/*
 * Adds a context menu entry that appears only on the database manager service node and, when
 * chosen, starts a new database connection through DatabaseActions.
 */
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Database.Services;

namespace DatabaseConnectionMenu
{
    /// <summary>
    /// Context menu entry for new database connection
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._NewDatabaseConnection), CategorySet = "2New", OrderSet = 3)]
    sealed class NewDatabaseConnectionMenuItem : SingleSubjectMenuItem
    {
        /// <summary>
        /// Only visibility is overridden here, so whether the entry is enabled is left to the base
        /// class.
        /// </summary>
        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is DatabaseManagerService;
        }

        protected override void InternalExecuteDefault(object subject)
        {
            // The subject is not passed on, so the new connection does not depend on which node
            // was clicked.
            DatabaseActions.NewConnection();
        }
    }
}
