/*
 * A view model that walks a discovered In-Sight controller through touch-screen calibration.
 * Initialization logs in, reads the device state and asks the user to confirm only when the
 * controller reports its default state. The operation then checks for a touch screen, sends the
 * calibration request and restarts the device so calibration takes effect. Progress callbacks from
 * the services feed ProgressStatus and the device model, and every failure path sets Message, may
 * broadcast a dialog and calls Complete(false).
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Launcher.Controls.ViewModels.Extensions;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Sdk.InSightController;
using Cognex.Mvvm;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Controls.ViewModels.Properties;

namespace Cognex.Launcher.Controls.ViewModels
{
  public class CalibrateTouchScreenViewModel : BaseControllerConfigurationViewModel
  {
      private readonly ITouchScreenCalibrationService _touchScreenCalibrationService;
      private readonly IStateServiceForInSightController _stateService;
      private readonly string _heading;

      /// <summary>
      /// The calibration service doubles as the login service, so the base class authenticates
      /// through the same object that later calibrates.
      /// </summary>
      protected override ILoginServiceForInSightController LoginService
      {
          get { return _touchScreenCalibrationService; }
      }

      public override string Heading
      {
          get { return _heading; }
      }

      public CalibrateTouchScreenViewModel(DeviceModel device, CogNamer.Client.Attributes.CogNamerNetworkDeviceType type, OptionsViewModel options, IFactoryForInSightController factory)
          : base(device, type, options, factory)
      {
          _touchScreenCalibrationService = factory.CreateTouchScreenCalibrationServiceForInSightController();
          _stateService = factory.CreateStateServiceForInSightController();
          _heading = Resources.CalibrateTouchScreen;
      }

    /// <inheritdoc />
    public override async Task Initialize()
    {
        await base.Initialize();

        // ReadDeviceState is async void, so Initialize completes before the state read and
        // confirmation prompt finish.
        ReadDeviceState();
    }

    private async void ReadDeviceState()
    {
        Message = Resources.DiscoveringDevice;

        using (var operation = OperationsInProgressIndicator.CreateOperation() as System.IDisposable)
        {
            await BaseInitialization();

            // Cancellation during base initialization ends the workflow before any device state is
            // requested.
            if (_cancelSrc.IsCancellationRequested)
            {
                Complete(false);
                return;
            }

            // A single-element request is sent and ResultOfFirstAsync yields its one result, which
            // may be null.
            InSightControllerState state = await _stateService.ReadState(new[]
                {new InSightControllerState() { Device = Device.CreateModel()}},
                UserCredentials, new Progress<InSightController>(StatusUpdate), _cancelSrc.Token, false).ResultOfFirstAsync();

            if (state == null || state.Status.Error != null)
            {
                // The null test comes first so a missing result never dereferences Status. A
                // cancellation error ends quietly without the informational dialog.
                if (state == null || !state.Status.Error.IsTaskCancelError())
                {
                    await Broadcast(new InformationalMessageViewModel() { Message = Resources.ErrorReadingTheDeviceState, Heading = Heading });
                }
                Message = Resources.CalibrationTouchScreenFailure;
                return;
            }

            DeviceModel.State currentState = state.Device.CurrentState;
            // Any state other than the enum's default value is reported with the state name
            // formatted into the message, and calibration is not offered.
            if (currentState != default(DeviceModel.State))
            {
                await Broadcast(new InformationalMessageViewModel() { Message = string.Format(Resources.ControllerIsInXMode, currentState) });
                Message = Resources.CalibrationTouchScreenFailure;
                return;
            }
        }

        Message = Resources.ConfirmCalibrate;
        // Setting UserHasMadeChange only after every check passes keeps the confirm action off for
        // devices that failed discovery.
        UserHasMadeChange = true;
    }

    private void StatusUpdate(InSightController status)
    {
          // Shows the error text when the status carries an error, otherwise the plain status
          // string.
          ProgressStatus = (status.Status.Error != null) ? status.Status.Error.Message : status.Status.Status;
    }

    private void UpdateDevice(DeviceModel model)
    {
        // OperationComplete is changed only when Update reports that the model actually changed.
        if (Device.Update(model))
        {
            Device.OperationComplete = !Device.HasError;
        }
    }

    /// <inheritdoc />
    protected override bool CanDoOperation()
    {
      // A device already in error cannot start the operation, whatever the base class allows.
      return (!Device.HasError) && base.CanDoOperation();
    }

    private Task<DeviceModel> Restart(INetworkService service)
    {
        return service.Restart(Device.CreateModel(), UserCredentials, new Progress<DeviceModel>(UpdateDevice), _cancelSrc.Token, false);
    }
    
    /// <inheritdoc />
    protected override async Task OperationImplementation(INetworkService service)
    {
      Device.OperationStarted = true;
      Message = Resources.Restarting;

      using (var operation = OperationsInProgressIndicator.CreateOperation() as System.IDisposable)
      {
          // The touch-screen probe still honours _cancelSrc, so cancellation is checked right
          // after it.
          bool hasTouchScreen = await _touchScreenCalibrationService.ControllerHasTouchScreen(
                    new InSightController() { Device = Device.CreateModel() },
                    new Progress<InSightController>(StatusUpdate), _cancelSrc.Token);

          if (!hasTouchScreen)
          {
              Message = Resources.DeviceDoesNotHaveTouchScreen;
              await Broadcast(new ErrorMessageViewModel() { Message = Resources.DeviceDoesNotHaveTouchScreen, Heading = Heading });
              Complete(false);
              return;
          }

          if (_cancelSrc.IsCancellationRequested)
          {
              Message = Resources.CalibrationCancelled;
              await Broadcast(new ErrorMessageViewModel() { Message = Resources.CalibrationCancelled, Heading = Heading });
              Complete(false);
              return;
          }
      }

      // This request is passed default(CancellationToken) rather than _cancelSrc.Token, so a
      // cancel arriving now does not stop it and is only noticed after the restart.
      var controllerState = await _touchScreenCalibrationService.ControllerCalibrateTouchScreen(new[]
            {new InSightController() { Device = Device.CreateModel()}},
            new Progress<InSightController>(StatusUpdate), default(CancellationToken)).ResultOfFirstAsync();

      if (controllerState == null || controllerState.Status.Error != null)
      {
          // Exception is left null when no result came back at all.
          await Broadcast(new ErrorMessageViewModel() { Message = Resources.TheDeviceRejectedCalibrationRequest, Exception = controllerState != null ? controllerState.Status.Error : null, Heading = Heading });
          Complete(false);
          return;
      }

      using (var operation = OperationsInProgressIndicator.CreateOperation() as System.IDisposable)
      {
          Message = Resources.DeviceIsRebootingToBeCalibrated;

          DeviceModel restartedDevice = await Restart(service);
          // The returned model is applied as well as the progress updates, so HasError reflects
          // the final restart outcome.
          UpdateDevice(restartedDevice);

          if (Device.HasError)
          {
              Message = Resources.SomeDeviceFailedToRestart;
              // AppendedErrorMessage tags the device itself, separate from the overall Message.
              Device.AppendedErrorMessage = Resources.FailedToRestart;
              Complete(false);
              return;
          }

          // By this point calibration was accepted and the device restarted, so cancellation can
          // only be reported, not undone.
          if (_cancelSrc.IsCancellationRequested)
          {
              Message = Resources.CalibrationCancelledTooLate;
              await Broadcast(new ErrorMessageViewModel() { Message = Resources.CalibrationCancelledTooLate, Heading = Heading });
              Complete(false);
              return;
          }
      }

      // Success leaves Complete uncalled, unlike every failure path above.
      Message = Resources.CalibrationSucceeded;
    }
  }
}
