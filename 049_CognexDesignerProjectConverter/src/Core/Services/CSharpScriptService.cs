/*
 * Reads script settings from one entry of the project settings dictionary and saves the service as
 * the C# script settings file. The TryGetValue result is ignored, so a missing entry is not
 * reported and Save still writes whatever Settings holds. ToSerializableObject uses the script
 * settings file name both as the content path and as its content type.
 */
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Core.Mapping;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal;


namespace Cognex.Designer.ProjectConverter.Core.Services
{
    public class CSharpScriptService : IApplicationService, ICustomSerializable
    {
        private ScriptSettings _settings;

        public void Load(ProtoProjectFile file)
        {
            DataStateDictionary dataStateDictionary = file.LoadObject<DataStateDictionary>(Constants.Files.ProjectSettings);
            dataStateDictionary.TryGetValue<ScriptSettings>("2324c38629594d6b8e5f31b19bfb9cff", out _settings);
        }

        public void Save(JsonProjectFile file)
        {
            file.SaveObject((object)this, Constants.Files.CSharpScriptSettings);
        }

        [Content]
        public ScriptSettings Settings
        {
            get
            {
                return this._settings;
            }
        }

        public object ToSerializableObject()
        {
            return (object)new ProjectContent(Constants.Files.CSharpScriptSettings, Constants.Files.CSharpScriptSettings, (object)this);
        }
    }
}
