using System;
using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using Cognex.Designer.InSight.Devices.Properties;

namespace Cognex.Designer.InSight.Devices.ImageUpload
{
    using Resources = Cognex.Designer.InSight.Devices.Properties.Resources;
    [Category(typeof(Resources), "FTP")]
    [DisplayName(typeof(Resources), "SFTPClient")]
    [TypeName("SftpClientDevice")]
    [Parameter(typeof(Resources), 1.0f, "PortNumber", "PortNumber", typeof(int), "22")]
    public class SftpClientDevice : FtpDevice
    {
        /// <summary>
        /// The format string gets user name, remote address and port, in that order. The default
        /// port here is 22, not 21.
        /// </summary>
        protected override string GetUID()
        {
            return String.Format("sftp://{0}@{1}:{2}", UserName, RemoteAddress, PortNumber);
        }
    }
}
