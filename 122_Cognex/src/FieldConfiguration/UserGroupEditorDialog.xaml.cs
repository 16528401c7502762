/*
 * Shows a dialog for editing a list of user fields through the embedded fieldEditor control and
 * closes it with a dialog result. Callers load fields with SetUserFields, show the dialog, and
 * after a true result read them back with GetUserFields or GetUserFieldArray. OK is refused while
 * the editor reports an input error, and a changed column definition needs a Yes confirmation
 * before the dialog closes.
 */
using System.Collections.Generic;
using System.Windows;
using Cognex.Designer.Authentication.IDE.Properties;
using Cognex.Designer.Authentication.Internal;

namespace FieldConfiguration
{
    /// <summary>
    /// Interaction logic for UserGroupEditorDialog.xaml
    /// </summary>
    internal partial class FieldConfigurationDialog
    {
        /// <summary>
        /// A flag kept only for callers; nothing in this class sets it except SetModified.
        /// </summary>
        private bool _modified;

        public FieldConfigurationDialog()
        {
            InitializeComponent();

            OkButtonClicked += DesignerDialogWindow_OkButtonClicked;
            CancelButtonClicked += FieldConfigurationDialog_CancelButtonClicked;
        }

        private void FieldConfigurationDialog_CancelButtonClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void DesignerDialogWindow_OkButtonClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            // A true result from ValidateInput means an error exists, so the dialog stays open.
            if (fieldEditor.ValidateInput())
            {
                MessageBox.Show(Resources.AnErrorExistsPleaseCorrectItBeforeSaving,
                    Resources.ValidationError, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (fieldEditor.ColumnDefinitionModified)
            {
                // Answering No keeps the dialog open with the edits intact.
                if (MessageBox.Show(Resources.TheFieldConfigurationHasBeenChangedAreYouSureYou,
                    Resources.FieldConfigurationChange, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    return;
            }

            DialogResult = true;
            Close();
        }

        public List<UserField> GetUserFields()
        {
            return fieldEditor.GetList();
        }

        public void SetUserFields(List<UserField> value)
        {
            fieldEditor.SetList(value);
        }

        public UserField[] GetUserFieldArray()
        {
            return fieldEditor.GetUserFields();
        }

        public bool IsModified()
        {
            return _modified;
        }

        public void SetModified(bool value)
        {
            _modified = value;
        }
    }
}
