namespace Cognex.Designer.Core.Internal
{
    using System;
    using System.ComponentModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.ServiceLocator;

    /// <summary>
    /// The add-ins, the modules and the runtime and application notifications of the host.
    /// </summary>
    public abstract partial class Host
    {
        public static IAddinLocator Addins => Locator.Current.GetInstance<IAddinLocator>();

        public static IModuleManager Modules => Locator.Current.GetInstance<IModuleManager>();

        /// <summary>
        /// True from the start of the runtime until it starts stopping.
        /// </summary>
        public static bool RunTimeEnabled => HostEnvironment.RunTimeMode;

        /// <summary>
        /// True once all modules and services have been loaded (see <see cref="NotifyLoadingComplete"/>).
        /// </summary>
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Raised once all modules and services have been loaded.
        /// </summary>
        public static event EventHandler LoadingComplete;

        public static event EventHandler RunTimeStarted;

        public static event EventHandler RunTimeStopped;

        /// <summary>
        /// Raised when a shutdown is asked for; a handler that sets Cancel keeps the application running.
        /// </summary>
        public static event EventHandler<CancelEventArgs> ApplicationShutdownInitiated;

        /// <summary>
        /// Raised when the shutdown goes ahead.
        /// </summary>
        public static event EventHandler ApplicationShuttingDown;

        public static void AddService(IApplicationService service)
        {
            Addins.AddService(service);
        }

        public static void NotifyLoadingComplete()
        {
            IsInitialized = true;
            LoadingComplete?.Invoke(null, EventArgs.Empty);
        }

        public static void NotifyRuntimeStarting()
        {
            HostEnvironment.RunTimeMode = true;
        }

        public static void NotifyRuntimeStarted()
        {
            RunTimeStarted?.Invoke(null, EventArgs.Empty);
        }

        public static void NotifyRuntimeStopping()
        {
            HostEnvironment.RunTimeMode = false;
        }

        public static void NotifyRuntimeStopped()
        {
            RunTimeStopped?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// Asks the handlers of <see cref="ApplicationShutdownInitiated"/>; unless one cancels (or
        /// <paramref name="force"/> is set), tells the shutdown and shuts the application host down.
        /// </summary>
        public static void Shutdown(bool force = false)
        {
            var args = new CancelEventArgs();
            ApplicationShutdownInitiated?.Invoke(null, args);
            if (args.Cancel && !force)
            {
                return;
            }

            ApplicationShuttingDown?.Invoke(null, EventArgs.Empty);
            Locator.Current.GetInstance<IApplicationHost>().Shutdown(force);
        }
    }
}
