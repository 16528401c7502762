using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Properties;

namespace Cognex.Designer.Devices.Internal
{
    /// <summary>
    /// Provides a set of functions dealing with the device collection.
    /// </summary>
    internal class DeviceFunctions
    {
        /// <summary>
        /// Sets the simulation device by name of the specified device. If simulation device name 
        /// is not specified the simulation functionality of the device is disabled.
        /// </summary>
        [Published("VisionProFunctions")]
        [Category("System.Devices")]
        public static void SetSimulationDevice(string deviceName, string simulatorDeviceName)
        {
            // Existence is checked first, so an unknown name raises KeyNotFoundException instead
            // of a type error.
            if (!Host.Register.Exists(deviceName))
                throw new KeyNotFoundException(Resources.TheNameOfTheDevice0DoesNotExist);

            var device = Host.Register.GetComponent(deviceName) as GateDevice;

            // Only a GateDevice has a simulation slot; any other registered component is rejected.
            if (device is null)
                throw new ArgumentException(Resources.TheDeviceSpecifiedIsNotAGateDevice, nameof(deviceName));

            // A null or empty simulator name turns simulation off by storing an empty string.
            if (!string.IsNullOrEmpty(simulatorDeviceName))
            {
                if (!Host.Register.Exists(simulatorDeviceName))
                    throw new KeyNotFoundException(Resources.TheNameOfTheSimulationDevice0DoesNotExist);

                // The simulator's runtime type must be compatible with the device's
                // SimulationType.
                var simulator = Host.Register.GetComponent(simulatorDeviceName) as IDevice;
                if (simulator is null || !TypeHelper.IsTypeCompatible(simulator.GetType(), device.SimulationType, false))
                    throw new InvalidCastException(Resources.THeDeviceSpecifiedCanNotSimulateTheGateDevice);

                // Only the simulator's name is stored, not the component.
                device.SimulationDevice = simulatorDeviceName;
            }
            else
            {
                device.SimulationDevice = string.Empty;
            }
        }
    }
}
