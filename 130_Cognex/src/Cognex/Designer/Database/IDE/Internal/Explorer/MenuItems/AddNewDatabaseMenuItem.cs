using Cognex.Designer.IDE.Explorer.ContextMenu;
using System.Composition;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.Database.IDE.Internal.Actions;
using Cognex.Designer.Editor.Modes;

using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.Database.IDE.Internal.Explorer.MenuItems
{
    using Resources = Cognex.Designer.Database.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// This is the context menu entry for a new database. It shares its subject with the
    /// new-connection entry but uses category "1New" instead of "2New".
    /// </summary>
    [ExportContextMenuEntry(
        typeof(Resources), nameof(Resources._NewDatabase), OrderSet = 2,
            CategorySet = "1New")]
    internal class AddNewDatabaseMenuItem : SingleSubjectMenuItem
    {
        /// <summary>
        /// Initializes a new instance of the AddNewDatabaseMenuItem class.
        /// </summary>
        /// <param name="modeProvider">The development environment mode provider.</param>
        [ImportingConstructor]
        public AddNewDatabaseMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {

        }

        /// <summary>
        /// Executes the action that is associated with the default menu item.
        /// </summary>
        /// <param name="subject">The object to operate on.</param>
        protected override void InternalExecuteDefault(object subject)
        {
            // The subject is not used. The database is added without reference to the clicked
            // node.
            Actions.Database.AddNewDataBase();
        }

        /// <summary>
        /// Gets a value indicating whether the menu item should be displayed in the context
        /// menu for the given subject.
        /// </summary>
        /// <param name="subject">The subject to be checked.</param>
        protected override bool InternalGetIsVisible(object subject)
        {
            // This entry appears only on the DatabaseManagerService node.
            return subject is DatabaseManagerService;
        }
    }
}
