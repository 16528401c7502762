using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cognex.Extensions;
using Newtonsoft.Json;

namespace Cognex.Platform
{
    /// <summary>
    /// This class defines the configuration data that can be user configured and used across platform versions.
    /// </summary>
    public class PlatformConfiguration
    {
        public const int DefaultResolutionWidth = 640;
        public const int DefaultResolutionHeight = 480;
        public const string vgaResolution = "640x480";
        public const int MaxPossibleCameras = 4;

        /// <summary>
        /// Startup mode of the platform
        /// </summary>
        public PlatformStartupMode StartupMode { get; set; }

        /// <summary>
        /// Port number used for maintenance connections to the platform
        /// </summary>
        public int MaintenancePort { get; set; }

        /// <summary>
        /// Port number used for HTTP (web browser) connections
        /// </summary>
        public int HttpPort { get; set; }

        /// <summary>
        /// Port number used for FTP connections
        /// </summary>
        public int FtpPort { get; set; }

        /// <summary>
        /// Port number used for HTTPS (encrypted web browser) connections
        /// </summary>
        public int HttpsPort { get; set; }

        /// <summary>
        /// Port number used for SSH connections
        /// </summary>
        public int SshPort { get; set; }

        /// <summary>
        /// Port number used for Telnet connections
        /// </summary>
        public int TelnetPort { get; set; }

        /// <summary>
        /// Type (version) of the platform
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// SubType of the platform
        /// </summary>
        public int SubType { get; set; }

        /// <summary>
        /// The specified host ip the platform was last started with. This is populated by the first successful start.
        /// </summary>
        public string HostIP { get; set; }

        /// <summary>
        /// The specified host ip adapter id the platform was last started with. This is populated by the first successful start.
        /// </summary>
        public string NetworkAdapterId { get; set; }

        /// <summary>
        /// Minimum version of the firmware to be compatible with the current platform.
        /// </summary>
        public string MinimumFirmware { get; set; }

        /// <summary>
        /// Specifies how often, in seconds, to continue to check the connection/status of configured devices.
        /// </summary>
        public int StatusPollIntervalInSec { get; set; }

        /// <summary>
        /// List of discovered cameras
        /// </summary>
        public List<string> DiscoveredCameras { get; set; }

        /// <summary>
        /// Maximum number of cameras supported by the platform running on this device
        /// </summary>
        public int MaxCameras { get; set; }

        /// <summary>
        /// Is the emulation licensed for the current platform version?
        /// </summary>
        public bool IsEmulationLicensed { get; set; }

        /// <summary>
        /// Did the last startup cycle end with a fault?
        /// </summary>
        public bool AtLastStartWasFaulted { get; set; }

        /// <summary>
        /// Is the product licensed for the current platform version?
        /// </summary>
        public bool IsLicensed { get; set; }

        /// <summary>
        /// Licenses the user has installed on this platform
        /// </summary>
        public List<string> Licenses { get; set; }

        /// <summary>
        /// Does the platform require elevated permissions to automatically start the Universal Service layer to run the emulator?
        /// </summary>
        public bool AutoElevelatePermissionsWhenEmulated { get; set; }

        /// <summary>
        /// Time of the last start
        /// </summary>
        public DateTime LastStart { get; set; }

        /// <summary>
        /// When running as a service, use the host ip specified here and not the value in the MachineAccessService
        /// </summary>
        public bool IpOverride { get; set; }

        /// <summary>
        /// Startup options used when starting the platform.
        /// </summary>
        public StartupOperation StartupOperation { get; set; }

        /// <summary>
        /// Hash of the file, to detect if the file changed
        /// </summary>
        public static int Hash { get; set; }

        private static readonly object _lock = new object();

        #region Emulation mode options

        /// <summary>
        /// List of the different modes this platform can run in depending on the type of camera.
        /// </summary>
        public List<ConfiguredOperationalMode> OperationModes { get; set; }

        /// <summary>
        /// The currently active operational mode.
        /// Since the platform currently only supports one at a time,
        /// this value determines which of the entries in OperationModes is used.
        /// </summary>
        public PlatformMode CurrentOperationMode { get; set; }

        #endregion
        #region Load and Save

