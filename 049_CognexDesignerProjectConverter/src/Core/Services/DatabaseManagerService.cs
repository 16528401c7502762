/*
 * Reads database definitions from the proto database settings file and writes them under the
 * database manager settings file, so input and output use different file names.
 * ToSerializableObject pairs that output name with the matching content type and wraps the service
 * itself.
 */
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Core.Mapping;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Database.Internal;

namespace Cognex.Designer.ProjectConverter.Core.Services
{
    public class DatabaseManagerService : IApplicationService, ICustomSerializable
    {
        private DatabaseDefinition[] _databaseDefinitions;

        public void Load(ProtoProjectFile file)
        {
            this._databaseDefinitions = file.LoadObject<DatabaseDefinition[]>(Constants.Files.DatabaseSettings);
        }

        /// <summary>
        /// Null until Load has run.
        /// </summary>
        [SubContent]
        public DatabaseDefinition[] DatabaseDefinitions
        {
            get
            {
                return this._databaseDefinitions;
            }
        }

        public void Save(JsonProjectFile file)
        {
            file.SaveObject((object)this, Constants.Files.DatabaseManagerSettings);
        }

        public object ToSerializableObject()
        {
            return (object)new ProjectContent(Constants.Files.DatabaseManagerSettings, Constants.ProjectContentTypes.DatabaseManagerSettings, (object)this);
        }
    }
}
