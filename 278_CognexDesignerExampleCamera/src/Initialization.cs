using Cognex.Designer.Core;
using Cognex.Designer.Devices;

namespace Cognex.Designer.ExampleCamera
{
    internal class Initialization : IInitialization
    {
        public bool Initialize()
        {
            string category = SampleCamera.Category; // This is declared in SampleCamera class
            string driverName = "SampleCamera"; // This matches the [TypeNameAttribute] of the SampleCamera

            // Ties SampleCamera to the same category string the scanner returns from GetCategory,
            // under the "Cameras" group.
            DriverAssociations.AddDriverAssociation("Cameras", category, driverName, typeof(SampleCamera), null);
            return true;
        }
    }
}
