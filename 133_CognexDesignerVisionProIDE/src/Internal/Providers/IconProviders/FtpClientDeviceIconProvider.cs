/*
 * Exports an icon provider for FtpClientDevice that inherits the base class's fixed CommCard icon
 * and overlay support.
 */
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.VisionPro.Devices.FTP;
using System.Composition;


namespace Cognex.Designer.VisionPro.IDE.Internal.Providers.IconProviders
{

    [Export(typeof(IIconProvider<FtpClientDevice>))]
    internal class FtpClientDeviceIconProvider : CommunicationDeviceIconProvider<FtpClientDevice>
    {

    }

}
