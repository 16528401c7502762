/*
 * An explorer node, exported through MEF as a SystemBaseNode, that opens a user-configuration
 * dialog as its default action and has no child nodes. The dialog edits a copy of the service's
 * current configuration together with the full user list. The edited configuration and users are
 * written back to the service only when the dialog returns true, so cancelling leaves the service
 * unchanged.
 */
using Cognex.Designer.Authentication;
using Cognex.Designer.Authentication.Internal;
using Cognex.Designer.Authentication.IDE.Properties;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace UserManagementExplorer
{
    [Export(typeof(SystemBaseNode))]
    class UsersNode : SystemBaseNode
    {
        readonly UserManagementService _service;

        [ImportingConstructor]
        public UsersNode(IDevEnvModeProvider mode, IRegister register, UserManagementService service) : base(mode, register)
        {
            _service = service;
        }

        public override string DefaultActionName => Resources.Edit;

        public override string Description => Resources.ConfigureSystemUsers;

        public override string HelpTopic => "EAP-Create_and_edit_system_configurations";

        /// <summary>
        /// The pack URI points at Images/Large.png inside this node's own assembly, whose name is
        /// read at runtime rather than fixed.
        /// </summary>
        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri($@"pack://application:,,,/{typeof(UsersNode).Assembly.GetName().Name};component/Images/Large.png"));

        public override string Text => Resources.Users;

        public override bool CanHaveChildren()
        {
            return false;
        }

        public void RunUserConfiguration()
        {
            UserConfigDialog dialog = new UserConfigDialog();
            // The dialog works on a copy so that edits made before a cancel never reach the live
            // configuration held by the service.
            UserConfiguration copy = CreateUserConfigurationCopy(_service.Configuration);
            dialog.SetUserConfiguration(copy);
            dialog.SetUsers(_service.GetAllUsers());

            bool? result = dialog.ShowCenteredDialog();
            // A null result, from a dialog closed without a choice, counts as a cancel, just like
            // false.
            if (result != true)
                return;

            _service.Configuration = dialog.GetUserConfiguration();
            _service.ConfigureUsers(dialog.GetUsers());
        }

        public override void ExecuteDefaultAction()
        {
            RunUserConfiguration();
        }

        private UserConfiguration CreateUserConfigurationCopy(UserConfiguration configuration)
        {
            // The Settings dictionary is a shallow copy with new entries sharing the same value
            // objects. Each field is rebuilt as a new UserField carrying only these five
            // properties.
            return new UserConfiguration()
            {
                AuthenticationType = configuration.AuthenticationType,
                Settings = new Dictionary<string, object>(configuration.Settings),
                Fields = configuration.Fields.Select((UserField f) => new UserField() { DatabaseColumnName = f.DatabaseColumnName, DefaultValue = f.DefaultValue, Name = f.Name, Type = f.Type, TypeName = f.TypeName }).ToArray()
            };
        }
    }
}
