/*
 * Adds a context menu entry that appears only on the database manager service and opens a submenu
 * holding one item for an MS SQL Server connection. Picking that item runs
 * ShowDatabaseConnectionDialog with the selected nodes. If the user confirms the dialog, its view
 * model values become a new MsSqlDbConnection, which is added as a child of the service. The
 * entry's own default command body is empty, so all the work goes through the sub-item.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.InSight.Database.IDE;
using Cognex.Designer.InSight.Database.IDE.Windows;
using Cognex.Designer.InSight.Database.IDE.Properties;
using Cognex.Designer.UI.Utils;

namespace DatabaseMenus
{
    /// <summary>
    /// Node's context menu entry for create of new database connection.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._NewDatabaseConnection),
        CategorySet = "2New", OrderSet = 3)]
    internal class NewDatabaseConnectionMenuItem : SingleSubjectMenuItem
    {
        /// <summary>
        /// Executes node command
        /// </summary>
        /// <param name="o">Data object - command recipient</param>
        protected override void InternalExecuteDefault(object o)
        {
        }

        /// <summary>
        /// Gets the node's value - is node visible in context menu
        /// </summary>
        /// <param name="o">Data object</param>
        /// <returns>True for visible node in context menu</returns>
        protected override bool InternalGetIsVisible(object o)
        {
            // The check is made on the subject object itself, so nodes with any other subject
            // never show this entry.
            return 
                o is DatabaseManagerService;
        }

        /// <inheritdoc />
        public override IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] o)
        {
            // This is the only sub-item returned; Category and Order place it within the submenu.
            SimpleContextMenuEntryMetadata externalMetadata =
                new SimpleContextMenuEntryMetadata(Resources.DatabaseNodeMsSqlServerConnection)
                {
                    Category = "2SqlDatabase",
                    Order = 0,
                };

            // The lambda defers the dialog until the sub-item is clicked, and it receives the
            // nodes selected at that time.
            return new List<IBaseNodeContextMenuEntry>()
            {
                new DynamicBaseNodeContextMenuEntry(
                    (objects) => ShowDatabaseConnectionDialog(objects), externalMetadata, this.ModeProvider),
            };
        }

        private void ShowDatabaseConnectionDialog(IBaseNode[] o)
        {
            // Only the first selected node is used, and a null or empty selection returns without
            // showing a dialog.
            var parentNode = o?.FirstOrDefault();
            if (parentNode == null)
            {
                return;
            }

            // If the node's subject is not the service, the method returns before any connection
            // is built.
            var parent = parentNode.Subject as DatabaseManagerService;
            if (parent == null)
            {
                return;
            }

            DatabaseConnectionDialog dlg = new DatabaseConnectionDialog();
            // Only an explicit true creates a connection, so a false or null result creates
            // nothing.
            bool? retval = WindowManager.ShowCenteredDialog(dlg);
            if (retval == true)
            {
                // Create new database connection
                var newDbconn = new MsSqlDbConnection()
                {
                    Name = dlg.ViewModel.Name,
                    Parent = parent,
                    Settings = new MsSqlDbConnectionConfig()
                    {
                        ServerName = dlg.ViewModel.ServerName,
                        DatabaseName = dlg.ViewModel.DatabaseName,
                        TimeoutSec = dlg.ViewModel.TimeoutSec,
                        Port = dlg.ViewModel.Port,
                        Username = dlg.ViewModel.Username,
                        Password = dlg.ViewModel.Password,
                    }
                };

                // Register it to the service
                parent.AddChild(newDbconn);
            }
        }
    }
}
