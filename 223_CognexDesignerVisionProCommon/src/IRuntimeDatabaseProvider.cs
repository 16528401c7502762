using Cognex.Designer.Database;

namespace Cognex.Designer.VisionPro.Interfaces
{
    /// <summary>
    /// Provides the run-time database of the project (written from its callers: the SQLite provider's base of part 223,
    /// the run-time database service of part 399 and the persistent tags' upgrader of part 133; no part held it).
    /// </summary>
    public interface IRuntimeDatabaseProvider
    {
        /// <summary>Gets the database, made on first use.</summary>
        IDatabase Database { get; }

        /// <summary>Makes a new database.</summary>
        IDatabase CreateDatabase();
    }
}
