/*
 * Wraps the "Local/Users" table of a database. On construction it makes sure the table exists with
 * Username and Password string columns plus one column per user field, then prepares parameterized
 * queries. The public methods run those queries to look up, list and delete users and to change a
 * password. Adding a user appends a row directly to the table proxy after a duplicate check
 * through the lookup query. The field list is fixed at construction and is what AddUser counts
 * against.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Authentication.Internal;

namespace Cognex.Designer.Authentication
{
    public class UserTable
    {
        private IDatabase m_database;
        /// <summary>
        /// Never null after construction; a null argument becomes an empty array.
        /// </summary>
        private UserField[] m_fields;
        private Query m_deleteUserQuery;
        private Query m_deleteAllUsersQuery;
        private Query m_getAllUsersQuery;
        private Query m_getUserInfo;
        private Query m_updatePasswordQuery;
        /// <summary>
        /// Proxy for the users table, looked up after table setup; null if the table is not found
        /// in CurrentTables.
        /// </summary>
        private ITableProxy m_userTable;

        /// <summary>
        /// SetupTable runs before SetupQueries, so the table exists and m_userTable is set before
        /// the queries that select from it are initialized.
        /// </summary>
        public UserTable(IDatabase database, UserField[] fields)
        {
            if (database == null)
            {
                throw new ArgumentNullException("database");
            }

            if (fields == null)
            {
                fields = new UserField[] { };
            }

            m_database = database;
            m_fields = fields;
            SetupTable(fields);
            SetupQueries();
        }

        /// <summary>
        /// Values follow column order: username, password, then one per field; with three fields
        /// exactly five values are required. The username is taken from values[0] via ToString and
        /// must not match an existing row, otherwise an exception is thrown and nothing is
        /// appended.
        /// </summary>
        public void AddUser(params object[] values)
        {
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }

            if (values.Length != (m_fields.Length + 2))
            {
                throw new ArgumentException(String.Format("Number of fields provided ({0}) do not match the number of fields defined for the user table ({1}).", m_fields.Length, values.Length), "values");
            }

            var username = values[0].ToString();
            if (GetUserRow(username) != null)
            {
                throw new Exception(String.Format("Cannot add new user \"{0}\" because username already exists.", username));
            }

            m_userTable.Append(values);
        }

        public void ChangePassword(string username, string newPassword)
        {
            if (username == null)
            {
                throw new ArgumentNullException("username");
            }

            if (newPassword == null)
            {
                throw new ArgumentNullException("newPassword");
            }

            // Parameters are bound by name to :newPassword and :username in the update text; an
            // unknown username updates no row.
            m_updatePasswordQuery.ExecuteNonQuery(
                new QueryParameterValue("newPassword", newPassword),
                new QueryParameterValue("username", username));
        }

        public void DeleteAllUsers()
        {
            m_deleteAllUsersQuery.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes every row whose Username equals the argument; a name that matches nothing
        /// deletes no row.
        /// </summary>
        public void DeleteUser(string username)
        {
            m_deleteUserQuery.ExecuteNonQuery(new QueryParameterValue("username", username));
        }

        /// <summary>
        /// Runs the query and then reads its stored QueryResults rather than the value ExecuteQuery
        /// returns.
        /// </summary>
        public DataRow[] GetAllUsers()
        {
            m_getAllUsersQuery.ExecuteQuery();

            return m_getAllUsersQuery.QueryResults;
        }

        /// <summary>
        /// Returns the first matching row, or null when the lookup returns no rows; AddUser relies
        /// on this null for its duplicate check.
        /// </summary>
        public DataRow GetUserRow(string username)
        {
            var rows = m_getUserInfo.ExecuteQuery(
                new QueryParameterValue("username", username));
            if (rows.Length == 0)
            {
                return null;
            }

            return rows[0];
        }

        /// <summary>
        /// Every query is bound to m_database before Initialize is called.
        /// </summary>
        private void SetupQueries()
        {
            m_getUserInfo = new Query(null)
            {
                Name = "Get User Info",
                QueryText = "--Get User Info\nSELECT * FROM \"Local/Users\" WHERE \"Username\" = :username\nGO",
                SelectedTable = "Local/Users",
                QueryParameters = new QueryParameter[] { new QueryParameter("username", typeof(string)) }
            };
            m_getUserInfo.Database = m_database;
            m_getUserInfo.Initialize();

            m_getAllUsersQuery = new Query(null)
            {
                Name = "Get All Users",
                QueryText = "--Get All Users\nSELECT * FROM \"Local/Users\"",
                SelectedTable = "Local/Users",
            };
            m_getAllUsersQuery.DisablePublish = true;
            m_getAllUsersQuery.Database = m_database;
            m_getAllUsersQuery.Initialize();

            // Add to the database graph
            var query = ((IProjectComponentContainer)m_database).ChildComponents.FirstOrDefault(c => string.Equals("Queries" + m_getAllUsersQuery.Name, c.Name));
            // Any existing child whose name is "Queries" plus this query's name is removed before
            // the new query is added.
            if(query != null)
                ((IProjectComponentContainer)m_database).RemoveChild(query);

            ((IProjectComponentContainer)m_database).AddChild(m_getAllUsersQuery);

            m_deleteUserQuery = new Query(null)
            {
                Name = "Delete User",
                QueryText = "--Delete User\nDELETE FROM \"Local/Users\" WHERE \"Username\" = :username\nGO",
                SelectedTable = "Local/Users",
                QueryParameters = new QueryParameter[] { new QueryParameter("username", typeof(string)) }
            };
            m_deleteUserQuery.Database = m_database;
            m_deleteUserQuery.Initialize();

            m_deleteAllUsersQuery = new Query(null)
            {
                Name = "Delete All Users",
                QueryText = "--Delete All Users\nDELETE FROM \"Local/Users\"\nGO",
                SelectedTable = "Local/Users",
            };
            m_deleteAllUsersQuery.Database = m_database;
            m_deleteAllUsersQuery.Initialize();

            m_updatePasswordQuery = new Query(null)
            {
                Name = "Update Password",
                QueryText = "--Update Password\nUPDATE \"Local/Users\" SET \"Password\" = :newPassword WHERE \"Username\" = :username\nGO",
                SelectedTable = "Local/Users",
                QueryParameters = new QueryParameter[]
                {                    
                    new QueryParameter("newPassword", typeof(string)),
                    new QueryParameter("username", typeof(string))
                }
            };
            m_updatePasswordQuery.Database = m_database;
            m_updatePasswordQuery.Initialize();
        }

        /// <summary>
        /// Username and Password come first, then each field's DatabaseColumnName and Type in
        /// order, so column positions line up with the value order AddUser appends.
        /// </summary>
        private void CreateUserTable(IEnumerable<UserField> fields)
        {
            var columns = new List<DataColumn>();
            columns.Add(new DataColumn("Username", typeof(string)));
            columns.Add(new DataColumn("Password", typeof(string)));
            foreach (var field in fields)
            {
                columns.Add(new DataColumn(field.DatabaseColumnName, field.Type));
            }
            m_database.CreateTable("Local/Users", columns.ToArray());
        }

        /// <summary>
        /// An existing table is kept only when its columns pass AreTableColumnsValid; otherwise it
        /// is dropped and recreated, which discards its rows. The finally block looks up the table
        /// proxy even when creation or deletion throws, though the exception still propagates.
        /// </summary>
        private void SetupTable(UserField[] fields)
        {
            try 
            {
                if(m_database.AvailableTables.Contains("Local/Users"))
                {
                    if (!AreTableColumnsValid(fields))
                    {
                        m_database.DeleteTable("Local/Users");
                        CreateUserTable(fields);
                    }
                }
                else
                {
                    CreateUserTable(fields);
                }
            }
            finally
            {
                m_userTable = m_database.CurrentTables.FirstOrDefault(t => (string)t.Name == "Local/Users");
            }
        }

        /// <summary>
        /// Requires exactly fields.Length + 2 columns and, for each field, a column with its
        /// DatabaseColumnName and the same DataType; for two fields that means four columns. The
        /// two extra columns are counted but not checked by name.
        /// </summary>
        private bool AreTableColumnsValid(UserField[] fields)
        {
            var table = m_database.CurrentTables.FirstOrDefault(t => (string)t.Name == "Local/Users");
            if (table == null)
            {
                return false;
            }

            if (table.DataColumns.Count != (fields.Length + 2))
            {
                return false;
            }

            // ToDictionary throws if two columns share a name.
            var columns = table.DataColumns.ToDictionary(c => c.Name);

            for (var i = 0; i < fields.Length; i++)
            {
                var field = fields[i];
                if (!columns.ContainsKey(field.DatabaseColumnName))
                {
                    return false;
                }

                if (columns[field.DatabaseColumnName].DataType != field.Type)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
