/*
 * A menu action exported through MEF as one shared instance; it is enabled only while the
 * development environment is in VisionPro design mode, and running it opens the project dialog.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection;
using System.Composition;

namespace ProjectMenu
{
    [Export(typeof(IMenuAction))]
    [Shared]
    internal class OpenProjectMenuAction : MenuActionBase
    {
        private readonly IDevEnvModeProvider m_devEnvModeProvider;
        private readonly IProjectDialogService m_projectDialogService;

        protected override bool CanExecute(object o)
        {
            // Any mode other than VisionPro design disables this action.
            return m_devEnvModeProvider.Mode == DevEnvMode.Visionpro_Design;
        }

        protected override void OnExecute(object o)
        {
            m_projectDialogService.Open();
        }
    }
}
