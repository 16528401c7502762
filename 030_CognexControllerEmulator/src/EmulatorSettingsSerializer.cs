/*
 * Base class that reads and writes emulator settings as indented JSON through one shared
 * Newtonsoft serializer. The generic reader deserializes any file into the requested type, while
 * derived classes supply the reader that returns an emulator configuration. One writer puts a
 * settings file named after the settings into a directory, creating the directory first; the other
 * writes any object to an exact path.
 */
using System.IO;
using Newtonsoft.Json;

namespace Cognex.Controller.Emulator
{
    public abstract class EmulatorSettingsSerializer
    {
        private readonly JsonSerializer _serializer;

        protected EmulatorSettingsSerializer()
        {
            _serializer = new JsonSerializer {Formatting = Formatting.Indented};
        }

        public T ReadConfigFile<T>(string filePath)
        {
            using (var fileStream = File.OpenRead(filePath))
            using (var textReader = new StreamReader(fileStream))
            using (var reader = new JsonTextReader(textReader))
            {
                return (T) _serializer.Deserialize(reader, typeof(T));
            }
        }

        public abstract IEmulatorConfiguration ReadConfigFile(string path);

        public void WriteCameraSettings(string emulatorDirectory, string settingsName, IEmulatorConfiguration configuration)
        {
            if (!Directory.Exists(emulatorDirectory))
                Directory.CreateDirectory(emulatorDirectory);
            // The file name is the settings name plus .json, so camera1 becomes camera1.json, and
            // an existing file of that name is overwritten.
            using (var sw = new StreamWriter(Path.Combine(emulatorDirectory, string.Format("{0}.json", settingsName))))
            {
                _serializer.Serialize(sw, configuration);
            }
        }

        /// <summary>
        /// Serializes a configuration file to disk
        /// </summary>
        /// <param name="filePath">The path to the file</param>
        /// <param name="configFile">The object to the config file</param>
        public void SerializeConfigFile(string filePath, object configFile)
        {
            using (TextWriter tw = new StreamWriter(filePath))
            {
                _serializer.Serialize(tw, configFile);
            }
        }
    }
}
