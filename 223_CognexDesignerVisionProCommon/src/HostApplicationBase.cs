namespace Cognex.Designer.VisionPro.Common
{
	using System;
	using System.ComponentModel;
	using System.Threading;

	using Cognex.Designer.Core;
	using Cognex.Designer.Core.ObjectModel.Internal;
	using Cognex.Designer.UI.Utils;
	using Cognex.Designer.VisionPro.Interfaces;

	using Cognex.Diagnostics.Logging;

	using Cognex.ServiceLocator;

	using Cognex.VisionPro.DSCameraSetup.Implementation.Internal;

	/// <summary>
	/// Provides services connected to the use as a host application.
	/// </summary>
	/// <remarks>
	/// This class provides the base implementation of the <see cref="IHostApplication"/>
	/// interface.
	/// </remarks>
	public abstract class HostApplicationBase : IHostApplication
	{
		/// <summary>
		/// The logger instance.
		/// </summary>
		private static readonly ILogger Log = LogManager.GetLogger<HostApplicationBase>();

		/// <summary>
		/// The instance of the <see cref="IApplicationServiceController"/> of the application.
		/// </summary>
		private readonly IApplicationServiceController serviceController;

		/// <summary>
		/// Event that is triggered when an application shutdown has been initiated.
		/// </summary>
		private EventHandler<CancelEventArgs> applicationShutdownInitiated;

		/// <summary>
		/// Event that is triggered when the application is shutting down.
		/// </summary>
		private EventHandler applicationShuttingDown;

		/// <summary>
		/// A value indicating whether the startup processing is complete.
		/// </summary>
		private bool startupCompleted;

		/// <summary>
		/// A value indicating whether the application is shutting down.
		/// </summary>
		private bool isShuttingDown;

		/// <summary>
		/// Event that is triggered when the main window is loaded and displayed.
		/// </summary>
		private EventHandler<EventArgs> loaded;

		/// <summary>
		/// Initializes a new instance of the <see cref="HostApplicationBase"/> class.
		/// </summary>
		/// <param name="serviceController">
		/// The instance of the <see cref="IApplicationServiceController"/>
		/// of the application.
		/// </param>
		protected HostApplicationBase(IApplicationServiceController serviceController)
		{
			this.serviceController = serviceController;
		}

		/// <summary>
		/// Event that is triggered when an application shutdown has been initiated.
		/// </summary>
		public event EventHandler<CancelEventArgs> ApplicationShutdownInitiated
		{
			add
			{
				// Lock-free subscribe: delegates are immutable, so Combine builds a new list, and
				// CompareExchange installs it only if the field still holds the list it was built
				// from. If another thread changed the field in between, the loop retries with the
				// newer value, so no concurrent subscription is lost.
				EventHandler<CancelEventArgs> handler = this.applicationShutdownInitiated;
				EventHandler<CancelEventArgs> assumed;

				do
				{
					assumed = handler;
					EventHandler<CancelEventArgs> newEvent =
						(EventHandler<CancelEventArgs>)Delegate.Combine(assumed, value);
					handler = Interlocked.CompareExchange(
						ref this.applicationShutdownInitiated,
						newEvent,
						assumed);
				}
				while (handler != assumed);
			}

			remove
			{
				// Same retry loop as add. Removing a handler that is not subscribed leaves the
				// list unchanged.
				EventHandler<CancelEventArgs> handler = this.applicationShutdownInitiated;
				EventHandler<CancelEventArgs> assumed;

				do
				{
					assumed = handler;
					EventHandler<CancelEventArgs> eventToRemove =
						(EventHandler<CancelEventArgs>)Delegate.Remove(assumed, value);
					handler = Interlocked.CompareExchange(
						ref this.applicationShutdownInitiated,
						eventToRemove,
						assumed);
				}
				while (handler != assumed);
			}
		}

		/// <summary>
		/// Event that is triggered when the application is shutting down.
		/// </summary>
		public event EventHandler ApplicationShuttingDown
		{
			add
			{
				EventHandler handler = this.applicationShuttingDown;
				EventHandler assumed;

				do
				{
					assumed = handler;
					EventHandler newEvent = (EventHandler)Delegate.Combine(assumed, value);
					handler = Interlocked.CompareExchange(ref this.applicationShuttingDown, newEvent, assumed);
				}
				while (handler != assumed);
			}

			remove
			{
				EventHandler handler = this.applicationShuttingDown;
				EventHandler assumed;

				do
				{
					assumed = handler;
					EventHandler eventToRemove = (EventHandler)Delegate.Remove(assumed, value);
					handler = Interlocked.CompareExchange(
						ref this.applicationShuttingDown,
						eventToRemove,
						assumed);
				}
				while (handler != assumed);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the startup processing is complete.
		/// </summary>
		public bool StartupCompleted
		{
			get { return this.startupCompleted; }
			set { this.startupCompleted = value; }
		}

		/// <summary>
		/// Gets a value indicating whether the application is shutting down.
		/// </summary>
		public bool IsShuttingDown
		{
			get { return this.isShuttingDown; }
			private set { this.isShuttingDown = value; }
		}

		/// <summary>
		/// Event that is triggered when the main window is loaded and displayed.
		/// </summary>
		public event EventHandler<EventArgs> Loaded
		{
			add
			{
				EventHandler<EventArgs> handler = this.loaded;
				EventHandler<EventArgs> assumed;

				do
				{
					assumed = handler;
					EventHandler<EventArgs> newEvent = (EventHandler<EventArgs>)Delegate.Combine(assumed, value);
					handler = Interlocked.CompareExchange(ref this.loaded, newEvent, assumed);
				}
				while (handler != assumed);
			}

			remove
			{
				EventHandler<EventArgs> handler = this.loaded;
				EventHandler<EventArgs> assumed;

				do
				{
					assumed = handler;
					EventHandler<EventArgs> eventToRemove = (EventHandler<EventArgs>)Delegate.Remove(assumed, value);
					handler = Interlocked.CompareExchange(ref this.loaded, eventToRemove, assumed);
				}
				while (handler != assumed);
			}
		}

		/// <summary>
		/// Sets the application into the "started" state.
		/// </summary>
		public void NotifyLoaded()
		{
			// Set before raising Loaded, so handlers already see StartupCompleted as true.
			this.StartupCompleted = true;
			this.OnLoaded();
		}

		/// <summary>
		/// Shutdown the application.
		/// </summary>
		/// <remarks>
		///  This should be executed from the UI thread.
		/// </remarks>
		public void Shutdown()
		{
			Log.Trace($"Shutting down. {nameof(Cognex.Designer)}.");

			// Shutting down must be done on the UI thread. 
			// If the command was initiated by a script thread then this is
			// where we must redirect it.
			if (WpfApplication.TryBeginInvokeOnDispatcher(this.Shutdown))
			{
				// A true result means this call was queued to the dispatcher and Shutdown will run
				// again there. Continuing here would run the shutdown twice.
				return;
			}

			// Notifies of starting shutdown.
			CancelEventArgs e = new CancelEventArgs();
			// Cancellation is only possible here. Nothing has been stopped yet, so a cancel leaves
			// the application fully running.
			this.OnApplicationShutdownInitiated(e);
			if (e.Cancel)
			{
				Log.Info("Shutdown cancelled.");
				return;
			}

			// Set only once no handler has cancelled. Nothing in this class clears it again.
			this.IsShuttingDown = true;

			// Get the extensions notified ahead of time so it can terminate communication that
			// might be blocked later or take some time to finish.
			this.PreShutdownExtensions();

			// Give the plugins a chance to shutdown things earlier, such as tools.
			// The reason for this is that the tools might dispose of items and not
			// expect cancel shut downs.
			this.OnApplicationShuttingDown();

			IRuntime runtime = Locator.Current.GetInstance<IRuntime>();
			// Only a running runtime is switched to Stopped; any other mode is left as it is.
			if (runtime.Mode == RuntimeMode.Running)
			{
				runtime.Mode = RuntimeMode.Stopped;
			}

			IApplicationServiceController applicationServiceController = this.serviceController;

			// Services stop only after the extensions, the ShuttingDown handlers and the runtime
			// stop have run, so those steps still have the services available.
			applicationServiceController.StopServices();

			// Last step. A cancelled or redirected call never reaches it.
			this.OnShutdownComplete();
			Log.Info($"Shutdown complete");
		}

		/// <summary>
		/// Notifies the development and deployed extensions that the system is shutting down.
		/// </summary>
		private void PreShutdownExtensions()
		{
			// Shutdown any persistent wizards or windows that might need to finish
			// (before waiting for vpp shutdown).
			CogDSCameraSetupForm.ShutdownWizards();
			foreach (IDevExtension extension in Locator.Current.GetInstances<IDevExtension>())
			{
				// Each extension has its own try, so one failing extension is logged and the
				// remaining ones, including the deployed extensions below, are still notified.
				try
				{
					Log.Trace($"..pre-shutting down {extension.GetType().Name}");
					extension.PreShuttingDown();
				}
				catch (Exception ex)
				{
					Log.ErrorException($"Caught an exception shutting down devExtension.", ex);
				}
			}

			// Deployed extensions are notified only after all development extensions.
			foreach (IDeployedExtension extension in Locator.Current.GetInstances<IDeployedExtension>())
			{
				try
				{
					Log.Trace($"Pre-shutting down {extension.GetType().Name}");
					extension.PreShuttingDown();
				}
				catch (Exception ex)
				{
					Log.ErrorException($"Caught an exception shutting down devExtension.", ex);
				}
			}
		}

		/// <summary>
		/// Raises the <see cref="ApplicationShutdownInitiated"/> event.
		/// </summary>
		/// <param name="e">
		///		Instance containing the event data.
		/// </param>
		protected virtual void OnApplicationShutdownInitiated(CancelEventArgs e)
		{
			Log.Info($"OnApplicationShutdownInitiated");

			if (this.applicationShutdownInitiated != null)
			{
				// Event order is not guaranteed. Force order by invoking each event handler in turn
				Delegate[] invocations = this.applicationShutdownInitiated.GetInvocationList();
				// Stops at the first handler that sets Cancel, so later handlers are not called.
				// Each handler sees Cancel as left by the ones before it.
				for (int i = 0; i < invocations.Length; i++)
				{
					((EventHandler<CancelEventArgs>)invocations[i])(this, e);

					if (e.Cancel)
					{
						return;
					}
				}
			}
		}

		/// <summary>
		/// Raises the <see cref="ApplicationShuttingDown"/> event.
		/// </summary>
		protected virtual void OnApplicationShuttingDown()
		{
			Log.Trace("OnApplicationShuttingDown");

			if (this.applicationShuttingDown != null)
			{
				// Unlike the initiated event, this one cannot be cancelled; every handler is
				// called with empty args.
				this.applicationShuttingDown(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Raises the <see cref="Loaded"/> event.
		/// </summary>
		protected virtual void OnLoaded()
		{
			if (this.loaded != null)
			{
				this.loaded(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Called when [shutdown complete].
		/// </summary>
		protected abstract void OnShutdownComplete();
	}
}
