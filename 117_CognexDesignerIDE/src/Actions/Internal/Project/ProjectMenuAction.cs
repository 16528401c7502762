/*
 * Registers a Project entry with an empty Path and an OnExecute that does nothing. The Project
 * items in these files, Settings and Verify, set Path to "Project".
 */
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.IDE.Properties;
using System.Composition;

namespace Cognex.Designer.IDE.Actions.Internal.Project
{
    [Export(typeof(IMenuAction))]
    class ProjectMenuAction : MenuActionBase
    {
        public ProjectMenuAction()
        {
            DisplayName = Resources._Project;
            Path = "";
            ActionType = ActionType.MenuItem;
            Position = 0.4;
        }

        protected override void OnExecute(object obj)
        {
        }

        protected override bool CanExecute(object obj)
        {
            return true;
        }
    }
}
