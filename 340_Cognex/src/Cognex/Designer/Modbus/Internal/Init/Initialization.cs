using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using Cognex.Designer.Modbus.Internal.Devices;

namespace Cognex.Designer.Modbus.Internal.Init
{
    /// <summary>
    /// Performs the initializtion on the assembly load
    /// </summary>
    public class Initialization : IInitialization
    {
        /// <summary>
        /// Initialize the Modbus driver
        /// </summary>
        /// <returns>Modbus driver initialized successfully</returns>
        public bool Initialize()
        {
            // TCP/IP Client
            DriverAssociations.AddDriverAssociation(
                Strings.DefaultProtocolName,
                Strings.EthernetSubtypeName,
                Strings.ClientDriverName,
                typeof(ModbusClient),
                null);

            // TCP/IP Server
            DriverAssociations.AddDriverAssociation(
                Strings.DefaultProtocolName,
                Strings.StandardProtocolSubtypeName,
                Strings.ClientDriverName,
                typeof(ModbusServer),
                null);

            // Always returns true. Both associations share the protocol name and differ only by
            // subtype, mapping to the client and server types.
            return true;
        }
    }
}
