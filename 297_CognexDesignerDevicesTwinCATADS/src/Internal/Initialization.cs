using Cognex.Designer.Core;
using Cognex.Diagnostics;

namespace Cognex.Designer.Devices.TwinCAT.ADS.Internal
{
    // Performs initialization of the connectivity driver.
    internal class Initialization : IInitialization
    {
        // This method is called when the driver plugin is loaded by the device
        // engine and is performing one time initialization to let driver
        // configure itself.
        public bool Initialize()
        {
            // This call establishes association between device driver's type and
            // device type at design time.  Users will be able to add the device to
            // the project by selecting "TwinCAT ADS" in the Device Picker dialog
            // window (under the category "TwinCAT").  The device instance will be
            // of the type "Cognex.Designer.Devices.TwinCAT.ADS.TwinCatDevice".
            // The "TwinCatDevice" class object is the implementation of
            // the device driver logic and will be instantiated when user's project
            // is loaded at run-time.
            DriverAssociations.AddDriverAssociation(
                "Communications.TwinCAT",    // type id
                "TwinCAT",                   // type category (folder)
                "ADS",            // type "display" name
                typeof(TwinCatDevice));      // C# type name

            // Returns true on every call; the shown code has no path that reports failure, so the
            // association above is always treated as completed. Any future step that can fail must
            // return false explicitly, or the engine will load the driver as though initialization
            // succeeded.
            return true;
        }
    }
}
