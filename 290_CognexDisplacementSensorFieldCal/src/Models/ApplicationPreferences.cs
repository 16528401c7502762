using System;
using System.IO;
using System.Xml.Serialization;

namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    /// <summary>The files the calibrator last used, kept between runs in the preferences file.</summary>
    [Serializable()]
    public class PersistedApplicationPreferences
    {
        public string Current_SetupFile_Directory { get; set; } = string.Empty;
        public string Current_SetupFile_FilePath { get; set; } = string.Empty;
        public string Current_CalibrationFile_Directory { get; set; } = string.Empty;
        public string Current_CalibrationFile_FilePath { get; set; } = string.Empty;
    }

    /// <summary>
    /// Single shared instance holding the persisted preferences; they are read from the preferences file when
    /// the system starts and written back whenever a screen records a new setup or calibration file.
    /// </summary>
    public sealed class ApplicationPreferences
    {
        private static readonly ApplicationPreferences instance = new ApplicationPreferences();

        private ApplicationPreferences()
        {
            Persisted_Application_Preferences = new PersistedApplicationPreferences();
        }

        public static ApplicationPreferences Instance
        {
            get { return instance; }
        }

        public PersistedApplicationPreferences Persisted_Application_Preferences { get; set; }

        /// <summary>
        /// Called once at start-up: reads the preferences file if there is one; a file that cannot be read leaves
        /// empty preferences.
        /// </summary>
        public void DummyCallToInstantiate(string filePath)
        {
            bool found = !string.IsNullOrEmpty(filePath) && File.Exists(filePath);
            if (found)
            {
                try
                {
                    using (FileStream stream = File.OpenRead(filePath))
                    {
                        Persisted_Application_Preferences = (PersistedApplicationPreferences)new XmlSerializer(typeof(PersistedApplicationPreferences)).Deserialize(stream);
                    }
                }
                catch (InvalidOperationException)
                {
                    Persisted_Application_Preferences = new PersistedApplicationPreferences();
                    found = false;
                }
            }
            SystemConfig.Instance.ApplicationPreferencesFile_Found = found;
            SystemConfig.Instance.Persisted_Application_Preferences = Persisted_Application_Preferences;
        }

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
            SystemConfig.Instance.ApplicationPreferencesFile_Found = true;
        }

        /// <summary>True when the preferences name a setup file that is there.</summary>
        public bool HasSetupFile()
        {
            return Persisted_Application_Preferences != null
                && Utility.FileExists(Persisted_Application_Preferences.Current_SetupFile_FilePath);
        }
    }
}
