/*
 * Reads alarm definitions from a proto project file and writes the service back out as JSON under
 * the alarm events file name. Load must run before Save, because Save serializes this object and
 * Alarms only exposes what Load read. ToSerializableObject wraps the service in a ProjectContent
 * entry with the alarm events file name and content type.
 */
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Core.Mapping;
using Cognex.Designer.ProjectConverter.DataContracts.Alarms;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal;


namespace Cognex.Designer.ProjectConverter.Core.Services
{
    public class AlarmEventService : IApplicationService, ICustomSerializable
    {
        private AlarmDefinition[] _alarms;
        private ScriptObjectCollection _scriptObjects;

        public void Load(ProtoProjectFile file)
        {
            _alarms = file.LoadObject<AlarmDefinition[]>(Constants.Files.AlarmEvents);
            _scriptObjects = file.LoadObject<ScriptObjectCollection>(Constants.Files.CSharpScriptObject);
        }

        public void Save(JsonProjectFile file)
        {
            file.SaveObject((object)this, Constants.Files.AlarmEvents);
        }

        /// <summary>
        /// Returns the array read by Load, or null if Load has not run.
        /// </summary>
        [SubContent]
        public AlarmDefinition[] Alarms
        {
            get
            {
                return this._alarms;
            }
        }

        public object ToSerializableObject()
        {
            return (object)new ProjectContent(Constants.Files.AlarmEvents, Constants.ProjectContentTypes.AlarmEvents, (object)this);
        }
    }
}
