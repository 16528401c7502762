/*
 * Saves the project through the dialog service while the environment is in Program mode, and keeps
 * whether that save succeeded.
 */
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.File
{
	/// <summary>
	/// Shared makes one instance serve both exports, so code holding ISaveProjectAction reads the
	/// result set when the menu command runs.
	/// </summary>
	[Export(typeof(ISaveProjectAction))]
	[Shared]
	[Export(typeof(IMenuAction))]
	internal class SaveProjectAction : MenuActionBase, ISaveProjectAction
	{
		private readonly IDevEnvModeProvider _deviceEnvModeProvider;
		private readonly IProjectDialogService _projectDialogService;

		/// <summary>
		/// Stays null until the first run, then holds what each Save call returned.
		/// </summary>
		public bool? WasLastExecutionSuccessful { get; private set; }

		protected override bool CanExecute(object obj)
		{
			return _deviceEnvModeProvider.Mode == DevEnvMode.Program;
		}

		protected override void OnExecute(object obj)
		{
			WasLastExecutionSuccessful = _projectDialogService.Save();
		}
	}
}
