using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Devices.Rs232.Internal; // the serial device is built from part 418
using System.Composition;


namespace Cognex.Designer.VisionPro.IDE.Internal.Providers.IconProviders
{

    /// <summary>
    /// Exported for SerialDevice; inherits the shared communication icon without changes.
    /// </summary>
    [Export(typeof(IIconProvider<SerialDevice>))]
    internal class SerialDeviceIconProvider : CommunicationDeviceIconProvider<SerialDevice>
    {

    }

}
