using System;
using Cognex.CogNamer.Client;
using Cognex.CogNamer.Client.Attributes;
using Cognex.InSight.FirmwareUpdate.Internal;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;
using Cognex.Launcher.Sdk;

namespace Cognex.InSight.FirmwareUpdate
{
    /// <summary>
    /// This object is the main object for accessing the firmware update library
    /// </summary>
    [CLSCompliant(false)]
    public class Factory : IFactory, IDisposable
    {
        protected string mBackupDirectory;
        protected IDispatcher mDispatcher;
        protected Logger mLogger;
        protected CogNamerListener mInternalListener;
        protected bool mFirmwareUpdateConfigured;
        protected CognexLanguage mLanguage;
        protected TaskFactory _taskFactory;

        private IEnumerable<ICogNamerRemoteSubnet> mRemoteSubnets;

        public void Dispose()
        {
            Disposing(true);
        }

        ~Factory()
        {
            Disposing(false);
        }

        protected virtual void Disposing(bool dispose)
        {
            if (dispose)
            {
                if (mInternalListener != null)
                {
                    mInternalListener.Dispose();
                }

                if (mFirmwareUpdateConfigured)
                {
                    CleanupFirmwareUpdate();
                }

                if (mLogger != null)
                {
                    mLogger.Dispose();
                }
                mLogger = null;
            }

            // These references are dropped on both paths; the finalizer path does not dispose them
            // because the objects may already have been finalized.
            mInternalListener = null;
            mDispatcher = null;
            _taskFactory = null;
            // Suppressing finalization after an explicit dispose keeps the finalizer from running
            // this method a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Used to override the isSupported checks on remote discovered devices.
        /// Ignore the isSupported fields.
        /// </summary>
        internal static bool OverrideIsSupportedChecks { get; set; }

        /// <summary>
        /// Used to force a hash verification before the update is applied. This is used for debugging only.
        /// </summary>
        internal static bool VerifyUpdate { get; set; }

        /// <summary>
        /// For unit test only. Used to the internal managed threadpool number of concurrent updates.
        /// </summary>
        internal static int OverriddenNumberOfConcurrentUpdates { get; set; }

        /// <summary>
        /// For unit test only. Used to force the firmware update service to find devices that have the same
        /// MAC addresses.
        /// </summary>
        internal static bool DiscoverMisconfiguredDevices { get; set; }

        /// <summary>
        /// This must be called before any createfirmwareupdateservice call can be made. All the parameters are
        /// required except for logdirectory and backups directory
        /// </summary>
        /// <param name="language">
        /// This is used to tell the library what language to use for displaying information to a UI operator.
        /// </param>
        /// <param name="notificationDispatcher">
        /// This parameter is used to pass events to the main application (UI) thread. Only one dispatcher can
        /// be applied per instance of the firmwareupdatefactory. All firmware update objects created
        /// through this instance of the factory will each use the same dispatcher. If no dispatcher
        /// is provided the events will be returned on the main utility thread. This means no method
        /// calls should be made to the factory or any object created through the dispatcher.
        /// </param>
        /// <param name="backupsDirectory">
        /// This is the directory where all the backup images will be kept. If no directory is specified, the
        /// default directory used is appdata\roaming\firmwareupdate.
        /// </param>
        /// <param name="logDirectory">
        /// This is the directory where all the logs will be kept. If no directory is specified, the
        /// default directory used is appdata\roaming\firmwareupdate.
        /// </param>
        public void SetOptions(CognexLanguage language = CognexLanguage.English,
            IDispatcher notificationDispatcher = null,
            string backupsDirectory = null,
            string logDirectory = null,
            IEnumerable<ICogNamerRemoteSubnet> remoteSubnets = null)
        {
            mLanguage = language;
            // Each call creates a new logger and replaces the previous one without disposing it.
            mLogger = new Logger(logDirectory);
            mBackupDirectory = backupsDirectory;
            mDispatcher = notificationDispatcher;
            OverrideIsSupportedChecks = false;

            mRemoteSubnets = remoteSubnets;
            // Subnets are pushed to the listener here only if it already exists; otherwise they
            // are applied when a create call builds the listener.
            if (mInternalListener != null)
            {
                HandleRemoteSubNets();
            }
        }

        /// <summary>
        /// This class is used for trying to update a firmware location directly.
        /// </summary>
        /// <param name="type">
        /// The type of device to update
        /// </param>
        /// <returns>An object that allows you to update a device</returns>
        public IFirmwareUpdateService CreateFirmwareUpdateService(CogNamerNetworkDeviceType type)
        {
            if ((type & CogNamerNetworkDeviceType.Firmware) == CogNamerNetworkDeviceType.Firmware)
            {
                try
                {
                    if (mInternalListener == null)
                    {
                        mInternalListener = new CogNamerListener();
                        HandleRemoteSubNets();
                    }

                    // The static test flag is copied on every call, so a change to it reaches an
                    // existing listener the next time a service is created.
                    mInternalListener.DiscoverMisconfiguredDevices = DiscoverMisconfiguredDevices;

                    if (mFirmwareUpdateConfigured == false)
                    {
                        SetupFirmwareUpdate();
                    }

                    // This call fails if SetOptions was never called, since the language, logger
                    // and backup folder then hold their default values.
                    return new FirmwareUpdateService(_taskFactory, mBackupDirectory, mLogger, mInternalListener, mLanguage);
                }
                catch (Exception)
                {
                    // Any failure while creating the listener or configuring the update helper
                    // undoes the helper setup so the next call runs SetupFirmwareUpdate again
                    // instead of reusing a half-built state.
                    CleanupFirmwareUpdate();
                    throw;
                }
            }
            throw new NotSupportedException();
        }

        /// <summary>
        /// This gets a backup/restore service object
        /// </summary>
        /// <param name="type">The type of device</param>
        public IBackupRestoreService CreateBackupRestoreService(CogNamerNetworkDeviceType type)
        {
            // Unlike the update service, the backup service needs no update helper or task
            // scheduler, only the shared listener.
            if ((type & CogNamerNetworkDeviceType.Firmware) == CogNamerNetworkDeviceType.Firmware)
            {
                if (mInternalListener == null)
                {
                    mInternalListener = new CogNamerListener();
                    HandleRemoteSubNets();
                }

                return new BackupRestoreService(mInternalListener, mBackupDirectory, mLogger, mLanguage);
            }

            throw new NotSupportedException();
        }

        protected void SetupFirmwareUpdate()
        {
            FirmwareUpdateHelper.Initialize(null);
            int max = FirmwareUpdateHelper.MaxNumberOfConcurrentUpdates();

            //Setup the task schedualer
            LimitedConcurrencyLevelTaskScheduler scheduler;
            // A nonzero override that differs from the helper's limit wins; zero means no
            // override, so the helper's value is used.
            if (OverriddenNumberOfConcurrentUpdates != 0 && OverriddenNumberOfConcurrentUpdates != max)
            {
                scheduler = new LimitedConcurrencyLevelTaskScheduler(OverriddenNumberOfConcurrentUpdates);
            }
            else
            {
                scheduler = new LimitedConcurrencyLevelTaskScheduler(max);
            }

            // Every update service made by this factory shares this factory, so the concurrency
            // limit applies across all of them together.
            _taskFactory = new TaskFactory(scheduler);

            // This is set last, so an exception above leaves the factory marked unconfigured.
            mFirmwareUpdateConfigured = true;
        }

        protected void HandleRemoteSubNets()
        {
            // A null or empty subnet list leaves the listener's current subnets untouched rather
            // than clearing them, and skips the refresh.
            if (mRemoteSubnets != null && mRemoteSubnets.Any())
            {
                mInternalListener.RemoteSubnets.Clear();
                foreach (var subNet in mRemoteSubnets)
                {
                    mInternalListener.RemoteSubnets.Add(subNet);
                }
                // The refresh runs after the whole list is replaced, so discovery restarts once
                // with the new subnets.
                mInternalListener.Refresh();
            }
        }

        protected void SystemLog(string msg)
        {
            try
            {
                // Logging failures are swallowed, so this also returns quietly when no logger has
                // been set.
                mLogger.LogFromFirmwareUpdate(null, msg);
            }
            catch (Exception)
            {

            }
        }

        protected void CleanupFirmwareUpdate()
        {
            try
            {
                // Cleanup errors are ignored so that the flag is always reset and disposal or the
                // rethrow in the caller still proceeds.
                FirmwareUpdateHelper.Cleanup();
            }
            catch (Exception)
            {

            }
            mFirmwareUpdateConfigured = false;
        }
    }
}
