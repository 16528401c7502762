/*
 * Shows a WPF save-file dialog and wraps the outcome; the nullable result counts as confirmed only
 * when exactly true, otherwise a declined result.
 */
using Cognex.Designer.IDE.Controls.Common;

namespace App.Dialogs
{
    internal class FileDialogDisplayer : ISaveDialogDisplayer , IOpenSaveDialogDisplayer
    { internal FileDialogDisplayer() { }
 public FileUserPromptResult
 ShowDialog() { var dialog = new Microsoft.Win32.SaveFileDialog
(
); var
 result = dialog.ShowDialog(); if(result != true) return FileUserPromptResult
.DecileSelectFile();
return FileUserPromptResult.AcceptSelectFile(dialog.FileName
);}
}
}
