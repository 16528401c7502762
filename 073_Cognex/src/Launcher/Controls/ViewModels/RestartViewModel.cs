using System.Linq;
using Cognex.Extensions;
using Cognex.Launcher.Sdk;
using System.Threading.Tasks;
using System.Collections.Generic;
using System;

namespace Cognex.Launcher.Controls.ViewModels
{
   public class RestartViewModel :BaseMultiDeviceActionViewModel<DeviceViewModel>
   {
        public RestartViewModel(IEnumerable<DeviceModel> devices, Cognex.CogNamer.Client.Attributes.CogNamerNetworkDeviceType type, OptionsViewModel options, Cognex.Launcher.Sdk.IFactory factory = null)
            : base(devices.Select(device => new DeviceViewModel(device)), type, options, factory)
        {
        }

      public override string Heading => ViewModelSpecialStrings.Restart;
      /// <summary>
      /// Method to initialize the context of this viewmodel.  This should be called after construction and property-setting has completed.
      /// </summary>
      /// <returns>Returns a task to allow other threads to know when initialization is done.</returns>
      public async override Task Initialize()
      {
         await base.Initialize();
         DoInitialization();
      }

      /// <summary>
      /// Async void, so Initialize returns before discovery finishes, and exceptions here are not
      /// seen by the caller.
      /// </summary>
      async private void DoInitialization()
      {
         Message = Properties.Resources.DiscoveringDevices;
         using (OperationsInProgressIndicator.CreateOperation())
         {
            // iterate the list, state is mutable so ok to modifiy in place
            Devices.ForEach(device => device.ViewModelStatus = Properties.Resources.SearchingForDevice);
            var models = await ResolveDevices(Devices.Select(dev => dev.CreateModel()), new Progress<List<DeviceModel>>(ResolveProgress));
            // The final result is applied again in case the last progress report did not include
            // every device.
            ResolveProgress(models);

            if (models.Any())
            {
               Message = Properties.Resources.RestartTheFollowingDevices;
               // All is checked before Any so the partial-failure message is used only when at
               // least one device is usable.
               if (Devices.All(dev => dev.HasError))
               {
                  Message = Message + Properties.Resources.NoneOfTheSelectedDevicesCanBeRestarted;
                  NoDevicesFound = true;
               }
               else if (Devices.Any(dev => dev.HasError))
               {
                  //other devices we're fine, but we'll inform the user about the devices with error
                  Message = Message + Properties.Resources.SomeOfTheSelectedDevicesWereNotFoundOrErrors__2;
                  Message = Message + Properties.Resources.TheseWillNotBeRestarted__2;
                  DevicesNotFound = true;
               }

               // Remove the 'searching for device' message, but don't change the viewmodel status if the device is in error
               Devices.ForEach(device =>
               {
                  // Only devices still showing the searching status are changed, so a status set
                  // during resolution is kept.
                  if (!device.HasError && device.ViewModelStatus == Properties.Resources.SearchingForDevice)
                     device.ViewModelStatus = Properties.Resources.RestartViewModel_DoInitialization_Ready_to_restart_;
               });
            }
            else
            {
               Message = Properties.Resources.NoneOfTheSelectedDevicesWhereFoundPleaseCheck;
               DevicesNotFound = true;
            }
         }
         // Discovery changes HasError, which CanDoOperation depends on, so the command state must
         // be refreshed.
         PrimaryOperationCommand.RaiseCanExecuteChanged();
      }

      protected override bool CanDoOperation()
      {
         return Devices.Any(dev => !dev.HasError) &&
                         base.CanDoOperation();
      }

      async protected override Task OperationImplementation(INetworkService service)
      {
         // Notify each device in our list that the operation has started
         Devices.ForEach(device => device.OperationStarted = true);

         // Each pass restarts the remaining devices and then either finishes, exits after the user
         // declines a retry, or repeats after errors were cleared.
         while (true)
         {
            Message = Properties.Resources.Restarting;

            // Get the list of tasks to do the restart
            var tasks = DevicesToTaskList(service);

            // As we finish each one, remove it from the list and repeat until the list is empty
            Task<DeviceModel> result;
            while (tasks.Any())
            {
               // Wait for the next task to finish
               result = await Task.WhenAny(tasks);
               // The finished task must be removed before the next WhenAny, otherwise the same
               // completed task would be returned again and the loop would never end.
               tasks.Remove(result);

               // Get the device from the list and update it in the UI
               UpdateDevice(result.Result);
            }

            if (!Devices.Any(device => device.HasError))
            {
               Message = Properties.Resources.RestartCompleted;
               return;
            }

            // RetryErrors returns true only after it has cleared errors, so the next pass has
            // devices to restart.
            if (!await RetryErrors())
               break;
         }

         Message = Properties.Resources.SomeDeviceFailedToRestart;
         Devices.Where(device => device.HasError).ForEach(device =>
         {
            device.AppendedErrorMessage = Properties.Resources.FailedToRestart;
         });
      }

      private async Task<bool> RetryErrors()
      {
         // If devices have errors due to credentials get credentials and retry all those devices with errors due to invalid credentials
         if (Devices.Any(device => device.HasAuthorizationError))
         {
            Message = Properties.Resources.SomeOfTheDevicesFailedToRestartBecauseOfInvalid;
            if (await PromptForCredentials(Properties.Resources.TheCurrentUserCredentialsInvalidForRestarting, Devices.First(dev => dev.HasAuthorizationError)))
            {
               Devices.Where(device => device.HasAuthorizationError).ForEach(device => device.ClearError());
               return true;
            }
            return false;
         }

         // Prompt the user to retry restart on Error Devices or not
         Message = Properties.Resources.SomeDevicesFailedToRestart;
         var messageModel = new Common.YesNoPromptViewModel { Heading = Heading,
                                                              Message = Properties.Resources.SomeDevicesFailedToRestartWouldYouLikeToRetry };
         if (await Broadcast(messageModel))
         {
            // Re-do all the failed devices
            Message = Properties.Resources.RetryingToRestartOnesThatFailedToRestart;
            Devices.Where(device => device.HasError).ForEach(device => device.ClearError());
            return true;
         }
         Message = Properties.Resources.RestartCompleteSomeDevicesFailedToRestart;
         return false;
      }
      private List<Task<DeviceModel>> DevicesToTaskList(INetworkService srv)
      {
         // Only devices without an error that have not yet completed are restarted, so a retry
         // pass skips devices that already succeeded and includes those whose errors were cleared.
         return Devices.Where(dev => !dev.HasError && !dev.OperationComplete)
                       .Select(device => Task.Run(() => srv.Restart(device.CreateModel(),
                                                                       UserCredentials,
                                                                       new Progress<DeviceModel>(UpdateDevice),
                                                                       _cancelSrc.Token,
                                                                       false)))
                       .ToList();
      }
      /// <summary>
      /// Each model is applied to the first device whose Update accepts it; later devices are not
      /// checked.
      /// </summary>
      private void UpdateDevice(DeviceModel model)
      {
         foreach (var dev in Devices)
         {
            if (dev.Update(model))
            {
               // A device counts as complete only when its update carries no error; a failed
               // device stays incomplete and can be picked up by the next pass.
               dev.OperationComplete = !dev.HasError;
               return;
            }
         }
      }
   }

}
