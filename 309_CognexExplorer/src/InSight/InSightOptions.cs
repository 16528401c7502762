/*
 * Holds the saved emulator and default-job settings and finds emulator installs on disk. The
 * shared instance comes from Options. On first use it deserializes the saved XML from
 * SystemOptions, resets emulator modes the current install flags don't allow, scans the emulator
 * root for In-Sight.exe folders and caches each folder's authorized FTP directory. Every
 * construction, including the one XmlSerializer performs, runs InitializeDefault, which stores
 * registry install flags in static fields that Read later checks. InitializeEmulatorPath must run
 * before InitializeAuthorizedFtpDirectories, because the FTP cache is built from the scanned
 * folders.
 */
using System;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Globalization;
using System.Text.RegularExpressions;

using Cognex.Common;
using Cognex.InSight.Sensor;
using Cognex.Explorer.InSight.Internal;
using Cognex.Explorer.Framework;

namespace Cognex.Explorer.InSight
{
    public class InSightOptions : Options
    {
        public string DefaultJobName { get; set; } = "New";

        public string YaskawaDefaultJobName { get; set; } = "MS2D";

        public bool StartEmulator { get; set; } = true;

        /// <summary>
        /// Number of FTP logins handed to the emulator setup; SetEmulator replaces it.
        /// </summary>
        public int FtpLogins { get; set; } = 20;

        /// <summary>
        /// An empty or whitespace value makes InitializeEmulatorPath use the static root directory
        /// instead.
        /// </summary>
        public string CustomEmulatorPath { get; set; } = "";

        /// <summary>
        /// Every new instance re-reads the registry flags and resets the startup mode, so a
        /// deserialized instance starts from these defaults before the saved values overwrite them.
        /// </summary>
        public InSightOptions()
            => InitializeDefault(this);

        #region License based default value
        /// <summary>
        /// Besides setting the defaults on options, this refreshes the static sInclude flags as a
        /// side effect; Read relies on sIncludeEZ having been set this way. In the EZ branch
        /// EmulatorSettings is left as it was, while the other branch clears it.
        /// </summary>
        public static void InitializeDefault(InSightOptions options)
        {
            InSightOptions.GetInstalledOptions(
                out sIncludeStandard,
                out sIncludeEZ,
                out sIncludeWaferId
            );
            // The Melvirix check reads the EZ flag, so EZ and Melvirix installs share this
            // default mode.
            if (sIncludeEZ)
            {
                options.EmulatorStartupMode = EmulatorMode.VS20M_13F410_640x480;
            }
            else
            {
                options.EmulatorStartupMode = EmulatorMode.Standard;
                options.EmulatorSettings = null;
            }
        }

        /// <summary>
        /// Returns the EZ flag from GetInstalledOptions, including the ForceEZInstall override; the
        /// other two outputs are discarded.
        /// </summary>
        public static bool IsMelvirixInstall()
        {
            bool _, isMelvirix, _1;
            InSightOptions.GetInstalledOptions(
                out _,
                out isMelvirix,
                out _1
            );
            return isMelvirix;
        }

        public static void GetInstalledOptions(
            out bool isStandard,
            out bool isEZ,
            out bool isWaferId
        )
        {
            isStandard = false;
            isEZ = false;
            isWaferId = false;
            var version = System.Reflection.Assembly
                .GetExecutingAssembly()
                .GetName()
                .Version;
            var subPath = $@"Cognex\In-Sight\{version.Major}.{version.Minor}.{version.Revision}\InstallFlags";
            var regPath64 = $@"SOFTWARE\{subPath}";
            var regPath32 = $@"SOFTWARE\WOW6432Node\{subPath}";
            // Opened read-only; a null result means neither registry view has the key.
            var k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                regPath64,
                false
            ) ??
            Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                regPath32
            );
            if (k != null)
            {
                // GetValue returns an object, and "as int?" yields null for a missing value or a
                // non-integer type, so such values keep the flag false.
                var standard = k.GetValue("Standard", null) as int?;
                if (standard.HasValue) isStandard = standard != 0;

                var ez = k.GetValue("EZ", null) as int?;
                if (ez.HasValue) isEZ = ez != 0;

                var wafer = k.GetValue("Wafer", null) as int?;
                if (wafer.HasValue) isWaferId = wafer != 0;

                k.Close();
            }
            else
            {
                // With no flags key at all, the install counts as standard only.
                isStandard = true;
            }

            if (AppConfigSettings.ForceEZInstall)
            {
                isEZ = true;
            }

