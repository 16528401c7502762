/*
 * Serves as the base view model for a dialog that runs one primary operation against network
 * devices of a given type, with cancellation and credential prompting. The primary command wraps
 * the operation in a busy indicator and gets a lazily created network service. It moves
 * PrimaryOperationStatus to running and then to whatever status the overridable implementation
 * returns, refreshing both commands on each change. Rejecting while busy cancels the shared token
 * source and waits for the indicator to finish, and ResolveDevices passes that same token to
 * resolving and scanning. CleanUp disposes the cached service and any factory the instance created
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Common;
using Cognex.Extensions;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Controls.ViewModels.Properties;
using Cognex.Launcher.Sdk;
using Cognex.Mvvm;
using Cognex.CogNamer.Client.Attributes;
using Newtonsoft.Json;

namespace Cognex.Launcher.Controls.ViewModels
{
	public abstract class BaseActionViewModel : StandaloneViewModel
	{
		public abstract string Heading { get; }

		/// <summary>
		/// Reads and writes go through the shared options, and setting also records the value in
		/// NewCredentials.
		/// </summary>
		protected System.Net.NetworkCredential UserCredentials
		{
			get { return _options.UserCredentials; }
			set { _options.UserCredentials = NewCredentials = value; }
		}

		/// <summary>
		/// Setting a changed value also pushes it to the busy indicator as its latest message; an
		/// unchanged value does nothing further.
		/// </summary>
		public string Message
		{
			get => _message;
            set
            {
                if (SetField(ref _message, value))
                {
                    OperationsInProgressIndicator.LatestMessage = _message;
                }
            }
		}

		public bool DevicesHaveWarnings
		{
			get => _anyDevicesWarnBadSettings;
			protected set => SetField(ref _anyDevicesWarnBadSettings, value);
		}

		public bool DevicesNotFound
		{
			get => _anyDevicesFoundOnDifferentNetwork;
			protected set => SetField(ref _anyDevicesFoundOnDifferentNetwork, value);
		}

		public bool NoDevicesFound
		{
			get => _noDevicesFound;
			protected set => SetField(ref _noDevicesFound, value);
		}

		/// <summary>
		/// Unlike the other flags, this setter assigns the field directly and raises no change
		/// notification.
		/// </summary>
		public bool PrimaryActionAutomaticallyStarted
		{
			get => _primaryActionAutomaticallyStarted;
			protected set => _primaryActionAutomaticallyStarted = value;
		}

		/// <summary>
		/// The default does nothing; derived classes override this or the explicit-status variant
		/// below.
		/// </summary>
		protected virtual Task OperationImplementation(INetworkService service)
		{
			return Task.CompletedTask;
		}

		/// <summary>
		/// Runs OperationImplementation and reports completion; an override can return another
		/// status, which becomes PrimaryOperationStatus when the primary action ends.
		/// </summary>
		protected virtual async Task<SingleOperationStatus> OperationImplementationWithExplicitStatus(Cognex.Launcher.Sdk.INetworkService service)
		{
			await OperationImplementation(service);
			return SingleOperationStatus.OperationCompleted;
		}

		public AsyncDelegateCommand PrimaryOperationCommand { get; private set; }

		/// <summary>
		/// The setter raises CanExecuteChanged on both commands even when SetField reports no
		/// change, since both commands' availability depends on this status.
		/// </summary>
		public SingleOperationStatus PrimaryOperationStatus
		{
			get => _operationStatus;
			set
			{
				SetField(ref _operationStatus, value);
				PrimaryOperationCommand.RaiseCanExecuteChanged();
				RejectCommand.RaiseCanExecuteChanged();
			}
		}

		public System.Net.NetworkCredential NewCredentials { get; protected set; }

		public bool RefreshRequired { get; protected set; }

		public override Task Initialize()
		{
			RejectCommand.RaiseCanExecuteChanged();
			return base.Initialize();
		}

		/// <summary>
		/// The primary operation can start at most once per instance, because it requires
		/// OperationNotStarted, and every run leaves another status behind.
		/// </summary>
		protected virtual bool CanDoOperation()
		{
			return !NoDevicesFound && !OperationsInProgressIndicator.IsBusy && (PrimaryOperationStatus == SingleOperationStatus.OperationNotStarted);
		}

		private async Task PrimaryActionImplementation()
		{
			// The status starts as OperationCompleted, so if the implementation throws, the
			// finally block still moves the status out of running before the exception propagates.
			SingleOperationStatus status = SingleOperationStatus.OperationCompleted;
			using (var allDevicesWorkInProgress = OperationsInProgressIndicator.CreateOperation())
			{
                using (var service = GetNetworkService())
                {
                    try
                    {
                        // Setting running before the await disables the primary command through
                        // CanDoOperation for the whole run.
                        PrimaryOperationStatus = SingleOperationStatus.OperatingRunning;
                        status = await OperationImplementationWithExplicitStatus(service);
                    }
                    finally
                    {
                        PrimaryOperationStatus = status;
                    }
                }
			}
		}

		protected override bool CanReject()
		{
			// Can reject except when job is done and we're waiting for cancellation to complete.
			return !IsWaitingForCancelToComplete || PrimaryOperationStatus == SingleOperationStatus.OperationCompleted;
		}

		/// <summary>
		/// Becomes true once any reject path calls Cancel on the shared source; nothing in this
		/// class recreates the source, so it then stays true.
		/// </summary>
		protected bool IsWaitingForCancelToComplete => _cancelSrc.IsCancellationRequested;

		public LauncherBusyOperationIndicator OperationsInProgressIndicator { get; }

		protected BaseActionViewModel(CogNamerNetworkDeviceType type, OptionsViewModel options, Cognex.Launcher.Sdk.IFactory factory = null)
		{
			_deviceType = type;
			_options = options;
			// Without a factory given, the view model makes its own and disposes it in CleanUp.
			_factoryIsOwned = factory == null;
			_factory = factory ?? new Cognex.Launcher.Sdk.Factory();
			_cancelSrc = new CancellationTokenSource();
			PrimaryOperationCommand = new AsyncDelegateCommand(PrimaryActionImplementation, CanDoOperation);
			OperationsInProgressIndicator = new LauncherBusyOperationIndicator(RejectCommand);
		}

		/// <summary>
		/// Prompt the user for credentials.
		/// </summary>
		/// <param name="message">Information about why the prompt is being displayed.</param>
		/// <returns>True if credentials were set, false if credentials were not set (user rejected the prompt)</returns>
		protected async Task<bool> PromptForCredentials(string message, DeviceViewModel device)
		{
			// Setting Message also shows the text on the busy indicator, and the prompt starts
			// from the current credentials.
			Message = message;
			var model = new UserCredentialsPromptViewModel {Heading = Heading, Message = Message, Device = device, UserCredential = UserCredentials};
			if (await Broadcast(model))
			{
				// Writing through UserCredentials stores the accepted credential in the options
				// and already sets NewCredentials.
				UserCredentials = model.UserCredential;
				NewCredentials = UserCredentials;
				return true;
			}
			return false;
		}

		protected override async Task DoReject()
		{
			if (OperationsInProgressIndicator.IsBusy)
			{
				// Cancel the work in progress and wait for it to finish before the dialog may go away.
				_cancelSrc.Cancel();

				// The status is captured before waiting: if no primary operation was running, the
				// dialog closes as rejected once the work ends. Otherwise it stays open and only
				// refreshes RejectCommand, which CanReject then allows once the status is
				// completed.
				bool notRunning = PrimaryOperationStatus != SingleOperationStatus.OperatingRunning;
				await OperationsInProgressIndicator.WaitForComplete();

				if (notRunning)
				{
					Complete(false);
				}
				else
				{
					RejectCommand.RaiseCanExecuteChanged();
				}
			}
			else
			{
				// When nothing is busy, the dialog closes with true only if the operation had
				// completed.
				Complete(PrimaryOperationStatus == SingleOperationStatus.OperationCompleted);
			}
		}

		protected async Task WarnMisconfiguredNotSupportedForOperation(IEnumerable<DeviceModel> devices)
		{
			// The query is deferred, so it is evaluated twice, once by Any and again by Select.
			var misconfigured = devices.Where(device => device.NetworkScope == DeviceModel.Scope.Misconfigured);
			if (misconfigured.Any())
			{
				await Broadcast(new InformationalMessageViewModel
				{
					Heading = Heading,
					Message = string.Format(Resources.MisconfiguredNotSupported,
						string.Join(Environment.NewLine,
						misconfigured.Select(device => device.HostName)))
				});
			}
		}

		/// <summary>
		/// Closes at once when nothing is running. While running, it asks a yes or no question; on
		/// yes it cancels and waits without closing, leaving the close to a later reject. Any other
		/// status does nothing.
		/// </summary>
		protected async Task PromptOnReject(string msg)
		{
			if (PrimaryOperationStatus == SingleOperationStatus.OperationCompleted
			    || PrimaryOperationStatus == SingleOperationStatus.OperationNotStarted)
			{
				Complete(true);
			}
			else if (PrimaryOperationStatus == SingleOperationStatus.OperatingRunning)
			{
			    var model = new YesNoPromptViewModel
			    {
			        Heading = Heading,
			        Message = msg
			    };
			    if (await Broadcast(model))
			    {
			        _cancelSrc.Cancel();
			        await OperationsInProgressIndicator.WaitForComplete();
			        RejectCommand.RaiseCanExecuteChanged();
			    }
			}
		}

		public virtual Task CleanUp()
		{
			// Disposes the service only if GetNetworkService created one.
			if (_networkService != null)
			{
				_networkService.Dispose();
			}

			if (_factoryIsOwned)
			{
				_factory.Dispose();
			}

			return Task.CompletedTask;
		}

		/// <summary>
		/// Creates the service on the first call and returns that same cached instance afterwards.
		/// </summary>
		protected virtual INetworkService GetNetworkService()
		{
			if (_networkService == null)
			{
				_networkService = _factory.CreateNetworkService(_deviceType, false);
			}

			return _networkService;
		}

        /// <summary>
        /// Splits the devices by scope. Misconfigured ones are resolved in one batch by MAC
        /// address, and the rest are scanned one by one, each result reported as a one-element
        /// list. Both use the shared cancellation token and current credentials and run
        /// concurrently. Scanned devices come first in the result, then resolved ones.
        /// </summary>
        protected async Task<List<DeviceModel>> ResolveDevices(IEnumerable<DeviceModel> devices, IProgress<List<DeviceModel>> progress)
        {
            var misconfigured = devices.Where(device => device.NetworkScope == DeviceModel.Scope.Misconfigured);
            var others = devices.Where(device => device.NetworkScope != DeviceModel.Scope.Misconfigured);
            // Starts as an already completed empty task, so the wait and Result below still work
            // when no device is misconfigured.
            Task<IEnumerable<DeviceModel>> resolvedDevices = Task.FromResult(new List<DeviceModel>().AsEnumerable());
            if (misconfigured.Any())
            {
                // misconfigured devices are identified by their mac address
                resolvedDevices = GetNetworkService().Resolve(misconfigured.Select(device => device.MacAddress), progress, _cancelSrc.Token, UserCredentials, true, false, true);
            }
            // Adapts single-device scan progress to the list-shaped progress the caller supplied.
            var progressP = new Progress<DeviceModel>(update => progress.Report(new List<DeviceModel>{update}));
            List<Task<DeviceModel>> otherConnectedDevices =
                GetNetworkService()
                .ScanDevices(others, progressP, _cancelSrc.Token, UserCredentials, false)
                .ToList();
            // Waits for all scan tasks and the resolve task together; a fault or cancellation in
            // any of them throws here before any Result is read.
            await Task.WhenAll(otherConnectedDevices.Cast<Task>().Plus(resolvedDevices));

            return otherConnectedDevices.Select(device => device.Result).Concat(resolvedDevices.Result).ToList();
        }

		protected OptionsViewModel _options;
		protected CogNamerNetworkDeviceType _deviceType;

		/// <summary>
		/// Shared by every operation of this instance, so one cancel stops scans, resolves and the
		/// primary action alike.
		/// </summary>
		protected CancellationTokenSource _cancelSrc;
		protected IFactory _factory;
		protected bool _factoryIsOwned = false;
		INetworkService _networkService = null;

		private bool _anyDevicesWarnBadSettings;
		private bool _anyDevicesFoundOnDifferentNetwork;
		private string _message;
		private bool _noDevicesFound;
		private bool _primaryActionAutomaticallyStarted;
		private SingleOperationStatus _operationStatus;
	}
}
