/*
 * Shows an open-file dialog and returns the chosen path as an accepted FileUserPromptResult, or a
 * declined result otherwise.
 */
using Cognex.Designer.IDE.Controls.Common;
using Microsoft.Win32;

namespace FileDialogs;

internal class OpenFileDialogDisplayer : IOpenDialogDisplayer, IOpenSaveDialogDisplayer
{
	internal OpenFileDialogDisplayer()
	{
	}

	public FileUserPromptResult ShowDialog()
	{
		OpenFileDialog openFileDialog = new OpenFileDialog();
		// ShowDialog returns a nullable bool, and only an explicit true counts as acceptance.
		if (openFileDialog.ShowDialog() == true)
		{
			return FileUserPromptResult.AcceptSelectFile(openFileDialog.FileName);
		}
		return FileUserPromptResult.DecileSelectFile();
	}
}
