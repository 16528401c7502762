/*
 * Adds a users node to the system explorer that cannot have children and whose default action
 * opens a modal user editor. The editor receives a copy of the service's configuration and the
 * current user rows. The edited configuration and rows are written back to the service,
 * configuration first, only when the dialog returns true.
 */
using Cognex.Designer.Authentication.IDE.Properties;
using Cognex.Designer.Authentication.Internal;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using System.Composition;
using System.Linq;
using System.Windows.Media;
using wVWBOKSshspo4nS7lK;

namespace UserManagement.Explorer
{
    using System;
    using System.Collections.Generic;

    [Export(typeof(SystemBaseNode))]
    internal partial class UsersNode : SystemBaseNode
    {
        public override string DefaultActionName => Resources.Edit;

        public override string Description => Resources.ConfigureSystemUsers;

        public override string HelpTopic => String.Empty;

        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Authentication.IDE;component/user.ico"));

        public override string Text => Resources.Users;

        public override bool CanHaveChildren()
        {
            return false;
        }

        public void EditUsers()
        {
            var dialog = new UserEditorDialog();
            // The copy keeps edits made in a cancelled dialog from changing the service's live
            // configuration.
            var configuration = this.CloneAndDuplicateTypeUserFields(_userManagementService.Configuration);
            dialog.SetConfiguration(configuration);
            dialog.SetSavedRows(_userManagementService.GetAllUsers());

            // Only a true result applies the edits; any other result discards them.
            if (WindowManager.ShowCenteredDialog(dialog) == true)
            {
                _userManagementService.Configuration = dialog.GetConfiguration();
                _userManagementService.ConfigureUsers(dialog.GetSavedRows());
            }
        }

        public override void ExecuteDefaultAction()
        {
            this.EditUsers();
        }

        /// <summary>
        /// The Settings dictionary gets its own key set, but its values are shared with the
        /// original. Each UserField is a new object with its properties copied, in a new array.
        /// </summary>
        private UserConfiguration CloneAndDuplicateTypeUserFields(UserConfiguration configuration)
        {
            var clone = new UserConfiguration();
            clone.AuthenticationType = configuration.AuthenticationType;
            clone.Settings = new Dictionary<string, object>(configuration.Settings);
            clone.Fields = configuration.Fields.Select((p) => new UserField()
            {
                DatabaseColumnName = p.DatabaseColumnName,
                DefaultValue = p.DefaultValue,
                Name = p.Name,
                Type = p.Type,
                TypeName = p.TypeName
            }).ToArray();
            return clone;
        }
    }
}
