/*
 * A WPF dialog for editing a table of user entries and the authentication mode kept in a
 * UserConfiguration. Before showing it, the caller supplies the configuration and any existing
 * rows through SetConfiguration and SetRowValues. On load it builds an empty DataTable from the
 * configured fields, exposes its view through UsersTable, and adds the rows. Redefining the fields
 * rebuilds the table and carries over values whose column name and type still match. Accept checks
 * that every row has a Password, stores all rows as object arrays along with the chosen mode, and
 * closes the window with a true result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.Authentication.Internal;
using Cognex.Designer.UI.Utils;
using UserFieldEditing;
using ResourceAccess; // the obfuscator's string table (stubs/ObfuscatorRuntime)

namespace UserAuthentication
{
    /// <summary>
    /// Interaction logic for UserAuthenticationWindow.xaml
    /// </summary>
    internal partial class UserAuthenticationWindow : Window
    {
        /// <summary>
        /// Backs UsersTable, so assigning a new view raises the change notification that bindings
        /// on this window follow.
        /// </summary>
        public static readonly DependencyProperty UsersTableProperty =
            DependencyProperty.RegisterAttached(
                "UsersTable",
                typeof(DataView),
                typeof(UserAuthenticationWindow));

        /// <summary>
        /// Guards AttachEventHandlers so each handler is attached at most once.
        /// </summary>
        private bool eventHandlersAttached;
        /// <summary>
        /// The table behind the grid, with columns in a fixed order: Password, then the
        /// ResourceLookup column, then each configured field; ConfigureSettings relies on Password
        /// being at index 0.
        /// </summary>
        private DataTable userEntries;
        /// <summary>
        /// Each array holds one row's values in the table's column order, because OnLoaded adds
        /// them by position and ConfigureSettings reads them back from ItemArray.
        /// </summary>
        private object[][] rowValues;
        /// <summary>
        /// Must be set before the window loads, since OnLoaded and every button handler dereference
        /// it without a null check.
        /// </summary>
        private UserConfiguration configuration;

        public UserAuthenticationWindow()
        {
            InitializeComponent();

            this.AttachEventHandlers();
        }

        private void AttachEventHandlers()
        {
            if (this.eventHandlersAttached)
            {
                return;
            }
            this.eventHandlersAttached = true;

            this.btnDefineUserProperties.Click += new RoutedEventHandler(this.btnDefineUserProperties_Click);
            this.btnAccept.Click += new RoutedEventHandler(this.btnAccept_Click);
            this.btnConfigureAuthentication.Click += new RoutedEventHandler(this.btnConfigureAuthentication_Click);
            this.Loaded += new RoutedEventHandler(this.OnLoaded);
        }

        public object[][] GetRowValues()
        {
            return this.rowValues;
        }

        public void SetRowValues(object[][] values)
        {
            this.rowValues = values;
        }

        public UserConfiguration GetConfiguration()
        {
            return this.configuration;
        }

        public void SetConfiguration(UserConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public DataView UsersTable
        {
            get { return (DataView)this.GetValue(UsersTableProperty); }
            private set { this.SetValue(UsersTableProperty, value); }
        }

        /// <summary>
        /// Copies every row of userEntries into a fresh table for the given fields. For example, if
        /// the old Age column was int and the new field makes it string, Age falls back to the
        /// field default while an unchanged Name(string) keeps its value.
        /// </summary>
        public DataTable BuildUserTable(UserField[] fields)
        {
            List<UserField> allFields = new List<UserField>(fields);
            // The two fixed columns are added here so that the lookup by column name below finds a
            // UserField for every column of the new table.
            allFields.Add(new UserField { Name = "Password", Type = typeof(string) });
            allFields.Add(new UserField { Name = (string)ResourceLookup.SavMhhkqnV(696), Type = typeof(string) });
            var table = this.CreateTableDefinition(fields);

            // Builds one new row per existing row, so an empty userEntries produces an empty
            // table.
            foreach (DataRow row in this.userEntries.Rows)
            {
                var newRow = table.NewRow();

                // Go through columns in the table
                foreach (DataColumn column in table.Columns)
                {
                    // Get property corresponding to the column
                    UserField userField = allFields.FirstOrDefault(n => n.Name == column.ColumnName);

                    object value = null;
                    // A column that is new to the table has no old value, so value stays null and
                    // takes the default.
                    if (this.userEntries.Columns.Contains(column.ColumnName))
                    {
                        value = row[column.ColumnName];
                    }

                    // A missing value and a changed column type both fall back to the field's
                    // DefaultValue.
                    if (value == null)
                    {
                        newRow[column.ColumnName] = userField.DefaultValue;
                    }
                    else if (this.userEntries.Columns[column.ColumnName].DataType != column.DataType)
                    {
                        newRow[column.ColumnName] = userField.DefaultValue;
                    }
                    else
                    {
                        newRow[column.ColumnName] = value;
                    }
                }
                table.Rows.Add(newRow);
            }
            return table;
        }

        /// <summary>
        /// Replaces userEntries with an empty table, so any rows it held before are dropped.
        /// </summary>
        private void SelectTableColumns(UserField[] fields)
        {
            // Copy to the user storage
            this.userEntries = this.CreateTableDefinition(fields);
            this.UsersTable = this.userEntries.DefaultView;
        }

        private DataTable CreateTableDefinition(UserField[] userFields)
        {
            // Create a table from the selected properties.
            var table = new DataTable();

            // Table starts out with a Password field.
            table.Columns.Add("Password", typeof(string));
            // Only this fixed column gets an empty-string default; Password has none.
            table.Columns.Add((string)ResourceLookup.SavMhhkqnV(696), typeof(string)).DefaultValue = string.Empty;

            // Add the other properties
            foreach (UserField field in userFields)
            {
                // Two fields with the same name would make Columns.Add throw a
                // DuplicateNameException.
                table.Columns.Add(field.Name, field.Type).DefaultValue = field.DefaultValue;
            }
            return table;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The table has to exist before rows are added. Each values array must fit the column
            // count, or Rows.Add throws.
            this.SelectTableColumns(this.GetConfiguration().Fields);
            this.cboAuthenticationModes.SelectedValue = this.GetConfiguration().AuthenticationType;

            if (this.GetRowValues() != null)
            {
                foreach (object[] values in this.GetRowValues())
                {
                    this.userEntries.Rows.Add(values);
                }
            }
        }

        private void btnAccept_Click(object sender, RoutedEventArgs e)
        {
            // A null result means validation failed and has already been reported, so the window
            // stays open.
            object[][] settings = this.ConfigureSettings();
            if (settings == null)
            {
                return;
            }

            this.SetRowValues(settings);
            this.SaveToConfiguration();
            // Setting DialogResult closes the modal window, and ShowDialog returns true to the
            // caller.
            this.DialogResult = true;
        }

        private void btnDefineUserProperties_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new UserFieldEditorWindow();
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Passes whether the table currently has no rows.
            dialog.SetHasChanges(this.userEntries.Rows.Count == 0);
            dialog.SetUserFields(new List<UserField>(this.GetConfiguration().Fields));
            dialog.Owner = this;
            if (dialog.ShowDialog() == true)
            {
                this.GetConfiguration().Fields = dialog.GetUserFieldArray();
                // Uses BuildUserTable instead of SelectTableColumns so that existing rows survive
                // the field change.
                this.userEntries = this.BuildUserTable(dialog.GetUserFieldArray());
                this.UsersTable = this.userEntries.DefaultView;
            }
        }

        /// <summary>
        /// Validates every row first, so nothing is returned if any row fails. A row with an empty
        /// Password stops the whole save, and any exception while reading column 0 is reported with
        /// the same message.
        /// </summary>
        private object[][] ConfigureSettings()
        {
            foreach (DataRow row in this.userEntries.Rows)
            {
                try
                {
                    if (row[0] == null)
                    {
                        MessageBoxHelper.ShowError("Missing Password value.", "Invalid Data");
                        return null;
                    }

                    if (string.IsNullOrEmpty(Convert.ToString(row[0])))
                    {
                        MessageBoxHelper.ShowError("Missing Password value.", "Invalid Data");
                        return null;
                    }
                }
                catch
                {
                    MessageBoxHelper.ShowError("Missing Password value.", "Invalid Data");
                    return null;
                }
            }

            var settings = new List<object[]>();

            foreach (DataRow row in this.userEntries.Rows)
            {
                // ItemArray gives each row's values in column order, which matches what OnLoaded
                // expects on the next load.
                settings.Add(row.ItemArray);
            }
            return settings.ToArray();
        }

        private void SaveToConfiguration()
        {
            // Set current authentication type in configuration
            this.GetConfiguration().AuthenticationType =
                Convert.ToString(this.cboAuthenticationModes.SelectedValue);
        }


        /// <summary>
        /// Handle authentication type configuration.
        /// </summary>
        private void btnConfigureAuthentication_Click(object sender, RoutedEventArgs e)
        {
            // Resolves the selected mode's name to a type so that its configurable parameters can
            // be listed.
            var type = Cognex.Designer.Authentication.Internal.UserAuthentication.GetAuthenticationType(
                Convert.ToString(this.cboAuthenticationModes.SelectedValue));

            Parameter[] guiParameters = ObjectExplorer.GetParameters(type);

            // A mode with no parameters opens no dialog.
            if (guiParameters.Length == 0)
            {
                return;
            }

            // Prefills each parameter from the stored settings by Id. Ids with no stored value
            // keep the parameter's own default.
            foreach (Parameter parameter in guiParameters)
            {
                if (!this.GetConfiguration().Settings.ContainsKey(parameter.Id))
                {
                    continue;
                }
                parameter.DefaultValue = this.GetConfiguration().Settings[parameter.Id];
            }

            var dialog = new ParameterConfigurationDialog();
            dialog.SetParameters(guiParameters, null);
            dialog.Owner = this;

            if (dialog.ShowDialog() == true)
            {
                // Replaces the whole settings collection with the dialog's values only when the
                // user confirms.
                this.GetConfiguration().Settings = dialog.Values;
            }
        }
    }
}
