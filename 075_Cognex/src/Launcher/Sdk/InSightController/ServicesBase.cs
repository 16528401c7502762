/*
 * Keeps logged-in WebSocket sessions to InSight controllers and shares each session among callers
 * who use the same device. Login and Logout work on copies of the caller's controller and hand off
 * to DoLogin and DoLogout. DoLogin opens a socket through DoConnect, asks the device for a
 * connection id, checks the user's access level, and on success adds the controller to a shared
 * active list. A timer posts keepalives for every listed controller and writes the resulting
 * status back into the list. DoLogout lowers the share count and closes through DoClose once the
 * session is released, and Dispose closes every listed controller; all access to the list and the
 * timer happens under a lock on the list.
 */
using Cognex.Launcher.Sdk.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Threading;
using System.ComponentModel;
using System.Reflection;
using Cognex.Launcher.Sdk.Properties;
using Cognex.Remoting.CogSocket;
using Newtonsoft.Json;
using System.Text;

namespace Cognex.Launcher.Sdk.InSightController
{
    /// <summary>
    /// Handles the bulk of the SDK services.
    /// </summary>
    public abstract class ServicesBase : ILoginServiceForInSightController, IDisposable
    {
        #region Private Members

        /// <summary>
        /// Keepalive interval in milliseconds. 
        /// </summary>
        private const int KEEP_ALIVE_INTERVAL = 20 * 1000; // 20 seconds


        /// <summary>
        /// Fallback logger returned by GetLogger when a device has no logger of its own; taken from
        /// the factory's CommonLogger in the constructor.
        /// </summary>
        protected Logger mLogger;

        /// <summary>
        /// Passed to Device.UseLogger before connecting and closing, so each device logs through
        /// the factory.
        /// </summary>
        protected Factory _factory;

        /// <summary>
        /// Used only when we're on the correct thread to make sure we don't step on ourselves.
        /// </summary>
        private List<InSightController> _activeControllersList = new List<InSightController>();

        /// <summary>
        /// Used for sending keepalives
        /// </summary>
        private Timer _keepAliveTimer;

        JsonSerializerSettings _serializerSettings;
        #endregion Private Members

        /// <summary>
        /// Constructor takes in the factory.
        /// </summary>
        /// <param name="factory"></param>
        protected ServicesBase(Factory factory)
        {
            _factory = factory;
            mLogger = factory.CommonLogger;
        }

