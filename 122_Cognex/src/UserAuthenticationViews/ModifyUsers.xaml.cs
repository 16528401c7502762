using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using Cognex.Designer.Authentication.Internal;
using Cognex.Designer.Authentication.IDE.Properties;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using UserFieldDialogs;

namespace UserAuthenticationViews
{
    internal partial class UserAuthenticationDialog : DesignerDialogWindow
    {
        /// <summary>
        /// The grid binds to this property through ElementName=window, so assigning a new view
        /// rebinds the grid.
        /// </summary>
        public static readonly DependencyProperty UsersTableProperty = DependencyProperty.RegisterAttached("UsersTable", typeof(DataView), typeof(UserAuthenticationDialog));
        private DataTable _usersTable;
        private Boolean _hasLoaded;
        private UserConfiguration _userConfiguration;
        private Object[][] _originalValues;

        /// <summary>
        ///     Initializes a new instance of the <see cref="UserAuthenticationDialog" /> class.
        /// </summary>
        public UserAuthenticationDialog()
        {
            this.InitializeComponent();

            this.HookEvents();
        }

        /// <summary>
        ///     Gets the user configuration being edited.
        /// </summary>
        public UserConfiguration GetConfiguration()
        {
            return this._userConfiguration;
        }

        /// <summary>
        ///     Sets the user configuration being edited.
        /// </summary>
        public void SetConfiguration(UserConfiguration value)
        {
            this._userConfiguration = value;
        }

        public Object[][] GetSavedRows()
        {
            return this._originalValues;
        }

        public void SetSavedRows(Object[][] value)
        {
            this._originalValues = value;
        }

        /// <summary>
        /// The setter is private, so only this dialog replaces the view shown in the grid.
        /// </summary>
        public DataView UsersTable
        {
            get { return (DataView)GetValue(UsersTableProperty); }
            private set { SetValue(UsersTableProperty, value); }
        }

        /// <summary>
        ///     Generates a table of users, and their properties.
        /// </summary>
        /// <param name="currentUserFields">The user fields to build the columns from.</param>
        /// <returns>A new table holding the existing users.</returns>
        public DataTable BuildUsersTable(UserField[] currentUserFields)
        {
            // The new table takes its columns from the new fields, and each cell is then copied
            // from the matching column of the current table, when one exists.
            DataTable newTable = this.CreateUsersTable(currentUserFields);

            // Username and Password are added to the lookup list so that every column of the new
            // table finds a UserField; without them, userField would be null for those two
            // columns.
            List<UserField> fields = new List<UserField>(currentUserFields);
            fields.Add(new UserField { Type = typeof(String), Name = Cognex.Designer.Authentication.IDE.Properties.Resources.Username });
            fields.Add(new UserField { Type = typeof(String), Name = Cognex.Designer.Authentication.IDE.Properties.Resources.Password });

            foreach (DataRow existingUser in _usersTable.Rows)
            {
                DataRow newRow = newTable.NewRow();

                foreach (DataColumn column in newTable.Columns)
                {
                    Object value = null;

                    UserField userField = fields.FirstOrDefault(p => p.Name == column.ColumnName);

                    if (this._usersTable.Columns.Contains(column.ColumnName))
                    {
                        value = existingUser[column.ColumnName];
                    }

                    // The value stays null only when the current table has no column of this name,
                    // so a newly defined field starts at its default value.
                    if (value == null)
                    {
                        newRow[column.ColumnName] = userField.DefaultValue;
                    }
                    else if (this._usersTable.Columns[column.ColumnName].DataType != column.DataType)
                    {
                        newRow[column.ColumnName] = userField.DefaultValue;
                    }
                    else
                    {
                        newRow[column.ColumnName] = value;
                    }
                }

                newTable.Rows.Add(newRow);
            }

            return newTable;
        }

        /// <summary>
        ///     Creates an empty table with the username, password and user field columns.
        /// </summary>
        /// <param name="userFields">The user fields to add as columns.</param>
        /// <returns>The empty table.</returns>
        private DataTable CreateUsersTable(UserField[] userFields)
        {
            DataTable newTable = new DataTable();

            newTable.Columns.Add(Cognex.Designer.Authentication.IDE.Properties.Resources.Username, typeof(String));
            newTable.Columns.Add(Cognex.Designer.Authentication.IDE.Properties.Resources.Password, typeof(String)).DefaultValue = String.Empty;

            foreach (UserField property in userFields)
            {
                newTable.Columns.Add(property.Name, property.Type).DefaultValue = property.DefaultValue;
            }

            return newTable;
        }

        /// <summary>
        ///     Called when the window has been loaded. Sets up the state of the window, to match the user configuration.
        /// </summary>
        /// <param name="sender">The object that called this.</param>
        /// <param name="e">Event arguments.</param>
        private void OnLoaded(Object sender, RoutedEventArgs e)
        {
            this.UpdateListFromConfiguration(this.GetConfiguration().Fields);
            this.cboAuthenticationModes.SelectedValue = this.GetConfiguration().AuthenticationType;

            // Null means no rows have been saved yet, and the table stays empty.
            if (this.GetSavedRows() == null)
            {
                return;
            }

            // The table must be rebuilt from the configured fields before the rows are added,
            // since Rows.Add maps each array onto the columns by position.
            foreach (Object[] row in this.GetSavedRows())
            {
                this._usersTable.Rows.Add(row);
            }
        }

