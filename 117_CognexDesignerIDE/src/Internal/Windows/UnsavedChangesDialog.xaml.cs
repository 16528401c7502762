/*
 * Lists the names of unsaved items in a dialog and turns the button the user presses into a
 * SaveDialogResult. The constructor wires the base window's three button events to handlers that
 * set Result, and ShowUnsavedChanges fills the list, shows the dialog and returns Result
 * afterwards.
 */
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Internal.Windows
{
    /// <summary>
    /// Interaction logic for UnsavedChangesDialog.xaml
    /// </summary>
    public partial class UnsavedChangesDialog : DesignerDialogWindow
    {
        public UnsavedChangesDialog()
        {
            InitializeComponent();

            OkButtonClicked += OnOkButtonClicked;
            ThirdButtonClicked += OnThirdButtonClicked;
            CancelButtonClicked += OnCancelButtonClicked;
        }

        public SaveDialogResult Result { get; set; }

        public static SaveDialogResult ShowUnsavedChanges(params string[] changesList)
        {
            var dialog = new UnsavedChangesDialog();

            // Each string passed in becomes one entry of the list, in the order given.
            dialog.UnsavedItemsList.ItemsSource = changesList;

            WindowManager.ShowCenteredDialog(dialog);

            return dialog.Result;
        }

        private void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            Result = SaveDialogResult.Save;
            DialogResult = true;
        }

        private void OnThirdButtonClicked(object sender, RoutedEventArgs e)
        {
            Result = SaveDialogResult.DontSave;
            DialogResult = true;
        }

        private void OnCancelButtonClicked(object sender, RoutedEventArgs e)
        {
            Result = SaveDialogResult.Cancel;
            // Only Cancel sets DialogResult to false, while Save and DontSave both set it to true.
            DialogResult = false;
        }
    }
}
