using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// base device.  provides information to builder what devices it supports and what types
    /// of protocols it supports.
    /// </summary>
    public abstract class EasyBuilderDevice
    {
        /// <summary>
        /// Device type
        /// </summary>
        abstract public String DeviceType { get; }

        /// <summary>
        /// Manufacturer of the Industrial Network
        /// </summary>
        abstract public String Manufacturer { get; }

        /// <summary>
        /// Manufacturer browsename.  used to track device when sensor comes on-line (for communication)
        /// </summary>
        abstract public string ManufacturerBrowseName { get; }


        /// <summary>
        /// Interface for knowing which protocol to insert to make a connection with the intended remote device
        /// </summary>
        abstract public bool IsSupportedProtocol(EasyBuilderProtocolMgr protocolMgr);


        public EasyBuilderDevice()
        {
        }

        public override String ToString()
        {
            return Manufacturer;
        }


    }

    /// <summary>
    /// sorts by device type then manufacturer
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class EasyBuilderDeviceSorter<T> : System.Collections.Generic.IComparer<EasyBuilderDevice>
    {
        /// <summary>
        /// Groups devices by type, then orders by manufacturer within a type. Ordinal rules follow
        /// string.CompareTo, which uses the current culture.
        /// </summary>
        public int Compare(EasyBuilderDevice x, EasyBuilderDevice y)
        {
            // alphabetical sort to group like device together
            int diff = x.DeviceType.CompareTo(y.DeviceType);
            if (diff == 0) diff = x.Manufacturer.CompareTo(y.Manufacturer); // within the same device type, sort by manufacturer
            return diff;
        }
    }
}
