using System;
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Implementation
{
    /// <summary>
    /// Implements <see cref="IRuntime"/>
    /// Ensures that all components are properly initialized and started.
    /// </summary>
    public abstract class Runtime : IRuntime
    {
        #region Data members

        /// <summary>
        /// Static, so one logger is shared by every Runtime instance.
        /// </summary>
        private static readonly ILogger Log = LogManager.GetLogger<Runtime>();
        private readonly IEnumerable<IInitialization> initializers;
        private readonly IApplicationServiceController serviceController;
        private RuntimeMode mode;
        private bool isRunning;

        #endregion

        #region Initialization

        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="serviceController"><see cref="IApplicationServiceController"/></param>
        /// <param name="initializers">MEF collection of initializers</param>
        protected Runtime(IApplicationServiceController serviceController, [ImportMany] IEnumerable<IInitialization> initializers)
        {
            this.serviceController = serviceController;
            this.initializers = initializers;
        }

        /// <summary>
        /// Initialize runtime.
        /// </summary>
        protected void Initialize()
        {
            // Initializers run one at a time in the order the collection yields them.
            foreach (var init in this.initializers)
            {
                // A failing initializer is logged and skipped so the rest still run. Initialize
                // never throws for an initializer's failure.
                try
                {
                    init.Initialize();
                }
                catch (Exception e)
                {
                    // Each failure is written to both the startup log and this class's logger.
                    SystemLog.LogStartupError($"Cannot initialize {init.GetType().AssemblyQualifiedName}", e, "Runtime");
                    Log.ErrorException($"Cannot initialize {init.GetType().AssemblyQualifiedName}", e);
                }
            }
        }

        #endregion

        #region Running

        /// <summary>
        /// Is the runtime already started?
        /// </summary>
        public bool IsRunning
        {
            get { return isRunning; }
            private set { isRunning = value; }
        }

        /// <summary>
        /// Called if the runtime is started.
        /// </summary>
        protected virtual void OnStarted()
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot cause a NullReferenceException.
            EventHandler<EventArgs> handler = this.Started;
            if (handler == null)
                return;

            handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called if the runtime is starting.
        /// </summary>
        protected virtual void OnStarting()
        {
            EventHandler<EventArgs> handler = this.Starting;
            if (handler == null)
                return;

            handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called if the runtime is stopped.
        /// </summary>
        protected virtual void OnStopped()
        {
            EventHandler<EventArgs> handler = this.Stopped;
            if (handler == null)
                return;

            handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called if the runtime is stopping.
        /// </summary>
        protected virtual void OnStopping()
        {
            EventHandler<EventArgs> handler = this.Stopping;
            if (handler == null)
                return;

            handler(this, EventArgs.Empty);
        }

        #endregion

        #region IRuntime Members

        /// <summary>
        /// Triggered when the runtime has started.
        /// </summary>
        public event EventHandler<EventArgs> Started;

        /// <summary>
        /// Triggered when the runtime is stoped.
        /// </summary>
        public event EventHandler<EventArgs> Stopped;

        /// <summary>
        /// Executing mode. Manual or Automatic.
        /// </summary>
        public RuntimeMode Mode
        {
            get { return mode; }
            set
            {
                // Assigning the current mode does nothing, so start and stop events fire only on
                // an actual change.
                if (mode == value) 
                    return;

                // The field is stored before ModeChange runs, so handlers read the new mode. If
                // ModeChange throws, the new value is still kept.
                mode = value;
                ModeChange(mode);
            }
        }

        /// <summary>
        /// Called if the mode changed.
        /// </summary>
        /// <param name="newMode">Mode after changing</param>
        void ModeChange(RuntimeMode newMode)
        {
            switch (newMode)
            {
                // Stopping is raised before services are disabled, and Stopped after. A throwing
                // handler or Disable call ends the sequence early.
                case RuntimeMode.Manual:
                    OnStopping();
                    serviceController.Disable();
                    OnStopped();
                    break;

                // Starting is raised before services are enabled, and Started after. The order
                // mirrors the Manual branch.
                case RuntimeMode.Automatic:
                    OnStarting();
                    serviceController.Enable();
                    OnStarted();
                    break;

                default:
                    // Any value other than Manual or Automatic throws, but only after the setter
                    // has already stored it.
                    throw new Exception("Invalid Runtime mode");
            }
        }

        /// <summary>
        /// Triggered when the runtime is starting.
        /// </summary>
        public event EventHandler<EventArgs> Starting;

        /// <summary>
        /// Triggered when the runtime is stopping.
        /// </summary>
        public event EventHandler<EventArgs> Stopping;

        #endregion
    }
}
