// (a using of Cognex.Designer.ProjectConverter.Core.Internal dropped: no part holds it, nothing here uses it)
using Cognex.Designer.ProjectConverter.DataContracts.Alarms;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal;
using Cognex.Designer.ProjectConverter.Resources;

namespace Cognex.Designer.ProjectConverter.Core.Services
{
    /// <summary>
    /// Carries a project's alarm definitions from the protobuf project into the JSON project. Load
    /// fills the fields, Save hands this service to the JSON file under the alarm definitions id,
    /// and ToSerializableObject wraps it with that id and its type name.
    /// </summary>
    public class AlarmEventService : IApplicationService
    {
        #region Fields

        private AlarmDefinition[] _alarms;
        private ScriptObjectCollection _scriptObjects;

        #endregion

        #region Public interface

        /// <summary>
        /// Null until Load has run.
        /// </summary>
        [SubContent]
        public AlarmDefinition[] Alarms => _alarms;

        #endregion

        #region Implementation of IApplicationService

        /// <summary>
        /// Both entries must exist. If the second load throws, _alarms has already been replaced
        /// while _scriptObjects keeps its previous value.
        /// </summary>
        public void Load(ProtoProjectFile file)
        {
            _alarms = file.LoadObject<AlarmDefinition[]>(ConverterMessages.AlarmDefinitionsId);
            _scriptObjects = file.LoadObject<ScriptObjectCollection>(ConverterMessages.ScriptObjectCollectionId);
        }

        public void Save(JsonProjectFile file)
        {
            file.SaveObject(this, ConverterMessages.AlarmDefinitionsId);
        }

        #endregion

        #region Implementation of ICustomSerializable

        public object ToSerializableObject()
        {
            return new ProjectContent(ConverterMessages.AlarmDefinitionsId, ConverterMessages.AlarmDefinitionsTypeName,
                                      this);
        }

        #endregion
    }
}
