/*
 * Describes which connect and disconnect modes a driver supports, as two enum values that
 * DriverAssociations stores for each driver.
 */
namespace Cognex.Designer.Devices
{
    public class DriverConnectionOptions
    {
        /// <summary>
        /// Modes a driver can accept when connecting; what each value allows is decided by the code
        /// that reads SupportedConnectionOptions.
        /// </summary>
        public enum ConnectOptions
        {
            All,
            DirectConnectOnly,
            SimpleConnect,
            None,
            Singleton
        };

        public enum DisconnectOptions
        {
            All,
            Disconnected,
            None
        }

        private ConnectOptions supportedConnectionOptions;
        private DisconnectOptions supportedDisconnectionOptions;

        /// <summary>
        /// The default permits everything, ConnectOptions.All and DisconnectOptions.All;
        /// DriverAssociations uses it when a driver is registered without options.
        /// </summary>
        public DriverConnectionOptions()
        {
            SupportedConnectionOptions = ConnectOptions.All;
            SupportedDisconnectionOptions = DisconnectOptions.All;
        }

        public DriverConnectionOptions(ConnectOptions connectionOptions, DisconnectOptions disconnectionOptions)
        {
            SupportedConnectionOptions = connectionOptions;
            SupportedDisconnectionOptions = disconnectionOptions;
        }

        public ConnectOptions SupportedConnectionOptions
        {
            get { return supportedConnectionOptions; }
            set { supportedConnectionOptions = value; }
        }

        public DisconnectOptions SupportedDisconnectionOptions
        {
            get { return supportedDisconnectionOptions; }
            set { supportedDisconnectionOptions = value; }
        }

    }
}
