using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Common;
using Cognex.Remoting.CogSocket;
using Cognex.CogNamer.Client;
using Cognex.Launcher.Sdk.Internal;
using Cognex.Launcher.Sdk.Services.InSightController;

namespace Cognex.Launcher.Sdk.InSightController {
   /// <summary>
   /// An SDK service that reads and/or writes control startup properties and values.
   /// </summary>
   public class StartupStateService : FileSystemService, IStartupStateServiceForInSightController {
      /// <summary>
      /// Creates a new <see cref="StartupStateService"/> object.
      /// </summary>
      /// <param name="factory">The factory that is used to create <see cref="StartupStateService"/> object.</param>
      public StartupStateService(Factory factory)
         : base(factory) {
      }

      /// <summary>
      /// Reads the startup state properties and values for the specified controllers and returns the task that is executing the operation.
      /// </summary>
      /// <param name="controllers">A colllection of objects that represent the controllers to read the state from.</param>
      /// <param name="userCredentials">
      /// An optional user credential to use when reading the remote startup project state. If null, the current user"s credential are used when the controller
      /// supports remote controllers.
      /// </param>
      /// <param name="progress">An optional value for receiving progress updates as the operation takes place. May be null.</param>
      /// <param name="cancel">An optional <see cref="CancellationToken"/> for cancelling the operation. May be null.</param>
      /// <returns>The task that is executing the operation.</returns>
      public IEnumerable<Task<InSightControllerStartupState>> ReadStartupState(IEnumerable<InSightControllerStartupState> controllers, NetworkCredential userCredentials, IProgress<InSightController> progress, CancellationToken cancel) {
         // The query is lazy. A task starts once per controller each time the returned sequence is
         // enumerated, so enumerating it twice repeats the device traffic.
         return controllers.Select(controller => Task.Run(async () => {
            // Each controller is handled on a copy, so the caller's object is never changed. The
            // result is a second copy taken at the end.
            var controllerStartupState = controller.Copy() as InSightControllerStartupState;

            controller.Device.UseLogger(_factory);

            CheckState(controllerStartupState);

            // Only controllers that CheckState left with no error and at least Warning status are
            // contacted. All others are returned unchanged as copies.
            if (controllerStartupState.Status.Error == null &&
               controllerStartupState.Status.Type >= InSightController.StatusType.Warning) {
               controllerStartupState.Device.CurrentState = DeviceModel.State.Available;
               try {
                  await DoConnect(controllerStartupState, progress, cancel);
                  // DoConnect reports failure through Status instead of throwing. The read runs
                  // only when the connection reached Success.
                  if (controllerStartupState.Status.Type >= InSightController.StatusType.Success) {
                     ReportProgress(controllerStartupState, progress, Properties.Resources.ReadingTheDeviceState);
                     cancel.ThrowIfCancellationRequested();
                     ReportProgress(controllerStartupState, progress, Properties.Resources.ReadingTheStartupSettings);
                     cancel.ThrowIfCancellationRequested();

                     StartupProjectSettings controllerProjectSettings = await controllerStartupState.Socket.GetAsync("startup.settings", cancel) as StartupProjectSettings;
                     if (controllerProjectSettings != null) {
                        // StartupMode 1 means start in run mode, and every other value means not.
                        // The flag is copied both to the startup state and to the device model, so
                        // they stay in agreement.
                        controllerStartupState.Device.StartupInRunOrOnline = (controllerStartupState.AutomaticallyStartInRunMode = controllerProjectSettings.StartupMode == 1);
                        controllerStartupState.StartupProject = (controllerStartupState.Device.StartupProjectOrJob = controllerProjectSettings.ProjectPath);
                        controllerStartupState.SupportsStartupRemoteProject = controllerProjectSettings.SupportsRemoteStartup;
                        if (controllerStartupState.SupportsStartupRemoteProject) {
                           controllerStartupState.IsRemoteProject = controllerProjectSettings.IsRemoteProject;
                           // Remote server credentials fall back per field, so a user name from
                           // the controller can pair with the caller's password. If the controller
                           // returns null for either field and userCredentials is null, the current
                           // user's credentials are used instead.
                           controllerStartupState.RemoteProjectServerCredential = new NetworkCredential(controllerProjectSettings.RemoteUsername ?? (userCredentials ?? CredentialCache.DefaultNetworkCredentials).UserName, controllerProjectSettings.RemotePassword ?? (userCredentials ?? CredentialCache.DefaultNetworkCredentials).Password);
                        }
                     }
                     ReportProgress(controllerStartupState, progress, Properties.Resources.TheStartupSettingsHaveBeenRead);
                  }
               }
               catch (CogSocketErrorResponseReceivedException ex) {
                  SetError(controllerStartupState, Properties.Resources.TimeConfigurationWasRejectedByTheController, InSightController.StatusType.Error, ex);
               }
               catch (CogSocketSendException ex) {
                  SetError(controllerStartupState, Properties.Resources.UnableToSendRequestToTheDeviceWhileReadingThe, InSightController.StatusType.Error, ex);
               }
               catch (CogSocketMessageTimeoutException ex) {
                  SetError(controllerStartupState, Properties.Resources.ControllerFailedToRespondWhileReadingTheConnection, InSightController.StatusType.Error, ex);
               }
               catch (OperationCanceledException) {
                  // Cancellation and unexpected exceptions also mark the device as Error. The
                  // socket-specific failures leave the device state as Available.
                  controllerStartupState.Device.CurrentState = DeviceModel.State.Error;
                  SetError(controllerStartupState, Properties.Resources.ReadingTheConnectionStateOfTheDeviceWasCancelled, InSightController.StatusType.Error);
               }
               catch (Exception ex) {
                  controllerStartupState.Device.CurrentState = DeviceModel.State.Error;
                  SetError(controllerStartupState, Properties.Resources.UnexpectedExceptionWhileReadingTheConnectionState, InSightController.StatusType.Error, ex);
               }
               // Close runs after the read whether or not an exception was caught, so the
               // connection opened by DoConnect is always ended.
               await DoClose(controllerStartupState, progress, cancel);
            }
            return controllerStartupState.Copy() as InSightControllerStartupState;
         }));
      }

