/*
 * Code-behind for a modal dialog that edits a list of user fields through the fieldEditor control.
 * The constructor wires the OK and Cancel handlers once. OK closes the dialog with a true result
 * only when the editor reports no column errors and, if the column definitions changed, the user
 * answers Yes to the confirmation.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Authentication.Internal;
using Cognex.Designer.Authentication.IDE.Properties;
using Cognex.Designer.UI.Utils;

namespace FieldConfigurationDialogs
{
	/// <summary>
	/// Interaction logic for UserManagementConfiguration.xaml
	/// </summary>
	internal partial class FieldConfigurationDialog
	{
		/// <summary>
		/// Guards InitializeButtons so a second call does not subscribe the click handlers again,
		/// which would run each handler twice per click.
		/// </summary>
		private bool _initialized;
		/// <summary>
		/// Backs GetIsDirty and SetIsDirty; only SetIsDirty writes it here, so callers own this
		/// flag.
		/// </summary>
		private bool _continue;

        public FieldConfigurationDialog()
		{
			InitializeComponent();
			InitializeButtons();
		}

		public List<UserField> GetFieldList()
		{
			return fieldEditor.UserFields;
		}

		public void SetFieldList(List<UserField> fields)
		{
			fieldEditor.UserFields = fields;
		}

		public UserField[] GetFieldArray()
		{
			return fieldEditor.ManagedFields;
		}

		public bool GetIsDirty()
		{
			return _continue;
		}

		public void SetIsDirty(bool value)
		{
			_continue = value;
		}

		//#####################################################//
		//---------------EVENT HANDLER OF CONTROLS-------------//
		//####################################################//

		private void InitializeButtons()
		{
			if (_initialized)
			{
				return;
			}
			_initialized = true;

			OkButtonClicked += ConfigureUserForm_OKButtonClicked;
			CancelButtonClicked += ConfigureUserForm_CancelButtonClicked;
		}

        private void ConfigureUserForm_CancelButtonClicked(object sender, RoutedEventArgs e)
        {
            // A false result tells the caller to discard the edits.
            DialogResult = false;
            Close();
        }

	    void ConfigureUserForm_OKButtonClicked(object sender, RoutedEventArgs e)
		{
            // Returning before DialogResult is set leaves the dialog open so the user can correct
            // the error.
            if(fieldEditor.HasColumnErrors())
			{
                MessageBox.Show(Resources.AnErrorExistsPleaseCorrectItBeforeSaving, Resources.ValidationError, MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
	        if (fieldEditor.ColumnDefinitionModified)
			{
                  var result = MessageBox.Show(Resources.TheFieldConfigurationHasBeenChangedAreYouSureYou, Resources.FieldConfigurationChange,
                                               MessageBoxButton.YesNo, MessageBoxImage.Question);
			    // No aborts the save and keeps the dialog open, while Yes falls through to accept.
			    if (result == MessageBoxResult.No)
			    {
			        return;
			    }
			}
			DialogResult = true;

			Close();
		}
	}
}
