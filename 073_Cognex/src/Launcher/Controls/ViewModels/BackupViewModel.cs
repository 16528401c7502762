/*
 * Runs a backup of several devices at once. Initialize starts discovery, which resolves the
 * devices, flags those that cannot be backed up, checks their state and the user's permissions,
 * and sets Message, NoDevicesFound and DevicesHaveWarnings to drive the primary command.
 * OperationImplementation asks the service for a backup of each device that passes CanBackUp and
 * applies each result as it arrives. It loops when failed devices are retried after a credentials
 * check or a yes/no prompt. UpdateDevice and UpdateBackupResult route incoming models to the first
 * device view model whose Update accepts them. DoReject cancels through the shared _cancelSrc
 * token and waits for the progress indicator to go idle before completing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Extensions;
using Cognex.Launcher.Controls.ViewModels.Common;
using Cognex.Launcher.Sdk;
using Cognex.Mvvm;

namespace Cognex.Launcher.Controls.ViewModels {
   public class BackupViewModel : BaseMultiDeviceActionViewModel<BackupRestoreDeviceViewModel> {
      /// <summary>
      /// Not readonly because OperationImplementation replaces it with the service the base class
      /// passes in; the `as` cast leaves it null if that service is not an IBackupRestoreService.
      /// </summary>
      private IBackupRestoreService backupRestoreService ;
      private readonly String  msgHeading  ;

      public BackupViewModel ( IEnumerable<DeviceModel> devices , Cognex.CogNamer.Client.Attributes.CogNamerNetworkDeviceType type , OptionsViewModel options , Cognex.Launcher.Sdk.IFactory factory = null )
         : base ( devices . Select ( device => new BackupRestoreDeviceViewModel ( device )), type , options , factory )
      {
         msgHeading = ViewModelSpecialStrings . Backup ;
         // The same instance is what GetNetworkService returns to the base class.
         backupRestoreService = _factory . CreateBackupRestoreService ( type ) ;
      }

      public override String Heading { get { return msgHeading; } }

      private String msg ;
      public String ErrorToolTip { get { return msg; } set { SetField( ref msg , value ); } }

      public async override Task Initialize()
      {
         await base.Initialize();
         // DiscoverDevices returns void, so Initialize finishes as soon as discovery starts rather
         // than when it ends.
         DiscoverDevices ();
      }

      private async void DiscoverDevices ()
      {
         Message = Properties . Resources . DiscoveringDevices ;

         // The operation stays open for all of discovery, so DoReject sees IsBusy until the using
         // block ends.
         using ( OperationsInProgressIndicator . CreateOperation ())
         {
            List<DeviceModel> resolvedDevices = await ResolveDevices ( Devices . Select ( device => device . CreateModel ()),
               new Progress<List<DeviceModel>> ( ResolveProgress ));

            await WarnMisconfiguredNotSupportedForOperation ( Devices . Select ( device => device . CreateModel ()));

            // Applies the final resolved list once more, on top of the partial lists the progress
            // callback already applied.
            ResolveProgress ( resolvedDevices );

            Devices . Where ( device => ! device . BackupRestoreSupported ).ForEach ( device =>
               device . AppendedErrorMessage = Properties . Resources . BackupIsNotSupportedOrIsNotAvailable );

            // Runs after the unsupported pass, so a device that is both unsupported and in error
            // ends up showing UnableToBackup.
            Devices . Where ( device => device . HasError ).ForEach ( device =>
               device . AppendedErrorMessage = Properties . Resources . UnableToBackup );

            // Example: with three devices selected, none resolved takes this branch; if all three
            // are in error or unsupported, the next branch runs; if only one is, DevicesNotFound
            // is set and later adds a warning to the ready message.
            if ( ! resolvedDevices . Any ())
            {
               Message = Properties . Resources . NoneOfTheSelectedDevicesWhereFoundPleaseCheck ;
               NoDevicesFound = true ;
            }
            else if ( Devices . All ( device => device . HasError || ! device . BackupRestoreSupported ))
            {
               Message = Properties . Resources . DevicesWereFoundButNoneCanBeBackedUp ;
               NoDevicesFound = true ;
            }
            else if ( Devices . Any ( device => device . HasError || ! device . BackupRestoreSupported ))
            {
               DevicesNotFound = true ;
            }

            await CheckDeviceStates ( resolvedDevices . Where ( device => device . OperationError != null || ! device . UpgradeSupported ));

            if ( ! NoDevicesFound )
            {
               // CheckPermissions returns false only when the user declines the credentials
               // prompt; acknowledging the message then ends the workflow with Complete(false).
               if ( ! await CheckPermissions ( Devices . ToList ()))
               {
                  var    credentialsMessage  = new InformationalMessageViewModel();
                  credentialsMessage . Heading = Heading ;
                  credentialsMessage . Message = Properties . Resources . InvalidUserCredentials ;

                  if ( await Broadcast ( credentialsMessage ))
                  {
                     Complete ( false );
                     return ;
                  }
               }
               else
               {
                  Message = Properties . Resources . ReadyToBackupDevicesPressBackupToBeginCancelTo ;

                  // Evaluated again because the permission checks can put further devices into
                  // error.
                  if ( Devices . All ( device => device . HasError || ! device . BackupRestoreSupported ))
                  {
                     Message = Properties . Resources . NoneOfTheDevicesCanBeBackedUp ;
                     NoDevicesFound = true ;
                  }
                  else if ( DevicesNotFound || Devices . Any ( device => device . HasError || ! device . BackupRestoreSupported ))
                  {
                     Message += Properties . Resources . NotAllDevicesCanBeBackedUp ;
                     DevicesHaveWarnings = true ;
                  }
               }
            }
         }

         (( BaseDelegateCommand ) PrimaryOperationCommand ) . RaiseCanExecuteChanged ();
      }

      /// <summary>
      /// Loops while every listed device is both unauthorized and has an authorization error. Each
      /// pass clears those errors, rechecks state and prompts for new credentials. Example: if one
      /// of two devices becomes authorized, the loop stops and returns true. The loop returns false
      /// only when the prompt is declined.
      /// </summary>
      private async Task<Boolean> CheckPermissions ( List<BackupRestoreDeviceViewModel> devices )
      {
         var credentialsAccepted = true;

         while ( true )
         {
            Message = Properties . Resources . CheckingPermissions;

            devices . Where( device => device .HasAuthorizationError ).ForEach ( device =>
               device . ClearError() );

            // Draws from all Devices, not just the list passed in, so every device still able to
            // back up is rechecked with the current credentials.
            IEnumerable<DeviceModel> toCheck = 
               Devices .Where( CanBackUp ).Select ( device => device . CreateModel());

            await CheckDeviceStates( toCheck ) ;

            // By De Morgan this reads: stop if any device is authorized or any device lacks an
            // authorization error.
            if ( ! devices .All ( device => ! device .OperationAuthorized )
               || ! devices .All ( device => device .HasAuthorizationError ) )
            {
               break ;
            }

            String    credentialsPrompt   = Properties.Resources . TheCurrentUserCredentialsInvalidForBackingUp;

            Boolean credsAreOk   = await PromptForCredentials(credentialsPrompt, devices.First(device => device.HasAuthorizationError));

            if ( ! credsAreOk )
            {
               credentialsAccepted = false;
               break ;
            }

            // Clears errors on devices that are still unauthorized so CanBackUp accepts them on
            // the next check.
            foreach( var device in devices)
            {
               if( device.OperationAuthorized)
               {
                  continue;
               }

               device.ClearError();
            }
         }

         // Marks whatever errors remain, telling credential failures apart from other failures.
         devices.Where ( device => device .HasError ) .ForEach ( device =>
            device.AppendedErrorMessage = device.HasAuthorizationError ? Properties.Resources.InvalidUserCredentials__2: Properties.Resources.UnableToBackup );

         return credentialsAccepted ;
      }

      private async Task CheckDeviceStates ( IEnumerable<DeviceModel> toBackup )
      {
         // The Progress instance has no handler, so intermediate reports are dropped; results are
         // applied only as each check finishes.
         List<Task<DeviceModel>> pendingChecks = backupRestoreService . CheckState ( toBackup , new Progress <DeviceModel> () , _cancelSrc . Token , UserCredentials ). ToList ();

         while ( pendingChecks . Any ())
         {
            Task<DeviceModel>    finishedCheck  = await Task.WhenAny ( pendingChecks );

            pendingChecks.Remove ( finishedCheck );

            // The task has finished, so Result does not block; a faulted check throws here
            // instead.
            UpdateDevice ( finishedCheck . Result );
         }
      }


      protected override INetworkService GetNetworkService ()
      {
         return backupRestoreService ;
      }

      protected async override Task OperationImplementation ( INetworkService service )
      {
         backupRestoreService = service as IBackupRestoreService ;

         using ( OperationsInProgressIndicator . CreateOperation ())
         {
            Boolean retry ;

            do
            {
               retry = false ;

               Message = Properties . Resources . BackingUpTheDevices ;

               try
               {
                  // Progress reports update devices during the backup, while each finished task's
                  // BackupRestoreModel is applied in completion order.
                  List<Task<BackupRestoreModel>> pendingBackups = backupRestoreService . GetBackup (
                     Devices . Where ( CanBackUp ) . Select ( bk => bk . CreateBackupRestoreModel ()),
                     new Progress < DeviceModel > ( UpdateDevice ), _cancelSrc . Token , UserCredentials ). ToList ();

                  while( pendingBackups . Any())
                  {
                     var    finishedBackup  = await Task.WhenAny ( pendingBackups );

                     pendingBackups.Remove ( finishedBackup );

                     this .UpdateBackupResult ( finishedBackup .Result );
                  }

                  // Errors on devices that do not support backup do not count as failures here.
                  if ( ! Devices .Any ( device => device .HasError && device .BackupRestoreSupported ))
                  {
                     Message = ! DevicesHaveWarnings ? Properties . Resources . AllBackupsHaveBeenCompleted
                        : Properties . Resources .TheBackupAreCompleteOnDevicesWhichAllowedTheBackup;
                  }
                  else if( Devices .Any ( device => device .HasAuthorizationError ))
                  {
                     Message = Properties.Resources . SomeOfTheBackupsFailedBecauseOfInvalidUser ;

                     // Passing false retries only devices with authorization errors; the yes/no
                     // branch below passes true to retry every device in error.
                     retry = await RetryFailedBackups( false );
                  }
                  else
                  {
                     var    retryPrompt  = new YesNoPromptViewModel();
                     retryPrompt . Heading = Heading ;
                     retryPrompt . Message = Properties . Resources . SomeOfTheBackupsFailedRetryThoseThatFailed ;

                     if ( await Broadcast ( retryPrompt ))
                     {
                        retry = await RetryFailedBackups( true );
                     }
                     else
                     {
                        Message = Properties . Resources . SomeBackupsHaveFailed ;
                     }
                  }
               }
               catch(Exception backupException)
               {
                  // Any exception, including one from a faulted task's Result, is shown, and then
                  // the operation ends with Complete(false). Retry stays false, so the loop exits.
                  var    errorMessage=new   ErrorMessageViewModel{Message=Properties.Resources.UnexpectedErrorOccurred};
                  errorMessage.Heading=Heading;
                  errorMessage.Exception= backupException; 
                  var    errorShown  = Broadcast ( errorMessage );

                  await errorShown ;

                  Complete ( false );
               }
            }
            while ( retry );
         }
      }

      private async Task<Boolean> RetryFailedBackups( Boolean retryAllThatAreErrors )
      {
         // && binds tighter than ||, so this selects devices with an authorization error, plus
         // every errored device when retryAllThatAreErrors is true.
         List<BackupRestoreDeviceViewModel> devicesToRetry = Devices.Where ( device =>
            device.HasAuthorizationError || device.HasError && retryAllThatAreErrors ).ToList ();

         if ( await CheckPermissions( devicesToRetry ))
         {
            // Clearing the errors lets CanBackUp select these devices again on the next pass of
            // the backup loop.
            devicesToRetry.ForEach ( device => device.ClearError ());
            return true ;
         }

         Message = Properties . Resources . SomeBackupsHaveFailed ;
         return false ;
      }

      /// <summary>
      /// OperationComplete keeps a retry from repeating backups that already succeeded.
      /// </summary>
      private Boolean CanBackUp ( BackupRestoreDeviceViewModel device )=>
         !device.HasError && !device.OperationComplete && device.BackupRestoreSupported;

      protected async override Task DoReject ()
      {
         // With nothing in progress there is nothing to cancel, so the dialog closes with
         // Complete(true).
         if ( ! OperationsInProgressIndicator . IsBusy )
         {
            Complete ( true );
            return ;
         }

         // Confirmation is asked only while the primary operation runs; during discovery or
         // permission checks cancellation happens at once.
         if ( PrimaryOperationStatus == SingleOperationStatus.OperatingRunning )
         {
            var    cancelPrompt  = new YesNoPromptViewModel();
            cancelPrompt . Heading = Heading ;
            cancelPrompt . Message = Properties . Resources . AreYouSureYouWantToCancelTheBackup ;

            if ( ! await Broadcast ( cancelPrompt ))
            {
               return ;
            }
         }

         _cancelSrc . Cancel ();

         // Waits for the running using blocks to dispose their operations, so Complete is not
         // called while work is still unwinding.
         await OperationsInProgressIndicator . WaitForComplete ();

         Complete ( false );
      }

      void UpdateBackupResult ( BackupRestoreModel backup )
      {
         foreach(var device in Devices)
         {
            // Update returns false for a device the result does not belong to, so the search
            // continues.
            if(!device.Update(backup))

            {
               continue ;
            }

            // Marks the device done only if the backup left no error, so CanBackUp keeps failed
            // devices eligible for retry.
            device . OperationComplete = ! device . HasError ;

            break ;
         }
      }

      void UpdateDevice ( DeviceModel model )
      {
         // Stops at the first device that accepts the model, so each report updates at most one
         // device.
         foreach ( var device in Devices )
         {
            if ( device . Update ( model ))
            {
               break ;
            }
         }
      }

   }
}
