/*
 * Keeps a catalogue of adapter bundles found by reading XML descriptions under a set of
 * directories, plus a separate observable list of active adapters. The constructor runs Rescan and
 * then activates every adapter that first scan found. Later Rescan calls only grow the catalogue
 * and raise events, so Activate must be called to put a new adapter in the active list. Scanning
 * goes from directories to description files, then to deserialized AdapterInfo objects, then
 * through id, group and version checks into the dictionary keyed by UniqueId.
 */
using Cognex.Dependency;
using Cognex.Explorer.Adapters.Internal;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace Cognex.Explorer.Adapters
{
    public sealed class LocalAdapterRespository : IAdapterRepository
    {
        public static readonly string DefaultRepositoryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Company", "Product", "Repository");

        /// <summary>
        /// Keyed by UniqueId. Entries are only ever added, so an upgrade sits beside the older
        /// versions of its group.
        /// </summary>
        private readonly ConcurrentDictionary<string, AdapterInfo> m_availableAdapters;
        /// <summary>
        /// Callers see this only through the read-only ActiveAdapters wrapper, which reflects every
        /// change made here.
        /// </summary>
        private readonly ObservableCollection<IAdapter> m_activeAdapters;
        private readonly IFileSystem m_fileSystem;
        private readonly ISerializer m_serializer;
        private readonly string[] m_directories;
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public event EventHandler<AdapterInstalledEventArgs> AdapterUpdateInstalled;

        public event EventHandler<AdapterInstalledEventArgs> AdapterInstalled;

        public IEnumerable<IAdapter> AvailableAdapters => m_availableAdapters.Values;

        public ReadOnlyObservableCollection<IAdapter> ActiveAdapters { get; }

        public LocalAdapterRespository(IFileSystem fileSystem, ISerializer serializer, params string[] directories)
        {
            m_availableAdapters = new ConcurrentDictionary<string, AdapterInfo>();
            m_activeAdapters = new ObservableCollection<IAdapter>();
            Log.Trace("Creating local adapter repository.");
            m_fileSystem = fileSystem ?? throw new ArgumentNullException(nameof(fileSystem));
            m_serializer = serializer ?? throw new ArgumentNullException(nameof(serializer));
            m_directories = directories ?? throw new ArgumentNullException(nameof(directories));
            ActiveAdapters = new ReadOnlyObservableCollection<IAdapter>(m_activeAdapters);
            // Events raised by this first scan reach no handlers, since none can be attached
            // before the constructor returns.
            Rescan();
            AddDefaultAdapters();
        }

        private void AddDefaultAdapters()
        {
            foreach (var kvp in m_availableAdapters)
            {
                m_activeAdapters.Add(kvp.Value);
            }
        }

        private bool CanUpgrade(IAdapter a)
        {
            // Compares against the highest stored version in the group, so an upgrade must
            // beat the newest entry; with versions 1.0 and 2.0 stored, 1.5 is not an
            // upgrade.
            if (m_availableAdapters.Values.Where(a1 => a1.AdapterGroup == a.AdapterGroup).OrderByDescending(a1 => a1.Version).FirstOrDefault() is AdapterInfo matchingAdapterFromRepo)
                return a.Version > matchingAdapterFromRepo.Version;
            return false;
        }

        /// <summary>
        /// True when no stored entry shares the group, including when the catalogue is empty.
        /// </summary>
        private bool IsNewAdapter(IAdapter a) => m_availableAdapters.Values.All(aInfo => aInfo.AdapterGroup != a.AdapterGroup);

        private bool VerifyCanInstallAdapter(AdapterInfo adapter) => !m_availableAdapters.ContainsKey(adapter.UniqueId);

        private static List<string> GetAdapterBundleDescriptionFiles(string directory, string pattern, IFileSystem fileSystem)
        {
            var adapters = new List<string>();
            if (!fileSystem.DirectoryExists(directory))
            {
                return adapters;
            }

            // With a.xml and b.xml here, only a.xml is taken and subdirectories are not searched.
            // With no match, each subdirectory is searched the same way.
            var firstAdapter = fileSystem.GetFiles(directory, pattern, SearchOption.TopDirectoryOnly).OrderBy(f => f).FirstOrDefault();
            if (firstAdapter != null)
                adapters.Add(firstAdapter);
            else
                foreach (string subdirectory in fileSystem.GetDirectories(directory, "*", SearchOption.TopDirectoryOnly))
                {
                    var recursiveResult = GetAdapterBundleDescriptionFiles(subdirectory, pattern, fileSystem);
                    adapters.AddRange(recursiveResult);
                }
            return adapters;
        }

        private List<AdapterInfo> GetAdapterBundleDescriptors(IEnumerable<string> filesToRead)
        {
            var results = new List<AdapterInfo>();
            foreach (var adapterDescription in filesToRead)
            {
                var lastSep = adapterDescription.LastIndexOf(Path.DirectorySeparatorChar);
                // For R\G\a.xml on Windows this gives R\G, which becomes the bundle's Directory.
                var pathOfFile = adapterDescription.Substring(0, lastSep);
                using (Stream s = m_fileSystem.OpenRead(adapterDescription))
                {
                    var bundle = m_serializer.Deserialize<AdapterInfo>(s);
                    // Only descriptions for host version 1.0 exactly are kept; others are dropped
                    // without a log entry.
                    if (bundle.HostVersion == new Version(1, 0))
                    {
                        bundle.Directory = pathOfFile;
                        Log.Info("Read adapter bundle. {0}, Files: {1}, Version: {2}, Is 32-bit: {3}, Discoverable: {4}", bundle.AdapterGroup, bundle.Directory, bundle.VersionStr, bundle.Is32Bit, bundle.SupportsDiscovery);
                        results.Add(bundle);
                    }
                }
            }
            return results;
        }

        private IEnumerable<string> GetPathsToAdapterBundlesDescriptions(string[] directories)
        {
            var results = new List<string>();
            foreach (string directory in directories)
            {
                // A failure to create or search one directory drops only that directory's files,
                // and scanning continues. Errors while reading descriptions happen outside this
                // try and leave Rescan.
                try
                {
                    if (!m_fileSystem.DirectoryExists(directory))
                    {
                        m_fileSystem.CreateDirectory(directory);
                    }
                    results.AddRange(GetAdapterBundleDescriptionFiles(directory, "*.xml", m_fileSystem));
                }
                catch (Exception) { }
            }

            return results;
        }

        public void Activate(string adapterId)
        {
            // The dictionary indexer throws KeyNotFoundException for an id not in the catalogue.
            m_activeAdapters.Add(m_availableAdapters[adapterId]);
        }

        public void Rescan()
        {
            var adapterInfo = GetPathsToAdapterBundlesDescriptions(m_directories);
            // Where is lazy, so the id check runs per bundle inside the loop and sees adapters
            // added earlier in the same pass. A later bundle with an already added UniqueId is
            // skipped.
            var adapterBundles = GetAdapterBundleDescriptors(adapterInfo).Where(VerifyCanInstallAdapter);
            foreach (var adapter in adapterBundles)
            {
                if (IsNewAdapter(adapter))
                {
                    m_availableAdapters.TryAdd(adapter.UniqueId, adapter);
                    AdapterInstalled?.Invoke(this, new AdapterInstalledEventArgs(adapter));
                    continue;
                }

                // With 1.0 stored for the group, a found 2.0 is added beside it, while 0.9 is
                // ignored. Rescan never activates what it adds.
                if (CanUpgrade(adapter))
                {
                    m_availableAdapters.TryAdd(adapter.UniqueId, adapter);
                    AdapterUpdateInstalled?.Invoke(this, new AdapterInstalledEventArgs(adapter));
                }
            }
        }
    }
}
