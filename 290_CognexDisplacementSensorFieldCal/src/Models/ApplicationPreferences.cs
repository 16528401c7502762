using System;
using System.IO;
using System.Xml.Serialization;

namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    /// <summary>
    /// The files the user last chose (setup and calibration file, and their folders), kept between
    /// runs in the application preferences file.
    /// </summary>
    [Serializable()]
    public class PersistedApplicationPreferences
    {
        public string Current_SetupFile_Directory { get; set; }
        public string Current_SetupFile_FilePath { get; set; }
        public string Current_CalibrationFile_Directory { get; set; }
        public string Current_CalibrationFile_FilePath { get; set; }
    }

    /// <summary>
    /// Process-wide holder of the persisted preferences: read from the preferences file on the
    /// first call that names it, written back by SaveApplicationPreferences.
    /// </summary>
    public class ApplicationPreferences
    {
        private static volatile ApplicationPreferences instance;
        private static readonly object syncRoot = new object();
        private bool loaded;

        public static ApplicationPreferences Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new ApplicationPreferences();
                        }
                    }
                }
                return instance;
            }
        }

        public PersistedApplicationPreferences Persisted_Application_Preferences { get; set; } = new PersistedApplicationPreferences();

        /// <summary>
        /// Creates the instance and, the first time, reads the preferences from filePath. A missing
        /// or unreadable file leaves the empty preferences.
        /// </summary>
        public void DummyCallToInstantiate(string filePath)
        {
            if (loaded)
            {
                return;
            }
            loaded = true;
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return;
            }
            try
            {
                using (FileStream stream = File.OpenRead(filePath))
                {
                    var read = (PersistedApplicationPreferences)new XmlSerializer(typeof(PersistedApplicationPreferences)).Deserialize(stream);
                    if (read != null)
                    {
                        Persisted_Application_Preferences = read;
                    }
                }
            }
            catch (InvalidOperationException)
            {
                // Not a preferences file: keep the empty preferences.
            }
        }

        /// <summary>Writes the preferences to filePath, creating its folder when needed.</summary>
        public void SaveApplicationPreferences(string filePath)
        {
            string directory = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
            using (FileStream stream = File.Create(filePath))
            {
                new XmlSerializer(typeof(PersistedApplicationPreferences)).Serialize(stream, Persisted_Application_Preferences);
            }
        }

        /// <summary>True when a setup file was remembered and still exists.</summary>
        public bool HasSetupFile()
        {
            string path = Persisted_Application_Preferences.Current_SetupFile_FilePath;
            return !string.IsNullOrEmpty(path) && File.Exists(path);
        }
    }
}
