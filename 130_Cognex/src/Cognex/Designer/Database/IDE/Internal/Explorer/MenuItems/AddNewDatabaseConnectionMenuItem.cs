using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.Database.IDE.Internal.Actions;
using Cognex.Designer.Editor.Modes;

using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

using System.Composition;

namespace Cognex.Designer.Database.IDE.Internal.Explorer.MenuItems
{
    using Resources = Cognex.Designer.Database.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Context menu action to add a new database connection to the solution explorer.
    /// </summary>
    [ExportContextMenuEntry(
        typeof(Resources), nameof(Resources._NewDatabaseConnection), OrderSet = 3,
            CategorySet = "2New")]
    internal class AddNewDatabaseConnectionMenuItem : SingleSubjectMenuItem
    {
        /// <summary>
        /// Initializes a new instance of the AddNewDatabaseConnectionMenuItem class.
        /// </summary>
        /// <param name="modeProvider">The development environment mode provider.</param>
        [ImportingConstructor]
        public AddNewDatabaseConnectionMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        /// <summary>
        /// Executes the action that is associated with the default menu item.
        /// </summary>
        /// <param name="subject">The object to operate on.</param>
        protected override void InternalExecuteDefault(object subject)
        {
            // The subject is not used. The new connection is created without reference to the
            // clicked node.
            Actions.Database.AddNewDataBaseConnection();
        }

        /// <summary>
        /// Gets a value indicating whether the menu item should be displayed in the context
        /// menu for the given subject.
        /// </summary>
        /// <param name="subject">The subject to be checked.</param>
        protected override bool InternalGetIsVisible(object subject)
        {
            // This entry appears only on the DatabaseManagerService node, the same subject as the
            // new-database entry.
            return subject is DatabaseManagerService;
        }            
    }
}
