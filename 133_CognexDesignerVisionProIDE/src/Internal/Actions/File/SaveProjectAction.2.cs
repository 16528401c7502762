/*
 * Menu action, also exported as ISaveProjectAction, that saves the project through the project
 * dialog service on Ctrl+S while in Design mode and keeps the outcome of its last run for callers
 * to read. Being shared, every importer gets the same instance and so sees the same recorded
 * result.
 */
using System.Composition;
using System.Windows.Input;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.File
{
	// The namespace Cognex.Designer.Resources would take the name Resources before the file's usings.
	using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
	[Shared]
	[Export(typeof (ISaveProjectAction))]
	[Export(typeof (IMenuAction))]
	internal class SaveProjectAction : MenuActionBase, ISaveProjectAction
	{
		private readonly IDevEnvModeProvider focusManager;

		private readonly IProjectDialogService projectDialogService;

		/// <summary>
		/// Null until the first execution; afterwards holds what Save returned on the most recent
		/// run.
		/// </summary>
		public bool? WasLastExecutionSuccessful { get; private set; }

		[ImportingConstructor]
		public SaveProjectAction(IDevEnvModeProvider modeProvider, IProjectDialogService projectDialogService)
		{
			focusManager = modeProvider;
			this.projectDialogService = projectDialogService;
			base.DisplayName = Resources.SaveAll;
			base.ToolTip = Resources.Save;
			base.KeyGesture = new KeyGesture(Key.S, ModifierKeys.Control);
			base.ActionType = ActionType.Project;
			Image = AssemblyResourceLoader.GetImage(new global::System.Uri("/Cognex.Designer.VisionPro.IDE;component/resources/SaveAll.png", global::System.UriKind.Relative));
			// Same resource URI as the image above, kept as a plain string.
			base.Path = "/Cognex.Designer.VisionPro.IDE;component/resources/SaveAll.png";
			base.Position = 1.1;
		}

		protected override bool CanExecute(object obj)
		{
			// Saving is disabled in any mode other than Design.
			return focusManager.Mode == DevEnvMode.Design;
		}

		protected override void OnExecute(object obj)
		{
			WasLastExecutionSuccessful = projectDialogService.Save();
		}
	}
}
