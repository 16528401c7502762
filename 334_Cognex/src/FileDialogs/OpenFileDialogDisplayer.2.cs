/*
 * Shows a Win32 open-file dialog; only a true result returns AcceptSelectFile with the chosen file
 * name, while false or null fall through to DecileSelectFile.
 */
using Cognex.Designer.IDE.Controls.Common;
using Microsoft.Win32;

namespace FileDialogs
{
	internal class OpenFileDialogDisplayer : IOpenSaveDialogDisplayer, IOpenDialogDisplayer
	{
		public FileUserPromptResult ShowDialog()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			bool? flag = openFileDialog.ShowDialog();
			bool flag2 = true;
			if (flag == flag2)
			{
				return FileUserPromptResult.AcceptSelectFile(openFileDialog.FileName);
			}
			return FileUserPromptResult.DecileSelectFile();
		}
	}
}