      /// <summary>
      /// Validate the startup properties and values for the specified controllers and returns the task that is executing the operation.
      /// </summary>
      /// <param name="controllers">A colllection of objects that represent the controllers to read the state from.</param>
      /// <param name="userCredentials">
      /// An optional user credential to use when reading the remote startup project state. If null, the current user"s credential are used when the controller
      /// supports remote controllers.
      /// </param>
      /// <param name="progress">An optional value for receiving progress updates as the operation takes place. May be null.</param>
      /// <param name="cancel">An optional <see cref="CancellationToken"/> for cancelling the operation. May be null.</param>
      /// <returns>The task that is executing the operation.</returns>
      public IEnumerable<Task<InSightControllerStartupState>> ValidateStartupState(IEnumerable<InSightControllerStartupState> controllers, NetworkCredential userCredentials, IProgress<InSightController> progress, CancellationToken cancel) {
         return SetStartupState(true, controllers, userCredentials, progress, cancel);
      }

      /// <summary>
      /// Writes the startup state properties and values for the specified controllers and returns the task that is executing the operation.
      /// </summary>
      /// <param name="controllers">A colllection of objects that represent the controllers to write the state to.</param>
      /// <param name="userCredentials">
      /// An optional user credential to use when writing the remote startup project state. If null, the current user"s credential are used when the controller
      /// supports remote controllers.
      /// </param>
      /// <param name="progress">An optional value for receiving progress updates as the operation takes place. May be null.</param>
      /// <param name="cancel">An optional <see cref="CancellationToken"/> for cancelling the operation. May be null.</param>
      /// <returns>The task that is executing the operation.</returns>
      public IEnumerable<Task<InSightControllerStartupState>> PutStartupState(IEnumerable<InSightControllerStartupState> controllers, NetworkCredential userCredentials, IProgress<InSightController> progress, CancellationToken cancel) {
         return SetStartupState(false, controllers, userCredentials, progress, cancel);
      }

