/*
 * Shows a change path entry on the context menu of database nodes and hands the selected database
 * to DatabaseActions.ChangePath.
 */
using System.Windows;
using Cognex.Designer.Database;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace DatabasePathMenu
{
    /// <summary>
    /// Context menu entry for change path
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._ChangePath), CategorySet = "0Custom", OrderSet = 1)]
    sealed class ChangePathMenuItem : SingleSubjectMenuItem
    {
        /// <summary>
        /// Only defers to the base class, so unlike the new table entry there is no IsEditable
        /// check here.
        /// </summary>
        protected override bool InternalGetIsEnabled(object subject)
        {
            return base.InternalGetIsEnabled(subject);
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is IDatabase;
        }

        protected override void InternalExecuteDefault(object subject)
        {
            // Casts directly, relying on the subject being an IDatabase as the visibility check
            // requires.
            DatabaseActions.ChangePath((IDatabase)subject);
        }
    }
}
