using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Database.IDE.Properties; 
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.Editor.Modes;

using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

using System.Composition;
using System.Windows;

namespace Cognex.Designer.Database.IDE.Internal.Explorer.MenuItems
{
    using Resources = Cognex.Designer.Database.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Context menu action to show and edit the properties of the selected database.
    /// </summary>
    [ExportContextMenuEntry(
        typeof(Resources), nameof(Resources._Properties), OrderSet = 1,
            CategorySet = "4Prop")]
    [Shared]
    internal class DatabasePropertiesMenuItem : SingleSubjectMenuItem<DatabaseBase>
    {
        /// <summary>
        /// Initializes a new instance of the DatabasePropertiesMenuItem class.
        /// </summary>
        /// <param name="modeProvider">The development environment mode provider.</param>
        [ImportingConstructor]
        public DatabasePropertiesMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        /// <summary>
        /// Executes the action that is associated with the default menu item.
        /// </summary>
        /// <param name="subject">The database to operate on.</param>
        protected override void InternalExecuteDefault(DatabaseBase subject)
        {
            // The dialog works on the database's settings. The database itself is changed only if
            // the dialog is confirmed.
            var dialog = ParameterConfigurationDialog.CreateConfigurationWindow(subject, Resources.Properties);
            // ShowDialog returns a nullable bool. Cancelling or closing gives false or null and
            // leaves the database untouched.
            if (dialog.ShowDialog() == true)
            {
                // The steps run in order: disconnect, apply the edited settings, reconnect. This
                // makes the connection open again using the new values.
                subject.Disconnect();
                Cognex.Designer.IDE.Controls.Internal.ParameterConfigurationDialog.UpdateComponent(subject, dialog);                
                subject.Connect();
            }
        }
    }
}
