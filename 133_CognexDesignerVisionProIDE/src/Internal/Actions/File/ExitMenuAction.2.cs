/*
 * Menu action that exits the host application after offering to save the project, available only
 * in Design mode.
 */
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.File
{
	[Export(typeof (IMenuAction))]
	internal class ExitMenuAction : MenuActionBase
	{
		private readonly Cognex.Designer.Core.IHostApplication hostApp;

		private readonly IProjectDialogService projectDialogService;

		private readonly IDevEnvModeProvider modeProvider;

		protected override bool CanExecute(object obj)
		{
			return modeProvider.Mode == DevEnvMode.Design;
		}

		protected override void OnExecute(object obj)
		{
			// Only Cancel aborts; every other answer, save or don't save, falls to the default
			// branch and shuts the host down.
			switch (projectDialogService.PromptToSaveDontSaveOrCancel())
			{
			case SaveDialogResult.Cancel:
				break;
			default:
				hostApp.Shutdown();
				break;
			}
		}
	}
}
