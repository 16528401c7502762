/*
 * Registers the Modbus client and server device classes as TCP drivers under Communications.Modbus
 * when initialization runs, and always reports success.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using Cognex.Designer.Modbus.Internal.Devices;

namespace Cognex.Designer.Modbus.Internal.Init
{
    public class Initialization : IInitialization
    {
        public bool Initialize()
        {
            DriverAssociations.AddDriverAssociation("Communications.Modbus", "Modbus Client", "TCP", typeof(ModbusClient), null);
            DriverAssociations.AddDriverAssociation("Communications.Modbus", "Modbus Server", "TCP", typeof(ModbusServer), null);

            return true;
        }
    }
}
