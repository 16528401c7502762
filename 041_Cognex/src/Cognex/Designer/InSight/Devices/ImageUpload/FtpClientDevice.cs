/*
 * Plain FTP flavour of the shared FTP device: it defaults the port parameter to 21 and builds its
 * identifier from the user, address and port that the base class stores.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using Cognex.Designer.InSight.Devices.Properties;

namespace Cognex.Designer.InSight.Devices.ImageUpload
{
    using Resources = Cognex.Designer.InSight.Devices.Properties.Resources;
    [Category(typeof(Resources), "FTP")]
    [DisplayName(typeof(Resources), "FTPClient")]
    [TypeName("FtpClientDevice")]
    [Parameter(typeof(Resources), 1.0f, "PortNumber", "PortNumber", typeof(int), "21")]
    public class FtpClientDevice : FtpDevice
    {
        protected override string GetUID()
        {
            return String.Format("ftp://{0}@{1}:{2}", UserName, RemoteAddress, PortNumber);
        }
    }
}
