using System.Composition;
using Cognex.Designer.VisionPro.Devices.Rs232;

namespace Cognex.Designer.VisionPro.IDE.Internal.Providers.IconProviders
{
    /// <summary>
    /// The icon provider for <see cref="SerialDevice" />.
    /// </summary>
    [Export(typeof(Cognex.Designer.IDE.Internal.IIconProvider<SerialDevice>))]
    internal class SerialDeviceIconProvider : CommunicationDeviceIconProvider<SerialDevice>
    {
    }
}
