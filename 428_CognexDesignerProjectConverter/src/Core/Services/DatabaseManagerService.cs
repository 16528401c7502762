// (a using of Cognex.Designer.ProjectConverter.Core.Internal dropped: no part holds it, nothing here uses it)
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Database.Internal;
using Cognex.Designer.ProjectConverter.Resources;

namespace Cognex.Designer.ProjectConverter.Core.Services
{
    /// <summary>
    /// Moves the database definitions from the protobuf project to the JSON project, through the
    /// same Load, Save and ToSerializableObject steps as the other services.
    /// </summary>
    public class DatabaseManagerService : IApplicationService
    {
        #region Fields

        private DatabaseDefinition[] _databaseDefinitions;

        #endregion

        #region Public interface

        /// <summary>
        /// Null until Load runs; a failed load leaves it unchanged.
        /// </summary>
        [SubContent]
        public DatabaseDefinition[] DatabaseDefinitions => _databaseDefinitions;

        #endregion

        #region Implementation of IApplicationService

        public void Load(ProtoProjectFile file)
        {
            // Reads under DatabaseDefinitionId, whereas Save and ToSerializableObject both use
            // DatabaseManagerId. The written content therefore carries a different id from the one
            // it was loaded by.
            _databaseDefinitions = file.LoadObject<DatabaseDefinition[]>(ConverterMessages.DatabaseDefinitionId);
        }

        public void Save(JsonProjectFile file)
        {
            file.SaveObject(this, ConverterMessages.DatabaseManagerId);
        }

        #endregion

        #region Implementation of ICustomSerializable

        public object ToSerializableObject()
        {
            return new ProjectContent(ConverterMessages.DatabaseManagerId,
                                      ConverterMessages.DatabaseDefinitionsTypeName,
                                      this);
        }

        #endregion
    }
}
