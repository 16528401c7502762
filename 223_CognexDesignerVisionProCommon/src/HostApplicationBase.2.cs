namespace Cognex.Designer.VisionPro.Common
{
    using System;
    using System.ComponentModel;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.VisionPro.Interfaces;

    using Cognex.Diagnostics.Logging;

    using Cognex.ServiceLocator;

    using Cognex.VisionPro.DSCameraSetup.Implementation.Internal;

    /// <summary>
    /// Provides the base implementation for a shim user interface (UI) host application.
    /// </summary>
    public abstract class HostApplicationBase : IHostApplication
    {
        private readonly IApplicationServiceController _serviceController;

        /// <summary>
        /// The logger for this class.
        /// </summary>
        private static readonly ILogger s_logger = LogManager.GetLogger<HostApplicationBase>();

        /// <summary>
        /// Initializes a new instance of the <see cref="HostApplicationBase"/> class.
        /// </summary>
        /// <param name="serviceController">The service controller for starting and stopping application services.</param>
        protected HostApplicationBase(IApplicationServiceController serviceController) : base()
        {
            this._serviceController = serviceController;
        }

        /// <summary>
        /// Occurs when the application is shutting down.
        /// </summary>
        public event EventHandler<CancelEventArgs> ApplicationShutdownInitiated;

        /// <summary>
        /// Occurs when the application is shutting down.
        /// </summary>
        /// <remarks>This event is not fired if the shutdown is cancelled using <see cref="ApplicationShutdownInitiated"/>.</remarks>
        public event EventHandler ApplicationShuttingDown;

        /// <summary>
        /// Gets or sets a value indicating whether the startup of the application has completed.
        /// </summary>
        public bool StartupCompleted { get; set; }

        /// <summary>
        /// Gets a value indicating whether the application is currently shutting down.
        /// </summary>
        /// <remarks>When this property is true, the shutdown has already reached the stage when non-cancelled shutdowns are guaranteed.</remarks>
        public bool IsShuttingDown { get; private set; }

        /// <summary>
        /// Occurs when the application has finished loading.
        /// </summary>
        public event EventHandler<EventArgs> Loaded;

        /// <summary>
        /// Notifies the host implementation that all loads have completed.
        /// </summary>
        /// <remarks>
        /// This method is expected to be called from the main thread after a full application load,
        /// and should only be called once.
        /// </remarks>
        public void NotifyLoaded()
        {
            this.StartupCompleted = true;
            this.OnLoaded();
        }

        /// <summary>
        /// Shuts down the application.
        /// </summary>
        public void Shutdown()
        {
            s_logger.Trace("Application.Current != null");
            // When called off the UI thread the call is re-queued onto the dispatcher and this
            // invocation returns, so every later step, including OnShutdownComplete, runs on the
            // main thread; if no dispatcher accepts it, shutdown continues on the calling thread.
            if (WpfApplication.TryBeginInvokeOnDispatcher(this.Shutdown))
            {
                return;
            }

            // A fresh CancelEventArgs per attempt means a cancellation from an earlier attempt
            // does not carry over; each shutdown request is offered to listeners again.
            var e = new CancelEventArgs();
            this.OnApplicationShutdownInitiated(e);
            // Cancellation is only possible before this point; nothing has been stopped yet, so
            // returning leaves the application fully running and IsShuttingDown still false.
            if (e.Cancel)
            {
                s_logger.Info("Shutting down previously cancelled");
                return;
            }

            // Set before extensions are notified so that code they trigger can see the shutdown is
            // already committed and can no longer be cancelled.
            this.IsShuttingDown = true;
            // Extensions are told before ApplicationShuttingDown is raised and before services
            // stop, so they can still reach the model and services while preparing.
            this.ShutdownModelAndExtensions();
            this.OnApplicationShuttingDown();

            // Run mode is left only after extensions and listeners have been told, and before
            // services stop, so services are not stopped while the runtime is still running.
            var runtime = Locator.Current.GetInstance<IRuntime>();
            if (runtime.Mode == RuntimeMode.Run)
            {
                runtime.Mode = RuntimeMode.Design;
            }

            // Services are stopped last, after every notification, since listeners and extensions
            // may still depend on them.
            this._serviceController.StopServices();
            this.OnShutdownComplete();
            s_logger.Info("Shutdown complete");
        }

        /// <summary>
        /// Shuts down the model and extensions.
        /// </summary>
        private void ShutdownModelAndExtensions()
        {
            // Wizards are closed before any extension is notified, so blocks they leave behind are
            // already present when extensions such as the disposal ignorer walk the model.
            CogDSCameraSetupForm.ShutdownWizards();
            foreach (var extension in Locator.Current.GetInstances<IDevExtension>())
            {
                // Each extension is isolated so one failing extension does not stop the rest from
                // being notified or stop the shutdown itself.
                try
                {
                    s_logger.Trace("Shutting down extension " + extension.GetType().Name);
                    extension.PreShuttingDown();
                }
                catch (Exception ex)
                {
                    s_logger.ErrorException("Error while shutting down extension", ex);
                }
            }

            // Notify the deployed extensions that the shutdown is starting.
            var deployedExtensions = Locator.Current.GetInstances<IDeployedExtension>();
            // Deployed extensions are notified after development extensions; a type exported as
            // both is called once from each loop.
            foreach (var extension in deployedExtensions)
            {
                try
                {
                    s_logger.Trace("Shutting down deployed extension " + extension.GetType().Name);
                    extension.PreShuttingDown();
                }
                catch (Exception ex)
                {
                    s_logger.ErrorException("Error while shutting down extension", ex);
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="ApplicationShutdownInitiated"/> event.
        /// </summary>
        /// <param name="e">The arguments for the event.</param>
        protected virtual void OnApplicationShutdownInitiated(CancelEventArgs e)
        {
            s_logger.Info("Starting application shutdown");
            if (this.ApplicationShutdownInitiated == null)
            {
                return;
            }

            // Handlers are invoked one at a time rather than through the multicast delegate so the
            // loop can stop at the first handler that sets Cancel; later handlers are then never
            // called.
            var invocationList = this.ApplicationShutdownInitiated.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++)
            {
                ((EventHandler<CancelEventArgs>)invocationList[i])(this, e);
                if (e.Cancel)
                {
                    // Abort shutdown
                    return;
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="ApplicationShuttingDown"/> event.
        /// </summary>
        protected virtual void OnApplicationShuttingDown()
        {
            s_logger.Trace("Raising ApplicationShuttingDown event");
            // Copied to a local so a handler unsubscribing on another thread cannot null the event
            // between the check and the call.
            EventHandler applicationShuttingDown = this.ApplicationShuttingDown;
            if (applicationShuttingDown == null)
            {
                return;
            }

            applicationShuttingDown(this, EventArgs.Empty);
        }

        /// <summary>
        /// When implemented in a derived class, performs any operations required for when the application has shut down.
        /// </summary>
        /// <remarks>This is called from the main thread.</remarks>
        protected abstract void OnShutdownComplete();

        /// <summary>
        /// Raises the <see cref="Loaded"/> event.
        /// </summary>
        protected virtual void OnLoaded()
        {
            // Copied to a local for the same reason as in OnApplicationShuttingDown.
            var eventHandler = this.Loaded;
            if (eventHandler == null)
            {
                return;
            }

            eventHandler(this, EventArgs.Empty);
        }
    }
}
