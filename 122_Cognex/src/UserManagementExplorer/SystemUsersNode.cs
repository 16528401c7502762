/*
 * Adds a leaf node for system users to the explorer tree. It is exported through MEF as a
 * SystemBaseNode, with its mode provider, register and user management service injected. Its
 * default action opens the user authentication dialog on a copy of the service's configuration
 * plus all current user rows. Both are written back to the service only when the dialog returns
 * true.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows.Media;
using Cognex.Designer.Authentication;
using Cognex.Designer.Authentication.IDE.Properties;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Authentication.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using UserAuthenticationUi;

namespace UserManagementExplorer
{
    [Export(typeof (SystemBaseNode))]
    internal class SystemUsersNode : SystemBaseNode
    {
        /// <summary>
        /// Supplies the configuration and user rows shown in the dialog and receives the accepted
        /// edits.
        /// </summary>
        private readonly UserManagementService _userManagementService;

        [ImportingConstructor]
        public SystemUsersNode(IDevEnvModeProvider modeProvider,IRegister register, UserManagementService userManagementService) : base(modeProvider, register)
        {
            _userManagementService = userManagementService;
        }

        public override string DefaultActionName
        {
            get { return Resources.Edit; }
        }

        public override string Description
        {
            get { return Resources.ConfigureSystemUsers; }
        }

        public override string HelpTopic
        {
            // The help file name is returned as a literal rather than taken from Resources.
            get { return "Configuring_System_Users.htm"; }
        }

        public override ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Authentication.IDE;Component/Images/userIcon.png", UriKind.Relative));
            }
        }

        public override string Text
        {
            get { return Resources.Users; }
        }

        /// <summary>
        /// Always returns false because a system user node cannot have children.
        /// </summary>
        /// <returns>false</returns>
        public override bool CanHaveChildren()
        {
            return false;
        }

        public void ShowUserConfigurationDialog()
        {
            var userManagementConfiguration = new UserAuthenticationDialog();
            // The dialog works on a copy, so changes made before Cancel never reach the service's
            // configuration.
            UserConfiguration config = GetConfigFromAuthentication(_userManagementService.Configuration);

            userManagementConfiguration.SetConfiguration(config);

            // The users are cast to a jagged object array, the shape SetRows takes.
            userManagementConfiguration.SetRows((object[][])_userManagementService.GetAllUsers());

            var windowResult = WindowManager.ShowCenteredDialog(userManagementConfiguration);
            // windowResult is a nullable bool, so both false (Cancel) and null skip the
            // write-back.
            if (windowResult == true)
            {
                // The configuration is assigned first, and then ConfigureUsers receives the edited
                // rows.
                _userManagementService.Configuration = userManagementConfiguration.GetConfiguration();
                _userManagementService.ConfigureUsers(userManagementConfiguration.GetRows());
            }
        }
        
        public override void ExecuteDefaultAction()
        {
            ShowUserConfigurationDialog();
        }

        /// <summary>
        /// Builds a copy in which Settings is a new dictionary whose values are still shared
        /// references. Each field becomes a new UserField with its five properties copied, so
        /// editing the dialog's fields leaves the original ones untouched. An empty Fields sequence
        /// yields an empty array.
        /// </summary>
        private UserConfiguration GetConfigFromAuthentication(UserConfiguration userConfig)
        {
            UserConfiguration config = new UserConfiguration
            {
                AuthenticationType = userConfig.AuthenticationType,
                Settings = new Dictionary<string, object>(userConfig.Settings),
                Fields = userConfig.Fields.Select(p => new UserField
                {
                    DatabaseColumnName = p.DatabaseColumnName,
                    DefaultValue = p.DefaultValue,
                    Name = p.Name,
                    Type = p.Type,
                    TypeName = p.TypeName
                }).ToArray()
            };

            return config;
        }

    }
}
