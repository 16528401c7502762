/*
 * Registers this plugin's device types when the host calls Initialize. It adds a type alias for
 * TCP client info, then files TCP/IP server and client drivers and FTP and SFTP client drivers
 * under paths built from resource strings.
 */
namespace DeviceRegistration
{
    #region Using Directives

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Devices;
    using Cognex.Designer.InSight.Devices.ImageUpload;
    using Cognex.Designer.InSight.Devices.Properties;
    using Cognex.Designer.InSight.Devices.TCPIP;

    #endregion

    /// <summary>
    /// The plugin entry point.
    /// </summary>
    class DriverInitializer : IInitialization
    {
        #region Methods

        /// <summary>
        /// Initializes the plugin.
        /// </summary>
        /// <returns>True once the device drivers are registered.</returns>
        public bool Initialize()
        {
            // Lets the type resolver map this alias string to ClientInfo.
            SystemTypeResolver.AddTypeAlias("devices.tcpip.client", typeof(ClientInfo));

            // TCPIP Devices
            string communicationPath = string.Format("{0}/{1}", Resources.Communications, Resources.TCP_IP);
            // Both TCP/IP drivers share one path, formed by joining the Communications and TCP_IP
            // resource strings with a slash.
            DriverAssociations.AddDriverAssociation(communicationPath, "Server", CommunicationsPanelResources.PanelTitles, typeof(TcpServerDevice));
            DriverAssociations.AddDriverAssociation(communicationPath, "Client", CommunicationsPanelResources.PanelTitles, typeof(TcpClientDevice));

            // FTP Devices
            string transferPath = $"{Resources.Communications}/{Resources.FTP}";
            // The FTP and SFTP drivers use the same slash-joined pattern, built with interpolation
            // here.
            DriverAssociations.AddDriverAssociation(transferPath, @"FTP", CommunicationsPanelResources.PanelTitles, typeof(FtpClientDevice));
            DriverAssociations.AddDriverAssociation(transferPath, @"SFTP", CommunicationsPanelResources.PanelTitles, typeof(SftpClientDevice));

            // Always returns true, because no step here reports a failure.
            return true;
        }

        #endregion
    }
}
