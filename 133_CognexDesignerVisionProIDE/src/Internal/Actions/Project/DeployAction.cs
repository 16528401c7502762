/*
 * Offers a Deploy command, enabled only in Design mode, that opens a deployment dialog. Each run
 * builds a new view model from the injected project settings, project source, document manager,
 * background waiter and deployment service, loads it with the deployment settings held by the
 * VisionPro IDE service in the register, and shows it centered through the window manager.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Services.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.VisionPro.IDE.Internal.ViewModels;
using Cognex.Designer.VisionPro.IDE.Internal.Views;
using Cognex.Designer.VisionPro.Interfaces;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Project
{
	using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources; // a namespace Resources of Cognex.Designer would hide it
	[Export(typeof(IMenuAction))]
	internal class DeployAction : MenuActionBase
	{
		private readonly IDeploymentService _deploymentService;

		private readonly IDocumentManager _documentManager;

		private readonly IGeneralProjectSettings _generalProjectSettings;

		private readonly IDevEnvModeProvider _modeProvider;

		private readonly IProjectSource _projectSource;

		private readonly IRegister _register;

		private readonly IBackgroundWaiter _waiter;

		private readonly IWindowManager _windowManager;
		[ImportingConstructor]
		public DeployAction(IDevEnvModeProvider modeProvider, IWindowManager windowManager, IRegister register, IGeneralProjectSettings generalProjectSettings, IProjectSource projectSource, IDocumentManager documentManager, IBackgroundWaiter waiter, IDeploymentService deploymentService)
		{
			_modeProvider = modeProvider;
			_windowManager = windowManager;
			_register = register;
			_generalProjectSettings = generalProjectSettings;
			_projectSource = projectSource;
			_documentManager = documentManager;
			_waiter = waiter;
			_deploymentService = deploymentService;
			base.Path = "Tools/Deploy";
			base.DisplayName = Resources.Deploy;
			base.ToolTip = Resources.DeployTheProject;
			// The icon is looked up in the assembly that defines MenuActionBase, so
			// Resources/deployment.png has to be a resource of that assembly.
			base.Image = global::Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(global::Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetResourceUri("Resources/deployment.png", typeof(MenuActionBase).Assembly.GetName().Name), 16);
			base.Position = 5.1;
			base.ActionType = ActionType.All;
		}

		protected override bool CanExecute(object obj)
		{
			// Unlike the save and exit actions, which need Program mode, deployment is offered
			// only in Design mode.
			return _modeProvider.Mode == DevEnvMode.Design;
		}

		protected override void OnExecute(object obj)
		{
			DeploymentViewModel deploymentViewModel = new DeploymentViewModel(_generalProjectSettings, _projectSource, _documentManager, _waiter, _deploymentService);
			DeploymentWindow deploymentWindow = new DeploymentWindow();
			// The component registered under this ID must be a VisionProIdeService; its
			// DeploymentSettings object becomes the view model's model.
			object obj2 = ((VisionProIdeService)_register.GetComponent(IDs.VisionProIdeService)).DeploymentSettings;
			((ViewModelBase)deploymentViewModel).SetModel(obj2);
			// The model is set before the view model becomes the data context, so the window binds
			// to a view model whose model is already in place.
			deploymentWindow.DataContext = deploymentViewModel;
			_windowManager.ShowCenteredDialog(deploymentWindow);
		}
	}
}
