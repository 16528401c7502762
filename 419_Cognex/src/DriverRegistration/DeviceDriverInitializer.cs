/*
 * Registers two TCP pseudo-device types, a server and a client, with the designer's driver
 * associations when startup initialization runs; both use one pseudo-driver name and differ by
 * device string and implementing type.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.TCPIP;


namespace DriverRegistration
{
    /*This class only server the purpose to initialize the device driver at startup.*/
    internal class DeviceDriverInitializer : IInitialization
    {
        /// <summary>
        /// Returns true unconditionally once both registrations have run.
        /// </summary>
        public bool Initialize()
        {
            // The server device is registered first and flagged through the named
            // isServerPseudoDevice argument.
            DriverAssociations.AddDriverAssociation(
                        StringRes.PseudoDriverName,
                        StringRes.TcpServerPseudoDeviceString,
                        StringRes.TcpServerPseudoDeviceDescriptionString,
                        typeof(TcpServerDevice),
                        isServerPseudoDevice: true);

            DriverAssociations.AddDriverAssociation(
                        StringRes.PseudoDriverName,
                        StringRes.TcpClientPseudoDeviceString,
                        StringRes.TcpServerPseudoDeviceDescriptionString,
                        typeof(TcpClientDevice),
                        true);

            return true;
        }
    }
}
