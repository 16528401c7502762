/*
 * Points the SQLite database component at a private in-memory store: the constructor replaces the
 * connection string with an in-memory data source, and each new connection is built from that
 * string instead of a file path.
 */
using System.Data.Common;
using System.Data.SQLite;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Database.Services.Internal
{
    [TypeAlias("MemorySQliteDatabase")]
    [TypeName("MemorySqlLiteDatabase")]

    public class MemorySqlLiteDatabase : SQLiteDatabase
    {
        public MemorySqlLiteDatabase(IComponentFactory componentFactory, IRegister register, IEnvironmentPathConverter pathConvertor, IDatabaseRecorderService recorderService) 
            : base(componentFactory, register, pathConvertor, recorderService)
        {
            ConnectionString = "data source=:memory:";
        }

        /// <summary>
        /// Replacing the file-based builder keeps the in-memory string, because that builder
        /// rewrites ConnectionString from AbsoluteFilename.
        /// </summary>
        protected override DbConnection CreateConnection()
        {
            return new SQLiteConnection()
            {
                ConnectionString = ConnectionString
            };
        }
    }
}
