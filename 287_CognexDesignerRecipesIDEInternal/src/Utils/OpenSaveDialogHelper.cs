using System;
using System.Windows;

namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// The designer's folder chooser: asks for a folder until the caller's check accepts it or the user cancels.
    /// </summary>
    public static class OpenSaveDialogHelper
    {
        /// <summary>
        /// Shows a folder dialog starting at <paramref name="initialPath"/>. A chosen folder for which
        /// <paramref name="validate"/> returns a message is refused with that message and the dialog shown again.
        /// Returns OK with the folder in <paramref name="selectedPath"/>, or Cancel leaving it unchanged.
        /// </summary>
        public static MessageBoxResult ChooseDirectory(ref string selectedPath, string initialPath, Func<string, string> validate)
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = initialPath ?? string.Empty, ShowNewFolderButton = true })
            {
                while (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string error = validate?.Invoke(dialog.SelectedPath);
                    if (string.IsNullOrEmpty(error))
                    {
                        selectedPath = dialog.SelectedPath;
                        return MessageBoxResult.OK;
                    }

                    MessageBox.Show(error, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            return MessageBoxResult.Cancel;
        }
    }
}