        /// <summary>
        /// Dispose 
        /// </summary>
        public void Dispose()
        {
            Disposing(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose 
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Disposing(bool disposing)
        {
            // Only the managed cleanup path does work; with false nothing is released.
            if (disposing)
            {
                // Dispose all active controllers (close all sockets)
                lock (_activeControllersList)
                {
                    // Stopping the timer first, while holding the list lock, prevents further
                    // keepalive ticks from being scheduled against controllers that are about to
                    // be closed.
                    if (_keepAliveTimer != null) { DisposeKeepAliveTimer(); }

                    try
                    {
                        foreach (var c in _activeControllersList)
                        {
                            // Each close gets its own 3-second token, so one unresponsive device
                            // cannot hold up the rest for longer than that. DoClose catches its
                            // own failures and reports them through SetError, so Wait normally
                            // returns without throwing.
                            var task = DoClose(c, new Progress<InSightController>(),
                                new CancellationTokenSource(TimeSpan.FromSeconds(3)).Token);
                            task.Wait();
                        }
                    }
                    catch (Exception)
                    {
                        // Ignore any exceptions
                    }
                }
            }
        }

        /// <summary>
        /// Can be called more than once: Change to Infinite stops further callbacks before the
        /// timer is disposed, and the null lets DoLogin create a fresh timer on the next successful
        /// login. Both callers already hold the list lock.
        /// </summary>
        private void DisposeKeepAliveTimer()
        {
            if (_keepAliveTimer != null)
            {
                _keepAliveTimer.Change(Timeout.Infinite, Timeout.Infinite);
                _keepAliveTimer.Dispose();
                _keepAliveTimer = null;
            }
        }

        static string _myLocation;

        /// <summary>
        /// Host name looked up once and then shared by every instance, because the field is static.
        /// </summary>
        static string _dnsHostName;

        /// <summary>
        /// The formatted location string used in user explicit mode: "Username@HostName"
        /// </summary>
        public static string MyLocation
        {
            get
            {
                _dnsHostName = _dnsHostName ?? System.Net.Dns.GetHostName();
                // For a user "user1" on host "HOST1" this yields "user1@HOST1".
                return _myLocation ?? (Environment.UserName + @"@" + _dnsHostName);
            }
        }

        /// <summary>
        /// Same "name@host" format as MyLocation, but with the supplied user name in place of the
        /// process user.
        /// </summary>
        public static string GetMyLocation(string username)
        {
            _dnsHostName = _dnsHostName ?? System.Net.Dns.GetHostName();
            return username + @"@" + _dnsHostName;
        }

        #region ILoginServiceForInSightController Implementation

        /// <summary>
        /// Method that login into controller.
        /// </summary>
        /// <param name="controller">controller</param>
        /// <param name="requiredUserClass">Required User access level</param>
        /// <param name="userCredentials">userCredentials</param>
        /// <param name="progress">progress for the login internal steps</param>
        /// <param name="cancel">cancel token</param>
        /// <returns></returns>
        public async Task<InSightController> Login(
            InSightController controller, InSightController.UserClass requiredUserClass,
            NetworkCredential userCredentials, IProgress<InSightController> progress, CancellationToken cancel)
        {
            // Works on a copy so the caller's object is never changed. The ArgumentNullException
            // and NotSupportedException from DoLogin propagate; every other failure is reported in
            // the Status of the returned copy.
            var workingController = controller.Copy();

            await DoLogin(workingController, userCredentials, requiredUserClass, progress, cancel);

            // DoLogin may place workingController itself into the active list, so the caller gets
            // a separate copy rather than the registered instance.
            return workingController.Copy();
        }

        /// <summary>
        /// Method that logout into knon controller.
        /// </summary>
        /// <param name="controller">controller</param>
        /// <param name="progress">For updates</param>
        /// <param name="cancel">cancellation token</param>
        /// <returns>controller</returns>
        public async Task<InSightController> Logout(InSightController controller, IProgress<InSightController> progress, CancellationToken cancel)
        {
            // DoLogout finds the registered session by MAC address, so a copy of the caller's
            // controller is enough to identify it.
            var workingController = controller.Copy();
            await DoLogout(workingController, progress, cancel);
            // Returns a copy of the working copy, so state changes made by DoLogout are visible in
            // the result.
            return workingController.Copy();
        }


        /// <summary>
        /// Method that checks if devices properties blocks connecting (e.g. device is in error state).
        /// </summary>
        /// <param name="controller"></param>
        protected void CheckState(InSightController controller)
        {
            // The checks run one after another with no early exit, so when several conditions
            // hold, the error from the last matching check is the one that remains. Each match
            // sets Fatal, and nothing is cleared when no check matches.
            if (controller.Device.NetworkScope == DeviceModel.Scope.Misconfigured)
            {
                controller.Device.OperationError = controller.Status.Error =
                    new SdkException((int)Errors.LauncherDeviceCurrentlyInErrorState,
                    Resource.MisconfiguredDevicesArentSupported);
                controller.Status.Type = InSightController.StatusType.Fatal;
            }

            if (controller.Device.CurrentState == DeviceModel.State.Error)
            {
                controller.Device.OperationError = controller.Status.Error =
                    new SdkException((int)Errors.LauncherDeviceCurrentlyInErrorState,
                    Properties.Resources.ControllerIsCurrentlyInAErrorState);
                controller.Status.Type = InSightController.StatusType.Fatal;
            }

            if (controller.Device.CurrentState == DeviceModel.State.Missing ||
                controller.Device.CurrentState == DeviceModel.State.Misconfigured)
            {
                controller.Device.OperationError = controller.Status.Error =
                    new SdkException((int)Errors.CanNotLocateDevice,
                    Properties.Resources.CanNotLocateTheController);
                controller.Status.Type = InSightController.StatusType.Fatal;
            }

            if (controller.Device.CurrentState == DeviceModel.State.Booting ||
                controller.Device.CurrentState == DeviceModel.State.Maintenance ||
                controller.Device.CurrentState == DeviceModel.State.Fault)
            {
                controller.Device.OperationError = controller.Status.Error =
                    new SdkException((int)Errors.CanNotLocateDevice,
                        string.Format(Resource.TheControllersState0WillNotAllowChangingThe, controller.Device.CurrentState));
                controller.Status.Type = InSightController.StatusType.Fatal;
            }
        }

        #endregion

        protected async Task DoConnect(InSightController controller, IProgress<InSightController> progress, CancellationToken cancel)
        {
            // Thrown before the try block, so this reaches the caller instead of being turned into
            // a status error.
            if (controller.Device == null) { throw new ArgumentNullException(); }
            try
            {
                ReportProgress(controller, progress, Properties.Resources.StartingToConnect);
                

                    var uri = string.Format("wss://{0}/ws", controller.Device.NetworkSettings.IPAddress);

                var socket = new CogSocket(uri,
                    Cognex.Launcher.Sdk.Internal.InSightController.ProtocolSerialization.GetSerializer().Settings,
                    Cognex.Launcher.Sdk.Internal.InSightController.Certificate.ClientCertificateCollection);
                
                await socket.Connect().WithWaitCancellation(cancel);

                // If cancellation was requested during the connect, the new socket is discarded
                // and Socket is cleared even if Dispose throws, so no half-opened socket stays on
                // the controller.
                if (cancel.IsCancellationRequested)
                {
                    try
                    {
                        socket.Dispose();
                    }
                    finally
                    {
                        controller.Socket = null;
                    }
                    SetError(controller, Properties.Resources.ConnectCancelled,
                        InSightController.StatusType.Error, new OperationCanceledException());
                }
                else
                {
                    controller.Socket = socket;
                }

                ReportProgress(controller, progress, Properties.Resources.Connected);
            }
            catch (Exception ex)
            {
                // A failed connect marks the device as being in the Error state, which CheckState
                // treats as fatal on later checks.
                controller.Device.CurrentState = DeviceModel.State.Error;
                controller.Device.CurrentStateString = Properties.Resources.MissingFailedToConnect;

                SetError(controller, Properties.Resources.FailureToConnect, InSightController.StatusType.Error, ex);
            }
        }

        protected async Task DoClose(InSightController controller, IProgress<InSightController> progress,
            CancellationToken cancel)
        {
            controller.Device.UseLogger(_factory);
            try
            {
                try
                {
                    // A disconnect request is only sent when a connection id was assigned
                    // (non-negative) and a socket exists; -1 means there is no connection.
                    if (controller.ConnectionId >= 0 && controller.Socket != null)
                    {
                        ReportProgress(controller, progress, Properties.Resources.DisconnectingFromTheController);

                        await controller.Socket.PostAsync($"System/disconnect/{controller.ConnectionId}",
                            null, cancel);
                        
                        // Resetting the id prevents a second disconnect for the same connection on
                        // a later close.
                        controller.ConnectionId = -1;
                        controller.CurrentConnection.Client = InSightController.ClientType.None;
                    }
                }
                finally
                {
                    // The finally block disposes the socket even when the disconnect post fails or
                    // is cancelled. Dispose runs on the thread pool so that the wait for it can be
                    // bounded by the cancel token.
                    if (controller.Socket != null)
                    {
                        await Task.Run(() =>
                        {
                            controller.Socket.Dispose();
                        }).WithWaitCancellation(cancel);

                        ReportProgress(controller, progress, Properties.Resources.DisconnectedFromTheController);
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // The Warning type passed here appears only in the log line, because SetError
                // always sets Status.Type to Error.
                SetError(controller, Properties.Resources.ClosingTheConnectionTimedOut, InSightController.StatusType.Warning);
            }
            catch (Exception ex)
            {
                SetError(controller, Properties.Resources.FailureClosingTheConnection, InSightController.StatusType.Warning, ex);
            }
        }

        protected async Task DoLogin(InSightController controller, System.Net.NetworkCredential userCredentials,
            InSightController.UserClass requiredUserClass, IProgress<InSightController> progress, CancellationToken cancel)
        {
            if (controller.Device == null) { throw new ArgumentNullException(); }
            if (requiredUserClass == InSightController.UserClass.None) { throw new NotSupportedException(); }

            // The user name is checked here, before any lock or network call, so the check costs
            // nothing when it fails.
            if (string.IsNullOrEmpty(userCredentials.UserName))
            {
                controller.Status.Error = new SdkException((int)Errors.InvalidUserCredentials, 
                    Properties.Resources.InvalidUserCredentials, 
                    new InvalidCredentialException());
                controller.Status.Type = InSightController.StatusType.Error;
                return;
            }

            // there can be only one maintained socket (existing connection)
            // for each controller for all users -
            // so the user names must match or authorization fails
            lock (_activeControllersList)
            {
                // Sessions are keyed by the device's MAC address, so any caller using the same
                // physical device matches the existing entry.
                var activeController = _activeControllersList.FirstOrDefault(c =>
                    { return c.Device.MacAddressLong == controller.Device.MacAddressLong; });
                
                if (activeController != null)
                {
                    if (activeController.CurrentConnection.User != userCredentials.UserName)
                    {
                        controller.Status.Error = new SdkException((int)Errors.InvalidUserCredentials, Properties.Resources.InvalidUserCredentials);
                        controller.Status.Type = InSightController.StatusType.Error;
                        return;
                    }
                    else
                    {
                        // Reuse path: the share count is raised and the live session's state and
                        // connection info are copied into the caller's controller. No socket is
                        // opened and no second list entry is added.
                        activeController.MaintainedConnectionReferenceCount++;
                        activeController.CopyTo(controller);
                        activeController.DuplicateInternalConnectionInfo(controller);
                        return;
                    }
                }
            }

            controller.Device.UseLogger(_factory);
            // DoConnect does not throw on connection failures; it records them in Status, and the
            // request below then fails and is caught by one of the catch blocks.
            await DoConnect(controller, progress, cancel);

            try
            {
                // The user name is known to be non-empty here, so only a whitespace-only name
                // takes the first branch. For example "   " uses Device.UserLocation or
                // MyLocation, while "user1" gives "user1@HOST1".
                var connLocation = string.IsNullOrWhiteSpace(userCredentials.UserName) ? (controller.Device.UserLocation ?? MyLocation) : (GetMyLocation(userCredentials.UserName));

                // Without a requested API version, the executing assembly's version is sent
                // instead.
                var connVersion = string.IsNullOrEmpty(controller.Device.RequestedApiVersion) ? Assembly.GetExecutingAssembly().GetName().Version.ToString() : controller.Device.RequestedApiVersion;

                ReportProgress(controller, progress, Properties.Resources.EstablishingTheRequestedConnection);

                // The reply is unboxed directly to long, so a reply of any other boxed type throws
                // InvalidCastException, which the general catch below reports as Fatal.
                controller.ConnectionId = (long)await controller.Socket.PostAsync("System/connect", new object[]
                    {
                                    0, /* protocolType */
                                    connLocation,
                                    controller.Device.DiscoveredThroughIPAddress.ToString(),
                                    connVersion
                    }, cancel);


                // Any non-negative id counts as an accepted connection; a negative id means the
                // device refused it.
                if (controller.ConnectionId >= 0)               
                {
                    controller.CurrentConnection.Client = InSightController.ClientType.Designer;
                    controller.CurrentConnection.Location = connLocation;
                    controller.CurrentConnection.Address = controller.Device.DiscoveredThroughIPAddress.ToString();
                    controller.CurrentConnection.Version = connVersion;

                    if (controller.CurrentConnection.Client == InSightController.ClientType.Designer)
                    {
                        ReportProgress(controller, progress, Properties.Resources.RequestedConnectionEstablished);
                        controller.Status.Type = InSightController.StatusType.Success;
                    }
                }
                else
                {
                    SetError(controller, Properties.Resources.RequestedConnectionNotAllowed);
                }
            }
            catch (CogSocketErrorResponseReceivedException ex) when (ex.ErrorCode == -2147475312)
            {
                //Version incompatibility
                SetError(controller, String.IsNullOrWhiteSpace(ex.Message) ? Properties.Resource.DeviceNotCompatible : ex.Message, InSightController.StatusType.Error, ex);
            }
            catch (CogSocketErrorResponseReceivedException ex)
            {
                // When the device sends no message text, the error code is formatted into the
                // resource message instead.
                SetError(controller, String.IsNullOrWhiteSpace(ex.Message) ? string.Format(Properties.Resource.ConnectionErrorResponse, ex.ErrorCode) : ex.Message, InSightController.StatusType.Error, ex);
            }
            catch (Exception ex)
            {
                // The client type is cleared so that no partially set connection info is left
                // behind after an unexpected failure.
                controller.CurrentConnection.Client = InSightController.ClientType.None;

                SetError(controller, Properties.Resources.ExceptionWhileRequestingTheConnectionType, InSightController.StatusType.Fatal, ex);
            }

            // Cancellation, or any status ordered below Success, closes the new socket before the
            // access-level step. The close gets its own 3-second token so it still runs when
            // cancel has already fired.
            if (cancel.IsCancellationRequested || controller.Status.Type < InSightController.StatusType.Success)
            {
                await DoClose(controller, progress, new CancellationTokenSource(TimeSpan.FromSeconds(3)).Token);
                return;
            }

            try
            {
                // The user name and password are each sent as Base64 of their UTF-8 bytes; for
                // example "ab" becomes "YWI=". The numeric reply is mapped to a user class: 0 is
                // Full, 1 is Protected, 2 is Locked, and anything else is None.
                switch ((long)await controller.Socket.PostAsync("Functions/System.Users.GetAccessLevel/invoke", new object[]
                    {Convert.ToBase64String(Encoding.UTF8.GetBytes(userCredentials.UserName)),
                        Convert.ToBase64String(Encoding.UTF8.GetBytes(userCredentials.Password))}, cancel)) /* password */
                {
                    case 0:
                        controller.CurrentlyLoggedInUser = InSightController.UserClass.Full;
                        break;
                    case 1:
                        controller.CurrentlyLoggedInUser = InSightController.UserClass.Protected;
                        break;
                    case 2: // password does not (currently) match login name
                        controller.CurrentlyLoggedInUser = InSightController.UserClass.Locked;
                        break;
                    default:
                        controller.CurrentlyLoggedInUser = InSightController.UserClass.None;
                        break;
                }

                // The access level must equal the required class exactly. A Full login therefore
                // fails when Protected is required.
                if (controller.CurrentlyLoggedInUser != requiredUserClass)
                {
                    SetError(controller, Properties.Resources.InsufficientPermission,
                        InSightController.StatusType.Error, new InvalidCredentialException());
                }
                else
                {
                    ReportProgress(controller, progress, Properties.Resources.SuccessfulLogin);
                }
            }
            catch (CogSocketErrorResponseReceivedException ex)
            {
                // Wrapping the cause in InvalidCredentialException makes SetError use the
                // InvalidUserCredentials error code.
                SetError(controller, Properties.Resources.InvalidUserCredentials,
                            InSightController.StatusType.Error, new InvalidCredentialException(string.Empty, ex));
            }
            catch (CogSocketSendException)
            {
                // Send failures, message timeouts and overall cancellation each get their own
                // message and are all marked Fatal.
                SetError(controller, Properties.Resources.TimeoutOccurredWhileLoggingInFailingSending,
                            InSightController.StatusType.Fatal);
            }
            catch (CogSocketMessageTimeoutException)
            {
                SetError(controller, Properties.Resources.TimeoutOccurredWhileLoggingInCommunication,
                            InSightController.StatusType.Fatal);
            }
            catch (OperationCanceledException)
            {
                SetError(controller, Properties.Resources.TimeoutOccurredWhileLoggingInOverallTimeout,
                            InSightController.StatusType.Fatal);
            }
            catch (Exception ex)
            {
                SetError(controller, Properties.Resources.ExceptionWhileLoggingIn,
                            InSightController.StatusType.Fatal, ex);
            }

            // The same cleanup as before, run again so that a failed or cancelled access-level
            // check also releases the socket.
            if (cancel.IsCancellationRequested || controller.Status.Type < InSightController.StatusType.Success)
            {
                await DoClose(controller, progress, new CancellationTokenSource(TimeSpan.FromSeconds(3)).Token);
                return;
            }

            // A controller is registered only if no operation error was recorded along the way;
            // any other outcome closes it with the caller's token.
            if (controller.Device.OperationError == null &&
                controller.Status.Type >= InSightController.StatusType.Success)
            {
                lock (_activeControllersList)
                {
                    if (_keepAliveTimer == null)
                    {
                        // The first timer is created with a full 20-second delay before its first
                        // tick, but the Change call below overrides that.
                        _keepAliveTimer = new Timer(OnSendKeepAlive, null, KEEP_ALIVE_INTERVAL, KEEP_ALIVE_INTERVAL);
                    }

                    _activeControllersList.Add(controller);
                    // A due time of 0 sends a keepalive right away for the newly added session and
                    // then every 20 seconds.
                    _keepAliveTimer.Change(0, KEEP_ALIVE_INTERVAL);
                }
            }
            else
            {
                await DoClose(controller, progress, cancel);
            }
        }

        protected async Task DoLogout(InSightController controller, IProgress<InSightController> progress, CancellationToken cancel)
        {
            InSightController toCloseController = null;
            lock (_activeControllersList)
            {
                // The session is found by MAC address, the same key DoLogin uses when registering
                // it.
                InSightController activeController = _activeControllersList.FirstOrDefault(c =>
                    { return c.Device.MacAddressLong == controller.Device.MacAddressLong; });
                if (activeController != null)
                {
                    // The comparison uses the count before it is lowered. With an old value of 0
                    // the entry is removed and closed (and the count drops to -1); with an old
                    // value of 2 it becomes 1 and the shared session stays open.
                    if (activeController.MaintainedConnectionReferenceCount-- < 1)
                    {
                        toCloseController = activeController;
                        _activeControllersList.Remove(activeController);
                    }
                }

                // The timer is stopped whenever the list is empty, including when no matching
                // session was found.
                if (_activeControllersList.Count == 0)
                {
                    DisposeKeepAliveTimer();
                }
            }

            // When the session is still shared or was not found, this returns early, leaving
            // CurrentlyLoggedInUser on the caller's copy unchanged.
            if (toCloseController == null) { return; }

            try
            {
                if (toCloseController.Socket != null)
                {
                    // Progress is reported on the caller's controller, while the close below acts
                    // on the registered instance that owns the socket.
                    ReportProgress(controller, progress, Properties.Resources.LoggingOut);

                    // Yielding makes the rest of the method run as an asynchronous continuation
                    // rather than on the caller's stack.
                    await Task.Yield();
                }
            }
            catch (Exception ex)
            {
                SetError(controller, Properties.Resources.ExceptionWhileLoggingOut, InSightController.StatusType.Warning,
                    ex);
            }

            controller.CurrentlyLoggedInUser = InSightController.UserClass.None;
            await DoClose(toCloseController, progress, cancel);
        }

        /// <summary>
        /// Timer callback. It runs on a thread-pool thread and can overlap with logins, logouts and
        /// other ticks, which is why it only touches the list under the lock.
        /// </summary>
        private async void OnSendKeepAlive(object state)
        {
            List<InSightController> activeControllers;

            lock (_activeControllersList)
            {
                // Only controllers with status Success or better are copied, and the copy is made
                // under the lock so the network calls below run without holding it. A controller
                // whose keepalive failed drops out of later ticks once its Error status is merged
                // back.
                activeControllers = _activeControllersList.Where(c => c.Status.Type >= InSightController.StatusType.Success).Select(c =>
                {
                    var clone = c.Copy();
                    // The loop below posts through each clone's Socket and ConnectionId, so the
                    // clone is given the registered instance's connection info.
                    c.DuplicateInternalConnectionInfo(clone);
                    return clone;
                }).ToList();
            }

            // One 5-second token is shared by every keepalive in this tick, so a slow device can
            // use up the whole window.
            var cancelSrc = new CancellationTokenSource(TimeSpan.FromSeconds(5));

            // All posts run in parallel on the thread pool, and the merge below waits for every
            // one of them to finish.
            await Task.WhenAll(activeControllers.Select(c => Task.Run(async () =>
            {
                try
                {
                    if (c.ConnectionId >= 0)
                    {
                    await c.Socket.PostAsync($"System/keepalive/{c.ConnectionId}",
                            arguments: null,
                            cancel: cancelSrc.Token);
                    }
                }
                catch (OperationCanceledException)
                {
                    // A timeout and any other failure both mark the clone as Error, each with its
                    // own status text; the clone's status is what gets merged back.
                    c.Status.Type = InSightController.StatusType.Error;
                    c.Status.Error = new SdkException((int)Errors.KeepAliveTimeout,
                        Properties.Resources.KeepAliveTimeout);
                    c.Status.Status = Properties.Resources.KeepAliveTimeout;
                }
                catch (Exception ex)
                {
                    c.Status.Type = InSightController.StatusType.Error;
                    c.Status.Error = ex;
                    c.Status.Status = Properties.Resources.KeepAliveFailure;
                }
            })));

            // Results are merged back by MAC address. Sessions removed by a logout during the tick
            // are skipped, and the status is copied so the list never shares a status object with
            // a snapshot.
            lock (_activeControllersList)
            {
                foreach (var updatedCtrl in activeControllers)
                {
                    var ctrl = _activeControllersList.FirstOrDefault(c =>
                    { return c.Device.MacAddressLong == updatedCtrl.Device.MacAddressLong; });
                    if (ctrl != null)
                    {
                        ctrl.Status = updatedCtrl.Status.Copy();
                    }
                }
            }
        }

        protected void ReportProgress(InSightController controller, IProgress<InSightController> progress, string message)
        {
            // The message is stored before reporting, so the copy sent to the progress handler
            // already carries it. The progress argument must not be null; Disposing passes a fresh
            // Progress for this reason.
            controller.Status.Status = message;

            // Handlers receive a copy, so later changes to the controller do not alter what was
            // reported.
            progress.Report(controller.Copy());
        }

        protected void SetError(InSightController controller, string message,
            InSightController.StatusType errType = InSightController.StatusType.Error, Exception ex = null, int errorCode = 0)
        {
            // The same SdkException is stored on both the device and the status. The error code is
            // InvalidUserCredentials whenever ex is an InvalidCredentialException; otherwise it is
            // errorCode, which defaults to 0.
            controller.Device.OperationError = controller.Status.Error =
                new SdkException(ex is InvalidCredentialException ? (int)Errors.InvalidUserCredentials : errorCode, message, ex);
            // The type is always set to Error; the errType argument is used only in the log line
            // below.
            controller.Status.Type = InSightController.StatusType.Error;
            // When ex is null, a placeholder exception text goes into the log so every line has
            // the same shape.
            GetLogger(controller.Device).Log(controller.Device, $"Controller Error: {message} ex: {ex ?? new Exception("No exception")} errorType: {errType} errorCode: {errorCode}");
        }

        protected Logger GetLogger(DeviceModel device)
        {
            // Falls back to the factory's common logger when there is no device or the device has
            // no logger of its own.
            if (device == null || device.Logger == null)
            {
                return mLogger;
            }
            return device.Logger;
        }
    }
}
