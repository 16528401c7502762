/*
 * Context menu entry for a DatabaseManagerService node that starts creating a new database
 * connection, labelled from the _NewDatabaseConnection resource and placed by CategorySet "2New"
 * and OrderSet 3.
 */
using Cognex.Designer.Database.IDE.Internal.Actions;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.Database.IDE.Internal.Explorer.MenuItems
{
    using Resources = Cognex.Designer.Database.IDE.Properties.Resources;
    /// <summary>
    /// Menu item for "New Database Connection...". This lets
    /// the user set up a new database connection.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources),
                            nameof(Resources._NewDatabaseConnection),
                            CategorySet = "2New",
                            OrderSet = 3)]
    class AddNewDatabaseConnectionMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            // The subject is not passed on, so the action runs without any reference to the
            // clicked node.
            Database.AddNewDataBaseConnection();
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // This is a plain type test, so a null subject or any other type hides the entry.
            return (subject is DatabaseManagerService);
        }
    }
}
