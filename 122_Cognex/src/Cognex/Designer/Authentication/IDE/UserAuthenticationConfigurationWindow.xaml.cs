/*
 * Lets the user edit a list of users as a DataTable whose columns are Username, Password and one
 * column per configured user field, along with the authentication type and its settings. The
 * caller sets Configuration, and optionally UserTableRowDump, before the window loads. On Loaded
 * the table is built from Configuration.Fields and refilled from the dump. Accepting the fields
 * editor rebuilds the table and carries values across by column name. OK checks that every user
 * has a username, then writes the rows back to UserTableRowDump as positional arrays.
 */
using Cognex.Designer.Authentication.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.Authentication.IDE
{
    internal partial class UserAuthenticationConfigurationWindow: DesignerDialogWindow
    {
        /// <summary>
        /// Backs UsersTable, so anything bound to it sees the new view whenever the working table
        /// is replaced.
        /// </summary>
        public static readonly DependencyProperty UsersTableProperty =
            DependencyProperty.RegisterAttached("UsersTable", typeof(DataView), typeof(UserAuthenticationConfigurationWindow));

        /// <summary>
        /// Working table: Username at index 0, Password at index 1, then the user fields in order.
        /// It is null until Loaded runs, so the handlers and RebuildTableForUserFields need it to
        /// have run first.
        /// </summary>
        private DataTable table;
        private bool enableBackButtonClickHandling;
        private Authentication.Internal.UserConfiguration originalConfiguration;
        /// <summary>
        /// Each inner array is one row's ItemArray in column order; Loaded adds these back by
        /// position, not by name.
        /// </summary>
        private object[][] userTableRowDump;

        public UserAuthenticationConfigurationWindow() {
            this.InitializeComponent();
            this.enableBackButtonClickHandling = true;
            this.OkButtonClicked += this.Ok_Clicked;
            this.window.Loaded += this.OnWindow_Loaded;
            this.btnConfigureAuthentication.Click += this.OnBtnConfigureAuthentication_Click;
            this.btnDefineUserProperties.Click += this.OnBtnDefineUserProperties_Click;
        }

        #region Properties

        public DataView UsersTable {
            get { return (DataView)this.GetValue(UsersTableProperty); }
            private set { this.SetValue(UsersTableProperty, value); }
        }

        /// <summary>
        /// The handlers change this object in place: Fields and Settings change as soon as a
        /// sub-dialog is accepted, and AuthenticationType changes on OK.
        /// </summary>
        public Authentication.Internal.UserConfiguration Configuration {
            get { return originalConfiguration; }
            set { originalConfiguration = value; }
        }

        public object[][] UserTableRowDump {
            get { return userTableRowDump; }
            set { userTableRowDump = value; }
        }

        #endregion

        #region Actions

        /// <summary>
        /// Copies every row of the current table into a new table built for requiredFields. For
        /// example, old columns Username, Password, Age(int) and new fields Age(string), Email keep
        /// Username and Password, while Age and Email take their field defaults. The Username and
        /// Password entries added to fields let the lookup below match those two columns;
        /// BuildTableForUserFields still gets only requiredFields.
        /// </summary>
        public DataTable RebuildTableForUserFields(Authentication.Internal.UserField[] requiredFields) {
            var fields = new List<Authentication.Internal.UserField>(requiredFields);
            var usernameField = new Authentication.Internal.UserField() {
                Type = typeof(String),
                Name = Cognex.Designer.Authentication.IDE.Properties.Resources.Username,
            };
            var passwordField = new Authentication.Internal.UserField() {
                Type = typeof(String),
                Name = Cognex.Designer.Authentication.IDE.Properties.Resources.Password
            };

            fields.Add(usernameField);
            fields.Add(passwordField);

            var table = this.BuildTableForUserFields(requiredFields);

            foreach (DataRow row in this.table.Rows) {
                DataRow newRow = table.NewRow();

                // Copy the data from the old row to the new row by column name
                foreach (DataColumn column in table.Columns) {
                    object value = null;
                    // Every new column comes from requiredFields or is Username or Password, so
                    // this lookup finds a field; a user field sharing a name with another is
                    // matched first.
                    var originalField = fields.FirstOrDefault(s => s.Name == column.ColumnName);
                    if (this.table.Columns.Contains(column.ColumnName))
                        value = row[column.ColumnName];
                    // A column missing from the old table, or whose old column type differs from
                    // the new column type, falls back to the field's default instead of carrying
                    // over a value of the wrong type.
                    if (value == null || this.table.Columns[column.ColumnName].DataType != column.DataType) {
                        newRow[column.ColumnName] = originalField.DefaultValue;
                        continue;
                    }

                    newRow[column.ColumnName] = value;
                }

                // Add row to new table.
                table.Rows.Add(newRow);
            }

            return table;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Any row whose first column (Username) is empty, DBNull or fails to convert stops the OK,
        /// and the dialog stays open.
        /// </summary>
        private void Ok_Clicked(Object sender, RoutedEventArgs e) {
            // Validate usernames
            foreach (DataRow row in this.table.Rows) {
                try {
                    if (row[0] == null || string.IsNullOrEmpty(Convert.ToString(row[0]))) {
                        MessageBoxHelper.ShowError(Cognex.Designer.Authentication.IDE.Properties.Resources.UsersMustHaveAValidUsernamePleaseFixBefore, Cognex.Designer.Authentication.IDE.Properties.Resources.Error);
                        return;
                    }
                }
                catch {
                    MessageBoxHelper.ShowError(Cognex.Designer.Authentication.IDE.Properties.Resources.UsersMustHaveAValidUsernamePleaseFixBefore, Cognex.Designer.Authentication.IDE.Properties.Resources.Error);
                    return;
                }
            }

            // Rows are saved by position, so the dump only matches a table built from the same
            // Configuration.Fields in the same order.
            List<Object[]> values = new List<Object[]>();
            foreach (DataRow dataRow in this.table.Rows) {
                values.Add(dataRow.ItemArray);
            }
            this.UserTableRowDump = values.ToArray();

            this.originalConfiguration.AuthenticationType = Convert.ToString(cboAuthenticationModes.SelectedValue);
            this.DialogResult = true;
        }

        private void OnBtnConfigureAuthentication_Click(Object sender, RoutedEventArgs e) {

            // Uses the mode picked in the combo box, which may differ from
            // Configuration.AuthenticationType until OK is pressed. If that type has no
            // parameters, no dialog is shown.
            var parameters = ObjectExplorer.GetParameters(Authentication.Internal.UserAuthentication.GetAuthenticationType(Convert.ToString(cboAuthenticationModes.SelectedValue)));
            if (parameters.Length == 0)
                return;

            ParameterConfigurationDialog dialog;
            // Seeds each parameter with its stored setting, keyed by Id, so the dialog opens
            // showing current values.
            foreach (var parameter in parameters) {
                // Skip parameters that have no stored value.
                if (!this.Configuration.Settings.ContainsKey(parameter.Id))
                    continue;
                // Get the current value if it exists
                parameter.DefaultValue = this.Configuration.Settings[parameter.Id];
            }
            dialog = new ParameterConfigurationDialog();
            dialog.SetParameters(parameters, null);

            var result = WindowManager.ShowCenteredDialog(dialog);
            // On accept, the settings are replaced as a whole by the dialog's values; on cancel
            // they stay as they were.
            if (result == true)
                this.Configuration.Settings = dialog.Values;
        }

        private void OnBtnDefineUserProperties_Click(Object sender, RoutedEventArgs e) {
            var window = new UserFieldsConfigurationWindow();
            // Removing the admin field is allowed only while no users exist.
            window.CanRemoveAdmin = (this.table.Rows.Count == 0);

            window.SetUserFields(new List<Authentication.Internal.UserField>(this.Configuration.Fields));
            window.Owner = this;

            var result = WindowManager.ShowCenteredDialog(window);
            if (result == true) {
                this.Configuration.Fields = window.Fields;
                // The rebuild reads the current table before it is replaced; the view is then
                // reset so the grid shows the new columns.
                this.table = this.RebuildTableForUserFields(window.Fields);
                this.UsersTable = this.table.DefaultView;
            }
        }

        /// <summary>
        /// Runs on Loaded, not in the constructor, because Configuration is set after construction.
        /// Rows.Add(object[]) fills columns in order.
        /// </summary>
        private void OnWindow_Loaded(Object sender, RoutedEventArgs e) {
            this.InitializeTable(this.Configuration.Fields);
            this.cboAuthenticationModes.SelectedValue = this.Configuration.AuthenticationType;
            if (this.UserTableRowDump != null) {
                foreach (var row in this.UserTableRowDump) {
                    this.table.Rows.Add(row);
                }
            }
        }

        #endregion

        #region Helpers

        private void InitializeTable(Authentication.Internal.UserField[] requiredFields) {
            this.table = this.BuildTableForUserFields(requiredFields);
            this.UsersTable = this.table.DefaultView;
        }

        /// <summary>
        /// Username has no default, so a new row starts without one until the user types it, which
        /// OK then checks; Password defaults to empty. Each field column uses the field's Type and
        /// DefaultValue.
        /// </summary>
        private DataTable BuildTableForUserFields(Authentication.Internal.UserField[] requiredFields) {
            DataTable table = new DataTable();
            table.Columns.Add(Cognex.Designer.Authentication.IDE.Properties.Resources.Username, typeof(String));
            table.Columns.Add(Cognex.Designer.Authentication.IDE.Properties.Resources.Password, typeof(String)).DefaultValue = string.Empty;
            foreach (var currentField in requiredFields) {
                table.Columns.Add(currentField.Name, currentField.Type).DefaultValue = currentField.DefaultValue;
            }
            return table;
        }

        #endregion
    }
}
