using System;

namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// Describes a component that may simulate device resolution
    /// </summary>
    public interface ISimulatorHandler
    {
        /// <summary>
        /// Fires when the simulation device has a chance to change.
        /// </summary>
        event EventHandler SimulationDeviceChanged;

        /// <summary>
        /// The current simulation state.
        /// </summary>
        bool SimulationEnabled { get; }

        /// <summary>
        /// The name of the device to be resolved
        /// </summary>
        string SimulationDevice { get; }
    }
}
