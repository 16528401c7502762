using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.ServiceLocator;

using Timer = System.Timers.Timer;

namespace Cognex.Designer.Database.Internal
{
    /// <summary>
    /// A query of the project's database: SQL text over its selected table, with named parameters
    /// ("@name" or ":name" in the text; "{SelectedTable}" stands for the table's name). Running it
    /// reads the rows into <see cref="QueryResults"/> (last row first with <see cref="ReverseIndex"/>)
    /// and raises <see cref="DataChanged"/>.
    /// </summary>
    public class Query : ApplicationComponent, IProjectComponent, IQuery
    {
        private const string SelectedTablePlaceholder = "{SelectedTable}";

        private readonly Timer parameterValueChangedTimer = new Timer { AutoReset = false };

        private string name;

        private ITableProxy table;

        private IDatabase database;

        private DataRow[] queryResults = new DataRow[0];

        private object[] lastParameters = new object[0];

        public Query()
            : this(null)
        {
        }

        public Query(ITableProxy table)
        {
            this.table = table;
            this.SelectedTable = table?.Name;
            this.QueryParameters = new QueryParameter[0];
            this.parameterValueChangedTimer.Elapsed += (sender, e) => this.Run();
        }

        public event EventHandler DataChanged;

        /// <summary>Once registered, the handle's short name; before that, the name assigned.</summary>
        public string Name
        {
            get { return Handle != null ? Handle.ShortName : name; }
            set { name = value; }
        }

        public IProjectComponentContainer Parent { get; set; }

        public string QueryName => Name;

        public string QueryText { get; set; }

        public QueryParameter[] QueryParameters { get; set; }

        public string SelectedTable { get; set; }

        public bool ReverseIndex { get; set; }

        public int NumberRowsToPublish { get; set; }

        public bool IsUpdateOnParameterValueChangedEnabled { get; set; }

        public int ParameterValueChangedWaitPeriod { get; set; }

        /// <summary>A query used only in code (not shown to the project) is not published.</summary>
        public bool DisablePublish { get; set; }

        /// <summary>The database it runs on: the one given, else the one of its table or its parent.</summary>
        public IDatabase Database
        {
            get { return database ?? table?.Parent ?? Parent as IDatabase ?? (Parent as ITableProxy)?.Parent; }
            set { database = value; }
        }

        /// <summary>The table proxy of the selected table (looked up in the database's tables).</summary>
        public ITableProxy Table
        {
            get
            {
                if (table == null || table.Name != SelectedTable)
                {
                    table = Database?.CurrentTables?.FirstOrDefault(t => t.Name == SelectedTable) ?? table;
                }
                return table;
            }
        }

        public DataColumnCollection DataColumns => Table?.DataColumns;

        public DateTime LastUpdateTime { get; private set; }

        public DataRow[] QueryResults => queryResults;

        /// <summary>Takes the table of the query from its database; run before the first execution.</summary>
        public void Initialize()
        {
            table = null;
            parameterValueChangedTimer.Stop();
        }

        /// <summary>Publishes the query to the project's data (through its publisher), unless publishing is disabled.</summary>
        public void Publish()
        {
            if (DisablePublish)
            {
                return;
            }
            Locator.Current.GetInstanceOrDefault<IPublisher>(null)?.PublishAll(this);
        }

        public DataRow[] ExecuteQuery()
        {
            return ExecuteQuery(lastParameters);
        }

        public DataRow[] ExecuteQuery(params QueryParameterValue[] parameters)
        {
            return ExecuteQuery(ValuesByPosition(parameters));
        }

        public DataRow[] ExecuteQuery(params object[] parameters)
        {
            var rows = new List<DataRow>();
            lock (Database.Lock)
            {
                using (DbCommand command = CreateCommand(parameters))
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        rows.Add(new DataRow(this, values));
                    }
                }
            }
            if (ReverseIndex)
            {
                rows.Reverse();
            }
            lastParameters = parameters ?? new object[0];
            queryResults = rows.ToArray();
            LastUpdateTime = DateTime.Now;
            DataChanged?.Invoke(this, EventArgs.Empty);
            return queryResults;
        }

        public bool ExecuteNonQuery(params QueryParameterValue[] parameters)
        {
            return ExecuteNonQuery(ValuesByPosition(parameters));
        }

        /// <summary>Runs the statement; false where the database refused it.</summary>
        public bool ExecuteNonQuery(params object[] parameters)
        {
            try
            {
                lock (Database.Lock)
                {
                    using (DbCommand command = CreateCommand(parameters))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                return true;
            }
            catch (DbException)
            {
                return false;
            }
        }

        /// <summary>Runs the query again with the parameter values it ran with last.</summary>
        public void Run()
        {
            ExecuteQuery(lastParameters);
        }

        /// <summary>With updates on parameter changes, runs the query after the wait period (a burst of changes runs it once).</summary>
        public void ParameterValueChanged()
        {
            if (!IsUpdateOnParameterValueChangedEnabled)
            {
                return;
            }
            if (ParameterValueChangedWaitPeriod > 0)
            {
                parameterValueChangedTimer.Stop();
                parameterValueChangedTimer.Interval = ParameterValueChangedWaitPeriod;
                parameterValueChangedTimer.Start();
            }
            else
            {
                Run();
            }
        }

        /// <summary>The values of the named parameters in the order of <see cref="QueryParameters"/> (missing ones null).</summary>
        private object[] ValuesByPosition(QueryParameterValue[] values)
        {
            values = values ?? new QueryParameterValue[0];
            return (QueryParameters ?? new QueryParameter[0])
                .Select(p => values.FirstOrDefault(v => string.Equals(v.Name, p.Name, StringComparison.OrdinalIgnoreCase))?.Value)
                .ToArray();
        }

        private DbCommand CreateCommand(object[] values)
        {
            string text = (QueryText ?? string.Empty).Replace(SelectedTablePlaceholder, SelectedTable ?? string.Empty);
            DbCommand command = Database.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = text;
            QueryParameter[] parameters = QueryParameters ?? new QueryParameter[0];
            for (int i = 0; i < parameters.Length; i++)
            {
                DbParameter parameter = Database.CreateParameter();
                string parameterName = parameters[i].Name.TrimStart('@', ':');
                // The name as the text writes it: ":name" where the text uses that form, else "@name".
                parameter.ParameterName = text.Contains(":" + parameterName) ? ":" + parameterName : "@" + parameterName;
                parameter.Value = (values != null && i < values.Length ? values[i] : null) ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }
}
