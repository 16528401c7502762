using System.Collections.Generic;

namespace Cognex.Launcher.Sdk.InSightController
{
    /// <summary>
    /// The run state of an InSight vision system as the state service reads and writes it: the
    /// device's current project, its startup settings, its client connections and how many cameras
    /// it supports.
    /// </summary>
    public class InSightControllerState : InSightController
    {
        private List<ConnectionInformation> _connections = new List<ConnectionInformation>();

        /// <summary>
        /// Path of the project the device has loaded; null when it has none.
        /// </summary>
        public string CurrentProjectPath { get; set; }

        /// <summary>
        /// Whether the device starts in run or program mode.
        /// </summary>
        public InSightControllerStartupMode Startup { get; set; }

        /// <summary>
        /// Path to the project the device starts with.
        /// </summary>
        public string StartupProject { get; set; }

        /// <summary>
        /// The most cameras (or displacement sensors) the running application can connect.
        /// </summary>
        public int MaxConnectedDevicesSupported { get; set; }

        /// <summary>
        /// The clients connected to the device when its state was read.
        /// </summary>
        public IReadOnlyList<ConnectionInformation> Connections { get { return _connections; } }

        /// <summary>
        /// True when a web HMI client is connected to the device (it watches what the device runs).
        /// </summary>
        public bool OtherWebHmiUserConnected => _connections.Exists(c => c.Client == ClientType.WebHMI);

        internal void SetConnections(List<ConnectionInformation> connections)
        {
            _connections = connections;
        }

        public override InSightController Copy()
        {
            InSightControllerState copy = new InSightControllerState();
            copy.CurrentProjectPath = CurrentProjectPath;
            copy.Startup = Startup;
            copy.StartupProject = StartupProject;
            copy.MaxConnectedDevicesSupported = MaxConnectedDevicesSupported;
            copy._connections = new List<ConnectionInformation>(_connections.ConvertAll(c => c.Copy()));
            CopyTo(copy);
            return copy;
        }
    }
}
