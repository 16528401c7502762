/*
 * Exports a project menu action built on MenuActionBase rather than HMIAction. Executing it calls
 * WebHMIActions.NewWebPage with an empty string. CanExecute is true only when the mode provider
 * reports DevEnvMode.Project.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Project
{
    [Export(typeof(IMenuAction))]
    public class NewWebPageAction : MenuActionBase
    {
        private readonly IDevEnvModeProvider _modeProvider;

        protected override void OnExecute(object obj)
        {
            Cognex.Designer.WebHMI.IDE.WebEditors.WebHMIActions.NewWebPage(string.Empty);
        }

        protected override bool CanExecute(object obj)
        {
            return _modeProvider.Mode == DevEnvMode.Project;
        }
    }
}
