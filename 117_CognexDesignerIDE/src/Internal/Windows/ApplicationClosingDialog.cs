/*
 * Asks whether to save before the application closes. The dialog's OK, third and Cancel buttons
 * set the Result to Save, DontSave or Cancel, and each one closes the dialog by setting
 * DialogResult.
 */
using Cognex.Designer.Themes.Controls;
using System.Windows;

namespace Cognex.Designer.IDE.Internal.Windows
{
    public partial class ApplicationClosingDialog :
        DesignerDialogWindow
    {
        private SaveDialogResult result;

        public ApplicationClosingDialog()
        {
            this.InitializeComponent();
            // The base window's OK button is used as Save, and its third button as Don't Save.
            base.OkButtonClicked += new RoutedEventHandler(this.OnSaveButton_Click);
            base.CancelButtonClicked += new RoutedEventHandler(this.OnCancelButton_Click);
            base.ThirdButtonClicked += new RoutedEventHandler(this.OnDontSaveButton_Click);
        }

        /// <summary>Gets the result of the dialog.</summary>
        public SaveDialogResult Result
        {
            get
            {
                return this.result;
            }
        }

        private void OnSaveButton_Click(object sender, RoutedEventArgs e)
        {
            this.result = SaveDialogResult.Save;
            base.DialogResult = new bool?(true);
        }

        private void OnDontSaveButton_Click(object sender, RoutedEventArgs e)
        {
            this.result = SaveDialogResult.DontSave;
            // Save and DontSave both close with true, so a caller must read Result to tell them
            // apart.
            base.DialogResult = new bool?(true);
        }

        private void OnCancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.result = SaveDialogResult.Cancel;
            base.DialogResult = new bool?(false);
        }
    }
}
