using System.Composition;
using Cognex.Designer.VisionPro.Devices.FTP;

namespace Cognex.Designer.VisionPro.IDE.Internal.Providers.IconProviders
{
    /// <summary>
    /// The icon provider for <see cref="FtpClientDevice" />.
    /// </summary>
    [Export(typeof(Cognex.Designer.IDE.Internal.IIconProvider<FtpClientDevice>))]
    internal class FtpClientDeviceIconProvider : CommunicationDeviceIconProvider<FtpClientDevice>
    {
    }
}
