/*
 * Keeps named settings objects in a process-wide cache and stores each one as a JSON file, named
 * after the setting, in a plugin-settings folder under the private user data folder. GetSetting
 * reads from disk on first request and caches only non-null results, while SetSetting replaces the
 * cached object without writing anything. Nothing reaches disk until SaveSetting or
 * SaveAllSettings runs, and SaveSetting needs the name to be cached already.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cognex.Core.Utils;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.Utils.IO;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Editor
{
    public abstract class EnvironmentSettings
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(EnvironmentSettings));
        /// <summary>
        /// Keys are setting names, which also become the JSON file names, so one name maps to one
        /// file.
        /// </summary>
        private static readonly Dictionary<string, object> PluginSettings = new Dictionary<string, object>();
        private static readonly DefaultJsonSerializer Serializer = new DefaultJsonSerializer();

        public static IEnumerable<KeyValuePair<string, object>> GetAllSettings()
        {
            return PluginSettings.Select(i => i);
        }

        public static T GetSetting<T>(string settingName) where T : class, new()
        {
            // A cached object of a different type makes this cast throw InvalidCastException.
            if (PluginSettings.ContainsKey(settingName)) return (T) PluginSettings[settingName];

            // A missing file yields a fresh T that gets cached; an IOException yields null, so a
            // new T is returned uncached and the next call reads the disk again.
            var result = DeserializeSettingData<T>(settingName);
            if (result != null)
            {
                PluginSettings.Add(settingName, result);
            }

            return result ?? new T();
        }

        public static void SaveAllSettings()
        {
            foreach (var pluginSetting in PluginSettings)
            {
                SaveSetting(pluginSetting.Key);
            }
        }

        public static void SaveSetting(string settingName)
        {
            // Throws KeyNotFoundException if the name was never loaded or set.
            SerializeSettingData(settingName, PluginSettings[settingName]);
        }

        public static void SetSetting(string settingName, object settingsObj)
        {
            if (!PluginSettings.ContainsKey(settingName))
                PluginSettings.Add(settingName, settingsObj);
            else
                PluginSettings[settingName] = settingsObj;
        }

        private static string GetPrivateUserDataFolder()
        {
            IApplicationFolders applicationFolders = Locator.Current.GetInstance<IApplicationFolders>();
            return Path.Combine(applicationFolders.GetPrivateUserDataFolder(true), ConstStrings.PluginSettingsFolderName);
        }

        private static T DeserializeSettingData<T>(string settingName) where T : new()
        {
            try
            {
                //Deserialize the data
                var filePath = Path.Combine(GetPrivateUserDataFolder(), settingName) + ".json";
                // For a setting named "Layout" the path is the settings folder plus "Layout.json".
                if (!File.Exists(filePath))
                {
                    Logger.Trace("No settings file at {0}", filePath);
                    return new T();
                }

                // FileShare.ReadWrite lets other handles keep reading or writing the file while it
                // is open.
                using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    var result = Serializer.Deserialize<T>(fileStream);
                    fileStream.Flush(true);
                    return result;
                }
            }
            catch (IOException e)
            {
                Logger.WarnException($"{typeof(EnvironmentSettings).Name} instance is not available.", e);
                // For the class types GetSetting passes, this is null, which GetSetting treats as
                // "do not cache".
                return default(T);
            }
        }

        private static void SerializeSettingData(string settingName, object settingObject)
        {
            //Serialize the data
            var directory = GetPrivateUserDataFolder();
            FileHelper.SafeCreateFolder(directory, out string errorMessage);
            // Folder errors come back through errorMessage, so they are rethrown before any file
            // is opened.
            if (!string.IsNullOrEmpty(errorMessage)) throw new IOException(errorMessage);
            // FileMode.Create truncates an existing file, so the object fully replaces earlier
            // contents.
            using (FileStream fileStream =
                new FileStream(Path.Combine(GetPrivateUserDataFolder(), settingName) + ".json", FileMode.Create))
            {
                Serializer.Serialize(settingObject, fileStream);
                fileStream.Flush(true);
            }
        }

    }
}
