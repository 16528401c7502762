/*
 * Shows an open-file dialog and turns the user's answer into a FileUserPromptResult, with the
 * chosen path only when the user confirmed.
 */
using Cognex.Designer.IDE.Controls.Common;
using Microsoft.Win32;

namespace App.OpenDialogs
{
  internal class OpenFileDialogDisplayer : IOpenDialogDisplayer, IOpenSaveDialogDisplayer
  {
    public FileUserPromptResult ShowDialog()
    {
      var dialog = new OpenFileDialog();
      bool? result = dialog.ShowDialog();
      // Only an explicit true accepts; null and false both decline.
      if (result == true)
        return FileUserPromptResult.AcceptSelectFile(dialog.FileName);
      return FileUserPromptResult.DecileSelectFile();
    }
  }
}
