namespace Cognex.Designer.Database.Services.Internal
{
    using System.Data.Common;
    using System.Data.SQLite;

    using Cognex.Designer.Core;
    using Cognex.Diagnostics.Logging;

    using SqlTypeConversions = Cognex.Designer.Database.Internal.SqlTypeConversions;

    /// <summary>
    /// Database that contains the data written to it
    /// in-memory.
    /// </summary>
    [TypeName("MemorySQliteDatabase")]
    public class MemorySQliteDatabase : SQLiteDatabase
    {
        /// <summary>
        /// Provides the Database object, not opened.
        /// </summary>
        /// <returns>Not opened database.</returns>
        public override DbConnection CreateConnection()
        {
            // Unlike the base class, the connection string is not rebuilt here, so whatever
            // ConnectionString already holds is used unchanged.
            SQLiteConnection sqlConnection = new SQLiteConnection();
            sqlConnection.ConnectionString = ConnectionString;
            return sqlConnection;
        }
    }
}
