/*
 * Describes one database of a project and turns it into a ProjectContent tree.
 * ToSerializableObject builds one root node, typed as Access or SQL by the extension of Path, and
 * adds the Access file settings only in the Access case. It then walks every table's queries, asks
 * each QueryDefinition for its own node, moves that node under a path made from table and query
 * names, tags it with the table name and attaches it as a sub-content. ContentTypeId uses the same
 * extension test, so the two must change together.
 */
using System.IO;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using NLog;

namespace Cognex.Designer.ProjectConverter.DataContracts.Database.Internal
{
    [DataContract]
    public class DatabaseDefinition : ICustomSerializable
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private string _connectionString;
        private string _name;
        private string _path;
        private TableDefinition[] _tableDefinitions;
        private DataStateDictionary _additionalSettings;

        public DatabaseDefinition()
        {
            // Starts with an empty array rather than null; data contract deserialization does not
            // run constructors, which is why ToSerializableObject still guards with NullToEmpty.
            TableDefinitions = new TableDefinition[0];
        }

        public string ContentPath
        {
            get { return Name; }
        }

        public string ContentTypeId
        {
            // Exact, case-sensitive match: "plant.mdb" gives the Access id, while "plant.MDB", a
            // missing extension or a null Path gives the SQL id.
            get { return System.IO.Path.GetExtension(Path) == ".mdb" ? DatabaseContentTypes.AccessContentTypeId : DatabaseContentTypes.SqlContentTypeId; }
        }

        [DataMember(Order = 1)]
        [Content("SqlConnectionString")]
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        [DataMember(Order = 2)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember(Order = 3)]
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        [DataMember(Order = 4)]
        [Content("Tables")]
        public TableDefinition[] TableDefinitions
        {
            get { return _tableDefinitions; }
            set { _tableDefinitions = value; }
        }

        [DataMember(Order = 5)]
        [Content]
        [System.Xml.Serialization.XmlIgnore] 
        public DataStateDictionary AdditionalSettings
        {
            get { return _additionalSettings; }
            set { _additionalSettings = value; }
        }

        public object ToSerializableObject()
        {
            ProjectContent content;
            // Same test as ContentTypeId, so the node type always agrees with that property.
            if (System.IO.Path.GetExtension(Path) == ".mdb")
            {
                content = new ProjectContent(Name, DatabaseContentTypes.AccessContentTypeId, this);
                // Copies the SQL Express integrated security setting, with false as the fallback,
                // under the Access content name.
                content.Content.Add(DatabaseContentNames.UseIntegratedSecurity, AdditionalSettings.TryGetValue(DatabaseContentNames.SqlExpressUseIntegratedSecurity, false));
                content.Content.Add(DatabaseContentNames.AccessFileCategoryPath, Path);
            }
            else
            {
                content = new ProjectContent(Name, DatabaseContentTypes.SqlContentTypeId, this);
            }
            // Null table or query arrays are treated as empty, so a database without tables yields
            // a root node with no sub-contents.
            foreach (TableDefinition tableDefinition in TableDefinitions.NullToEmpty())
            {
                foreach (QueryDefinition queryDefinition in tableDefinition.Queries.NullToEmpty())
                {
                    // The cast holds because QueryDefinition.ToSerializableObject returns a
                    // ProjectContent.
                    ProjectContent subContent = (ProjectContent)queryDefinition.ToSerializableObject();
                    // Replaces the query's default path (its bare name) with one built from both
                    // names, so two tables that each have a query with the same name get distinct
                    // paths.
                    subContent.ContentPath = string.Format(DatabaseContentNames.QuerySubContentPath, tableDefinition.Name,
                        queryDefinition.Name);
                    subContent.Content.Add(DatabaseContentNames.TableDefinitionName, tableDefinition.Name);
                    content.SubContents.Add(subContent);
                }
            }
            return content;
        }
    }
}
