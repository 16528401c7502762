/*
 * Assigns or clears the simulation device of a registered device. It looks up both names in
 * Host.Register, requires the target to be a GateDevice, and checks the simulator's runtime type
 * against the target's SimulationType before storing the simulator's name.
 */
namespace Cognex.Designer.Devices.Internal
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using System;
    using System.Collections.Generic;

    internal class DeviceFunctions
    {
        [Published("VisionProFunctions"), Category("System.Devices")]
        public static void SetSimulationDevice(string deviceName, string simulatorDeviceName)
        {
            if (!Host.Register.Exists(deviceName))
            {
                throw new KeyNotFoundException("The device name does not exist");
            }

            GateDevice device = Host.Register.GetComponent(deviceName) as GateDevice;
            if (device == null)
            {
                throw new ArgumentException("We shouldnt be here");
            }

            // A null or empty simulator name clears the link before any lookup or type check of
            // that name.
            if (string.IsNullOrEmpty(simulatorDeviceName))
            {
                device.SimulationDevice = string.Empty;
                return;
            }

            if (!Host.Register.Exists(simulatorDeviceName))
            {
                throw new KeyNotFoundException("The simulation device name does not exist");
            }

            IDevice simulator = Host.Register.GetComponent(simulatorDeviceName) as IDevice;
            // A registered component that is not an IDevice fails with the same exception as an
            // incompatible type.
            if (simulator == null || !TypeHelper.IsTypeCompatible(simulator.GetType(), device.SimulationType))
            {
                throw new InvalidCastException("The simulation device must be of an equivalent type and version");
            }

            // Only the name is stored, not the simulator instance.
            device.SimulationDevice = simulatorDeviceName;
        }
    }
}
