/*
 * Context menu entry for a DatabaseManagerService node that starts creating a new database; it has
 * the same visibility rule as the new-connection entry but sits in CategorySet "1New" at OrderSet
 * 2.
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
    /// Menu item for "New Database...". This lets the user
    /// create a new database.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources),
                            nameof(Resources._NewDatabase),
                            CategorySet = "1New",
                            OrderSet = 2)]
    class AddNewDatabaseMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            // No argument is passed, so the subject only decides whether the entry is visible, not
            // what gets created.
            Database.AddNewDataBase();
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return (subject is DatabaseManagerService);
        }
    }
}
