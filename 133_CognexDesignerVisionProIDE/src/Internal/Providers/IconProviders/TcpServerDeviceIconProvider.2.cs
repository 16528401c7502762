using System.Composition;
using Cognex.Designer.VisionPro.Devices.TCPIP;

namespace Cognex.Designer.VisionPro.IDE.Internal.Providers.IconProviders
{
    /// <summary>
    /// The icon provider for <see cref="TcpServerDevice" />.
    /// </summary>
    [Export(typeof(Cognex.Designer.IDE.Internal.IIconProvider<TcpServerDevice>))]
    internal class TcpServerDeviceIconProvider : CommunicationDeviceIconProvider<TcpServerDevice>
    {
    }
}
