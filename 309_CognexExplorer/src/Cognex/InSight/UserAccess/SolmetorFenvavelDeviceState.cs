using System;
using System.Collections.Generic;
using Cognex.InSight.UserAccess;

namespace Cognex.InSight.UserAccess
{
    /// <summary>
    /// Implementation of the ISolmetorFenvavelDeviceStatus interface.
    /// </summary>
    public class SolmetorFenvavelDeviceState : ISolmetorFenvavelDeviceStatus
    {
        /// <summary>
        /// Indicates whether camera has been registered with the FENVAVEL
        /// </summary>
        public bool ConfiguredForFenvavel { get; set; }
        public bool ConfiguredForSecure { get; set; }
        /// <summary>
        /// The name of the device by the FENVAVEL
        /// </summary>
        public string FenvavelNameOfDevice { get; set; }
        /// <summary>
        /// Indicates whether the device knows how to discover and connect to the FENVAVEL
        /// </summary>
        public bool CanConnectToCurrentFenvavel { get; set; }
        /// <summary>
        /// Gets or sets the FENVAVEL server to use
        /// </summary>
        public Uri FenvavelServer { get; set; }
        /// <summary>
        /// Dictionary of application supplied attribute data for the directory system
        /// </summary>
        public Dictionary<string, object> Attributes { get; set; }
    }

}
