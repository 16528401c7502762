/*
 * Declares a four-value state enum numbered 0 to 3 in order; a default-initialized value is
 * NotConnected.
 */
using System.Windows;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security;
using System.Windows.Threading;
using Cognex.VisionPro.DSCameraSetup.Implementation.Internal;


namespace Cognex.VisionPro.DSCameraSetup.Implementation.Internal
{
    public enum CogAcqFifoStatusContants { NotConnected, Initializing, Ready, Disconnecting };
}
