/*
 * Event data with a controller type that is fixed in the constructor, plus the inherited Cancel
 * flag that handlers can set.
 */
using System.ComponentModel;

namespace Cognex.InSight.Controls.Display.Protocols
{
    public class MCProtocolControllerTypeChangingEventArgs : CancelEventArgs
    {
        public MCProtocolControllerTypeChangingEventArgs(SolmetorMCProtocolScannerControllerType controllerType)
        {
            ControllerType = controllerType;
        }

        public SolmetorMCProtocolScannerControllerType ControllerType { get; private set; }
    }
}
