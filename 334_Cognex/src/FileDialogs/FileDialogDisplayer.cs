/*
 * Shows a standard open-file dialog and wraps the user's choice in a FileUserPromptResult.
 */
namespace FileDialogs
{
    using Cognex.Designer.IDE.Controls.Common;

    using Microsoft.Win32;

    internal class FileDialogDisplayer : IOpenDialogDisplayer, IOpenSaveDialogDisplayer
    {
        internal FileDialogDisplayer()
        {
        }

        #region IOpenDialogDisplayer Members

        public FileUserPromptResult ShowDialog()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            bool? result = dialog.ShowDialog();
            // ShowDialog returns a nullable bool, so both false and null take the DecileSelectFile
            // path, and only an explicit true yields the chosen file name.
            if (result != true)
            {
                return FileUserPromptResult.DecileSelectFile();
            }

            return FileUserPromptResult.AcceptSelectFile(dialog.FileName);
        }

        #endregion
    }
}
