/*
 * Shows a save-file dialog and reports the confirmed target path, or a declining result, as a
 * FileUserPromptResult.
 */
using Cognex.Designer.IDE.Controls.Common;
using Microsoft.Win32;

namespace App.SaveDialogs
{
  internal class SaveFileDialogDisplayer : ISaveDialogDisplayer, IOpenSaveDialogDisplayer
  {
    public FileUserPromptResult ShowDialog()
    {
      var dialog = new SaveFileDialog();
      bool? result = dialog.ShowDialog();
      // The nullable result must be exactly true to accept; null and false both decline.
      if (result == true)
        return FileUserPromptResult.AcceptSelectFile(dialog.FileName);
      return FileUserPromptResult.DecileSelectFile();
    }
  }
}
