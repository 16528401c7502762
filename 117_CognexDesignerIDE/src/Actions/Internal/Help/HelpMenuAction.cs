/*
 * Adds a Help item that opens help through the imported IHelpSystem. The composition container
 * creates it through the importing constructor, and because CanExecute returns true it is enabled
 * in every mode.
 */
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.IDE.Properties;
using Cognex.Documentation;
using System.Composition;

namespace Cognex.Designer.IDE.Actions.Internal.Help
{
    [Export(typeof(IMenuAction))]
    class HelpMenuAction : MenuActionBase
    {
        readonly IHelpSystem helpSystem;

        [ImportingConstructor]
        public HelpMenuAction(IHelpSystem helpSystem)
        {
            this.helpSystem = helpSystem;

            DisplayName = Resources._Help;
            Path = "Help";
            ActionType = ActionType.MenuItem;
            // Position 0.7 is higher than the 0.3 to 0.5 given to the View, Project and Tools
            // entries in these files.
            Position = 0.7;
        }

        protected override void OnExecute(object obj)
        {
            helpSystem.ShowHelp();
        }

        protected override bool CanExecute(object obj)
        {
            return true;
        }
    }
}
