using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.Remote.Editor;
using System.Composition;
using ActionType = Cognex.Designer.IDE.MainMenu.ActionType;

namespace Cognex.Designer.InSight.IDE.Actions.Network
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    /// Exported so composition discovers it and places it under the Network menu.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class NetworkLoginAsAction : MenuActionBase
    {
        private readonly IDevEnvModeProvider modeProvider;
        private readonly IRemoteAuthentication authentication;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkLoginAsAction"/> class.
        /// </summary>
        [ImportingConstructor]
        public NetworkLoginAsAction(IDevEnvModeProvider modeProvider, IRemoteAuthentication authentication)
        {
            // The path "Network" places this item beneath the top-level entry that has an empty
            // path.
            DisplayName = Resources._LoginAs;
            Path = @"Network";
            ActionType = ActionType.Primary;
            // This value orders the item relative to its siblings under Network.
            Position = 0.1;
            this.modeProvider = modeProvider;
            this.authentication = authentication;
        }

        /// <summary>
        /// Executes the action.
        /// </summary>
        /// <param name="obj">The object is not used.</param>
        protected override void OnExecute(object obj)
        {
            // The whole user switch, including any prompt, is left to the remote authentication
            // service.
            authentication.LoginAs();
        }

        /// <summary>
        /// Identifies whether the action can be executed.
        /// </summary>
        /// <param name="obj">The object is not used.</param>
        protected override bool CanExecute(object obj)
        {
            // The item is disabled unless the environment is online.
            return this.modeProvider.Mode == DevEnvMode.Online;
        }
    }
}
