/*
 * Offers an exit command, enabled only in Program mode, that asks whether to save the project and
 * shuts the host application down unless the user backs out of the prompt.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.File
{
	[Export(typeof(IMenuAction))]
	internal class ExitMenuAction : MenuActionBase
	{
		private readonly IHostApplication _hostApplication;
		private readonly IProjectDialogService _projectDialogService;
		private readonly IDevEnvModeProvider _singleLineView;

		protected override bool CanExecute(object obj)
		{
			return _singleLineView.Mode == DevEnvMode.Program;
		}

		protected override void OnExecute(object obj)
		{
			SaveDialogResult saveDialogResult = _projectDialogService.PromptToSaveDontSaveOrCancel();
			// Only Save and DontSave go on to shutdown; any other answer returns here and leaves
			// the application running.
			if (saveDialogResult != SaveDialogResult.Save && saveDialogResult != SaveDialogResult.DontSave)
			{
				return;
			}
			_hostApplication.Shutdown();
		}
	}
}
