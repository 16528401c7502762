namespace UserAuthenticationUi
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows;

    using Cognex.Designer.Authentication.IDE.Properties;
    using Cognex.Designer.Authentication.Internal;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Themes.Controls;
    using Cognex.Designer.UI.Utils;

    using FieldConfigurationDialogs;

    #region Class UserAuthenticationDialog

    internal partial class UserAuthenticationDialog : DesignerDialogWindow
    {
        #region Fields

        /// <summary>
        /// Identifies the <see cref="UsersTable"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty UsersTableProperty =
            DependencyProperty.RegisterAttached(nameof(UsersTable), typeof(DataView), typeof(UserAuthenticationDialog));

        /// <summary>
        /// The table behind the grid. It is replaced whenever the user properties change.
        /// </summary>
        private DataTable _databaseObject;

        private bool _isLoaded;

        private UserConfiguration _userConfig;

        /// <summary>
        /// Row values kept between dialog sessions. They are read when the dialog loads and written
        /// only when OK passes validation.
        /// </summary>
        private object[][] _userPropertyValues;

        #endregion

        #region Constructors

        public UserAuthenticationDialog()
        {
            InitializeComponent();
            SetupEventHandlers();
        }

        #endregion

        #region Properties

        #region Public Properties

        #region UsersTable

        /// <summary>
        /// Gets or sets the <see cref="UsersTable"/> property.
        /// </summary>
        /// <value>The view of the users table.</value>
        /// <remarks>
        /// This property is implemented as a dependency property,
        /// which is the preferred backing store for WPF objects.
        /// </remarks>
        public DataView UsersTable
        {
            get { return (DataView)this.GetValue(UsersTableProperty); }
            private set { this.SetValue(UsersTableProperty, value); }
        }

        #endregion UsersTable

        #endregion Public Properties

        #endregion Properties

        #region Methods

        #region Public Methods

        public UserConfiguration GetConfiguration()
        {
            return this._userConfig;
        }

        public void SetConfiguration(UserConfiguration value)
        {
            this._userConfig = value;
        }

        /// <summary>
        /// Gets the values of the user rows.
        /// </summary>
        /// <returns>The values of the user rows.</returns>
        public object[][] GetRows()
        {
            return this._userPropertyValues;
        }

        /// <summary>
        /// Sets the values of the user rows.
        /// </summary>
        /// <param name="value">The values of the user rows.</param>
        public void SetRows(object[][] value)
        {
            this._userPropertyValues = value;
        }

        /// <summary>
        /// Rebuilds the users table for a new field set, keeping every existing row. Columns
        /// present in both tables keep their values; new columns get the field's default value.
        /// </summary>
        public DataTable CreateUsersTable(UserField[] additionalUserFields)
        {
            DataTable dataTable = this.CreateDataTableForUsers(additionalUserFields);

            //the fixed columns are looked up like the additional fields
            List<UserField> fields = new List<UserField>(additionalUserFields);
            fields.Add(new UserField { Type = typeof(string), Name = Cognex.Designer.Authentication.IDE.Properties.Resources.Username });
            fields.Add(new UserField { Type = typeof(string), Name = Cognex.Designer.Authentication.IDE.Properties.Resources.Password });

            //copy the existing rows into the new table
            foreach (DataRow oldRow in this._databaseObject.Rows)
            {
                DataRow newRow = dataTable.NewRow();

                foreach (DataColumn column in dataTable.Columns)
                {
                    object value = null;
                    // Every column in the new table has a matching field, because Username and
                    // Password were appended to the list above, so field is never null here.
                    UserField field = fields.FirstOrDefault(p => p.Name == column.ColumnName);

                    if (this._databaseObject.Columns.Contains(column.ColumnName))
                    {
                        value = oldRow[column.ColumnName];
                    }

                    // A value counts only when the old column existed and the field's type still
                    // matches the old column's type; a renamed or retyped property falls back to the
                    // field default. Note that a DBNull cell is not null, so it is copied as is.
                    if (value != null && field.Type == this._databaseObject.Columns[column.ColumnName].DataType)
                    {
                        newRow[column.ColumnName] = value;
                    }
                    else
                    {
                        newRow[column.ColumnName] = field.DefaultValue;
                    }
                }

                dataTable.Rows.Add(newRow);
            }

            return dataTable;
        }

        #endregion

        #region Private Methods
        private DataTable CreateDataTableForUsers(UserField[] additionalUserFields)
        {
            DataTable dataTable = new DataTable();

            //Create columns
            dataTable.Columns.Add(Cognex.Designer.Authentication.IDE.Properties.Resources.Username, typeof(string));
            // Password defaults to an empty string. Username has no default, so a new row starts
            // with a null name until one is entered.
            dataTable.Columns.Add(Cognex.Designer.Authentication.IDE.Properties.Resources.Password, typeof(string))
                .DefaultValue = string.Empty;

            foreach (UserField field in additionalUserFields)
            {
                dataTable.Columns.Add(field.Name, field.Type)
                    .DefaultValue = field.DefaultValue;
            }

            return dataTable;
        }

        /// <summary>
        /// Method called when the 'Ok' button is clicked.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void dialog_OkButtonClicked(object sender, RoutedEventArgs e)
        {
            // Validation runs over all rows before anything is stored, so a single unnamed user
            // leaves the rows, the authentication type and the dialog result unchanged.
            foreach (DataRow dr in this._databaseObject.Rows)
            {
                try
                {
                    // Only the first column is checked, which is the Username column because
                    // CreateDataTableForUsers adds it first.
                    if (dr[0] == null || string.IsNullOrEmpty((string)Convert.ToString(dr[0])))
                    {
                        //username cannot be null
                        MessageBoxHelper.ShowError(
                            Cognex.Designer.Authentication.IDE.Properties.Resources.UsersMustHaveAValidUsernamePleaseFixBefore,
                            Cognex.Designer.Authentication.IDE.Properties.Resources.Error);
                        return;
                    }
                }
                catch
                {
                    MessageBoxHelper.ShowError(
                        Cognex.Designer.Authentication.IDE.Properties.Resources.UsersMustHaveAValidUsernamePleaseFixBefore,
                        Cognex.Designer.Authentication.IDE.Properties.Resources.Error);
                    return;
                }
            }

            //collect the user rows
            List<object[]> config = new List<object[]>();

            foreach (DataRow dr in this._databaseObject.Rows)
            {
                // ItemArray follows the column order: Username, Password, then the additional
                // fields in their defined order. UserControl_Loaded re-adds rows in that same
                // order.
                config.Add(dr.ItemArray);
            }

            this.SetRows(config.ToArray());
            this._userConfig.AuthenticationType = Convert.ToString(this.cboAuthenticationModes.SelectedValue);

            this.DialogResult = true;
        }

        private void btnAddProperty_Click(object sender, RoutedEventArgs e)
        {
            FieldConfigurationDialog dlg = new FieldConfigurationDialog();
            // The field dialog is told it is dirty only when there are no user rows yet.
            dlg.SetIsDirty(this._databaseObject.Rows.Count == 0);
            dlg.SetFieldList(new List<UserField>(_userConfig.Fields));
            dlg.Owner = this;
            if (WindowManager.ShowCenteredDialog(dlg) == true)
            {
                this._userConfig.Fields = dlg.GetFieldArray();
                // The table is replaced rather than altered, so existing rows are carried over by
                // CreateUsersTable and the grid is then rebound to the new view.
                this._databaseObject = this.CreateUsersTable(dlg.GetFieldArray());
                this.UsersTable = this._databaseObject.DefaultView;
            }
        }

        private void btnConfigureAuthentication_Click(object sender, RoutedEventArgs e)
        {
            var listOfParameters =
                ObjectExplorer.GetParameters(
                    Cognex.Designer.Authentication.Internal.UserAuthentication.GetAuthenticationType(Convert.ToString(this.cboAuthenticationModes.SelectedValue)));

            // An empty parameter list means the mode has nothing to configure. A null list still
            // opens the dialog.
            if (listOfParameters != null && listOfParameters.Length == 0)
            {
                return;
            }

            //set the stored values as defaults
            if (listOfParameters != null)
            {
                for (int i = 0; i < listOfParameters.Length; i++)
                {
                    Parameter item = listOfParameters[i];
                    // Stored settings replace the parameter defaults, so the dialog opens with the
                    // values saved earlier. Settings is cast to a dictionary, which assumes it
                    // holds one.
                    if (((Dictionary<string, object>)this._userConfig.Settings).ContainsKey(item.Id))
                    {
                        item.DefaultValue = ((Dictionary<string, object>)this._userConfig.Settings)[item.Id];
                    }
                }
            }

            //Create dialog
            var dialog = new Cognex.Designer.IDE.Controls.Internal.ParameterConfigurationDialog();
            dialog.SetParameters(listOfParameters, null);

            // Show dialog
            if (WindowManager.ShowCenteredDialog(dialog) != true)
            {
                return;
            }

            //set the user configuration values
            this._userConfig.Settings = dialog.Values;
        }

        private void CreateSampleTable(UserField[] additionalUserFields)
        {
            this._databaseObject = this.CreateDataTableForUsers(additionalUserFields);
            this.UsersTable = this._databaseObject.DefaultView;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            //create a table based on the fields
            this.CreateSampleTable(this._userConfig.Fields);

            //select the configured authentication mode
            this.cboAuthenticationModes.SelectedValue = this._userConfig.AuthenticationType;

            //load user rows by iterating through values
            if (this.GetRows() != null)
            {
                foreach (var row in this.GetRows())
                {
                    // Each stored row is added by position, so its values must match the column
                    // order and column types of the table built above.
                    this._databaseObject.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Attaching event handlers.
        /// </summary>
        private void SetupEventHandlers()
        {
            // Guards against attaching the handlers twice, which would run every handler twice per
            // event.
            if (this._isLoaded)
            {
                return;
            }

            this._isLoaded = true;
            this.Loaded += this.UserControl_Loaded;

            this.OkButtonClicked += this.dialog_OkButtonClicked;
            this.btnDefineUserProperties.Click += this.btnAddProperty_Click;
            this.btnConfigureAuthentication.Click += this.btnConfigureAuthentication_Click;
        }

        #endregion
        #endregion

    }

    #endregion
}
