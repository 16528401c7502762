/*
 * Keeps the ordered list of Overlord application components: four OverlordCameraConfig entries
 * followed by the four service components from OverlordConfigComponentDefaults. The service
 * entries are the same object references as the defaults, so changes made through this class also
 * show on the defaults object. Applications exposes a snapshot array of the list for
 * serialization. Update copies emulator camera settings onto the camera entries, and
 * ChangeCamenumFileLocation rewrites a command argument of two services by name.
 */
using Cognex.InSight.Emulator.Views;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Cognex.InSight.Emulator
{
    [DataContract]
    public class OverlordConfig
    {
        private readonly OverlordConfigComponentDefaults _defaults;

        [DataMember]
        public OverlordConfigComponent[] Applications => ConfigurationItems.ToArray();

        public OverlordConfig(OverlordConfigComponentDefaults defaults)
        {
            _defaults = defaults;
            ConfigurationItems = new List<OverlordConfigComponent>();
            CreateDefaults();
        }

        private void CreateDefaults()
        {
            ConfigurationItems.Add(new OverlordCameraConfig(0, "isc8402", "", true));
            ConfigurationItems.Add(new OverlordCameraConfig(1, "isc8402", "", false));
            ConfigurationItems.Add(new OverlordCameraConfig(2, "isc8402", "", false));
            ConfigurationItems.Add(new OverlordCameraConfig(3, "isc8402", "", false));
            ConfigurationItems.Add(_defaults.SystemUpdateServiceConfig);
            ConfigurationItems.Add(_defaults.CogNamerService);
            ConfigurationItems.Add(_defaults.CdrtCoreService);
            ConfigurationItems.Add(_defaults.WebServiceConfig);
        }

        private List<OverlordConfigComponent> ConfigurationItems { get; }

        /// <summary>
        /// Reads the --interfaceIP argument of the default name-server component, not the list
        /// entry, and strips quote and backslash characters, so a value of \"address\" becomes the
        /// bare address; the argument must be present, since the indexer returns null for a missing
        /// key.
        /// </summary>
        public string ControllerIP => _defaults.CogNamerService.ParsedCommand.Arguments["--interfaceIP"].Value.Replace("\"", "").Replace("\\", "");

        /// <summary>
        /// Entries whose name starts with "camemu" are deserialized as camera configs and all
        /// others as plain components; an existing entry with the same name is replaced at its old
        /// index so list order is kept, otherwise the new one is appended. SingleOrDefault throws
        /// when two entries share the name.
        /// </summary>
        private void ParseApplicationObject(JToken application)
        {
            string appName = application.SelectToken("Name").Value<string>();

            OverlordConfigComponent configComponent = ConfigurationItems.SingleOrDefault(p => p.Name == appName);

            OverlordConfigComponent newConfigComponent;
            if (appName.StartsWith("camemu"))
            {
                newConfigComponent = application.ToObject<OverlordCameraConfig>();
            }
            else
            {
                newConfigComponent = application.ToObject<OverlordConfigComponent>();
            }

            if (configComponent != null) // replace existing with same index position
            {
                int idx = ConfigurationItems.IndexOf(configComponent);
                ConfigurationItems.Remove(configComponent);
                ConfigurationItems.Insert(idx, newConfigComponent);
            }
            else // create new
            {
                ConfigurationItems.Add(newConfigComponent);
            }
        }

        public void Update(EmulatorConfiguration configResult)
        {
            var idx = new List<CamenumItem>();
            foreach (var emulatorCameraSetting in configResult.Cameras)
            {
                // The setting at list index i is matched to the camera config whose DeviceId is i
                // + 1, so the first setting updates DeviceId 1; when no such entry exists, config
                // is null and the next line throws.
                var config = ConfigurationItems.FirstOrDefault(p => p is OverlordCameraConfig && (p as OverlordCameraConfig).DeviceId == (configResult.Cameras.IndexOf(emulatorCameraSetting) + 1)) as OverlordCameraConfig;
                config.Model = emulatorCameraSetting.Model;
                config.AutoStart = emulatorCameraSetting.IsEnabled;
                config.ImageDatabase = new OverloardConfigPath(emulatorCameraSetting.ImageDatabase);

                // Port is DeviceId minus one, so the setting matched to DeviceId 1 gets port 0.
                idx.Add(new CamenumItem()
                {
                    CameraName = config.AuthenticationName,
                    IP = config.IP,
                    Port = config.DeviceId - 1,
                });
            }
        }

        /// <summary>
        /// Both services get a space separator, so the command renders as "--camenumConfig path";
        /// cdrtcore already has the key and its value is replaced, while sysupdsvr does not and the
        /// argument is appended at its end.
        /// </summary>
        public void ChangeCamenumFileLocation(string camenumConfigFile)
        {
            this.GetConfig("cdrtcore").UpdateCommandArgument("--camenumConfig", camenumConfigFile, " ");
            this.GetConfig("sysupdsvr").UpdateCommandArgument("--camenumConfig", camenumConfigFile, " ");
        }

        private OverlordConfigComponent GetConfig(string configName)
        {
            // Exact, case-sensitive match on Name; returns null when no entry has that name.
            return ConfigurationItems.FirstOrDefault(p => p.Name.Equals(configName));
        }
    }
}
