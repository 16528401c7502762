using System;
using System.Globalization;
using System.IO;
using Cognex.CogNamer.Client;
using Cognex.Launcher.Sdk.Internal;

namespace Cognex.Launcher.Sdk
{
    /// <summary>
    /// The launcher library's entry: holds the options its services share (the folders for
    /// backups and logs, the common log, the dispatcher of notifications, the language) and the
    /// process-wide test switches of the firmware update.
    /// </summary>
    [CLSCompliant(false)]
    public class Factory : IDisposable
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

        public void Dispose()
        {
            if (CommonLogger != null)
                CommonLogger.Dispose();
            CommonLogger = null;
        }
    }
}