            // EZ implies standard, so an EZ install (real or forced) reports both flags true.
            if (isEZ)
            {
                isStandard = true;
            }
        }

        /// <summary>
        /// Looks only at the non-WOW6432Node path; a missing key or missing Trial value both mean
        /// not a trial.
        /// </summary>
        public static bool IsTrialInstall()
        {
            var version = System.Reflection.Assembly
                .GetExecutingAssembly()
                .GetName()
                .Version;
            var regPath =
                $@"SOFTWARE\Cognex\In-Sight\{version.Major}." +
                $@"{version.Minor}.{version.Revision}\InstallFlags";
            var k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                regPath, false
            );
            if (k != null)
            {
                bool isTrial;
                var trial = k.GetValue("Trial", null) as int?;
                if (trial.HasValue) isTrial = trial != 0;
                else return false;
                k.Close();
                return isTrial;
            }
            return false;
        }

        #endregion


        #region Static methods

        /// <summary>
        /// Lazily creates the shared instance on first access; later calls return the cached one
        /// without re-reading storage.
        /// </summary>
        public static InSightOptions Options => sOptions ?? (sOptions = Read());

        private static InSightOptions Read()
        {

            InSightOptions options = null;
            try
            {
                // A null document means nothing was saved, and the code falls through to a fresh
                // default instance.
                string document = SystemOptions.GetOptions("InSightOptions");
                if (document != null)
                {
                    var serializer = new System.Xml.Serialization.XmlSerializer(typeof(InSightOptions));
                    // Unknown XML elements are routed to the base class handler rather than
                    // stopping deserialization.
                    serializer.UnknownElement += new System.Xml.Serialization.XmlElementEventHandler(Cognex.Explorer.Options.Load_UnknownElement);
                    var reader = new StringReader(document);
                    options = (InSightOptions)serializer.Deserialize(reader);
                    reader.Close();

                    // Reset available parameters to default if license changed
                    if (!sIncludeEZ)
                    {
                        var type = EmulatorModeItem.GetEmulatorType(options.EmulatorStartupMode);
                        if (type == EmulatorType.EZ || type == EmulatorType.Melvirix)
                        {
                            // Since sIncludeEZ is false, this sets the Standard mode and clears
                            // the saved EmulatorSettings.
                            InSightOptions.InitializeDefault(options);

                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any read or parse failure is logged. options then stays null, so a default
                // instance replaces the saved one.
                ExceptionHelper.Log(e);
            }

            if (options == null)
            {
                options = new InSightOptions();
            }

            // Path scanning comes before the FTP lookup because the FTP cache is keyed by the
            // scanned emulator folders.
            options.InitializeEmulatorPath();
            options.InitializeAuthorizedFtpDirectories();
            // Registers the instance under the same key it was read from, so the same object is
            // saved later.
            SystemOptions.Add("InSightOptions", options);

            return options;
        }

        /// <summary>
        /// Returns full paths of files named like baseName-culture-NNN.job, case-insensitive, with
        /// the cultures tried in the given order. Within each culture the highest-sorting name
        /// comes first. Example: baseName "New" and culture "en" give the pattern
        /// ^New-en-[0-9][0-9][0-9]\.job$, which matches "New-en-002.job" but not "New-en-2.job". A
        /// missing directory gives an empty sequence.
        /// </summary>
        private static IEnumerable<string> FindJobNameMatches(string path, string baseName, IEnumerable<string> cultures)
        {
            IEnumerable<string> files = Enumerable.Empty<string>();
            if (Directory.Exists(path))
            {
                // Sort the directory for good measure.
                var all = Directory
                    .EnumerateFiles(path, "*.job")
                    .OrderByDescending(fName => fName, StringComparer.CurrentCultureIgnoreCase)
                    .ToList();

                // The outer loop runs over cultures and the inner loop over the descending file
                // list. Every file for the first culture is tested before any file for the next
                // one, which sets the priority that FirstOrDefault picks from.
                files =
                    // Turn all directory files into filter + path
                    from file in
                        from culture in cultures
                        select new
                        {
                            culture,
                            filter = $"^{Regex.Escape(baseName)}-{Regex.Escape(culture)}-[0-9][0-9][0-9]\\.job$",
                        }
                        into d
                        from file in all
                        select new
                        {
                            d.culture,
                            d.filter,
                            file,
                        }
                    // Add just the file name
                    let fName = Path.GetFileName(file.file)
                    where Regex.IsMatch(fName, file.filter, RegexOptions.IgnoreCase)
                    select file.file
                    ;
            }

            return files;
        }
        #endregion

        /// <summary>
        /// Tries the exact file defDir\defName.job first. Example: with de-DE and files
        /// New-en-001.job, New-en-002.job and New-de-001.job, the result is New-de-001.job. With
        /// fr-FR it is New-en-002.job. With no match the result is null.
        /// </summary>
        public string GetDefaultJob(SolmetorSensor sensor, CultureInfo culture)
        {
            var defDir = DefaultJobPath;
            var defName = DefaultJobName;
            // Sensors with IsYaskawa set use the alternate directory and job name pair.
            if (sensor.IsYaskawa)
            {
                defDir = YaskawaDefaultJobPath;
                defName = YaskawaDefaultJobName;
            }

            var result = Path.Combine(defDir, Path.ChangeExtension(defName, "job"));
            if (!File.Exists(result))
            {
                var cultures = new string[] {
                    culture.TwoLetterISOLanguageName,
                    "en",
                    "iv"
                }.Distinct();
                result = FindJobNameMatches(defDir, defName, cultures)
                    .FirstOrDefault();
            }

            return result;
        }

        /// <summary>
        /// An empty or null stored value is replaced with ISEWriteDirectory on first read, so
        /// assigning an empty string makes the path derive itself again.
        /// </summary>
        public string DefaultJobPath
        {
            get
            {
                if (string.IsNullOrEmpty(mDefaultJobPath))
                {
                    mDefaultJobPath = ISEWriteDirectory;
                }
                return mDefaultJobPath;
            }
            set => mDefaultJobPath = value;
        }
        /// <summary>
        /// Falls back to the application's startup folder when nothing is stored.
        /// </summary>
        public string YaskawaDefaultJobPath
        {
            get
            {
                if (string.IsNullOrEmpty(mYaskawaDefaultJobPath))
                {
                    mYaskawaDefaultJobPath = System.Windows.Forms.Application.StartupPath;
                }
                return mYaskawaDefaultJobPath;
            }
            set => mYaskawaDefaultJobPath = value;
        }

        public EmulatorMode EmulatorStartupMode { get; set; }

        public EmulatorSettings EmulatorSettings { get; set; }

        /// <summary>
        /// Rebuilds the cache from scratch. If no scan has run, the cache stays empty and every
        /// lookup returns "".
        /// </summary>
        private void InitializeAuthorizedFtpDirectories()
        {
            mAuthorizedFtpDirectories.Clear();

            if (mEmulatorDirectories == null)
            {
                return;
            }

            var emulatorPaths = mEmulatorDirectories.Values
                .Where(d => !string.IsNullOrEmpty(d.Path))
                .Select(d => d.Path);
            foreach (var emulatorPath in emulatorPaths)
            {
                // Keyed by emulator folder path; the value is the authorizedftpdirectory key read
                // from that folder's emulator settings file.
                mAuthorizedFtpDirectories[emulatorPath] = ReadAuthorizedFtpDirectory(emulatorPath);
            }
        }

        /// <summary>
        /// Returns "" when the mode has no emulator path or the path was not cached. This includes
        /// the fallback root path, which is cached only if it holds In-Sight.exe itself.
        /// </summary>
        public string GetAuthorizedFtpDirectory(EmulatorMode mode)
        {
            var emulatorPath = GetEmulatorPath(mode);
            if (!string.IsNullOrEmpty(emulatorPath))
            {
                if (mAuthorizedFtpDirectories.TryGetValue(emulatorPath, out var dir))
                {
                    return dir;
                }
            }
            return "";
        }

        /// <summary>
        /// Derived from the current startup mode, so it is excluded from XML serialization.
        /// </summary>
        [XmlIgnore]
        public string AuthorizedFtpDirectory => GetAuthorizedFtpDirectory(EmulatorStartupMode);

        private static string ReadAuthorizedFtpDirectory(string emulatorPath)
        {
            var reader = new EmulatorSettingsFile(emulatorPath, true);
            return reader.ReadKey("authorizedftpdirectory");
        }

        public event EventHandler<EmulatorChangedEventArgs> EmulatorChanged;
        /// <summary>
        /// The FTP cache is rebuilt before EmulatorChanged is raised, so handlers reading
        /// AuthorizedFtpDirectory see the new mode. The emulator folder scan is not repeated here.
        /// </summary>
        internal void SetEmulator(
            bool startEmulator,
            EmulatorMode mode,
            EmulatorSettings settings,
            int ftpLogins,
            bool restoreProcSet
        )
        {
            StartEmulator = startEmulator;
            EmulatorStartupMode = mode;
            this.EmulatorSettings = settings;
            this.FtpLogins = ftpLogins;
            this.InitializeAuthorizedFtpDirectories();
            this.EmulatorChanged?.Invoke(
                                this,
                                new EmulatorChangedEventArgs(restoreProcSet)
                            );
        }

        private static readonly string sEmulatorRootDirectory;

        /// <summary>
        /// Runs once per process. A blank configured root falls back to an Emulators folder under
        /// Program Files (x86).
        /// </summary>
        static InSightOptions()
        {
            sEmulatorRootDirectory = AppConfigSettings.EmulatorRootPath;

            if (string.IsNullOrWhiteSpace(sEmulatorRootDirectory))
            {
                var executablePath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
                sEmulatorRootDirectory = Path.Combine(executablePath, "Cognex", "In-Sight", "Emulators");
            }
        }

        private void InitializeEmulatorPath()
        {
            mRootEmulatorPath = CustomEmulatorPath;
            if (string.IsNullOrWhiteSpace(mRootEmulatorPath))
            {
                mRootEmulatorPath = sEmulatorRootDirectory;
            }

            // FetchEmulatorDirectories has already removed duplicate names with the same
            // case-insensitive comparer, so ToDictionary cannot hit a duplicate key.
            mEmulatorDirectories = FetchEmulatorDirectories(mRootEmulatorPath)
                .ToDictionary(d => d.Version, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Maps the mode to a version string and then to the folder of that name, so a mode whose
        /// version is "6.3.0" needs a folder named "6.3.0". A null version is looked up as "". With
        /// no match, or no scan results, it returns the root path.
        /// </summary>
        public string GetEmulatorPath(EmulatorMode mode)
        {
            if (mEmulatorDirectories != null && mEmulatorDirectories.Count > 0)
            {
                var version = EmulatorModeGeneration.GetVersion(mode) ?? "";
                if (mEmulatorDirectories.TryGetValue(version, out var directory))
                {
                    return directory.Path;
                }
            }
            return mRootEmulatorPath;
        }

        /// <summary>
        /// Every folder under the root that holds In-Sight.exe, at any depth, becomes an entry
        /// named after that folder. Only the first folder found for each name is kept. An exception
        /// is logged, and the folders found before it are still returned.
        /// </summary>
        private static IEnumerable<EmulatorDirectory> FetchEmulatorDirectories(string directoryPath)
        {
            var directories = new List<EmulatorDirectory>();
            var fullPath = directoryPath;
            var foundVersions = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            try
            {
                fullPath = Path.GetFullPath(directoryPath);
                var info = new DirectoryInfo(directoryPath);
                // SafeEnumerateFiles is an extension method on DirectoryInfo; it searches every
                // subdirectory for In-Sight.exe.
                foreach (var file in info.SafeEnumerateFiles("In-Sight.exe", SearchOption.AllDirectories))
                {
                    var fileDir = file.Directory;
                    var directory = new EmulatorDirectory
                    {
                        Version = fileDir.Name,
                        Path = fileDir.FullName,
                    };
                    // HashSet.Add returns false for a name already seen, ignoring case, and that
                    // entry is then skipped.
                    if (foundVersions.Add(directory.Version))
                    {
                        directories.Add(directory);
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Log(e);
            }

            return directories;
        }

        class EmulatorDirectory
        {
            public string Version { get; set; }
            public string Path { get; set; }
        }
        private Dictionary<string, EmulatorDirectory> mEmulatorDirectories;
        private string mRootEmulatorPath;

        /// <summary>
        /// Created once and only cleared and refilled, never replaced.
        /// </summary>
        private readonly Dictionary<string, string> mAuthorizedFtpDirectories = new Dictionary<string, string>();

        private string mDefaultJobPath;
        private string mYaskawaDefaultJobPath;

        /// <summary>
        /// Backing field for the lazily created shared instance returned by Options.
        /// </summary>
        private static InSightOptions sOptions;
        private static bool sIncludeStandard = false;
        /// <summary>
        /// Written by each InitializeDefault call and read by Read to decide whether a saved
        /// EZ-type mode must be reset.
        /// </summary>
        private static bool sIncludeEZ = false;
        private static bool sIncludeWaferId = false;

        public bool UseCustomEmulator { get; set; }

        public string CustomEmulatorArgument { get; set; }
    }
}
