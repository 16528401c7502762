using System;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Database.Internal
{
    /// <summary>
    /// A query whose rows are held in memory and set by its owner through
    /// <see cref="UpdateResults"/> (a tag's list of recipes, say); there is no SQL behind it, so
    /// executing it returns the rows it holds.
    /// </summary>
    public class MemoryQuery : ApplicationComponent, IQuery
    {
        private readonly DataColumn[] columns;

        private DataRow[] queryResults = new DataRow[0];

        public MemoryQuery()
            : this(null, new DataColumn[0])
        {
        }

        public MemoryQuery(string queryName, DataColumn[] columns)
        {
            QueryName = queryName;
            this.columns = columns ?? new DataColumn[0];
        }

        public event EventHandler DataChanged;

        public string QueryName { get; }

        /// <summary>Held in memory, it is always there.</summary>
        public bool IsConnected => true;

        public DataColumnCollection DataColumns => new DataColumnCollection(columns);

        public DateTime LastUpdateTime { get; private set; }

        public DataRow[] QueryResults => queryResults;

        public string QueryText => string.Empty;

        public QueryParameter[] QueryParameters => new QueryParameter[0];

        public ITableProxy Table => null;

        public int NumberRowsToPublish { get; set; }

        public bool ReverseIndex { get; set; }

        public bool IsUpdateOnParameterValueChangedEnabled { get; set; }

        public int ParameterValueChangedWaitPeriod { get; set; }

        /// <summary>Replaces all the rows at once and tells the listeners.</summary>
        public void UpdateResults(DataRow[] rows)
        {
            queryResults = rows ?? new DataRow[0];
            LastUpdateTime = DateTime.Now;
            DataChanged?.Invoke(this, EventArgs.Empty);
        }

        public DataRow[] ExecuteQuery() => QueryResults;

        public DataRow[] ExecuteQuery(params QueryParameterValue[] parameters) => QueryResults;

        public DataRow[] ExecuteQuery(params object[] parameters) => QueryResults;

        /// <summary>There is no statement to run on rows held in memory.</summary>
        public bool ExecuteNonQuery(params QueryParameterValue[] parameters) => false;

        public bool ExecuteNonQuery(params object[] parameters) => false;

        public void Run()
        {
        }

        public void ParameterValueChanged()
        {
        }
    }
}
