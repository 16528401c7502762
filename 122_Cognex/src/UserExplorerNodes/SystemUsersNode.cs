/*
 * Adds a leaf Users entry to the system explorer whose default action opens the user
 * authentication dialog. The dialog edits a copy of the service's current configuration together
 * with the saved user rows. Only when the dialog returns true are the edited configuration and
 * rows written back to the service, configuration first. Cancelling leaves the service untouched
 * because the dialog never holds the live configuration object.
 */
using Cognex.Designer.Authentication;
using Cognex.Designer.Authentication.IDE.Properties;
using Cognex.Designer.Authentication.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;

using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows.Media;

using UserAuthenticationViews;

namespace UserExplorerNodes
{
    /// <summary>
    /// Exported under the base node type so composition can supply it with the other system nodes;
    /// the container provides the constructor's three dependencies.
    /// </summary>
    [Export(typeof(SystemBaseNode))]
    internal class SystemUsersNode : SystemBaseNode
    {
        private readonly UserManagementService _userManagementService;

        [ImportingConstructor]
        public SystemUsersNode(IDevEnvModeProvider provider, IRegister nodeUpdater, UserManagementService userManagementService)
            : base(provider, nodeUpdater)
        {
            this._userManagementService = userManagementService;
        }

        public override string DefaultActionName => Resources.Edit;

        public override string Description => Resources.ConfigureSystemUsers;

        public override string HelpTopic => "Configure_Users.htm";

        public override ImageSource Icon => AssemblyResourceLoader.GetImage(
            new Uri("Designer.Authentication.IDE;component/Images/user.svg", UriKind.Relative));

        public override string Text => Resources.Users;

        public override bool CanHaveChildren()
        {
            return false;
        }

        public void ShowUserConfigDialog()
        {
            // Work on a copy so that edits made in a cancelled dialog cannot reach the live
            // configuration.
            var currentConfiguration = this.CloneUserConfiguration(this._userManagementService.Configuration);

            var dialog = new UserAuthenticationDialog();

            dialog.SetConfiguration(currentConfiguration);

            dialog.SetSavedRows((object[][])this._userManagementService.GetAllUsers());

            // A false or a null result both count as cancel, and nothing is saved.
            if (WindowManager.ShowCenteredDialog(dialog) != true)
            {
                return;
            }

            this._userManagementService.Configuration = dialog.GetConfiguration();

            this._userManagementService.ConfigureUsers(dialog.GetSavedRows());
        }

        public override void ExecuteDefaultAction()
        {
            this.ShowUserConfigDialog();
        }

        /// <summary>
        /// Builds new objects for the settings dictionary and for each field. The setting values
        /// themselves stay shared references, because the dictionary copy constructor is shallow.
        /// </summary>
        private UserConfiguration CloneUserConfiguration(UserConfiguration source)
        {
            return new UserConfiguration
                       {
                           AuthenticationType = source.AuthenticationType,
                           Settings = new Dictionary<string, object>(source.Settings),
                           Fields = source.Fields.Select(
                               p => new UserField
                                        {
                                            DatabaseColumnName = p.DatabaseColumnName,
                                            DefaultValue = p.DefaultValue,
                                            Name = p.Name,
                                            Type = p.Type,
                                            TypeName = p.TypeName
                                        }).ToArray()
                       };
        }
    }
}
