/*
 * An explorer node, exported through MEF as a SystemBaseNode, that shows user management as a leaf
 * entry with its own icon, text and help topic. Its default action opens a modal user editor. The
 * editor works on a copy of the service's configuration, so edits touch the service only when the
 * dialog returns true; then both the edited configuration and the user data are written back.
 */
using Cognex.Designer.Authentication;
using Cognex.Designer.Authentication.Internal;
using Cognex.Designer.Authentication.IDE.Properties;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using System;
using System.Composition;
using System.Linq;
using System.Windows.Media;

namespace Authentication.Explorer
{
    [Export(typeof(SystemBaseNode))]
    internal partial class UserManagementNode : SystemBaseNode
    {
        public override System.Windows.Media.ImageSource Icon
        {
            get
            {
                // Relative pack-style path to the Users.png resource compiled into the
                // Cognex.Designer.Authentication.IDE assembly.
                Uri uri = new Uri("/Cognex.Designer.Authentication.IDE;component/Resources/Users.png", UriKind.RelativeOrAbsolute);
                return AssemblyResourceLoader.GetImage(uri);
            }
        }

        public override string Text => Resources.Users;

        public override string Description => Resources.ConfigureSystemUsers;

        public override string DefaultActionName => Resources.Edit;

        public override string HelpTopic => "HelpTopic_Users";

        public override bool CanHaveChildren() => false;

        public void EditUsers()
        {
            UserEditorWindow editor = new UserEditorWindow();
            // A copy is handed to the editor so that cancelling the dialog leaves the service's
            // live configuration unchanged.
            UserConfiguration configuration = CreateConfigurationCopy(UserManagementService.Configuration);
            bool? showDialog;

            editor.LoadConfiguration(configuration);
            editor.SetAllUsers(UserManagementService.GetAllUsers());
            showDialog = WindowManager.ShowCenteredDialog(editor);

            // The dialog result is a nullable bool, so both false and null discard the edits.
            if (showDialog == true)
            {
                UserManagementService.Configuration = editor.GetConfiguration();
                UserManagementService.ConfigureUsers(editor.DataBindingOutput());
            }
        }

        public override void ExecuteDefaultAction() => EditUsers();

        /// <summary>
        /// The settings dictionary and every field get new containers, but the setting values
        /// themselves are copied by reference.
        /// </summary>
        private UserConfiguration CreateConfigurationCopy(UserConfiguration config)
        {
            UserConfiguration result = new UserConfiguration
            {
                AuthenticationType = config.AuthenticationType,
                Settings = new System.Collections.Generic.Dictionary<string, object>(config.Settings)
            };

            UserField[] fields = (from p in config.Fields
                                  select new UserField
                                  {
                                      DatabaseColumnName = p.DatabaseColumnName,
                                      DefaultValue = p.DefaultValue,
                                      Name = p.Name,
                                      Type = p.Type,
                                      TypeName = p.TypeName
                                  }).ToArray();

            result.Fields = fields;
            return result;
        }
    }
}