        /// <summary>
        /// Reads the saved configuration and fits each mode's camera list to maxCameras. Any
        /// exception is logged and treated like a missing file, so a corrupt file yields defaults
        /// when defaultIfMissing is true, else null.
        /// </summary>
        public static PlatformConfiguration Load(bool defaultIfMissing, int maxCameras = MaxPossibleCameras, PlatformMode defaultMode = PlatformMode.None)
        {
            PlatformConfiguration configuration = null;
            try
            {
                // Zero licensed cameras would trim every emulation list to empty, so at least one
                // camera slot is always kept.
                if (maxCameras == 0)
                {
                    Logging.LogWarning("No licensed cameras, allow the configuration to have 1.");
                    maxCameras = 1;
                }

                string text;
                // Only the file read is under the lock; deserializing and fixing up happen outside
                // it on this process's own copy of the text.
                lock (_lock)
                {
                    if (File.Exists(FilePath))
                    {
                        text = File.ReadAllText(FilePath);
                    }
                    else
                    {
                        // The default path also writes a new file through Save, so a missing file
                        // is created on this call when defaultIfMissing is true.
                        return defaultIfMissing ? CreateDefaultOptions(maxCameras) : null;
                    }
                }

                // Hash is taken from the raw file text, so only a byte-identical file gives the
                // same value; reformatting the JSON changes it.
                Hash = text.GetHashCode();
                configuration = JsonConvert.DeserializeObject<PlatformConfiguration>(text);

                // Setup default operation modes on first launch
                if (configuration.OperationModes == null)
                {
                    // A file without OperationModes takes defaultMode as the current mode,
                    // overriding whatever CurrentOperationMode the file held.
                    configuration.CurrentOperationMode = defaultMode;
                    configuration.OperationModes = CreateSupportedOperationModes(DefaultCamEmulation(PlatformMode.None).Take(maxCameras).ToList());
                }
                else
                {
                    foreach (var mode in configuration.OperationModes)
                    {
                        // Null entries in the saved list are left in place and skipped here.
                        if (mode == null) continue;

                        // Check if any cameras were licensed or unlicensed since the last time the configuration was read
                        int updatedCameraCount = Math.Min(maxCameras, mode.NumberOfCameras);

                        // Check to see if the emulation files affected
                        int originalCount = mode.EmulationSettings?.Count ?? 0;
                        // Rebuilds when the list is null, empty, or its count differs from the
                        // capped count. Example: 2 saved cameras and maxCameras 4 gives 2 saved
                        // plus 4 defaults, trimmed below to min(4, NumberOfCameras).
                        if (mode.EmulationSettings?.Any() != true || mode.EmulationSettings.Count != updatedCameraCount)
                        {
                            // Check to see if any cameras were unlicensed or licensed in the last reload of the configuration
                            var originalEmulationSettings = mode.EmulationSettings;
                            mode.EmulationSettings = new List<CamEmulation>();
                            if (originalEmulationSettings != null)
                            {
                                // Saved entries go first so user folders and resolutions survive;
                                // defaults only fill the slots after them.
                                mode.EmulationSettings.AddRange(originalEmulationSettings);
                            }
                            mode.EmulationSettings.AddRange(DefaultCamEmulation(mode.PlatformMode));
                            Logging.LogWarning($"No emulation settings found in {mode.Name}, or number changed from {originalCount} to {updatedCameraCount} using defaults");
                        }
                        // Renumbers CamSlot by position after the merge, so appended defaults
                        // never clash with the saved cam0..camN names.
                        CheckEmulationList(mode.EmulationSettings);

                        // Trimming comes last so the merged list never exceeds min(maxCameras,
                        // NumberOfCameras); licensing fewer cameras drops the trailing slots.
                        mode.EmulationSettings = mode.EmulationSettings.Take(updatedCameraCount).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Log("Failed to load the settings\n" + ex, System.Diagnostics.EventLogEntryType.Error);
            }
            // The fallback may also create and save a default file.
            return configuration ?? (defaultIfMissing ? CreateDefaultOptions(maxCameras) : null);
        }

        /// <summary>
        /// Writes the whole configuration; failures are logged and swallowed, so callers get no
        /// sign the file was not written.
        /// </summary>
        public static void Save(PlatformConfiguration options)
        {
            try
            {
                string json = JsonConvert.SerializeObject(options, Formatting.Indented);
                // Hash is updated before the write, so it changes even when the write then fails.
                Hash = json.GetHashCode();
                lock (_lock)
                {
                    // File.Create truncates any existing file; a failure mid-write can leave it
                    // partial or empty.
                    using (FileStream writer = File.Create(FilePath))
                    {
                        using (var streamWriter = new StreamWriter(writer))
                        {
                            // Blocks on the async write so the lock is held until the text is
                            // flushed.
                            streamWriter.WriteAsync(json).Wait();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Log("Failed to save the settings\n" + e, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Slot names follow list order (cam0, cam1, ...), and blank directories or resolutions get
        /// defaults; null list is a no-op.
        /// </summary>
        public static void CheckEmulationList(List<CamEmulation> info)
        {
            if (info == null) return;

            var index = 0;
            foreach (var entry in info)
            {
                // Any stored CamSlot is overwritten, so order in the list, not the saved name,
                // decides the slot.
                entry.CamSlot = $"cam{index++}";
                entry.Directory = string.IsNullOrWhiteSpace(entry.Directory) ? DefaultEmulationFolder : entry.Directory;
                entry.Resolution = string.IsNullOrWhiteSpace(entry.Resolution) ? vgaResolution : entry.Resolution;
            }
        }
        #endregion

        #region File Locations

        /// <summary>
        /// The file name carries the version, so each version reads and writes its own file.
        /// </summary>
        public static string FilePath { get { return Path.Combine(DataFolderPath, "configs", "platformoptions_1.9.1.json"); } }

        [JsonIgnore]
        public bool IsEmulating { get { return (CurrentOperationMode != PlatformMode.ViDiPcProduction && CurrentOperationMode != PlatformMode.None); } }

        #region Emulation

        [JsonIgnore]
        public List<CamEmulation> EmulationList => OperationModes.FirstOrDefault(m => m.PlatformMode == CurrentOperationMode)?.EmulationSettings ?? new List<CamEmulation>();

        [JsonIgnore]
        public ConfiguredOperationalMode CurrentEmulationModeConfiguration => OperationModes.FirstOrDefault(m => m.PlatformMode == CurrentOperationMode);

        private static string _defaultEmulationFolder;

        /// <summary>
        /// Computed once and cached for the process lifetime.
        /// </summary>
        private static string DefaultEmulationFolder => _defaultEmulationFolder ?? (_defaultEmulationFolder = Path.Combine(DataFolderPath, "pubfs"));

        #endregion

        #endregion

        #region Startup Defaults

        /// <summary>
        /// Creates the default options to be used if no configuration file exists.
        /// </summary>
        /// <returns></returns>
        public static PlatformConfiguration CreateDefaultOptions(int maxCameras = MaxPossibleCameras)
        {
            var startupMode = new StartupOperation
            {
                Mode = PlatformMode.None,
                Version = "IS ViDi 1.9.1"
            };

            var defaultMode = PlatformMode.None;

            var defaultOps = new PlatformConfiguration
            {
                StartupMode = PlatformStartupMode.Manual,
                HostIP = "127.0.0.1",
                LastStart = DateTime.MinValue,
                MaintenancePort = 8084,
                HttpPort = 80,
                HttpsPort = 443,
                FtpPort = 21,
                SshPort = 22,
                TelnetPort = 23,
                MinimumFirmware = "0.0.0.0",
                StatusPollIntervalInSec = 10,
                Type = 10,
                SubType = 3,
                MaxCameras = maxCameras,
                DiscoveredCameras = new List<string>(),
                CurrentOperationMode = defaultMode,
                StartupOperation = startupMode,
                OperationModes = CreateSupportedOperationModes(DefaultCamEmulation(defaultMode).Take(maxCameras).ToList())
            };

            // Saving here means any load that falls back to defaults also replaces the file on
            // disk.
            Save(defaultOps); // Save so users have access to the default settings
            return defaultOps;
        }

        /// <summary>
        /// Builds all six supported modes. The fixed-resolution modes use the directory of the
        /// first given camera, or the default images folder when the list is empty.
        /// </summary>
        public static List<ConfiguredOperationalMode> CreateSupportedOperationModes(List<CamEmulation> emulationConfiguration)
        {
            var pubfsImagesDir = emulationConfiguration.Any() ? emulationConfiguration.First().Directory : Path.Combine(DataFolderPath, @"pubfs/Images");
            // The colour mode gets copies so appending --color to them does not touch the
            // monochrome list's entries.
            var colorEmulationConfiguration = emulationConfiguration.Select(e => new CamEmulation(e)).ToList();

            var allModes = new List<ConfiguredOperationalMode>
            {
                // Frame grabber installation
                new ConfiguredOperationalMode
                {
                    PlatformMode = PlatformMode.D905M,
                    Name = "In-Sight D905M",
                    NumberOfCameras = 1,
                    EmulationSettings = new List<CamEmulation>
                    {
                        new CamEmulation
                        {
                            CamSlot = "cam0",
                            Resolution = "2448x2048",
                            Directory = pubfsImagesDir,
                            Enabled = true,
                            IsResolutionChangeSupported = false
                        }
                    }
                },
                new ConfiguredOperationalMode
                {
                    PlatformMode = PlatformMode.D902M,
                    Name = "In-Sight D902M",
                    NumberOfCameras = 1,
                    EmulationSettings = new List<CamEmulation>
                    {
                        new CamEmulation
                        {
                            CamSlot = "cam0",
                            Resolution = "1920x1200",
                            Directory = pubfsImagesDir,
                            Enabled = true,
                            IsResolutionChangeSupported = false
                        }
                    }
                },
                new ConfiguredOperationalMode
                {
                    PlatformMode = PlatformMode.ViDiPcEmulation,
                    Name = "In-Sight ViDi PC",
                    NumberOfCameras = emulationConfiguration.Count,
                    EmulationSettings = emulationConfiguration
                },

                // USB/Ethernet installation
                new ConfiguredOperationalMode
                {
                    PlatformMode = PlatformMode.D905C,
                    Name = "In-Sight D905C",
                    NumberOfCameras = 1,
                    EmulationSettings = new List<CamEmulation>
                    {
                        new CamEmulation
                        {
                            CamSlot = "cam0",
                            Resolution = "2448x2048",
                            Directory = pubfsImagesDir,
                            Enabled = true,
                            IsResolutionChangeSupported = false
                        }
                    }
                },
                new ConfiguredOperationalMode
                {
                    PlatformMode = PlatformMode.D902C,
                    Name = "In-Sight D902C",
                    NumberOfCameras = 1,
                    EmulationSettings = new List<CamEmulation>
                    {
                        new CamEmulation
                        {
                            CamSlot = "cam0",
                            Resolution = "1920x1200",
                            Directory = pubfsImagesDir,
                            Enabled = true,
                            IsResolutionChangeSupported = false
                        }
                    }
                },
                new ConfiguredOperationalMode
                {
                    PlatformMode = PlatformMode.ViDiPcEmulationColor,
                    Name = "In-Sight ViDi PC Color",
                    NumberOfCameras = colorEmulationConfiguration.Count,
                    EmulationSettings = colorEmulationConfiguration
                }
            };

            // Arguments are appended, not set, so running this twice on the same entries adds
            // --color twice.
            allModes.ForEach(m => { m.EmulationSettings.ForEach(e => UpdateArguments(e, m.PlatformMode)); });

            return allModes;
        }

        private static void UpdateArguments(CamEmulation camEmulation, PlatformMode mode)
        {
            // Only the colour modes get the --color argument; all others add an empty string.
            camEmulation.Arguments += (mode == PlatformMode.D902C || mode == PlatformMode.D905C || mode == PlatformMode.ViDiPcEmulationColor) ? "--color" : "";
        }

        /// <summary>
        /// Always returns four resolution-changeable VGA cameras; callers trim to the licensed
        /// count.
        /// </summary>
        public static List<CamEmulation> DefaultCamEmulation(PlatformMode mode)
        {
            var defaultEmulation = new List<CamEmulation>
            {
                new CamEmulation
                {
                    CamSlot = "cam0",
                    Resolution = vgaResolution,
                    Directory = Path.Combine(DataFolderPath, @"pubfs/Images"),
                    Enabled = true,
                    IsResolutionChangeSupported = true
                },
                new CamEmulation
                {
                    CamSlot = "cam1",
                    Resolution = vgaResolution,
                    Directory = Path.Combine(DataFolderPath, @"pubfs/Images"),
                    Enabled = true,
                    IsResolutionChangeSupported = true
                },
                new CamEmulation
                {
                    CamSlot = "cam2",
                    Resolution = vgaResolution,
                    Directory = Path.Combine(DataFolderPath, @"pubfs/Images"),
                    Enabled = true,
                    IsResolutionChangeSupported = true
                },
                new CamEmulation
                {
                    CamSlot = "cam3",
                    Resolution = vgaResolution,
                    Directory = Path.Combine(DataFolderPath, @"pubfs/Images"),
                    Enabled = true,
                    IsResolutionChangeSupported = true
                }
            };

            defaultEmulation.ForEach(c => UpdateArguments(c, mode));

            return defaultEmulation;
        }

        private static string _dataFolderPath;

        /// <summary>
        /// The root folder of the product.
        /// </summary>
        public static string DataFolderPath => _dataFolderPath ?? (_dataFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Cognex\\In-Sight\\In-Sight ViDi PC", "1.9.1"));

        #endregion
    }
}
