/*
 * Serializable bundle of remote address, port and credentials, marked for publishing. The FTP
 * device's reconfigure method takes it, and its current-configuration method returns it.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.Devices.ImageUpload
{
	[DataContract(Name = "FtpClientReconnectParams")]
	public class FtpClientReconnectParams
	{
        [PublishedAttribute]
        [DataMember]
		public string RemoteAddress { get; set; }

        [PublishedAttribute]
        [DataMember]
        public string Username { get; set; }

        [PublishedAttribute]
        [DataMember]
        public string Password { get; set; }

        [PublishedAttribute]
        [DataMember]
        public int Port { get; set; }

        /// <summary>
        /// The port arrives as a ushort and widens into the int property, so a value built here
        /// lies within 0 to 65535. The public setter accepts any int afterwards.
        /// </summary>
        public FtpClientReconnectParams(string remoteAddress, ushort port, string username, string password)
        {
            Port = port;
            RemoteAddress = remoteAddress;
            Username = username;
            Password = password;
        }
    }
}
