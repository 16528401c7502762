using Cognex.Extensions;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Controls.ViewModels.Extensions;
using Cognex.Launcher.Controls.ViewModels.Properties;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Sdk.InSightController;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using static Cognex.Launcher.Controls.ViewModels.Properties.Resources;

namespace Cognex.Launcher.Controls.ViewModels
{
   /// <summary>
   /// View model for configuring the cameras of a controller
   /// </summary>
   public class ConfigureCamerasViewModel : BaseControllerConfigurationViewModel
   {
      /// <summary>
      ///  Controller's reported configuration
      /// </summary>
      private InSightControllerCameraConfiguration cameraConfiguration = null;
      /// <summary>
      /// used to get initial configuration and to apply the user's configuration
      /// obtained by this instance of view model
      /// </summary>
      private readonly ICameraConfigurationService cameraConfigurationService;
      /// <summary>
      /// Network service used to restart the controller
      /// </summary>
      private readonly INetworkService networkService;
      /// <summary>
      /// Logging in goes through the camera configuration service.
      /// </summary>
      protected override ILoginServiceForInSightController LoginService => cameraConfigurationService;
      /// <summary>
      /// heading to set
      /// </summary>
      private readonly string heading = ConfigureCamerasViewModelHeading;
      /// <summary>
      /// the observable collection of camera configurations
      /// </summary>
      private readonly ObservableCollection<ConfigureCameraViewModel> cameraConfigurationCollection = new ObservableCollection<ConfigureCameraViewModel>();

      /// <summary>
      /// Heading of the view
      /// </summary>
      public override string Heading => heading;

      public ConfigureCamerasViewModel(DeviceModel device, CogNamer.Client.Attributes.CogNamerNetworkDeviceType type, OptionsViewModel options, IFactoryForInSightController factory)
         : base(device, type, options, factory)
      {
         cameraConfigurationService = factory.CreateCameraConfigurationServiceForInSightController();
         networkService = factory.CreateNetworkService(type);
      }
      public ObservableCollection<ConfigureCameraViewModel> CameraConfigurationCollection => cameraConfigurationCollection;


      /// <summary>
      /// Method to initialize
      /// </summary>
      /// <returns></returns>
      public override async Task Initialize()
      {
         await base.Initialize();
         // Not awaited because the method is async void, so Initialize returns before the
         // configuration has been read, and exceptions thrown there are not seen by the caller.
         Initialize_DoAction();
      }


      /// <summary>
      /// Operation implementation
      /// </summary>
      /// <param name="service"></param>
      /// <returns></returns>
      protected async override Task OperationImplementation(INetworkService service)
      {
         bool isConfirmed = await this.Broadcast(new YesNoPromptViewModel() { Message = Resources.AreYouSureToRestart, Heading = Heading });

         if (!isConfirmed)
         {
            // Declining leaves the configuration unapplied and closes the operation as
            // unsuccessful.
            await this.Broadcast(new InformationalMessageViewModel() { Message = NoChangesWereMade, Heading = Heading });
            Complete(false);
            return;
         }

         Message = ConfiguringTheCameras;
         InSightControllerCameraConfiguration setResult = null;
         await cameraConfigurationService.SetCameraConfiguration(new List<InSightControllerCameraConfiguration>()
         {
            cameraConfiguration
         }, UserCredentials, new Progress<InSightController>(this.ProgressIsNow), _cancelSrc.Token).ForEachAsync((result) =>
         {
            setResult = result;
         });

         // setResult stays null if the set sequence yields nothing, so this line assumes the
         // service reports at least one result for the single configuration sent.
         if (setResult.Device.OperationError != null)
         {
            await this.Broadcast(new ErrorMessageViewModel() { Message = setResult.Device.OperationErrorMessage, Heading = Heading });
            Complete(false);
            return;
         }

         Message = RestartingTheControllerToCompletTheConfiguration_;
         // The controller is restarted only after a successful set, and the operation completes
         // as successful even if the restart fails.
         if ((await networkService.Restart(cameraConfiguration.Device, UserCredentials, new Progress<DeviceModel>((DeviceModel dev) => Message = dev.OperationStatus), _cancelSrc.Token, false)).OperationError != null)
         {
            await Broadcast(new ErrorMessageViewModel() { Message = Resources.RestartFailedPleaseRestartToCompleteConfiguration, Heading = Heading });
         }

         this.Complete(true);
      }

