/*
 * Collects general settings, plugin settings and generated metadata from a proto project, then
 * writes each to its own JSON file with DefaultJsonSerializer instead of SaveObject. Load logs,
 * rather than throws, when the general settings entry is missing or the plugin XML cannot be read.
 * Save skips any file whose field is null. ToSerializableObject throws NotSupportedException, so
 * this service cannot be wrapped as ProjectContent.
 */
using NLog;
using System;
using System.IO;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Core.Mapping;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Implementation;
using Cognex.Designer.ProjectConverter.DataContracts.Implementation.Project;
using Cognex.Designer.ProjectConverter.DataContracts.Plugin;
using Cognex.Designer.ProjectConverter.Json;

namespace Cognex.Designer.ProjectConverter.Core.Services
{
    public class ProjectSettingsService : IApplicationService, ICustomSerializable
    {
        private GeneralSettings _generalSettings;
        private ProjectPluginSettings _pluginSettings;
        private ProjectFileMetaData _metaData;
        private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        public void Load(ProtoProjectFile file)
        {
            DataStateDictionary dictionary = file.LoadObject<DataStateDictionary>(Constants.Files.ProjectSettings);
            if (!dictionary.TryGetValue<GeneralSettings>(Constants.Keys.GeneralSettingsKey, out _generalSettings))
            {
                Logger.Error(string.Format("Unable to load {0} in {1}", Constants.Keys.GeneralSettingsKey, Constants.Files.ProjectSettings));
            }
            try
            {
                using (Stream stream = file.OpenFile(Constants.Files.PluginSettings))
                {
                    _pluginSettings = Serialization.DeserializeXml<ProjectPluginSettings>(stream);
                }
            }
            catch (Exception e)
            {
                Logger.Error(e, $"Unable to load plugin settings in {Constants.Files.PluginSettings}");
            }
            // The metadata is built fresh on each Load with API version 3.0.0 and a fixed profile
            // string; it is not read from the source file.
            _metaData = new ProjectFileMetaData();
            _metaData.APIVersion = new System.Version(3, 0, 0);
            _metaData.Profile = "NetFx Profile";
        }

        public void Save(JsonProjectFile file)
        {
            if (_generalSettings != null)
            {
                using (Stream stream = file.CreateFile("Settings/ApplicationData.json"))
                    DefaultJsonSerializer.Serialize(_generalSettings, stream);
            }
            if (_pluginSettings != null)
            {
                using (Stream stream = file.CreateFile("Plugins/Settings.json"))
                    DefaultJsonSerializer.Serialize(_pluginSettings, stream);
            }
            // Load always sets the metadata, so this early return only applies when Save runs
            // without a prior Load.
            if (_metaData == null)
                return;
            using (Stream stream = file.CreateFile("Settings/ProjectInfo.json"))
            {
                DefaultJsonSerializer.Serialize(_metaData, stream);
            }
        }

        public object ToSerializableObject()
        {
            throw new NotSupportedException();
        }
    }
}
