/*
 * A plain holder for controller type, IP address, port and timeout. The constructor sets an empty
 * address and a zero port and timeout, while ControllerType keeps its enum default.
 */
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Protocols;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    public class MelsecSettings
    {
        public MelsecSettings()
            : base()
        {
            IpAddress = string.Empty;
            Port = 0;
            Timeout = 0;
        }

        public SolmetorMCProtocolScannerControllerType ControllerType { get; set; }

        public string IpAddress { get; set; }

        public int Port { get; set; }

        public int Timeout { get; set; }
    }
}
