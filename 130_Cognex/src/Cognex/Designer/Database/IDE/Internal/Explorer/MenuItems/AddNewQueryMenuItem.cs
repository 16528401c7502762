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
    /// Context menu action to add a new query as child of the selected table.
    /// </summary>
    [ExportContextMenuEntry(
        typeof(Resources), nameof(Resources._NewQuery), OrderSet = 2,
            CategorySet = "1New")]
    internal class AddNewQueryMenuItem : SingleSubjectMenuItem
    {
        /// <summary>
        /// Initializes a new instance of the AddNewQueryMenuItem class.
        /// </summary>
        /// <param name="modeProvider">The development environment mode provider.</param>
        [ImportingConstructor]
        public AddNewQueryMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {           
        }

        /// <summary>
        /// Executes the action that is associated with the default menu item.
        /// </summary>
        /// <param name="subject">The object to operate on.</param>
        protected override void InternalExecuteDefault(object subject)
        {
            // The visibility check ensures the subject is a table proxy, so the new query gets
            // that table as its target.
            Actions.Database.AddNewQuery(subject as ITableProxy);
        }

        /// <summary>
        /// Gets a value indicating whether the menu item should be displayed in the context
        /// menu for the given subject.
        /// </summary>
        /// <param name="subject">The subject to be checked.</param>
        protected override bool InternalGetIsVisible(object subject)
        {
            // The entry is hidden for anything but a table, and for tables whose IsConnected is
            // false.
            if (subject is ITableProxy)
            {
                return (subject as ITableProxy).IsConnected;
            }
            return false;
        }
    }
}
