using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Database.Services.Internal
{
    /// <summary>
    /// MemorySqlLiteDatabase database allows to record data to memory database and read the result.
    /// Faster record speed. No history. No persistance.
    /// </summary>
    [TypeName("MemorySqlLiteDatabase")]
    [TypeAlias("MemorySQliteDatabase")]
    public class MemorySqlLiteDatabase : SQLiteDatabase
    {
        #region Constructors and Destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MemorySqlLiteDatabase"/> class.
        /// </summary>
        /// <param name="componentFactory">The component factory.</param>
        /// <param name="register">The component register.</param>
        /// <param name="pathConvertor">The relative/absolute path convertor for the environment the project is loaded under.</param>
        /// <param name="recorderService">Database recorder service.</param>
        public MemorySqlLiteDatabase(
            IComponentFactory componentFactory,
            IRegister register,
            IEnvironmentPathConverter pathConvertor,
            IDatabaseRecorderService recorderService)
            : base(componentFactory, register, pathConvertor, recorderService)
        {
            // ":memory:" makes SQLite keep the database only in the memory of that connection.
            // Each new connection gets its own empty database, and the data is gone once the
            // connection closes.
            ConnectionString = "Data Source=:memory:";
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Creates connection object for SQLite database.
        /// </summary>
        /// <returns>Connection object.</returns>
        protected override DbConnection CreateConnection()
        {
            // The connection string is read when the connection is created. The connection is
            // returned unopened.
            var connection = new SQLiteConnection();
            connection.ConnectionString = ConnectionString;

            return connection;
        }
        #endregion
    }
}
