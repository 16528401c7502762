/*
 * Shows the file-selection dialog for saving, starting at the current project's location. When the
 * user confirms, the chosen path is recorded as a recent project for the active device and then
 * returned.
 */
using System.Composition;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.IDE.Controls.FileSelection;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Remote.IDE.Internal.OpenSaveDialog
{
	[Export(typeof(ISaveDialogDisplayer))]
	public class SaveFileDialogDisplayer : ISaveDialogDisplayer, IOpenSaveDialogDisplayer
	{
		private readonly RecentJobProvider recentJobProvider;

		private readonly IProjectSource projectSource;

		[ImportingConstructor]
		public SaveFileDialogDisplayer(RecentJobProvider recentProjectProvider, IProjectSource projectSource)
		{
			recentJobProvider = recentProjectProvider;
			this.projectSource = projectSource;
		}

		public FileUserPromptResult ShowDialog()
		{
			// A temporary project has no saved location, so the dialog opens with an empty initial
			// path; otherwise it starts at the project's absolute URI.
			string text = projectSource.IsTemporary ? "" : projectSource?.ProjectPath?.AbsoluteUri;
			OpenSaveFileDialog dialog = new OpenSaveFileDialog(FileSelectorMode.SelectFile, text, null, null);
			bool? flag = WindowManager.ShowCenteredDialog(dialog);
			string selectedPath = (string)dialog.SelectedPath;
			// Any result other than an explicit confirmation, including a dialog closed without a
			// result, returns a declined result and records nothing.
			if (flag != true)
			{
				return FileUserPromptResult.DecileSelectFile();
			}
			// Adding to the recent list also writes the list file, and this happens before the
			// accepted result is returned.
			recentJobProvider.SaveRecentProject(selectedPath);
			return FileUserPromptResult.AcceptSelectFile(selectedPath);
		}
	}
}
