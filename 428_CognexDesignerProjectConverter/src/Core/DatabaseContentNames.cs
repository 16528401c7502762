namespace Cognex.Designer.ProjectConverter.Core
{
    /// <summary>
    /// The kinds of database that an older project's database definition stands for: a compact
    /// database file (".sdf") or a server database.
    /// </summary>
    public enum DatabaseType
    {
        Sql,
        Ce,
    }

    /// <summary>
    /// The content type ids of the converted databases (the project's id tables are not in the sources).
    /// </summary>
    public static class CacheKeyGenerator
    {
        public static string GetDatabaseTypeId(DatabaseType type)
        {
            // value not in the sources: a server database is the designer's "SqlServerDatabase" (part 389's
            // type name), a compact database file is named after it
            return type == DatabaseType.Ce ? "SqlCeDatabase" : "SqlServerDatabase";
        }
    }

    /// <summary>
    /// The names of the entries that the converter adds to a database's content.
    /// </summary>
    public static class ProjectContentKeys
    {
        public static class Db
        {
            // value not in the sources
            public const string BatchUpdates = "BatchUpdates";

            // value not in the sources
            public const string Path = "Path";

            // value not in the sources: the designer's query names its table in "SelectedTable" (part 155)
            public const string Query = "SelectedTable";
        }
    }

    /// <summary>
    /// The names of the settings in an older project's additional settings.
    /// </summary>
    public static class ObjectModelProperties
    {
        public static class Database
        {
            // value not in the sources
            public const string SupportsBatchUpdates = "SupportsBatchUpdates";
        }
    }

    /// <summary>
    /// The content paths that the converter builds.
    /// </summary>
    public static class ProjectConstants
    {
        // value not in the sources: the table's name, then the query's
        public const string DatabaseQueryDatabaseDataContentPath = "{0}/{1}";
    }

    /// <summary>
    /// The content type ids of the converted database parts.
    /// </summary>
    public static class ContentDefinition
    {
        // value not in the sources: named like the designer's query (part 155)
        public const string Query = "Query";
    }
}
