using Cognex.Designer.IDE.Internal;
using Cognex.Designer.VisionPro.Devices.Rs232;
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
