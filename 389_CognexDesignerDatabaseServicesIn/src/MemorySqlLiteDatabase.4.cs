/*
 * Builds the SQLite connection for this in-memory database type by copying the inherited
 * connection string onto a new connection, which is returned without being opened.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;

namespace Cognex.Designer.Database.Services.Internal
{
	[TypeName("MemorySqlLiteDatabase")]
	[TypeAlias("MemorySQliteDatabase")]
	public class MemorySqlLiteDatabase : SQLiteDatabase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override System.Data.Common.DbConnection CreateConnection()
		{
			System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection();
			connection.ConnectionString = base.ConnectionString;
			return connection;
		}
	}
}
