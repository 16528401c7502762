/*
 * Turns the three buttons of a closing prompt into a SaveDialogResult exposed through Result and
 * closes the window by setting DialogResult. Save and DontSave both report true, so a caller has
 * to read Result to tell them apart, while Cancel reports false.
 */
namespace Cognex.Designer.IDE.Internal.Windows
{
    using System.Windows;
    using Cognex.Designer.Themes.Controls;

    /// <summary>
    /// Interaction logic for ApplicationClosingDialog.xaml
    /// </summary>
    public partial class ApplicationClosingDialog : DesignerDialogWindow
    {
        /// <summary>
        /// Holds the enum's default value until one of the buttons is clicked.
        /// </summary>
        private SaveDialogResult dialogResult;

        public ApplicationClosingDialog()
        {
            this.InitializeComponent();
            // Handlers are attached once, after InitializeComponent has built the window.
            this.OkButtonClicked += this.OnOkButtonClicked;
            this.ThirdButtonClicked += this.OnThirdButtonClicked;
            this.CancelButtonClicked += this.OnCancelButtonClicked;
        }
    
        public SaveDialogResult Result => this.dialogResult;

        private void OnOkButtonClicked(object sender, RoutedEventArgs args)
        {
            this.dialogResult = SaveDialogResult.Save;
            this.DialogResult = true;
        }

        private void OnThirdButtonClicked(object sender, RoutedEventArgs args)
        {
            this.dialogResult = SaveDialogResult.DontSave;
            this.DialogResult = true;
        }

        private void OnCancelButtonClicked(object sender, RoutedEventArgs args)
        {
            this.dialogResult = SaveDialogResult.Cancel;
            this.DialogResult = false;
        }
    }
}
