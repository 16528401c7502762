using System.Collections.Generic;

namespace Cognex.Platform
{
    /// <summary>
    /// What the platform's putControl request asks of the controller (written here: no part holds the class; its
    /// members are the ones NamedPipe.SetControllerState sets): start or stop it, with the address, API version,
    /// camera count, capabilities and emulated cameras it runs with.
    /// </summary>
    public class ProcessControl
    {
        public bool EnableController { get; set; }

        public string IpAddress { get; set; }

        public string ApiVersion { get; set; }

        public int MaxCameras { get; set; }

        public KeyValuePair<string, string>[] Capablities { get; set; }

        public CamEmulation[] EmulationSettings { get; set; }
    }

    /// <summary>
    /// The state of one of the software controller's processes as its status reads it (written here: no part holds
    /// the class; its members are the ones the controller state and the platform's services use).
    /// </summary>
    public class ProcessStatus
    {
        public string Name { get; set; }

        public string State { get; set; }

        public ProcessStatus Clone()
        {
            return new ProcessStatus { Name = Name, State = State };
        }
    }
}
