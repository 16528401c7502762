using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Cognex.CogNamer.Client;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Launcher.Sdk.Internal;

namespace Cognex.Launcher.Sdk
{
    /// <summary>
    /// The launcher library's entry: holds the options its services share (the folders for
    /// backups and logs, the common log, the dispatcher of notifications, the language) and the
    /// process-wide test switches of the firmware update.
    /// </summary>
    [CLSCompliant(false)]
    public class Factory : IFactoryForInSight
    {
        /// <summary>
        /// For tests only: the number of firmware updates run side by side (0: as many as the
        /// update helper allows).
        /// </summary>
        public static int OverriddenNumberOfConcurrentUpdates { get; set; }

        /// <summary>For tests only: skips the version and hardware checks before an update.</summary>
        public static bool OverrideVerificationChecks { get; set; }

        /// <summary>The log of all devices; a device's own log is made in <see cref="LogFolder"/>.</summary>
        internal Logger CommonLogger { get; private set; }

        internal string BackupFolder { get; private set; }

        internal string LogFolder { get; private set; }

        internal CultureInfo Language { get; private set; }

        internal IDispatcher Dispatcher { get; private set; }

        internal bool UseCachedNetworkAdapters { get; private set; }

        /// <summary>
        /// Sets the options the services share; call it before a service is made. Without folders
        /// the backups and logs go under the user's application data ("Cognex\Launcher").
        /// </summary>
        public void SetOptions(CultureInfo language = null, IDispatcher notificationDispatcher = null, string backupsDirectory = null, string logDirectory = null, bool useCachedNetworkAdapters = true)
        {
            string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Cognex", "Launcher");
            Language = language ?? CultureInfo.CurrentUICulture;
            Dispatcher = notificationDispatcher;
            BackupFolder = backupsDirectory ?? Path.Combine(root, "Backups");
            LogFolder = logDirectory ?? Path.Combine(root, "Logs");
            UseCachedNetworkAdapters = useCachedNetworkAdapters;
            if (CommonLogger != null)
                CommonLogger.Dispose();
            CommonLogger = new Logger(LogFolder);
        }

        /// <summary>
        /// The same options, as the newer library's callers give them (243's explorer, 035's controller manager): its
        /// two last flags are named in no file of the sources, so they are taken and not used.
        /// </summary>
        public void SetOptions(CultureInfo language, IDispatcher notificationDispatcher, string backupsDirectory, string logDirectory, bool useCachedNetworkAdapters, bool unnamedFlag1, bool unnamedFlag2)
        {
            SetOptions(language, notificationDispatcher, backupsDirectory, logDirectory, useCachedNetworkAdapters);
        }

        internal IEnumerable<ICogNamerRemoteSubnet> RemoteSubnets { get; private set; }

        internal bool DiscoverMisconfiguredDevices { get; private set; }

        /// <summary>The newest In-Sight firmware version the updates treat as compatible (null: the library's own rule).</summary>
        internal Version MaxInSightVersion { get; private set; }

        public void NetworkConfiguration(IEnumerable<ICogNamerRemoteSubnet> remoteSubnets, bool discoverMisconfiguredDevices = false)
        {
            RemoteSubnets = remoteSubnets;
            DiscoverMisconfiguredDevices = discoverMisconfiguredDevices;
        }

        public void SetInSightOptions(Version maxVersion)
        {
            MaxInSightVersion = maxVersion;
        }

        // The services these make (InSight/FirmwareUpdateService and the others) are not built yet: the In-Sight one
        // derives from a BackupRestoreService of its namespace that no part holds. Until they are, each refuses.
        public IFirmwareUpdateService CreateFirmwareUpdateService(CogNamerNetworkDeviceType type)
        {
            throw NoService(type);
        }

        public IBackupRestoreService CreateBackupRestoreService(CogNamerNetworkDeviceType type)
        {
            throw NoService(type);
        }

        public INetworkService CreateNetworkService(CogNamerNetworkDeviceType type, bool trackNetwork = false)
        {
            throw NoService(type);
        }

        private static NotSupportedException NoService(CogNamerNetworkDeviceType type)
        {
            return new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "No service of the launcher library is built for {0} devices.", type));
        }

        public void Dispose()
        {
            if (CommonLogger != null)
                CommonLogger.Dispose();
            CommonLogger = null;
        }
    }
}
