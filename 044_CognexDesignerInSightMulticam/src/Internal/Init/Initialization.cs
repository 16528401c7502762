using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using Cognex.Designer.InSight.Multicam.Device;
using Cognex.Designer.InSight.Properties;

namespace Cognex.Designer.InSight.Multicam.Internal.Init
{
    using Resources = Cognex.Designer.InSight.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    /// Initializes the InSight multicam device library.
    /// </summary>
    public class Initialization : IInitialization
    {
        /// <summary>
        /// Adds the driver association for the InSight Multicam device type.
        /// </summary>
        /// <returns>true if everything initializes properly.</returns>
        bool IInitialization.Initialize()
        {
            // This code is is for supporting device types in Cameras (InSight Multicam)
            DriverConnectionOptions connectionOptions = new DriverConnectionOptions
            {
                SupportedConnectionOptions = DriverConnectionOptions.ConnectOptions.Connected
            };
            // The device can only be connected, never offered a disconnect option, since no
            // disconnection flags are set.
            connectionOptions.SupportedDisconnectionOptions = 0;
            // Ties the "InSight-Multicam" type under the Cameras category to InSightDevice, so the
            // environment can create it.
            DriverAssociations.AddDriverAssociation(Resources.Cameras, "InSight-Multicam", "InSight", typeof(InSightDevice), connectionOptions);
            return true;
        }
    }
}
