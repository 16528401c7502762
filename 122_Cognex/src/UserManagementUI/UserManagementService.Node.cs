/*
 * Provides an explorer node with no children whose default action opens a modal
 * user-authentication dialog. Configure looks up the user management service in the host registry,
 * shows an error and stops if it is absent, then gives the dialog a copy of the service
 * configuration and the current users. Only a true dialog result writes the edited configuration
 * and rows back, so cancelling leaves the service unchanged.
 */
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Authentication;
using Cognex.Designer.Authentication.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using UserAuthentication;

namespace UserManagementUI
{
    internal class UserManagementNode : SystemBaseNode
    {
        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new System.Uri("/Cognex.Designer.Authentication.IDE;component/Resources/Users.png", System.UriKind.RelativeOrAbsolute));

        public override string Text => "User Management";

        public override string HelpTopic => PluginStrings.HelpTopic;

        public override string Description => "";

        public override string DefaultActionName => "";


        public override bool CanHaveChildren()
        {
            return false;
        }

        public override void ExecuteDefaultAction()
        {
            Configure();
        }

        public void Configure()
        {
            var service = Host.Register.GetComponent(PluginConstants.ServiceKey) as UserManagementService;
            if (service == null)
            {
                MessageBoxHelper.ShowError("The user management service could not be found.", "User Management");
                return;
            }

            var dialog = new UserAuthenticationWindow();
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            dialog.Owner = Application.Current.MainWindow;

            // A copy is passed so that edits made in the dialog do not touch the service's
            // configuration before the user confirms.
            var configuration = UserConfigClone(service.Configuration);

            dialog.SetConfiguration(configuration);

            dialog.SetRowValues(service.GetAllUsers());

            if (dialog.ShowDialog() == true)
            {
                service.Configuration = dialog.GetConfiguration();

                service.ConfigureUsers(dialog.GetRowValues());
            }
        }

        private UserConfiguration UserConfigClone(UserConfiguration configuration)
        {
            var clone = new UserConfiguration();

            // The new dictionary copies the entries, but the values stay shared with the original,
            // so only the set of keys is independent.
            clone.Settings = new System.Collections.Generic.Dictionary<string, object>(configuration.Settings);
            clone.AuthenticationType = configuration.AuthenticationType;

            // Each field is rebuilt as a new object carrying only these five properties, so the
            // dialog cannot change the service's field objects.
            clone.Fields = configuration.Fields.Select(e =>
            {
                var f = new UserField();

                f.DatabaseColumnName = e.DatabaseColumnName;
                f.Name = e.Name;
                f.Type = e.Type;
                f.TypeName = e.TypeName;
                f.DefaultValue = e.DefaultValue;


                return f;

            }).ToArray();

            return clone;
        }
    }
}
