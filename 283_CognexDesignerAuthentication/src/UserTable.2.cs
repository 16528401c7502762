/*
 * Keeps a user table in the project database in step with a set of user fields, and runs user
 * operations against it. The constructor first checks the database. It creates the table, or drops
 * and recreates it, when its columns don't match a Username column, a Password column and one
 * column per field. It then captures the live table proxy, and only after that builds the queries.
 * AddUser appends rows through the proxy, while the other operations run those queries, which
 * select, update and delete by the Username column.
 */
namespace Cognex.Designer.Authentication
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Cognex.Designer.Authentication.Internal;
  using Cognex.Designer.Core;
  using Cognex.Designer.Database;
  using Cognex.Designer.Database.Internal;
  using Cognex.Designer.Utils;

  /// <summary>
  /// Represents user database table within the application.
  /// </summary>
  public class UserTable
  {
    private readonly IDatabase database;
    private readonly UserField[] userFields;

    private Query deleteAllUsers;
    private Query deleteUser;
    private Query getAllUsers;
    private Query getUserRow;
    private Query setUserPassword;
    /// <summary>
    /// Assigned in ValidateDatabaseTable's finally block, so the lookup runs even when creating or
    /// deleting the table throws.
    /// </summary>
    private ITableProxy table;

    /// <summary>
    /// Initializes a new instance of the UserTable class.
    /// </summary>
    /// <param name="database">The database to add the table to.</param>
    /// <param name="fields">Defines the fields of the table.</param>
    public UserTable(IDatabase database, UserField[] fields)
    {
      if (database == null)
      {
        throw new ArgumentNullException(ModRes.GetString(ID.cssModRes_DBNull));
      }

      // A null field list is treated as no extra fields, so the table holds only Username and
      // Password.
      if (fields == null)
      {
        fields = new UserField[]
        {
        };      
      }

      this.database = database;

      // Must run before InitializeQueries, since it makes sure the table exists with matching
      // columns and sets the table proxy.
      this.ValidateDatabaseTable(fields);
      this.userFields = fields;
      this.InitializeQueries();
    }

    /// <summary>
    /// Adds a user entry to the table.
    /// </summary>
    /// <param name="values">The values of the user entry, in order of the fields.
    /// The first two values must be the username and password.</param>
    public void AddUser(params object[] values)
    {
      if (values == null)
      {
        throw new ArgumentNullException(Resources.ValuesNull);
      }

      // Values are username, password, then one per field: with three fields exactly five values
      // are required, and four or six throw.
      if (values.Length != this.userFields.Length + 2)
      {
        throw new ArgumentException(string.Format(Resources.UserParamsWrong, this.userFields.Length, values.Length), Resources.ValuesNull);
      }

      // The duplicate check uses the string form of the first value and a select-by-username
      // query, so a second row for the same name is rejected here with a plain Exception.
      string username = values[0].ToString();
      if (this.GetUserRow(username) != null)
      {
        throw new Exception(string.Concat("User '", username, "' already exists."));
      }

      // Values are appended by position, so their order must match the column order built in
      // CreateTable.
      this.table.Append(values);
    }

    /// <summary>
    /// Changes a user's password.
    /// </summary>
    /// <param name="username">Username of user to change password.</param>
    /// <param name="newPassword">New password of user.</param>
    public void ChangePassword(string username, string newPassword)
    {
      if (username == null)
      {
        throw new ArgumentNullException(Resources.UserEmpty);
      }

      if (newPassword == null)
      {
        throw new ArgumentNullException(Resources.PasswordEmpty);
      }

      // Parameter order matches the two placeholders in the UPDATE text: password first, then
      // username.
      this.setUserPassword.ExecuteNonQuery(new QueryParameterValue(Resources.Password, newPassword), new QueryParameterValue(Resources.Username, username));
    }

    /// <summary>
    /// Deletes all users within the table.
    /// </summary>
    public void DeleteAllUsers()
    {
      this.deleteAllUsers.ExecuteNonQuery();
    }

    /// <summary>
    /// Deletes a user from the user table.
    /// </summary>
    /// <param name="username">Username of user to delete.</param>
    public void DeleteUser(string username)
    {
      this.deleteUser.ExecuteNonQuery(new QueryParameterValue(Resources.Username, username));
    }

    /// <summary>
    /// Gets all users from the user table.
    /// </summary>
    /// <returns>All users from the user table.</returns>
    public Cognex.Designer.Database.DataRow[] GetAllUsers()
    {
      // The rows are read from the query's QueryResults after execution, not from a return value.
      this.getAllUsers.ExecuteQuery();
      return this.getAllUsers.QueryResults;
    }

    /// <summary>
    /// Gets a database row containing user information.
    /// </summary>
    /// <param name="username">The user whose row to get.</param>
    /// <returns>The data row of the user.</returns>
    public Cognex.Designer.Database.DataRow GetUserRow(string username)
    {
      // Returns the first matching row, or null when none match; if several rows share a username,
      // only the first is returned.
      var rows = this.getUserRow.ExecuteQuery(new QueryParameterValue(Resources.Username, username));

      if (rows.Length != 0)
      {
        return rows[0];
      }

      return null;
    }

    private void InitializeQueries()
    {
      this.getAllUsers = new Query(null)
      {
        Name = ID.cssdGetUsers
      };
      this.getAllUsers.QueryText = "SELECT * FROM Users;";
      this.getAllUsers.SelectedTable = Resources.UserTableName;
      this.getAllUsers.DisablePublish = true;
      this.getAllUsers.Database = this.database;
      this.getAllUsers.Initialize();

      // Only getAllUsers is registered as a child component of the database. Any existing child
      // with the same prefixed name is removed first, so building another UserTable on the same
      // database replaces it rather than adding a second one.
      var container = (IProjectComponentContainer)this.database;
      IProjectComponent existing = container.ChildComponents.FirstOrDefault(c => string.Equals(Resources.QueryPrefix + this.getAllUsers.Name, c.Name));
      if (existing != null)
      {
        container.RemoveChild(existing);
      }

      container.AddChild(this.getAllUsers);

      this.deleteUser = new Query(null)
      {
        Name = ID.cssdDeleteUser
      };
      this.deleteUser.QueryText = "DELETE Users.*\nFROM Users\nWHERE Users.Username = ?;";
      this.deleteUser.SelectedTable = Resources.UserTableName;
      this.deleteUser.QueryParameters = new[]
      {
        new QueryParameter(Resources.Username, typeof(string))
      };
      this.deleteUser.Database = this.database;
      this.deleteUser.Initialize();

      this.deleteAllUsers = new Query(null)
      {
        Name = ID.cssdDeleteAllUsers
      };
      this.deleteAllUsers.QueryText = "DELETE FROM Users;";
      this.deleteAllUsers.SelectedTable = Resources.UserTableName;
      this.deleteAllUsers.Database = this.database;
      this.deleteAllUsers.Initialize();

      this.getUserRow = new Query(null)
      {
        Name = ID.cssdSelectUser
      };
      this.getUserRow.QueryText = "SELECT Users.*\nFROM Users\nWHERE Users.Username = ?;";
      this.getUserRow.SelectedTable = Resources.UserTableName;
      this.getUserRow.QueryParameters = new[]
      {
        new QueryParameter(Resources.Username, typeof(string))
      };
      this.getUserRow.Database = this.database;
      this.getUserRow.Initialize();

      this.setUserPassword = new Query(null)
      {
        Name = ID.cssdSelectUser
      };
      this.setUserPassword.QueryText = "UPDATE Users\nSET Password = ?\nWHERE Username = ?;";
      this.setUserPassword.SelectedTable = Resources.UserTableName;
      this.setUserPassword.QueryParameters = new QueryParameter[]
      {
        new QueryParameter(Resources.Password, typeof(string)),
        new QueryParameter(Resources.Username, typeof(string))
      };
      this.setUserPassword.Database = this.database;
      this.setUserPassword.Initialize();
    }

    /// <summary>
    /// Columns are created in the order AddUser expects values: Username, Password, then each
    /// field's DatabaseColumnName with its type.
    /// </summary>
    private void CreateTable(IEnumerable<UserField> fields)
    {
      var columns = new List<DataColumn>();
      columns.Add(new DataColumn("Username", typeof(string)));
      columns.Add(new DataColumn("Password", typeof(string)));
      foreach (UserField f in fields)
      {
        columns.Add(new DataColumn(f.DatabaseColumnName, f.Type));
      }

      this.database.CreateTable(Resources.UserTableName, columns.ToArray());
    }

    /// <summary>
    /// An existing table whose columns don't match is deleted and recreated, which discards every
    /// user row it held.
    /// </summary>
    private void ValidateDatabaseTable(UserField[] fields)
    {
      try
      {
        if (this.database.AvailableTables.Contains(Resources.UserTableName))
        {
          if (!this.DbMatchesFields(fields))
          {
            this.database.DeleteTable(Resources.UserTableName);
            this.CreateTable(fields);
          }
        }
        else
        {
          this.CreateTable(fields);
        }
      }
      finally
      {
        this.table = this.database.CurrentTables.FirstOrDefault(u => u.Name == Resources.UserTableName);
      }
    }

    private bool DbMatchesFields(UserField[] fields)
    {
      ITableProxy table = this.database.CurrentTables.FirstOrDefault(t => t.Name == Resources.UserTableName);
      if (table == null)
      {
        return false;
      }

      // Example: with two fields, the table must have exactly four columns. Username and Password
      // are counted but never checked by name or type.
      int fieldsLength = 2 + fields.Length;

      // The +2 is for the passwords and usernames.
      if (table.DataColumns.Count != fieldsLength)
      {
        return false;
      }

      // ToDictionary throws if two columns share a name.
      Dictionary<string, DataColumn> columnDictionary = table.DataColumns.ToDictionary(c => c.Name);
      foreach (UserField f in fields)
      {
        // Fields are matched by DatabaseColumnName and exact type. A column missing for any field,
        // or with a different type, forces the table to be rebuilt.
        if (!columnDictionary.ContainsKey(f.DatabaseColumnName))
        {
          return false;
        }

        DataColumn col = columnDictionary[f.DatabaseColumnName];
        if (col.DataType != f.Type)
        {
          return false;
        }
      }

      return true;
    }
  }
}
