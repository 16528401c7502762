namespace Cognex.Designer.ProjectConverter.DataContracts.Database.Internal
{
    using System.IO;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    using Cognex.Designer.ProjectConverter.Core;
    using Cognex.Designer.ProjectConverter.DataContracts.Core;
    using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;

    using NLog;

    /// <summary>
    /// Database definition as stored in older project files; it converts itself and every query of
    /// every table into one project content tree.
    /// </summary>
    [DataContract]
    public class DatabaseDefinition : ICustomSerializable
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        ///     Initializes a new instance of the <see cref="DatabaseDefinition" /> class.
        /// </summary>
        public DatabaseDefinition()
        {
            // Starts with an empty array so the list of tables is never null after construction,
            // though a deserializer may still assign null.
            this.TableDefinitions = new TableDefinition[0];
        }

        /// <summary>
        ///     Gets the content path for the database.
        /// </summary>
        public string ContentPath
        {
            get
            {
                // The database name is used directly as its content path, so two databases sharing
                // a name would get the same path.
                return this.Name;
            }
        }

        /// <summary>
        ///     Gets the content type id.
        /// </summary>
        public string ContentTypeId
        {
            get
            {
                // The comparison is exact and case-sensitive, so ".SDF" falls through to the SQL
                // type id; ToSerializableObject picks the type the same way.
                if (System.IO.Path.GetExtension(this.Path) == ".sdf")
                {
                    return CacheKeyGenerator.GetDatabaseTypeId(DatabaseType.Ce);
                }

                return CacheKeyGenerator.GetDatabaseTypeId(DatabaseType.Sql);
            }
        }

        /// <summary>
        ///     Gets or sets ConnectionString.
        /// </summary>
        [Content("SqlConnectionString")]
        [DataMember(Order = 1)]
        public string ConnectionString { get; set; }

        /// <summary>
        ///     Gets or sets the database name.
        /// </summary>
        [DataMember(Order = 2)]
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets the database path.
        /// </summary>
        [DataMember(Order = 3)]
        public string Path { get; set; }

        /// <summary>
        ///     Gets or sets TableDefinitions.
        /// </summary>
        [DataMember(Order = 4)]
        [Content("Tables")]
        public TableDefinition[] TableDefinitions { get; set; }

        /// <summary>
        ///     Gets or sets the additional settings.
        /// </summary>
        [Content]
        [DataMember(Order = 5), XmlIgnore]
        public DataStateDictionary AdditionalSettings { get; set; }

        /// <summary>
        ///     Return the serializable database object.
        /// </summary>
        /// <returns>
        ///     The ObjectModel content object.
        /// </returns>
        public object ToSerializableObject()
        {
            ProjectContent projectContent;
            // A null Path yields a null extension, which selects the SQL branch.
            string extension = System.IO.Path.GetExtension(this.Path);

            if (extension == ".sdf")
            {
                projectContent = new ProjectContent(this.Name, CacheKeyGenerator.GetDatabaseTypeId(DatabaseType.Ce), this);
                // Only compact (.sdf) databases record batch update support and the file path.
                // AdditionalSettings must be non-null here, and a missing setting defaults to
                // false.
                projectContent.Content.Add(ProjectContentKeys.Db.BatchUpdates, this.AdditionalSettings.TryGetValue(ObjectModelProperties.Database.SupportsBatchUpdates, false));
                projectContent.Content.Add(ProjectContentKeys.Db.Path, this.Path);
            }
            else
            {
                projectContent = new ProjectContent(this.Name, CacheKeyGenerator.GetDatabaseTypeId(DatabaseType.Sql), this);
            }

            // NullToEmpty keeps null tables or query arrays from throwing, so such a table just
            // adds no queries.
            foreach (TableDefinition table in this.TableDefinitions.NullToEmpty())
            {
                foreach (QueryDefinition query in table.Queries.NullToEmpty())
                {
                    ProjectContent tableDataContent = (ProjectContent)query.ToSerializableObject();
                    // Each query gets its own sub-content path built from the table and query
                    // names; this replaces whatever path the query itself set.
                    tableDataContent.ContentPath = string.Format(ProjectConstants.DatabaseQueryDatabaseDataContentPath, table.Name, query.Name);
                    // The table name is stored under the query key, so the query's content records
                    // the table it belongs to.
                    tableDataContent.Content.Add(ProjectContentKeys.Db.Query, table.Name);
                    projectContent.SubContents.Add(tableDataContent);
                }
            }

            return projectContent;
        }
    }
}
