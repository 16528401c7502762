/*
 * Reads audit trail settings from the project settings dictionary. When they exist, it also
 * attaches the memory tag settings file to MemoryTagService as an extension. Load returns early
 * when the settings key is missing or the memory tag file is absent. Errors while attaching the
 * extension are logged, not thrown. MemoryTagService must already be registered with Project for
 * the extension step to work. Save writes the service under the audit trail settings file, and
 * ToSerializableObject wraps it with a fixed content type id.
 */
using NLog;
using System;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Core.Mapping;
using Cognex.Designer.ProjectConverter.DataContracts.AuditTrail;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Devices.Memory;
using Cognex.Designer.ProjectConverter.DataContracts.Devices.Internal;


namespace Cognex.Designer.ProjectConverter.Core.Services
{
    public class AuditTrailService : IApplicationService, ICustomSerializable
    {
        private AuditTrailSettings _settings;
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        public void Load(ProtoProjectFile file)
        {
            if (!file.LoadObject<DataStateDictionary>(Constants.Files.ProjectSettings).TryGetValue<AuditTrailSettings>(Constants.Keys.AuditTrailSettingsKey, out _settings))
                return;
            if (!file.ContainsObject(Constants.Files.MemoryTagSettings))
                return;
            try
            {
                DataStateDictionary memoryTagSettings = file.LoadObject<DataStateDictionary>(Constants.Files.MemoryTagSettings);
                // Dictionary.Add throws on a duplicate key, so a second Load against the same
                // MemoryTagService lands in the catch below and is only logged.
                Project.GetService<MemoryTagService>().Extensions.Add("f4c8f012ff69499fbefb0bb94f815e22", memoryTagSettings);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Unable to load AuditTrail Memory Tag");
            }
        }

        public void Save(JsonProjectFile file)
        {
            file.SaveObject((object)this, Constants.Files.AuditTrailSettings);
        }

        [Content]
        public AuditTrailSettings Settings
        {
            get
            {
                return this._settings;
            }
        }

        public object ToSerializableObject()
        {
            return (object) new ProjectContent(Constants.Files.AuditTrailSettings, "540c21b12ba5431dbe56e0d25bf86558", (object)this);
        }
    }
}
