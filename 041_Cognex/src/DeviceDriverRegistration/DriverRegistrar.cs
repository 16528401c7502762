/*
 * Registers this assembly with the system type resolver, then adds four driver associations: TCP
 * client and server devices under one category, and FTP and SFTP client devices under another.
 * Each association uses the "Basic Connection" label and passes no connection options.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.InSight.Devices;
using Cognex.Designer.InSight.Devices.ImageUpload;
using Cognex.Designer.InSight.Devices.TCPIP;
using Resources = Cognex.Designer.InSight.Devices.Properties.Resources;

namespace DeviceDriverRegistration
{
  internal class DriverRegistrar : IInitialization
  {
    /// <summary>
    /// Always returns true, so a failing call here surfaces only as an exception, never as a false
    /// result.
    /// </summary>
    public bool Initialize()
    {
      SystemTypeResolver.Add(Cognex.Designer.InSight.Devices.AssemblyReference.Get);
      // Joins two resource strings with a backslash to form a two-level category path.
      string categoryName = Resources.Communications + "\\" + Resources.TCP_IP;
      DriverAssociations.AddDriverAssociation(categoryName, "Client", "Basic Connection", typeof (TcpClientDevice), (DriverConnectionOptions) null);
      DriverAssociations.AddDriverAssociation(categoryName, "Server", "Basic Connection", typeof (TcpServerDevice), (DriverConnectionOptions) null);
      string categoryName1 = Resources.Communications + "\\" + Resources.FTP;
      DriverAssociations.AddDriverAssociation(categoryName1, "FTP Connection", "Basic Connection", typeof (FtpClientDevice), (DriverConnectionOptions) null);
      DriverAssociations.AddDriverAssociation(categoryName1, "SFTP Connection", "Basic Connection", typeof (SftpClientDevice), (DriverConnectionOptions) null);
      return true;
    }

    public DriverRegistrar()
    {
    }
  }
}
