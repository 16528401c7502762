/*
 * Context menu entry shown on any IDatabase node that passes that database to the add-table
 * action, and is enabled only when the database reports IsEditable.
 */
using Cognex.Designer.Database.IDE.Internal.Actions;
using Cognex.Designer.Database.IDE.Internal.Explorer.Nodes;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Database.Services;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System.Composition;

namespace Cognex.Designer.Database.IDE.Internal.Explorer.MenuItems
{
    using Resources = Cognex.Designer.Database.IDE.Properties.Resources;
    /// <summary>
    /// Menu item for "New Table...". This allows the user
    /// to add a new table to the selected (editable) database.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources),
                            nameof(Resources._NewTable),
                            CategorySet = "1New",
                            OrderSet = 2)]
    class AddNewTableMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            // The subject is cast directly, so a subject that is not an IDatabase throws
            // InvalidCastException instead of being skipped.
            Database.AddNewTable((IDatabase)subject);
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            // The base check runs first and && short-circuits, so the cast and the IsEditable read
            // happen only when the base allows enabling. A database with IsEditable false still
            // shows the entry, but it is disabled.
            return (base.InternalGetIsEnabled(subject) &&   ((IDatabase)subject).IsEditable);
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is IDatabase;
        }
    }
}
