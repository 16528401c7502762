using System;
using Cognex.Designer.Core;

namespace Cognex.Designer.Sequences.Internal
{
    /// <summary>
    /// Interface for unified acquisition blocks.
    /// </summary>
    public interface IAcquisitionBlock: IBlock, IApplicationComponent, ITaskPoint
    {
        /// <summary>
        /// Occurs when the acquisition devices are changed.
        /// </summary>
        event EventHandler AcquisitionDevicesChanged;

        /// <summary>
        /// Gets the names of the acquisition devices.
        /// </summary>
        string[] AcquisitionDeviceNames { get; }
    }
}