      private IEnumerable<Task<InSightControllerStartupState>> SetStartupState(bool validate, IEnumerable<InSightControllerStartupState> controllers, NetworkCredential userCredentials, IProgress<InSightController> progress, CancellationToken cancel) {
         // The query is lazy, like ReadStartupState. Each enumeration starts a new task per
         // controller.
         return controllers.Select(controller => Task.Run(async () => {
            var controllerStartupState = controller.Copy() as InSightControllerStartupState;

            controller.Device.UseLogger(_factory);
            // This log line runs before CheckState, so it is written even for controllers that
            // will be rejected.
            GetLogger(controller.Device).Log(controller.Device, String.Format("Writing controller startup state: {0} {1} {2}, {3} {4} {5}",
               controller.Device.HostName,
               controller.Device.IPAddress,
               controller.Device.MacAddress,
               controller.Device.VersionString,
               controllerStartupState.StartupProject,
               controllerStartupState.AutomaticallyStartInRunMode));
            CheckState(controllerStartupState);

            if (controllerStartupState.Status.Error == null) {
               // A write needs a login at UserClass Full. A validation only needs a plain
               // connection.
               if (!validate) {
                  await DoLogin(controllerStartupState, userCredentials, InSightController.UserClass.Full, progress, cancel);
               } else {
                  // Validation is refused early on controllers that do not support it. The error
                  // is recorded without opening any connection.
                  if (!controllerStartupState.SupportsValidate) {
                     SetError(controllerStartupState, Properties.Resources.OperationNotSupported, InSightController.StatusType.Error);
                     return controllerStartupState.Copy() as InSightControllerStartupState;
                  }

                  await DoConnect(controllerStartupState, progress, cancel);
               }
               if (controllerStartupState.Status.Type >= InSightController.StatusType.Success) {
                  try {
                     StartupProjectSettings projectSettings = new StartupProjectSettings {
                        ProjectPath = controllerStartupState.StartupProject,
                        StartupMode = controllerStartupState.AutomaticallyStartInRunMode ? 1 : 0
                     };
                     // Remote fields are sent only to controllers that support remote startup. For
                     // any other controller they keep their defaults, and nothing from
                     // RemoteProjectServerCredential is read.
                     if (controllerStartupState.SupportsStartupRemoteProject) {
                        projectSettings.IsRemoteProject = controllerStartupState.IsRemoteProject;
                        // When remote startup is supported, RemoteProjectServerCredential must be
                        // non-null here. A null value throws, and the general catch records it as
                        // an unexpected error.
                        projectSettings.RemoteUsername = controllerStartupState.RemoteProjectServerCredential.UserName;
                        projectSettings.RemotePassword = controllerStartupState.RemoteProjectServerCredential.Password;
                     }
                     if (validate) {
                        // Validation posts the settings wrapped in an argument array and honours
                        // cancel. The write sends the settings object directly.
                        await controllerStartupState.Socket.PostAsync(NameBinder.StartupSettings, new object[] { projectSettings }, cancel);
                     } else {
                        // Put is given a fresh, never-cancelled token rather than cancel. Once the
                        // write starts it runs to completion or failure, and a cancel request does
                        // not abort it.
                        await controllerStartupState.Socket.PutAsync(NameBinder.StartupSettings, projectSettings, new CancellationToken());
                     }
                     // This message says "write succeeded" for validation as well.
                     GetLogger(controller.Device).Log(controller.Device, String.Format("Device startup settings write succeeded {0}", controller.Device.HostName));
                  }
                  catch (CogSocketErrorResponseReceivedException ex) {
                     // The controller's numeric error code is mapped onto the validation enum only
                     // when that value is defined. Any other code becomes Unknown instead of an
                     // out-of-range enum value.
                     InSightControllerStartupSettingsValidationErrors validationError = (Enum.IsDefined(typeof(InSightControllerStartupSettingsValidationErrors), (uint)ex.ErrorCode) ? (InSightControllerStartupSettingsValidationErrors)((uint)ex.ErrorCode) : InSightControllerStartupSettingsValidationErrors.Unknown);
                     controllerStartupState.ValidationError = new InSightControllerStartupSettingsValidation { ValidationResult = validationError };
                     SetError(controllerStartupState, ex.Message, InSightController.StatusType.Error, ex);
                  }
                  catch (CogSocketSendException ex) {
                     SetError(controllerStartupState, Properties.Resources.StartupSendError, InSightController.StatusType.Error, ex);
                  }
                  catch (CogSocketMessageTimeoutException ex) {
                     SetError(controllerStartupState, Properties.Resources.StartupSettingsFailtoRespond, InSightController.StatusType.Error, ex);
                  }
                  catch (OperationCanceledException ex) {
                     SetError(controllerStartupState, Properties.Resources.StartupSettingsCancelled, InSightController.StatusType.Error, ex);
                  }
                  catch (CogSocketException ex) {
                     SetError(controllerStartupState, Properties.Resources.StartupSettingsCommunicationError, InSightController.StatusType.Error, ex);
                  }
                  catch (Exception ex) {
                     SetError(controllerStartupState, Properties.Resources.StartupSettingsUnexpectedError, InSightController.StatusType.Error, ex);
                  }
               }
               // The session is ended the same way it was opened: logout after a login, close
               // after a connect. This step runs even when the write failed.
               if (!validate) {
                  await DoLogout(controllerStartupState, progress, cancel);
               } else {
                  await DoClose(controllerStartupState, progress, cancel);
               }
            }
            return controllerStartupState.Copy() as InSightControllerStartupState;
         }));
      }

      internal static void RegisterStartupTypes() {
         // Register the type name so serialized "StartupProjectSettings" payloads can be bound
         // back to this class. Call this before any startup read or write.
         JsonSerializer.TypeNameBinder.Register("StartupProjectSettings", typeof(StartupProjectSettings));
      }

      [DataContract(Name = "StartupProjectSettings")]
      public class StartupProjectSettings {
         [DataMember]
         public string ProjectPath { get; set; }

         [DataMember]
         public long StartupMode { get; set; }

         /// <summary>
         /// When the field is absent from JSON, Populate fills in the default value, which is
         /// false. EmitDefaultValue = false leaves a false value out of data-contract output, so
         /// controllers without remote support never see it.
         /// </summary>
         [DataMember(EmitDefaultValue = false), Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Populate)]
         public bool SupportsRemoteStartup { get; set; }

         [DataMember(EmitDefaultValue = false), Newtonsoft.Json.JsonProperty(DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Populate)]
         public bool IsRemoteProject { get; set; }

         [DataMember]
         public string RemoteUsername { get; set; }

         [DataMember]
         public string RemotePassword { get; set; }
      }
   }
}
