using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Database.IDE.Properties; 
using Cognex.Designer.Database.IDE.Internal.Actions;
using Cognex.Designer.Editor.Modes;

using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

using System.Composition;

namespace Cognex.Designer.Database.IDE.Internal.Explorer.MenuItems
{
    using Resources = Cognex.Designer.Database.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Context menu action to add a new Table as child of the selected DatabaseConnection.
    /// </summary>
    [ExportContextMenuEntry(
        typeof(Resources), nameof(Resources._NewTable), OrderSet = 2,
            CategorySet = "1New")]
    internal class AddNewTableMenuItem : SingleSubjectMenuItem
    {
        /// <summary>
        /// Initializes a new instance of the AddNewTableMenuItem class.
        /// </summary>
        /// <param name="modeProvider">The development environment mode provider.</param>
        [ImportingConstructor]
        public AddNewTableMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {          
        }

        /// <summary>
        /// Executes the action that is associated with the default menu item.
        /// </summary>
        /// <param name="subject">The object to operate on.</param>
        protected override void InternalExecuteDefault(object subject)
        {
            // The visibility check ensures the subject is an IDatabase, so the cast yields the
            // target database.
            Actions.Database.AddNewTable(subject as IDatabase);
        }

        /// <summary>
        /// Gets a value indicating whether the menu item should be enabled.
        /// </summary>
        /// <param name="subject">The subject to be checked.</param>
        protected override bool InternalGetIsEnabled(object subject)
        {
            // The base rule is checked first. Editability can only narrow it further.
            if (base.InternalGetIsEnabled(subject))
            {
                // The direct cast assumes an IDatabase subject, the same condition
                // InternalGetIsVisible requires.
                return ((IDatabase)subject).IsEditable;
            }
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the menu item should be displayed in the context
        /// menu for the given subject.
        /// </summary>
        /// <param name="subject">The subject to be checked.</param>
        protected override bool InternalGetIsVisible(object subject)
        {
            // The entry is visible on every database but enabled only on editable ones. A
            // read-only database shows it disabled rather than hiding it.
            return subject is IDatabase;
        }
    }
}
