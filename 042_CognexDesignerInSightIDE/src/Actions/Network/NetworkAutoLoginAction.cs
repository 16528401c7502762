/*
 * Lets the user switch automatic network login on or off through a dialog. The dialog is filled
 * from the stored auto-login info, or from the saved user credentials when there is none. When the
 * user confirms, the auto-login info is deleted if auto-login is off or the username is empty.
 * Otherwise it is saved to the remote authentication service and to the credential storage. Any
 * failure is reported in a message box, and the menu entry is enabled only while the environment
 * mode is online.
 */
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.Remote.Editor;
using Cognex.Designer.Remote.IDE.Windows;
using Cognex.Designer.UI.Utils;
using System;
using System.Composition;
using System.Net;
using System.Windows;
using ActionType = Cognex.Designer.IDE.MainMenu.ActionType;

namespace Cognex.Designer.InSight.IDE.Actions.Network
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    [Export(typeof(IMenuAction))]
    internal class NetworkAutoLoginAction : MenuActionBase
    {
        private readonly IDevEnvModeProvider modeProvider;
        private readonly IRemoteAuthentication authentication;
        private readonly Cognex.Designer.Core.Project.IUserCredentialStorage userCredentialStorage;

        /// <summary>
        /// Executes the action.
        /// </summary>
        /// <param name="obj">The object is not used.</param>
        protected override void OnExecute(object obj)
        {
            var dialog = new AutoLoginDialog();
            var creds = this.userCredentialStorage.Load();

            string username;
            string password;
            this.authentication.LoadAutoLoginInfo(out username, out password);

            // An empty stored username means no auto-login is set up, so the checkbox starts
            // cleared and the saved credentials are offered instead.
            dialog.EnableAutoLogin = username != string.Empty;
            if (username == string.Empty)
            {
                username = creds.UserName;
                password = creds.Password;
            }
            dialog.Username = username;
            dialog.Password = password;

            // Only a confirmed dialog changes stored data; cancelling leaves both stores as they
            // were.
            var result = WindowManager.ShowCenteredDialog(dialog);
            if(result == true)
            {
                try
                {
                    // A null check state counts as off. A checked box with an empty username also
                    // deletes instead of saving.
                    if (!dialog.EnableAutoLogin.HasValue || !dialog.EnableAutoLogin.Value || string.IsNullOrEmpty(dialog.Username))
                    {
                        // Disable auto-login.
                        authentication.DeleteAutoLoginInfo();
                    }
                    else
                    {
                        authentication.SaveAutoLoginInfo(dialog.Username, dialog.Password);
                        // save password to non-remoting settings as well
                        userCredentialStorage.Save(new NetworkCredential(dialog.Username, dialog.Password));
                    }
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowException(Resources.UnableToModifyAutoLoginInfo, ex);
                }
            }
        }


        /// <summary>
        /// Identifies whether the action can be executed.
        /// </summary>
        /// <param name="obj">The object is not used.</param>
        protected override bool CanExecute(object obj)
        {
            return this.modeProvider.Mode == DevEnvMode.Online;
        }
    }
}