        /// <summary>
        ///     Called when the body of this window has been accepted.
        /// </summary>
        /// <param name="sender">The object that called this.</param>
        /// <param name="e">Event arguments.</param>
        private void OnOkButtonClicked(Object sender, RoutedEventArgs e)
        {
            // validate information make sure that all users have a username
            foreach (DataRow row in this._usersTable.Rows)
            {
                try
                {
                    // Column 0 is the username, because CreateUsersTable always adds it first. An
                    // unset cell holds DBNull rather than null, and Convert.ToString turns DBNull
                    // into an empty string, so the second check catches it.
                    if (row[0] == null)
                    {
                        MessageBoxHelper.ShowError(Cognex.Designer.Authentication.IDE.Properties.Resources.UsersMustHaveAValidUsernamePleaseFixBefore, Cognex.Designer.Authentication.IDE.Properties.Resources.Error);
                        return;
                    }

                    if (String.IsNullOrEmpty(Convert.ToString(row[0])))
                    {
                        MessageBoxHelper.ShowError(Cognex.Designer.Authentication.IDE.Properties.Resources.UsersMustHaveAValidUsernamePleaseFixBefore, Cognex.Designer.Authentication.IDE.Properties.Resources.Error);
                        return;
                    }
                }
                catch
                {
                    MessageBoxHelper.ShowError(Cognex.Designer.Authentication.IDE.Properties.Resources.UsersMustHaveAValidUsernamePleaseFixBefore, Cognex.Designer.Authentication.IDE.Properties.Resources.Error);
                    return;
                }
            }

            // ItemArray keeps the table's column order: username, password, then the fields in
            // configuration order. OnLoaded puts these arrays back by position, so they only fit a
            // table built from the same fields.
            List<Object[]> values = new List<Object[]>();

            foreach (DataRow row in this._usersTable.Rows)
            {
                values.Add(row.ItemArray);
            }

            this.SetSavedRows(values.ToArray());

            this.GetConfiguration().AuthenticationType = Convert.ToString(this.cboAuthenticationModes.SelectedValue);

            this.DialogResult = true;
        }

        /// <summary>
        ///     Allows the user to define the user properties.
        /// </summary>
        /// <param name="sender">The object that called this.</param>
        /// <param name="e">Event arguments.</param>
        private void DefineUserProperties(Object sender, RoutedEventArgs e)
        {
            UserFieldsDialog dialog = new UserFieldsDialog();

            // only enable the ok button if there are no users
            dialog.SetOkEnabled(this._usersTable.Rows.Count == 0);

            // put the current user fields in the window
            dialog.SetUserFields(new List<UserField>(this.GetConfiguration().Fields));

            // Set owner to keep window centered on this window.
            dialog.Owner = this;

            // start and get the result from the UI
            Boolean? result = WindowManager.ShowCenteredDialog(dialog);

            // A null result, from a dialog closed without an answer, counts as cancel.
            if (result != null && result == (Boolean)true)
            {
                this.GetConfiguration().Fields = dialog.GetUserFieldArray();
                // Rebuilding carries the existing rows over to the new field set. Setting
                // UsersTable to the new view makes the grid regenerate its columns.
                this._usersTable = this.BuildUsersTable(dialog.GetUserFieldArray());
                this.UsersTable = this._usersTable.DefaultView;
            }
        }

        /// <summary>
        ///     Updates properties from the configuration.
        /// </summary>
        private void UpdateListFromConfiguration(UserField[] properties)
        {
            this._usersTable = this.CreateUsersTable(properties);
            this.UsersTable = this._usersTable.DefaultView;
        }

        /// <summary>
        ///     This is called once the UI setup has been completed. Finishes off UI configuration.
        /// </summary>
        private void HookEvents()
        {
            // This guard keeps the handlers from being attached twice, which would make every
            // event run twice.
            if (this._hasLoaded)
            {
                return;
            }

            this._hasLoaded = true;

            this.Loaded += this.OnLoaded;
            this.OkButtonClicked += this.OnOkButtonClicked;
            this.btnConfigureAuthentication.Click += this.OnConfigureParameters;
            this.btnDefineUserProperties.Click += this.DefineUserProperties;
        }

        /// <summary>
        ///     Configures the parameters for the selected authentication mode.
        /// </summary>
        /// <param name="sender">The object that called this.</param>
        /// <param name="e">Routed events params.</param>
        private void OnConfigureParameters(Object sender, RoutedEventArgs e)
        {
            Parameter[] parameters = ObjectExplorer.GetParameters(Cognex.Designer.Authentication.Internal.UserAuthentication.GetAuthenticationType(Convert.ToString(this.cboAuthenticationModes.SelectedValue)));

            // don't show parameter config if we don't have any
            if (parameters.Length == 0)
            {
                return;
            }

            // start from the values already stored in the configuration
            Dictionary<String, Object> settings = (Dictionary<String, Object>)this.GetConfiguration().Settings;

            foreach (Parameter parameter in parameters)
            {
                // Values already stored become the parameters' defaults, so the dialog opens
                // showing the current settings and not the mode's own defaults.
                if (settings.ContainsKey(parameter.Id))
                {
                    parameter.DefaultValue = settings[parameter.Id];
                }
            }

            var parms = new ParameterConfigurationDialog();
            parms.SetParameters(parameters);

            Boolean? result = WindowManager.ShowCenteredDialog(parms);

            //If OK was clicked, the expected dialog result is true
            if (result.HasValue && result.Value)
            {
                //Update collection of parameter settings with new values
                this.GetConfiguration().Settings = parms.Values;
            }
        }
    }
}
