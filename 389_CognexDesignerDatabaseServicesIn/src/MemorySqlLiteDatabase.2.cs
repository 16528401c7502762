/*
 * Keeps an SQLite database in memory: the constructor sets an in-memory connection string, and
 * CreateConnection builds a new connection from whatever ConnectionString holds when it is called.
 */
using System;
using System.Data.Common;
using System.Data.SQLite;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Extensions;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Database.Services.Internal
{
	[TypeName("MemorySqlLiteDatabase"), TypeAlias("MemorySQliteDatabase")]
	public class MemorySqlLiteDatabase : SQLiteDatabase
	{


		public MemorySqlLiteDatabase(
			IComponentFactory componentFactory, 
			IRegister register,
			IEnvironmentPathConverter pathConvertor, 
			IDatabaseRecorderService recorderService) : base(componentFactory, register, pathConvertor, recorderService)
		{
			// With ":memory:" SQLite holds data only in RAM, so each opened connection starts its
			// own empty database.
			ConnectionString = "Data Source=:memory:;Version=3;New=True;";
		}

		protected override DbConnection CreateConnection()
		{
			var con = new SQLiteConnection();
			con.ConnectionString = ConnectionString;
			return con;
		}
	}
}
