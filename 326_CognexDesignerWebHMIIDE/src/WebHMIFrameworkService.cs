/*
 * Packages the HMI web framework files installed beside this assembly into a zip archive. It
 * stores the archive and its SHA-1 hash in the project when serializing, and uploads both to the
 * connected device once the environment is in Run mode. The archive is cached in the temp folder
 * under a name that includes the assembly file version, so it is built from disk only once per
 * version unless regeneration is forced. Before uploading, the device's stored hash is compared
 * with the local one, and the transfer is skipped when they are equal. OnStart uploads at once in
 * Run mode, or else waits for the first switch to Run.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Remote;
using Cognex.Diagnostics.Logging;
using System;
using System.Composition;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace Cognex.Designer.WebHMI.IDE
{
    [TypeName(DisplayName)]
    [Layer(ApplicationLayer.Project)]
    [AutoImport(ConflictResolution.UseLocal)]
    [ComponentZone("Web")]
    public class WebHMIFrameworkService : ProjectComponentContainerService, ICustomProjectComponentRoot, IProjectComponentRoot, IProjectComponent
    {
        public const string DisplayName = "WebHMIFramework";
        public const string ComponentZone = "Web";

        private static readonly ILogger _logger = LogManager.GetLogger(typeof(WebHMIFrameworkService));

        private const string HMIFrameworkEndpoint = "HMIFramework";
        private const string HMIFrameworkProjectFolder = "HMIFramework";

        private readonly IDevEnvModeProvider _devEnvModeProvider;
        private readonly ITemporaryPathProvider _temporaryPathProvider;
        private readonly IRemoteConnection _connection;
        /// <summary>
        /// One hasher instance is reused for every hash this service computes.
        /// </summary>
        private readonly SHA1Managed _sha1Managed = new SHA1Managed();

        public WebHMIFrameworkService(
            [Import(AllowDefault = true)] IRemoteConnectionService remoteConnectionService,
            IDevEnvModeProvider devEnvModeProvider,
            ITemporaryPathProvider temporaryPathProvider,
            IProjectSource projectSource,
            IProjectOverrideConfiguration projectOverrideConfiguration)
            : base(projectSource, projectOverrideConfiguration)
        {
            // Null when no connection service is imported (AllowDefault) or it has no default
            // connection; uploads then return immediately.
            _connection = remoteConnectionService?.GetDefaultConnection();
            _devEnvModeProvider = devEnvModeProvider;
            _temporaryPathProvider = temporaryPathProvider;
        }

        /// <summary>
        /// Writes the archive bytes and its ASCII hex hash as two entries under the HMIFramework
        /// project folder.
        /// </summary>
        public void Serialize(IWriteableProject project)
        {
            byte[] frameworkArchive = GetArchive();
            string frameworkHash = GetHash(frameworkArchive);

            project.StoreBinaryData($"{HMIFrameworkProjectFolder}\\data", frameworkArchive);
            project.StoreBinaryData($"{HMIFrameworkProjectFolder}\\hash", Encoding.ASCII.GetBytes(frameworkHash));
        }

        protected override string GetServiceName()
        {
            return DisplayName;
        }

        protected override void OnStart()
        {
            if (_devEnvModeProvider.Mode == DevEnvMode.Run)
            {
                UploadFramework();
            }
            else
            {
                _devEnvModeProvider.ModeChanged += DevEnvModeChanged;
            }
        }

        private void DevEnvModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
            if (e.Mode == DevEnvMode.Run)
            {
                UploadFramework();
                // Unsubscribing after the first Run means this path uploads at most once per
                // service instance.
                _devEnvModeProvider.ModeChanged -= DevEnvModeChanged;
            }
        }

        /// <summary>
        /// Upload the framework to the device the IDE session is connected to
        /// </summary>
        internal void UploadFramework()
        {
            UploadFramework(false);
        }

        /// <summary>
        /// Regenerate the framework, if forced (for development) and upload it to the device the IDE session is connected to
        /// </summary>
        internal void UploadFramework(bool forceRegeneration)
        {
            // Comparing with true treats a null connection and a disconnected one the same.
            if (_connection?.IsConnected != true)
                return;
            
            try
            {
                byte[] frameworkArchive = GetArchive(forceRegeneration);
                string frameworkHash = GetHash(frameworkArchive);
                if (!forceRegeneration)
                {
                    // Result blocks until the device answers; a non-string answer becomes null,
                    // and the upload goes ahead.
                    string currentHash = _connection.Get($"{HMIFrameworkEndpoint}/hash").Result as string;
                    // Ordinal comparison is case-sensitive, so the device hash must be the same
                    // uppercase hex text that GetHash produces.
                    if ((currentHash != null) && string.Equals(currentHash, frameworkHash, StringComparison.Ordinal))
                    {
                        return;
                    }
                }
                // Data is sent before the hash. If the data upload fails, the old hash stays on
                // the device, it will not match, and the next upload retries.
                _connection.Put($"{HMIFrameworkEndpoint}/data", frameworkArchive).Wait();
                _connection.Put($"{HMIFrameworkEndpoint}/hash", frameworkHash).Wait();
            }
            catch
            {
                // Any failure in hashing, querying or uploading is logged and swallowed.
                _logger.Error("Unable to update HMI Framework on device.");
            }
        }

        private byte[] GetArchive(bool forceRegeneration = false)
        {
            // Pruduce a cached file, tagged with version-number. This is not just a performance improvement - avoiding regenerating the archive 
            // (which involves many small file reads/writes) on every project load is beneficial when collaborating, as the archive does not change 
            // and so saving zergo/xml files does not need an update. Relies on versions/hashes not clashing.
            string assemblyVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            // For example, file version <version> gives HMIFramework_<version>.data and
            // HMIFramework_<version>.hash in the temp root.
            string frameworkArchiveName = $"HMIFramework_{assemblyVersion}";
            string tempPath = _temporaryPathProvider.RootTempPath;
            string frameworkPath = Path.Combine(tempPath, $"{frameworkArchiveName}.data");
            // The cached .hash file is not read here; callers recompute the hash from the returned
            // bytes.
            if (!forceRegeneration && File.Exists(frameworkPath))
            {
                return File.ReadAllBytes(frameworkPath);
            }

            using (MemoryStream frameworkArchiveStream = CreateArchive())
            {
                byte[] archive = frameworkArchiveStream.ToArray();
                File.WriteAllBytes(frameworkPath, archive);
                File.WriteAllBytes(Path.Combine(tempPath, $"{frameworkArchiveName}.hash"), Encoding.ASCII.GetBytes(GetHash(archive)));
                return archive;
            }
        }

        private MemoryStream CreateArchive()
        {
            // Skip dll, pdb and test files
            // Copy all files from the install dir into the archive, preserving relative path
            string frameworkSourcePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Look one level up
            if (!Directory.Exists(Path.Combine(frameworkSourcePath, "HMI")))
            {
                // Falls back to the parent directory without checking that an HMI folder exists
                // there.
                frameworkSourcePath = Directory.GetParent(frameworkSourcePath).ToString();
            }
            frameworkSourcePath += "\\HMI";

            MemoryStream archiveStream = new MemoryStream();
                
            // Anything under scripts\tests is excluded by a case-insensitive path-prefix test.
            string testFolder = Path.Combine(frameworkSourcePath, "scripts\\tests");
            // Matching is on the path suffix, so ".d.ts" drops only type declarations.
            string[] exludedEndings = new string[] { ".dll", ".pdb", ".config", ".cache", ".d.ts" };
            // leaveOpen is true so the memory stream stays usable after the zip is disposed.
            // Disposal writes the central directory, which makes ToArray in GetArchive return a
            // complete archive.
            using (ZipArchive archive = new ZipArchive(archiveStream, ZipArchiveMode.Create, true))
            {
                foreach (string file in Directory.EnumerateFiles(frameworkSourcePath, "*.*", SearchOption.AllDirectories).Where(
                    file => !exludedEndings.Any(ending => file.EndsWith(ending, StringComparison.OrdinalIgnoreCase))
                        && !file.StartsWith(testFolder, StringComparison.OrdinalIgnoreCase)
                    ).ToArray())
                {
                    // Entry names are relative URI paths with forward slashes. Example: root
                    // C:\App\HMI\ and file C:\App\HMI\scripts\main.js give "scripts/main.js".
                    using (Stream fileStream = archive.CreateEntry(MakeRelativeUri(frameworkSourcePath + Path.DirectorySeparatorChar, file)).Open())
                    using (BinaryWriter writer = new BinaryWriter(fileStream))
                        writer.Write(File.ReadAllBytes(file));
                }
            }

            // The stream's position is left at the end, which does not matter because the caller
            // uses ToArray.
            return archiveStream;                
        }

        /// <summary>
        /// relativeTo must end with a separator, or its last folder is treated as a file and
        /// appears in the result. Unescaping turns sequences such as %20 back into spaces.
        /// </summary>
        internal static string MakeRelativeUri(string relativeTo, string path)
        {
            return Uri.UnescapeDataString(new Uri(relativeTo).MakeRelativeUri(new Uri(path)).ToString());
        }

        private string GetHash(byte[] bytes)
        {
            // BitConverter produces hyphenated uppercase pairs such as "AB-CD"; removing the
            // hyphens leaves a 40-character hex string.
            return BitConverter.ToString(_sha1Managed.ComputeHash(bytes)).Replace("-", "");
        }
    }
}
