/*
 * Registers TwinCatDevice as a PLC driver association under the TwinCAT names, with no connection
 * options, when Initialize runs.
 */
namespace DriverSetup
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Devices;
    using Cognex.Designer.TwinCAT.ADS;

    internal class TwinCatDriverInitializer : IInitialization
    {
        public bool Initialize()
        {
            DriverAssociations.AddDriverAssociation(
                "Beckhoff TwinCAT ADS",
                "TwinCAT",
                "PLC",
                typeof(TwinCatDevice),
                (DriverConnectionOptions)null
            );
            // Always reports success, whatever the registration call does.
            return true;
        }
    }
}