      /// <summary>
      ///    Set the view mode
      /// </summary>
      /// <param name="cameraConfiguration"></param>
      private void SetViewModel(InSightControllerCameraConfiguration cameraConfiguration)
      {
         //  Save the configuration
         this.cameraConfiguration = cameraConfiguration;

         //  Enumerate the cameras in the camera configuration control and enumerate them
         CameraConfigurationCollection.AddRange(cameraConfiguration.ConnectedCameras.Select(i => new ConfigureCameraViewModel(i, OnCameraChanged)));

         //  Sort
         CameraConfigurationCollection.Sort((i) => i.Port);
      }

      /// <summary>
      /// Transfers the requested model of a changed camera to the configuration
      /// </summary>
      /// <param name="cam"></param>
      private void OnCameraChanged(ConfigureCameraViewModel cam)
      {
         // Ports identify cameras, so the first camera with a matching port receives the requested
         // model; a missing port throws.
         cameraConfiguration.ConnectedCameras.First(c => cam.Port == c.Info.CameraPort).Info.RequestedModel = cam.RequestedModel;
         // Recomputed over every camera so that reverting one camera's choice can clear the change
         // flag.
         UserHasMadeChange = CameraConfigurationCollection.Any(c => c.HasChanges);
      }

      /// <summary>
      /// Reports the progress of the controller operation
      /// </summary>
      /// <param name="controller"></param>
      private void ProgressIsNow(InSightController controller)
      {
         // An error message, when present, takes precedence over the plain status text.
         ProgressStatus = controller.Status.Error?.Message ?? controller.Status.Status;
      }



      /*************************/
      /*** EVENT HANDLERS **/
      /*************************/
      /// <summary>
      /// Reads the camera configuration of the logged in controller
      /// </summary>
      private async void Initialize_DoAction()
      {
         Message = DiscoveringDevices;
         // The indicator covers discovery and the read only; the restart prompt below runs outside
         // it so the user can answer.
         using (OperationsInProgressIndicator.CreateOperation())
         {
            await BaseInitialization();

            // Cancellation during base initialization stops before any read from the controller.
            if (_cancelSrc.IsCancellationRequested)
            {
               Complete(false);
               return;
            }

            Message = ReadingDeviceInformation;
            await cameraConfigurationService.ReadCameraConfiguration(new List<InSightControllerCameraConfiguration>()
            {
               new InSightControllerCameraConfiguration() { Device = _loggedInController.Device }
            }, new Progress<InSightController>(this.ProgressIsNow), _cancelSrc.Token).ForEachAsync((result) =>
            {
               // Only one configuration is requested, so this is expected to run at most once;
               // each call adds more cameras to the collection.
               SetViewModel(result);
            });

            // A null configuration means the read produced no result at all, so there is no device
            // error message and the generic read error is shown instead.
            if (cameraConfiguration == null || cameraConfiguration.Device.OperationError != null)
            {
               // Cancellation is reported through the device error, and it closes the view without
               // an error dialog.
               if (cameraConfiguration != null && ExceptionUtils.IsTaskCancelError(cameraConfiguration.Device.OperationError))
               {
                  Complete(false);
               }
               else
               {
                  await this.Broadcast(new ErrorMessageViewModel() { Message = cameraConfiguration?.Device.OperationErrorMessage ?? ErrorReadingTheDeviceState, Heading = Heading });
                  Complete(false);
               }
               return;
            }
         }

         // A pending model change exists when a sales-model camera's requested model differs from
         // the one it booted with; the controller must restart before the cameras can be edited.
         if (cameraConfiguration.ConnectedCameras.Any(a => a.Info.IsSalesModel && (a.Info.RequestedModel.ModelName != a.Info.ModelAtBoot.ModelName)))
         {
            bool isConfirmed = await this.Broadcast(new YesNoPromptViewModel() { Message = Resources.ConfigureCamerasViewModelRebootNeeded, Heading = Heading });

            if (!isConfirmed)
            {
               Complete(false);
               return;
            }

            using (OperationsInProgressIndicator.CreateOperation())
            {
               if ((await networkService.Restart(cameraConfiguration.Device, UserCredentials, new Progress<DeviceModel>((DeviceModel dev) => Message = dev.OperationStatus), _cancelSrc.Token, false)).OperationError != null)
               {
                  await Broadcast(new ErrorMessageViewModel() { Message = Resources.RestartFailedPleaseRestartToCompleteConfiguration, Heading = Heading });
                  // The cameras are not shown after a failed restart, because the boot models
                  // would still be out of date.
                  Complete(false);
                  return;
               }
            }
         }

         //  Assign the error status
         Message = this.CameraConfigurationCollection.None(c => c.IsSalesModel) ? NoCamerasAreConfigurable :  ConfigureCameras;
         //  Update the command
         this.PrimaryOperationCommand.RaiseCanExecuteChanged();
      }
   }
}
