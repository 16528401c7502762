using Cognex.Designer.Editor;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.InSight.IDE.Properties;
using System.Composition;
using ActionType = Cognex.Designer.IDE.MainMenu.ActionType;

namespace Cognex.Designer.InSight.IDE.Actions.Network
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    /// This is the top-level container for the Network items; it does nothing when executed.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class NetworkMenuAction : MenuActionBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkMenuAction"/> class.
        /// </summary>
        public NetworkMenuAction()
        {
            DisplayName = Resources._Network;
            // An empty path puts this entry at the top level of the main menu.
            Path = @"";
            ActionType = ActionType.Primary;
            // This value orders the entry among the other top-level menu entries.
            Position = 0.55;
        }

        /// <summary>
        /// Executes the action.
        /// </summary>
        /// <param name="obj">The object is not used.</param>
        protected override void OnExecute(object obj)
        {
        }

        /// <summary>
        /// Identifies whether the action can be executed.
        /// </summary>
        /// <param name="obj">The object is not used.</param>
        protected override bool CanExecute(object obj)
        {
            // The entry is always enabled, so it opens even offline; each child item checks the
            // online mode itself.
            return true;
        }
    }
}
