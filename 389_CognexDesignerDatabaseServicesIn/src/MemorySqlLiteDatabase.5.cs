/*
 * Provides an SQLite database held in memory rather than in a file; the shared-cache URI lets
 * connections within the process see the same in-memory data.
 */
using System.Data.Common;
using System.Data.SQLite;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Database.Services.Internal
{
    /// <summary>
    /// SQLite 3.0 Database class.
    /// </summary>
    [TypeName("MemorySqlLiteDatabase")]
    [TypeAlias("MemorySQliteDatabase")]
    public class MemorySqlLiteDatabase : SQLiteDatabase
    {
        public MemorySqlLiteDatabase(IComponentFactory componentFactory, IRegister register, IEnvironmentPathConverter pathConvertor, IDatabaseRecorderService recorderService)
            : base(componentFactory, register, pathConvertor, recorderService)
        {
            ConnectionString = "FullUri=file::memory:?cache=shared;";
        }

        protected override DbConnection CreateConnection()
        {
            // Each call builds a new, unopened connection from the current ConnectionString, so
            // later changes to that string apply to later connections.
            return new SQLiteConnection { ConnectionString = ConnectionString };
        }
    }
}
