using System.Collections.Generic;
using Cognex.Designer.Core;

namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// This interface represents a device which is capable of writing and/or reading
    /// IO lines.
    /// </summary>
    public interface IDIOProvider : IApplicationComponent, ICommunicationDevice
    {
        /// <summary>
        /// Gets the IO lines mapped in the device
        /// </summary>
        IList<IOLineDescriptor> DeviceIOLines { get; }
        /// <summary>
        /// Gets the IO lines supported in the device family
        /// </summary>
        IList<IOLineDescriptor> DeviceFamilyIOLines { get; }
        /// <summary>
        /// Writes lines
        /// </summary>
        void WriteLines(List<KeyValuePair<string, object>> valuesToWrite);

        /// <summary>
        /// Reads input lines.
        /// </summary>
        /// <param name="names">
        /// An array of line names. Each name must exist in <see cref="DeviceIOLines"/>.
        /// </param>
        /// <returns>
        /// An array of the values of the IO lines specified in the names parameter
        /// </returns>
        object[] ReadLines(string[] names);
    }
}
