using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Cognex.InSight.Sensor
{
    /// <summary>
    /// Represents a command bundle of available protocol commands. 
    /// </summary>
    [Guid("B2FF4DF9-0B19-467D-91AF-8A4A9C7EA9C4")]
    public sealed class SolmetorProtocolServicesInfo
    {
        /// <summary>
        /// Returns an array of protocol commands that should be disabled despite any other setting,
        /// it's a blacklist.
        /// </summary>
        public SolmetorProtocolServices[] Exclusive;

        /// <summary>
        /// Returns an array of protocol commands that should be enabled despite any other setting,
        /// it's a whitelist.
        /// </summary>
        public SolmetorProtocolServices[] Inclusive;
    }
}
