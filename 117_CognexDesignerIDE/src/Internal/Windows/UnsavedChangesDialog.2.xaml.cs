/*
 * Modal prompt that lists unsaved items and asks whether to save them. ShowUnsavedChanges builds
 * the dialog, fills the list, shows it centered and returns the choice that a button handler
 * stored in Result.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Themes.Controls;

namespace Cognex.Designer.IDE.Internal.Windows
{
    /// <summary>
    /// Interaction logic for UnsavedChangesDialog.xaml
    /// </summary>
    public partial class UnsavedChangesDialog : DesignerDialogWindow
    {
        public UnsavedChangesDialog()
            : base()
        {
            InitializeComponent();

            OkButtonClicked += new RoutedEventHandler(SaveButton_OnClick);
            ThirdButtonClicked += new RoutedEventHandler(DontSaveButton_Click);
            CancelButtonClicked += new RoutedEventHandler(CancelButton_OnClick); 
        }

        public static SaveDialogResult ShowUnsavedChanges(params string[] changesList)
        {
            UnsavedChangesDialog dialog = new UnsavedChangesDialog();
            dialog.UnsavedItemsList.ItemsSource = changesList;
            WindowManager.ShowCenteredDialog(dialog);
            // If the window closes without any of the three buttons, Result keeps its default
            // value.
            return dialog.Result;

        }

        public SaveDialogResult Result { get; set; }

        private void DontSaveButton_Click(object sender, RoutedEventArgs e)
        {
            Result = SaveDialogResult.DontSave;
            // Don't Save closes with true, just like Save, so callers must read Result rather than
            // DialogResult to tell the two apart.
            this.DialogResult = true;
        }

        private void CancelButton_OnClick(object sender, RoutedEventArgs e)
        {
            Result = SaveDialogResult.Cancel;
            this.DialogResult = false;
        }

        private void SaveButton_OnClick(object sender, RoutedEventArgs e)
        {
            Result = SaveDialogResult.Save;
            this.DialogResult = true;
        }
    }
}
