/*
 * Exports an icon provider for TcpServerDevice that inherits the base class's fixed CommCard icon
 * and overlay support.
 */
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Devices.TCPIP;
using System.Composition;


namespace Cognex.Designer.VisionPro.IDE.Internal.Providers.IconProviders
{

    [Export(typeof(IIconProvider<TcpServerDevice>))]
    internal class TcpServerDeviceIconProvider : CommunicationDeviceIconProvider<TcpServerDevice>
    {

    }

}
