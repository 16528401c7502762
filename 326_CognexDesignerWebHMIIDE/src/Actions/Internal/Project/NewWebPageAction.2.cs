/*
 * Adds New Web Page to the Project menu and calls WebHMIActions.NewWebPage with an empty string
 * when run. It derives from MenuActionBase rather than HMIAction, so no current document is
 * needed. It keeps only the mode provider, and execution is allowed whenever the mode is Program.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using System.Composition;
using Prop = Cognex.Designer.WebHMI.IDE.Properties;

namespace Cognex.Designer.WebHMI.IDE.Actions.Internal.Project
{
    [Export(typeof(IMenuAction))]
    public class NewWebPageAction : MenuActionBase
    {
        private readonly IDevEnvModeProvider _modeProvider;

        [ImportingConstructor]
        public NewWebPageAction(IDevEnvModeProvider modeProvider)
        {
            _modeProvider = modeProvider;

            DisplayName = Prop.Resources.NewWebPage;
            Path = "Project|New Web Page";
            ActionType = ActionType.MenuItem;
            ToolTip = Prop.Resources.NewWebPage;
            // This GetImage overload takes the pack URI as a string plus a second argument, unlike
            // the Uri-only calls used by the HMIAction subclasses.
            Image = AssemblyResourceLoader.GetImage("pack://application:,,,/Cognex.Designer.Themes;component/Images/NewWindow_6277.png", 16);
            Position = 0;
        }

        protected override void OnExecute(object obj)
        {
            WebHMIActions.NewWebPage(string.Empty);
        }

        protected override bool CanExecute(object obj)
        {
            return _modeProvider.Mode == DevEnvMode.Program;
        }
    }
}
