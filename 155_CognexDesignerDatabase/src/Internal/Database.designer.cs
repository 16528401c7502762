namespace Cognex.Designer.Database.Internal
{
    using NLog;
    using System.Collections.ObjectModel;
    using System.Data.Common;

    partial class Database
    {
        /// <summary>The internal logger.</summary>
        private static readonly Logger logger = Core.SystemLog.GetCurrentClassLogger();

        /// <summary>The internal storage for the list of database tables.</summary>
        protected string[] tableDefinitions;

        /// <summary>The internal storage for the list of table proxies.</summary>
        protected ObservableCollection<ITableProxy> tableProxies = new ObservableCollection<ITableProxy>();

        /// <summary>The internal storage for the connection.</summary>
        protected DbConnection connection;

        /// <summary>The internal storage that indicates whether or not queries are published automatically.</summary>
        protected bool autoPublish = false;

        /// <summary>The internal storage that defines the desired tables. </summary>
        protected TableDefinition[] tables = new TableDefinition[] { };

        /// <summary>The internal storage that defines the connection string used to open the database.</summary>
        protected string connectionString;
    }
}
