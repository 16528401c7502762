/*
 * A dialog for building a SQL Server connection string, either from server, database and login
 * fields or as raw text. Setting ConnectionString writes the string into the text box and parses
 * it back into the fields. On OK, the selected tab decides which source becomes the result, and
 * the window then gets a true dialog result.
 */
using System;
using System.Data.SqlClient;
using System.Windows;
using Cognex.Designer.Themes.Controls;

namespace Cognex.Designer.Database.IDE.Windows
{
	internal partial class NewDatabaseConnectionWindow : DesignerDialogWindow
	{
		private bool _initializationComplete;
		private string _connection;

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

		public NewDatabaseConnectionWindow()
		{
			this.InitializeComponent();
			this.UpdateDataContext();
		}

		private void Ok_Click(object sender, RoutedEventArgs e)
		{
			// Tab 0 holds the separate fields and any other tab uses the raw text. Assigning
			// through the property also refills the fields from the chosen string.
			if (this.tabConnection.SelectedIndex != 0)
			{
				this.ConnectionString = this.txtConnectionString.Text;
			}
			else
			{
				this.ConnectionString = this.BuildConnectionStringFromUI();
			}
			this.DialogResult = true;
		}

		public string InitialCatalog
		{
			get
			{
				// This is parsed afresh from the stored string on every read, not taken from the
				// database name box.
				return new SqlConnectionStringBuilder(this._connection).InitialCatalog;
			}
		}

		/// <summary>
		/// This constructs the new connection string based on what's filled in inside the UI.
		/// </summary>
		private string BuildConnectionStringFromUI()
		{
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
			{
				InitialCatalog = this.txtDatabaseName.Text,
				DataSource = this.txtServerName.Text
			};
			bool? isChecked = this.sqlLoginEnabled.IsChecked;
			// A null (indeterminate) check state counts as unchecked, so Windows integrated
			// security is used unless the SQL login box is plainly checked.
			if (isChecked == true)
			{
				builder.UserID = this.txtUsername.Text;
				builder.Password = this.txtPassword.Password;
				builder.IntegratedSecurity = false;
			}
			else
			{
				builder.IntegratedSecurity = true;
			}
			return builder.ConnectionString;
		}

		/// <summary>
		/// Try to determine what kind of connection string we've got.
		/// </summary>
		/// <param name="cs">The connection string</param>
		private void DetermineConnectionType(string cs)
		{
			// If the builder rejects the string, the exception is caught and the fields keep their
			// earlier values.
			try
			{
				SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder(cs);
				this.txtServerName.Text = sqlBuilder.DataSource;
				this.txtDatabaseName.Text = sqlBuilder.InitialCatalog;
				if (sqlBuilder.IntegratedSecurity)
				{
					this.sqlLoginEnabled.IsChecked = false;
				}
				else
				{
					this.sqlLoginEnabled.IsChecked = true;
					this.txtUsername.Text = sqlBuilder.UserID;
					this.txtPassword.Password = sqlBuilder.Password;
				}
			}
			catch(Exception)
			{
			}
		}

		public string ConnectionString
		{
			get
			{
				return this._connection;
			}
			set
			{
				this._connection = value;
				this.txtConnectionString.Text = this._connection;
				this.DetermineConnectionType(value);
			}
		}

		private void UpdateDataContext()
		{
			// The flag keeps Ok_Click from being subscribed twice, which would make it run twice
			// per click.
			if (this._initializationComplete)
			{
				return;
			}
			this._initializationComplete = true;

			base.OkButtonClicked += this.Ok_Click;
		}
	}
}
