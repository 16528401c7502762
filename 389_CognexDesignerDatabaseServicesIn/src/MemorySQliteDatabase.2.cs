/*
 * Supplies SQLite connections by overriding the base connection factory to build one from the
 * inherited connection string.
 */
namespace Cognex.Designer.Database.Services.Internal
{
    [global::Cognex.Designer.Core.TypeName("MemorySQliteDatabase")]
    public class MemorySQliteDatabase : SQLiteDatabase
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override global::System.Data.Common.DbConnection CreateConnection()
        {
            global::System.Data.SQLite.SQLiteConnection d = new global::System.Data.SQLite.SQLiteConnection();
            // The connection is returned without being opened, so the caller opens it and owns its
            // disposal.
            d.ConnectionString = ConnectionString;
            return d;
        }
    }
}
