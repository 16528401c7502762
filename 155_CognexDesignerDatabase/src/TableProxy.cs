using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Database.Internal.Functions;
using NLog;

namespace Cognex.Designer.Database
{
    /// <summary>
    /// Defines a database table proxy implementation.
    /// </summary>
    internal class TableProxy : ApplicationComponent, ITableProxy
    {
        #region Private Members

        private readonly TableAccessMode accessMode;
        private DataColumnCollection columns;

        private readonly string name;

        private Internal.RecentQuery query;

        private int bufferSize;

        private readonly IDatabase parent;

        private DbCommand insertCommand;

        private bool isConnected;

        private DateTime lastChange;

        private DbCommand updateCommand;

        private static readonly Logger Logger = SystemLog.GetCurrentClassLogger();

        #endregion

        #region Events

        /// <summary>
        /// Raised when the data in the table changes.
        /// </summary>
        public event EventHandler DataChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the access mode the table is connected with.
        /// </summary>
        public TableAccessMode AccessMode
        {
            get { return accessMode; }
        }

        /// <summary>
        /// Gets or sets the number of rows to be buffered when querying this table.
        /// </summary>
        public int BufferSize
        {
            get
            {
                return bufferSize;
            }
            set
            {
                bufferSize = value;
                RefreshQuery();
                OnPropertyChanged(nameof(TableProxy.BufferSize));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the database server has been connected properly.
        /// </summary>
        public bool IsConnected
        {
            get { return isConnected; }
        }

        /// <summary>
        /// Gets or sets the column list of this table. Should only be modified by a
        /// database provider.
        /// </summary>
        public DataColumnCollection DataColumns
        {
            get { return columns; }
            set { columns = value; }
        }

        /// <summary>
        /// LastChange property doesn't really reflect the last time the data was changed, instead
        /// it reflects the last time 'update' was called on the table proxy. You cant really
        /// track 'pure' DB updates or simply DB updates done by external stuff so this is all we have.
        /// </summary>
        public DateTime LastChange
        {
            get { return lastChange; }
        }

        /// <summary>
        /// Gets the table name.
        /// </summary>
        string ITableProxy.Name
        {
            get { return name; }
        }

        /// <summary>
        /// Gets the parent database.
        /// </summary>
        public IDatabase Parent
        {
            get { return parent; }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Constructs a <see cref="TableProxy"/> object.
        /// </summary>
        /// <param name="parent">The parent database object</param>
        /// <param name="tableName">The table name</param>
        public TableProxy(IDatabase parent, string tableName)
        {
            this.parent = parent;
            this.name = tableName;
            this.accessMode = TableAccessMode.All;
        }

        /// <summary>
        /// Called when our parent are registered to us, we can now start to
        /// configure
        /// </summary>
        protected override void OnRegisterComplete()
        {
            // Initialization waits until registration is complete, because it relies on Host for
            // the register and the function list.
            base.OnRegisterComplete();
            Initialize();
        }

        /// <summary>
        /// Initialize the table proxy, this will be called when we know that the
        /// parent database has been added to the register.
        /// </summary>
        internal void Initialize()
        {
            TableAppendFunction appendFunction;
            TableUpdateFunction updateFunction;

            // Any failure here leaves isConnected false. Append then throws, and no functions are
            // published.
            try
            {
                // The column list must be loaded before the commands are built, because both
                // builders read it.
                Refresh();
                RefreshInsertCommand();
                RefreshUpdateCommand();

                // This is set only after all commands are built, so Append never runs against a
                // command that is only partly built.
                this.isConnected = true;

                // Functions are published only when the parent database is set to AutoPublish.
                // Each one is registered under this proxy before being added to the function list.
                if (this.Parent.AutoPublish)
                {
                    appendFunction = new TableAppendFunction(this);
                    Host.Register.RegisterComponent(appendFunction, "Append", this);
                    Host.Functions.AddNewFunction(appendFunction);

                    updateFunction = new TableUpdateFunction(this);
                    Host.Register.RegisterComponent(updateFunction, "Update", this);
                    Host.Functions.AddNewFunction(updateFunction);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds the insert and update commands of this table.
        /// </summary>
        internal void ReloadQueries()
        {
            // This is called after the columns change. The commands are recreated with empty
            // parameter lists, so parameters don't pile up.
            RefreshInsertCommand();
            RefreshUpdateCommand();
        }

        #endregion

        #region Table Data

        /// <summary>
        /// Append data to this table.
        /// </summary>
        /// <param name="values">An array of data values, one for each column</param>
        public void Append(params object[] values)
        {
            if (!IsConnected)
            {
                throw new System.ArgumentException("The table proxy is not connected, make sure to call 'Initialize'");
            }

            int i;
            DataColumn[] tableColumns;

            // The parent database's lock serializes appends across all tables of that database, so
            // they don't interleave on the shared prepared insert command and its parameters.
            lock (GetLockObject())
            {
                // Auto-increment columns get no value from the caller, so only the remaining
                // columns count. The filter keeps the same order as the insert parameters, which
                // also skip auto-increment columns.
                tableColumns = this.columns.Where(m => m.Index.IsAutoIncrement!=true).ToArray();

                if (values.Length != tableColumns.Count())
                {
                    throw new System.ArgumentException(
                        "You must supply all the columns in the table with values (except auto increment columns).");
                }

                // Values line up with insert parameters by position. With five columns where the
                // first is auto-increment, values[0] fills the parameter for the second column.
                for (i = 0; i < tableColumns.Count(); i++)
                {
                    // A null value is written as DBNull.Value, because ADO.NET parameters use
                    // DBNull to send SQL NULL.
                    if (values[i]!=null)
                    {
                        this.insertCommand.Parameters[i].Value = values[i];
                    }
                    else
                    {
                        this.insertCommand.Parameters[i].Value = DBNull.Value;
                    }
                }

                insertCommand.ExecuteNonQuery();

                Logger.Trace("[Database Proxy] '{0}': Append execution completed!", name);

                // The buffer only exists while BufferSize is greater than zero. The appended row
                // goes in as given, without any auto-increment value the database assigns.
                if (this.query != null)
                {
                    query.AddRowToBuffer(new DataRow(this, values));
                }

                // LastChange marks the time of the last change made through this proxy, in local
                // time.
                RecordLastChange();

                if (this.DataChanged != null)
                {
                    this.DataChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Clear all data in this table.
        /// </summary>
        public void ClearData()
        {
            // A new command is created on every call. ClearData takes no lock and raises no
            // DataChanged.
            DbCommand command = this.parent.CreateCommand() as DbCommand;

            command.CommandType = CommandType.Text;

            // The table name goes directly into the SQL text, so it must be a valid identifier for
            // the database.
            command.CommandText = string.Format("DELETE FROM {0}", this.name);

            command.ExecuteNonQuery();

            RecordLastChange();
        }

        /// <summary>
        /// Delete this table.
        /// </summary>
        public void Delete()
        {
            Parent.DeleteTable(this.name);
        }

        /// <summary>
        /// Get a new empty <see cref="DataRow"/> instance.
        /// </summary>
        /// <returns>Empty data row</returns>
        public DataRow NewRow()
        {
            // The row is sized to all columns, including auto-increment ones.
            return new DataRow(this, this.DataColumns.Count);
        }

        /// <summary>
        /// Records an update of this table.
        /// </summary>
        public void RecordUpdate()
        {
            RecordLastChange();

            if (this.DataChanged != null)
                this.DataChanged(this, new EventArgs());
        }

        /// <summary>
        /// Records a change of the table data and raises <see cref="DataChanged"/>.
        /// </summary>
        internal void NotifyDataChanged()
        {
            RecordLastChange();

            if (this.DataChanged != null)
                this.DataChanged(this, new EventArgs());
        }

        /// <summary>
        /// Refresh the column list of this table.
        /// </summary>
        public void Refresh()
        {
            this.columns = new DataColumnCollection(this.parent.GetColumnList(this.name));
        }

        /// <summary>
        /// Update a row in the table.
        /// </summary>
        /// <param name="key">Key value</param>
        /// <param name="values">All data values</param>
        public void Update(object key, params object[] values)
        {
            // Parameter 0 holds the key column, so values start at index 1. The values must follow
            // the table's column order after the first column. More values than parameters makes
            // the indexer throw.
            int i = 1;

            foreach (var value in values)
            {
                updateCommand.Parameters[i].Value = value;
                i++;
            }

            // The key binds the WHERE clause on the first column. So Update only addresses rows by
            // the first column, whatever the table's real primary key is.
            updateCommand.Parameters[0].Value = key;
            this.updateCommand.ExecuteNonQuery();

            RecordUpdate();
        }

        #endregion

        #region Private

        #region SQL Statements

        /// <summary>
        /// Refresh the buffered query according to the buffer size.
        /// </summary>
        private void RefreshQuery()
        {
            // A buffer size of zero or less removes the buffered query and unregisters it. A
            // positive size creates the query on first use, or resizes the existing one.
            if (bufferSize > 0)
            {
                if (query != null)
                {
                    query.BufferSize = bufferSize;
                }
                else
                {
                    query = new Internal.RecentQuery(this);
                    query.BufferSize = bufferSize;

                    Host.Register.RegisterComponent(query, "Query", this);
                }
            }
            else if (query != null)
            {
                Host.Register.RemoveComponent(query);
                query = null;
            }
        }

        /// <summary>
        /// Refresh the insert command.
        /// </summary>
        private void RefreshInsertCommand()
        {
            this.insertCommand = parent.CreateCommand() as DbCommand;

            this.insertCommand.CommandType = CommandType.Text;

            BuildInsertCommandText();
        }

        /// <summary>
        /// Builds the parameters and the text of the insert command.
        /// </summary>
        private void BuildInsertCommandText()
        {
            // With no columns, the insert command stays without text or parameters.
            if (columns.Count == 0)
            {
                return;
            }

            string parameters = "";

            foreach (var column in columns)
            {
                if (column.Index.IsAutoIncrement)
                {
                    continue;
                }

                var parameter = parent.CreateParameter() as DbParameter;
                parameter.ParameterName = "@" + column.Name;
                parameter.DbType = Internal.SqlTypeConversions.GetDbType(column.DataType);
                insertCommand.Parameters.Add(parameter);
                parameters = parameters + parameter.ParameterName + ",";
            }

            parameters = parameters.TrimEnd(',');
            // No column list is given, so the values map to the table's columns by position. The
            // auto-increment columns that were skipped still take up positions in the table.
            insertCommand.CommandText = string.Format("INSERT INTO {0} VALUES ({1})", this.name, parameters);

            // The command is prepared once and reused for every Append, with only the parameter
            // values changing.
            insertCommand.Prepare();
        }

        #region Update

        private void RefreshUpdateCommand()
        {
            updateCommand = parent.CreateCommand();

            updateCommand.CommandType = CommandType.Text;

            BuildUpdateCommandText();
        }

        private void BuildUpdateCommandText()
        {
            // With no columns, no parameters or text are built, so later Update and Append calls
            // run a command that has no statement.
            if (this.columns.Count == 0)
            {
                return;
            }

            string command = "";
            string expressions = "";

            var headerColumn = parent.CreateParameter() as DbParameter;
            // The first column serves as the row key. Its parameter is added first, so Update can
            // set it at index 0.
            headerColumn.ParameterName = "@" + columns[0].Name;
            headerColumn.DbType = Internal.SqlTypeConversions.GetDbType(columns[0].DataType);
            updateCommand.Parameters.Add(headerColumn);

            // Every column after the first appears in the SET list. For columns Id, A, B this
            // builds "UPDATE t SET A=@A,B=@B WHERE Id=@Id".
            foreach (DataColumn current in columns.Skip(1))
            {
                var parameter = parent.CreateParameter() as DbParameter;
                parameter.ParameterName = "@" + current.Name;
                parameter.DbType = Internal.SqlTypeConversions.GetDbType(current.DataType);
                updateCommand.Parameters.Add(parameter);
                command = command + string.Format("{0}=@{0},", current.Name);
            }

            expressions = string.Format("{0}=@{0}", columns[0].Name);

            command = command.TrimEnd(',');
            updateCommand.CommandText = string.Format("UPDATE {0} SET {1} WHERE {2}", this.name, command, expressions);

            updateCommand.Prepare();
        }

        #endregion

        #endregion

        private object GetLockObject()
        {
            return Parent.Lock;
        }

        private void RecordLastChange()
        {
            lastChange = DateTime.Now;
        }

        DateTime ITableProxy.LastUpdateTime
        {
            get
            {
                return this.LastChange;
            }
        }

        DataRow ITableProxy.CreateNewRow()
        {
            return NewRow();
        }

        #endregion
    }
}
