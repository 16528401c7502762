using Cognex.InSight.ViDi.LegacyEmulatorConfigurator.Data;
using Cognex.Platform;
using Newtonsoft.Json;
using System.IO;

namespace Cognex.InSight.ViDi.LegacyEmulatorConfigurator.Services
{
    public class EmulatorSettingProvider : IEmulatorSettingProvider
    {
        /// <summary>
        /// Reads the settings file at path, creating it with defaults first when it does not exist,
        /// so the first call always leaves a file on disk.
        /// </summary>
        public PlatformOptionsV2 Read(string path)
        {
            // A missing file is the only case handled here; an unreadable file or malformed JSON
            // still throws from the read or the deserializer.
            if (!File.Exists(path))
            {
                var settings = CreateDefaultSettings();
                // Defaults are persisted before returning, so the next Read loads them from disk
                // instead of rebuilding them.
                Write(path, settings);
                return settings;
            }

            var jsonContent = File.ReadAllText(path);
            // A file holding only the JSON literal null deserializes to null, so callers can
            // receive null from this path.
            var result = JsonConvert.DeserializeObject<PlatformOptionsV2>(jsonContent);
            return result;
        }

        /// <summary>
        /// Overwrites the whole file at path; indented output keeps it readable and editable by
        /// hand.
        /// </summary>
        public void Write(string path, PlatformOptionsV2 settings)
        {
            var settingsFileContent = JsonConvert.SerializeObject(settings, Formatting.Indented);
            File.WriteAllText(path, settingsFileContent);
        }

        /// <summary>
        /// Compares two configurations by their serialized JSON text rather than property by
        /// property, so any field the serializer emits takes part.
        /// </summary>
        public bool IsDifferent(PlatformOptionsV2 options, PlatformOptionsV2 other)
        {
            // Both sides use the same serializer settings, so only differing values can change the
            // text.
            var currentJson = JsonConvert.SerializeObject(options, Formatting.Indented);
            var otherJson = JsonConvert.SerializeObject(other, Formatting.Indented);
            return currentJson != otherJson;
        }

        private static PlatformOptionsV2 CreateDefaultSettings()
        {
            // Every emulated camera in the defaults reads images from this one folder.
            var dir = @"C:\ProgramData\Cognex\In-Sight\In-Sight ViDi PC\1.2.0\pubfs\Images";
            // LastStart is set to DateTime.MinValue, and the discovered-camera list starts empty,
            // so nothing in the defaults suggests a previous run.
            var settings = new PlatformOptionsV2
            {
                StartupMode = PlatformStartupMode.Manual,
                HostIP = "127.0.0.1",
                LastStart = System.DateTime.MinValue,

                MaintenancePort = 8084,
                HttpPort = 80,
                HttpsPort = 443,
                FtpPort = 21,
                SshPort = 22,
                TelnetPort = 23,

                MinimumFirmware = "0.0.0.0",

                StatusPollIntervalInSec = 10,
                Type = 13,
                SubType = 1,
                MaxCameras = 4,

                IsLicensed = true,
                IsEmulationLicensed = true,

                DiscoveredCameras = new System.Collections.Generic.List<string>(),

                CurrentOperationMode = PlatformMode.None,
                StartupOperation = new StartupOperation
                {
                    Mode = PlatformMode.None,
                    Version = "IS ViDi 1.2.0"
                },

                OperationModes = new System.Collections.Generic.List<OperationalModeV2>
                {
                    new OperationalModeV2
                    {
                        // Each operation mode lists one emulation entry per camera, so
                        // EmulationSettings has NumberOfCameras entries: one here, four for the PC
                        // mode.
                        PlatformMode = PlatformMode.D905M,
                        Name = "In-Sight D905M",
                        NumberOfCameras = 1,
                        EmulationSettings = new System.Collections.Generic.List<CamEmulationV2>()
                        {
                            new CamEmulationV2()
                            {
                                // Slot names count up from cam0; the PC mode fills cam0 through
                                // cam3 to reach MaxCameras of 4.
                                CamSlot = "cam0",
                                Resolution = "2448x2048",
                                Directory = dir,
                                Enabled = true,
                                IsResolutionChangeSupported = false
                            }
                        }
                    },

                    new OperationalModeV2
                    {
                        PlatformMode = PlatformMode.D902M,
                        Name = "In-Sight D902M",
                        NumberOfCameras = 1,
                        EmulationSettings = new System.Collections.Generic.List<CamEmulationV2>()
                        {
                            new CamEmulationV2()
                            {
                                // The D902M default uses 1920x1200 and the D905M uses 2448x2048;
                                // both models keep a fixed resolution.
                                CamSlot = "cam0",
                                Resolution = "1920x1200",
                                Directory = dir,
                                Enabled = true,
                                IsResolutionChangeSupported = false
                            }
                        }
                    },

                    new OperationalModeV2
                    {
                        PlatformMode = PlatformMode.ViDiPcEmulation,
                        Name = "In-Sight ViDi PC",
                        NumberOfCameras = 4,

                        EmulationSettings = new System.Collections.Generic.List<CamEmulationV2>()
                        {
                            new CamEmulationV2()
                            {
                                // Only the PC emulation slots allow resolution changes; each one
                                // starts at 640x480.
                                CamSlot = "cam0",
                                Resolution = "640x480",
                                Directory = dir,
                                Enabled = true,
                                IsResolutionChangeSupported = true
                            },
                            new CamEmulationV2()
                            {
                                CamSlot = "cam1",
                                Resolution = "640x480",
                                Directory = dir,
                                Enabled = true,
                                IsResolutionChangeSupported = true
                            },
                            new CamEmulationV2()
                            {
                                CamSlot = "cam2",
                                Resolution = "640x480",
                                Directory = dir,
                                Enabled = true,
                                IsResolutionChangeSupported = true
                            },
                            new CamEmulationV2()
                            {
                                CamSlot = "cam3",
                                Resolution = "640x480",
                                Directory = dir,
                                Enabled = true,
                                IsResolutionChangeSupported = true
                            }
                        }
                    }
                }
            };

            return settings;
        }
    }
}
