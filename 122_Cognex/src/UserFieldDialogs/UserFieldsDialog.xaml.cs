/*
 * Wraps the field editor control in a modal designer dialog whose OK and Cancel handlers decide
 * the dialog result. The get and set methods pass field lists straight through to the editor, so
 * reads return its current edits rather than a snapshot taken when the dialog opened. OK closes
 * with a true result only after the editor reports a valid name and, when column definitions
 * changed, the user answers Yes. Cancel always closes with false.
 */
using Cognex.Designer.Authentication.IDE.Properties;
using Cognex.Designer.Authentication.Internal;
using Cognex.Designer.Themes.Controls;

using System.Collections.Generic;

namespace UserFieldDialogs
{
    /// <summary>
    /// Interaction logic for UserFieldsDialog.xaml
    /// </summary>
    internal partial class UserFieldsDialog : DesignerDialogWindow
    {
        private bool _fieldEditorIsValid;

        /// <summary>
        /// Backing value for GetOkEnabled and SetOkEnabled; the OK handler checks the editor
        /// directly instead of this flag.
        /// </summary>
        private bool _validateResult;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserFieldsDialog"/> class.
        /// </summary>
        public UserFieldsDialog()
        {
            this.InitializeComponent();
            // Both buttons are routed to handlers here so the dialog result is set explicitly
            // before the window closes.
            this.CancelButtonClicked += this.CancelEditDefinition;

            _fieldEditorIsValid = true;

            this.OkButtonClicked += this.OnClicked;
        }

        public List<UserField> GetUserFields()
        {
            return this.fieldEditor.GetUserFields();
        }

        public void SetUserFields(List<UserField> definition)
        {
            this.fieldEditor.SetUserFields(definition);
        }

        public UserField[] GetUserFieldArray()
        {
            // Same fields as GetUserFields, but returned as an array built by the editor.
            return this.fieldEditor.ToUserFieldArray();
        }

        public bool GetOkEnabled()
        {
            return _validateResult;
        }

        public void SetOkEnabled(bool value)
        {
            _validateResult = value;
        }

        // OK: an invalid field name blocks closing; changed field definitions need confirmation (as the other field
        // dialogs of the part do).
        private void OnClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.fieldEditor.IsNameInvalid())
            {
                System.Windows.MessageBox.Show(Cognex.Designer.Authentication.IDE.Properties.Resources.AnErrorExistsPleaseCorrectItBeforeSaving, Cognex.Designer.Authentication.IDE.Properties.Resources.ValidationError,
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return;
            }

            // Short-circuit: the confirmation appears only when definitions were modified, and
            // answering No keeps the dialog open for more edits.
            if (this.fieldEditor.ColumnDefinitionModified &&
                System.Windows.MessageBox.Show(Cognex.Designer.Authentication.IDE.Properties.Resources.TheFieldConfigurationHasBeenChangedAreYouSureYou, Cognex.Designer.Authentication.IDE.Properties.Resources.FieldConfigurationChange,
                    System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.No)
            {
                return;
            }

            this.DialogResult = true;
            this.Close();
        }

        private void CancelEditDefinition(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
