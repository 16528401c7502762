/*
 * Adds a Deploy button to the Project menu that is enabled only in Designer mode and opens a
 * deployment dialog. The dialog's view model gets the project settings, project source, document
 * manager, background waiter and deployment service injected here. Its model is the
 * DeploymentSettings of the VisionPro IDE service looked up from the register. A fresh view model
 * and window are created on each click.
 */
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.VisionPro.Interfaces;
using System.Composition;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Internal.ViewModels;
using Cognex.Designer.VisionPro.IDE.Internal.Views;
using Cognex.Designer.VisionPro.IDE.Properties;
using ActionType = Cognex.Designer.IDE.MainMenu.ActionType;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Project
{
    [Export(typeof(IMenuAction))]
    internal class DeployAction : MenuActionBase
    {
        /// <summary>
        /// All eight dependencies come from the importing constructor and never change; only the
        /// mode provider, register and window manager are used directly, the rest pass to the view
        /// model.
        /// </summary>
        private readonly IDeploymentService _deploymentService;
        private readonly IDocumentManager _documentManager;
        private readonly IGeneralProjectSettings _generalProjectSettings;
        private readonly IDevEnvModeProvider _modeProvider;
        private readonly IProjectSource _projectSource;
        private readonly IRegister _register;
        private readonly IBackgroundWaiter _waiter;
        private readonly IWindowManager _windowManager;

        [ImportingConstructor]
        public DeployAction(IDevEnvModeProvider modeProvider,
            IWindowManager windowManager,
            IRegister register,
            IGeneralProjectSettings generalProjectSettings,
            IProjectSource projectSource,
            IDocumentManager documentManager,
            IBackgroundWaiter waiter,
            IDeploymentService deploymentService
        )
        {
            _modeProvider = modeProvider;
            Path = "MainMenu/ProjectMenu/DeployGroup";
            DisplayName = Resources.Deploy;
            ToolTip = Resources.DeployTheProject;
            Position = 5.1;
            ActionType = ActionType.Button;
            _windowManager = windowManager;
            // Loads the rocket icon from the assembly that defines MenuActionBase, not from this
            // assembly.
            Image = AssemblyResourceLoader.GetImage(
                AssemblyResourceLoader.GetResourceUri("/toolbar/ic_fluent_rocket_16_regular.png",
                    typeof(MenuActionBase).Assembly.GetName().Name), 16);
            _register = register;
            _generalProjectSettings = generalProjectSettings;
            _projectSource = projectSource;
            _documentManager = documentManager;
            _waiter = waiter;
            _deploymentService = deploymentService;
        }

        protected override bool CanExecute(object obj)
        {
            // Deploying is offered only while the environment is in Designer mode; any other mode
            // disables the button.
            return _modeProvider.Mode == DevEnvMode.Designer;
        }

        protected override void OnExecute(object obj)
        {
            var viewModel = new DeploymentViewModel(_generalProjectSettings,
                _projectSource,
                _documentManager,
                _waiter,
                _deploymentService
            );
            // The register entry "COGN01" must be a VisionProIdeService: another type throws
            // InvalidCastException, and a null entry throws NullReferenceException when
            // DeploymentSettings is read.
            viewModel.SetModel(((VisionProIdeService) _register.GetComponent("COGN01")).DeploymentSettings);
            var window = new DeploymentWindow {DataContext = viewModel};
            _windowManager.ShowCenteredDialog(window);
        }
    }
}
