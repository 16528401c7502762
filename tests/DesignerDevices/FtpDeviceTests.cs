using Cognex.Designer.InSight.Devices.ImageUpload;
using Xunit;

namespace Tests.DesignerDevices
{
    /// <summary>041's FTP and SFTP devices: each user, address and port is a device of its own.</summary>
    public class FtpDeviceTests
    {
        [Fact]
        public void DevicesOfOtherUsersHaveOtherIdentifiers()
        {
            var sftp1 = new SftpClientDevice { UserName = "anna", RemoteAddress = "10.0.0.5", PortNumber = 22 };
            var sftp2 = new SftpClientDevice { UserName = "bert", RemoteAddress = "10.0.0.5", PortNumber = 22 };
            Assert.NotEqual(sftp1.UID, sftp2.UID);

            var ftp1 = new FtpClientDevice { UserName = "anna", RemoteAddress = "10.0.0.5", PortNumber = 21 };
            var ftp2 = new FtpClientDevice { UserName = "bert", RemoteAddress = "10.0.0.5", PortNumber = 21 };
            Assert.NotEqual(ftp1.UID, ftp2.UID);
        }
    }
}
