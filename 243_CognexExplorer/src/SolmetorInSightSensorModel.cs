using System;
using System.Drawing;
using Cognex.Explorer.InSight;
using Cognex.InSight.Net;
using Cognex.InSight.Sensor;

namespace Cognex.Explorer
{
    /// <summary>Represent a device for the Network Grid</summary>
    public class SolmetorInSightSensorModel : IEquatable<SolmetorInSightSensorModel>
    {
        private readonly String mKey;

        /// <summary>Initializes a new instance of the SolmetorInSightSensorModel class. </summary>
        /// <param name="enumerator">The device enumerator</param>
        /// <param name="data">The network device</param>
        public SolmetorInSightSensorModel(
            ISolmetorDeviceEnumerator enumerator,
            SolmetorInSightSensor data)
        {
            Enumerator = enumerator;
            Data = data;

            // Cache the properties so we don't have to recompute on demand
            Id = data.SensorID;
            Name = data.Name;
            Type = data.SensorType;
            Version = data.HostSensor?.VersionString;
            // An address that is not set becomes an empty string, so the key never contains a
            // null.
            IpAddress = data.IPAddress?.ToString() ?? String.Empty;
            MacId = data.HostSensor?.MacAddress;
            // Null when there is no host, which leaves HostType as null.
            HostType = data?.Host?.Type;
            HostSensor = data.HostSensor;

            // Compute the hash key
            mKey = Id + Name + Type + Version + IpAddress + MacId;
        }

        /// <summary>Gets the device enumerator</summary>
        public ISolmetorDeviceEnumerator Enumerator { get; }

        /// <summary>Gets the network device</summary>
        public ISolmetorDevice Data { get; }

        /// <summary>Gets a unique identifier that is set once and never changes</summary>
        public String Id { get; }

        /// <summary>Gets the device display name</summary>
        public String Name { get; }

        /// <summary>Gets the device type</summary>
        public String Type { get; }

        /// <summary>Gets the firmware version</summary>
        public String Version { get; }

        /// <summary>Gets the IP address</summary>
        public String IpAddress { get; }

        /// <summary>Gets the mac address</summary>
        public String MacId { get; }

        /// <summary>Gets the network host type</summary>
        public SolmetorHostType? HostType { get; }

        /// <summary>Gets the host sensor</summary>
        public SolmetorHostSensor HostSensor { get; }

        /// <summary>Gets an image</summary>
        /// <param name="large">true for a large image</param>
        /// <param name="connected">true if connected otherwise grayscale.</param>
        /// <returns>The image</returns>
        public Image GetImage(Boolean large, Boolean connected)
        {
            return Data.GetImage(large, connected);
        }

        /// <inheritdoc/>
        public override Int32 GetHashCode()
        {
            return mKey.GetHashCode();
        }

        /// <inheritdoc/>
        public override Boolean Equals(Object obj)
        {
            // Equality and the hash both use only the cached key, so two models of the same device
            // made at different times are equal only if all six fields match.
            return (obj is SolmetorInSightSensorModel network) && 
                    Equals(network);
        }

        /// <inheritdoc/>
        public Boolean Equals(SolmetorInSightSensorModel other)
        {
            // Throws when other is null, because the key of the other model is read directly.
            return String.Equals(mKey, other.mKey);
        }
    }
}
