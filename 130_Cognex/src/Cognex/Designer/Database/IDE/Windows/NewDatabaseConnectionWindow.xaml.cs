/*
 * Collects a SQL Server connection string, either from separate server, database and login fields
 * or as raw text, and keeps the two forms in step. Assigning ConnectionString stores the string,
 * copies it into the raw-text box and parses it back into the fields, so a caller can preload the
 * dialog before showing it. On OK the selected tab decides which form is used. The result goes
 * through the same property, which refreshes both views before the dialog result is set.
 */
using System;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Database.IDE.Windows
{
    internal partial class NewDatabaseConnectionWindow
    {
        private string _connectionString;

        public NewDatabaseConnectionWindow()
        {
            InitializeComponent();

            this.SetupEventHandlers();
        }

        public int CommandTimeout
        {
            get
            {
                return Convert.ToInt32(this.commandTimeoutEntry.Value);
            }

            set
            {
                this.commandTimeoutEntry.Value = value;
            }
        }

        public string ConnectionString
        {
            get
            {
                return this._connectionString;
            }

            set
            {
                this._connectionString = value;
                this.txtConnectionString.Text = this._connectionString;
                // Parsing runs after the field and text box are set, so a string the builder
                // rejects still shows as raw text while the separate fields keep their previous
                // values.
                this.InitializeControls(value);
            }
        }

        public string InitialCatalog
        {
            get
            {
                // Parses the stored string, not the text box, so typed edits only show here once
                // OK has committed them.
                var sqlBuilder = new SqlConnectionStringBuilder(this._connectionString);
                return sqlBuilder.InitialCatalog;
            }
        }

        private bool _eventHandlerSetup;

        private void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            // Tab 0 holds the separate fields; any other tab takes the raw text exactly as typed.
            if (this.tabConnection.SelectedIndex == 0)
            { 
                // Construct the connection string.
                this.ConnectionString = this.GetConnectionString();
            }
            else
            {
                this.ConnectionString = this.txtConnectionString.Text;
            }

            this.DialogResult = true;
        }

        private string GetConnectionString()
        {
            var useSqlLogin = this.sqlLoginEnabled.IsChecked;
            // IsChecked is a nullable bool, so an unchecked box and an indeterminate one both fall
            // to Windows authentication; for example server "srv" and database "db" give "Data
            // Source=srv;Initial Catalog=db;Integrated Security=True".
            if (useSqlLogin != true)
            {
                var sqlBuilder = new SqlConnectionStringBuilder
                {
                    DataSource = this.txtServerName.Text,
                    InitialCatalog = this.txtDatabaseName.Text
                };

                sqlBuilder.IntegratedSecurity = true;

                return sqlBuilder.ConnectionString;
            }
            else
            {
                var sqlBuilder = new SqlConnectionStringBuilder
                {
                    DataSource = this.txtServerName.Text,
                    InitialCatalog = this.txtDatabaseName.Text
                };

                sqlBuilder.UserID = this.txtUsername.Text;
                sqlBuilder.Password = this.txtPassword.Password;
                sqlBuilder.IntegratedSecurity = false;

                return sqlBuilder.ConnectionString;
            }
        }

        private void InitializeControls(string connectionString)
        {
            try
            {
                var sqlBuilder = new SqlConnectionStringBuilder(connectionString);

                txtServerName.Text = sqlBuilder.DataSource;
                txtDatabaseName.Text = sqlBuilder.InitialCatalog;
                
                // A string using integrated security leaves the user name and password boxes as
                // they were.
                if (sqlBuilder.IntegratedSecurity)
                {
                    sqlLoginEnabled.IsChecked = false;
                }
                else
                {
                    sqlLoginEnabled.IsChecked = true;
                    txtUsername.Text = sqlBuilder.UserID;
                    txtPassword.Password = sqlBuilder.Password;
                }
            }
            catch (Exception)
            {
            }
        }

        private void SetupEventHandlers()
        {
            // The flag keeps repeated calls from subscribing the handler twice, which would run
            // OnOkButtonClicked twice per click.
            if (_eventHandlerSetup)
            {
                return;
            }

            _eventHandlerSetup = true;
            this.OkButtonClicked += this.OnOkButtonClicked;
        }
    }
}
