namespace Cognex.SoftwareController.ApplicationBase
{
    using Cognex.Platform;
    using Newtonsoft.Json;
    using System;
    using System.Linq;
    using System.Threading;

    /// <summary>
    /// The controller's services, which the runtime starts (written here: no part holds the class; its members are
    /// the ones the runtime's start calls). It serves the controller channel that the platform reaches through
    /// NamedPipe: the product information and overlord configuration, the controller's state and ports, and
    /// putControl, which starts or stops the software controller through ServiceApi. The controller's status is
    /// read every PollingIntervalInSeconds.
    /// </summary>
    public class ControllerServices
    {
        private static readonly object _syncRoot = new object();
        private static ControllerServices _instance;
        private readonly NamedPipe.Server _controllerChannel;
        private readonly Timer _statusTimer;
        private InSightControllerState _state = new InSightControllerState();
        private string _overlordConfig;

        public static int PollingIntervalInSeconds { get; set; }

        public static ControllerServices Instance
        {
            get
            {
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new ControllerServices();
                    }

                    return _instance;
                }
            }
        }

        ControllerServices()
        {
            _controllerChannel = new NamedPipe.Server(Definitions.ControllerNamedPipe);
            _controllerChannel.RequestReceived += ControllerMessageReceived;
            _controllerChannel.Run();
            _statusTimer = new Timer(ReadStatus, null, TimeSpan.Zero, TimeSpan.FromSeconds(PollingIntervalInSeconds));
        }

        private void ReadStatus(object ignored)
        {
            lock (_syncRoot)
            {
                _state = ServiceApi.GetStatus(_state);
            }
        }

        private string ControllerMessageReceived(string message)
        {
            if (message == null)
                return null;

            try
            {
                Message request = JsonConvert.DeserializeObject<Message>(message);
                switch (request.Url)
                {
                    case Definitions.GetProductInfoUrl:
                        return Reply(request.Url, ServiceApi.GetProductInfo());

                    case Definitions.GetOverlordConfigUrl:
                        return Reply(request.Url, ServiceApi.GetOverlordConfig());

                    case Definitions.PutOverlordConfigUrl:
                        lock (_syncRoot)
                        {
                            _overlordConfig = request.Data;
                        }
                        return Definitions.ActionOkResponse;

                    case Definitions.PutControlUrl:
                        SetControl(JsonConvert.DeserializeObject<ProcessControl>(request.Data));
                        return ReplyState();

                    case Definitions.GetStatusUrl:
                        return ReplyState();

                    case Definitions.GetRegisteredPortsUrl:
                        return Reply(request.Url, JsonConvert.SerializeObject(ServiceApi.GetPortRegistry().ToArray()));

                    default:
                        Logging.LogError("Runtime: Unknown message received");
                        return Definitions.ActionErrorResponse;
                }
            }
            catch (Exception ex)
            {
                Logging.LogError($"Runtime: Failure handling a controller request\n{ex}");
                return Definitions.ActionErrorResponse;
            }
        }

        private static string Reply(string url, string data)
        {
            return JsonConvert.SerializeObject(new Message(url) { Data = data });
        }

        // The answer to putControl is the state as getStatus gives it (NamedPipe reads both the same way).
        private string ReplyState()
        {
            lock (_syncRoot)
            {
                return Reply(Definitions.GetStatusUrl, JsonConvert.SerializeObject(_state));
            }
        }

        private void SetControl(ProcessControl control)
        {
            lock (_syncRoot)
            {
                if (control.EnableController && !_state.Enabled)
                {
                    _state.Enabled = ServiceApi.Start(PlatformConfiguration.DataFolderPath, control.IpAddress, control.ApiVersion,
                        control.EmulationSettings, _overlordConfig, control.Capablities);
                    if (_state.Enabled)
                    {
                        _state.StartTime = DateTime.Now;
                    }
                    _state = ServiceApi.GetStatus(_state);
                }
                else if (!control.EnableController)
                {
                    Stop();
                }
            }
        }

        /// <summary>
        /// Stops the software controller where it was started.
        /// </summary>
        public void Stop()
        {
            lock (_syncRoot)
            {
                if (_state.Enabled)
                {
                    ServiceApi.Stop();
                    _state.Enabled = false;
                    _state.StopTime = DateTime.Now;
                    _state = ServiceApi.GetStatus(_state);
                }
            }
        }

        /// <summary>
        /// Ends the status reads and the controller channel, and waits for them to end.
        /// </summary>
        public void Close()
        {
            // Waits for a status read that is running, as the channel's Dispose waits for its loop.
            using (var statusReadsEnded = new ManualResetEvent(false))
            {
                if (_statusTimer.Dispose(statusReadsEnded))
                {
                    statusReadsEnded.WaitOne();
                }
            }
            _controllerChannel.Dispose();
        }
    }
}
