/*
 * Registers the card's drivers and VisionPro comm types with the Designer framework, then sets
 * process-wide static limits; Initialize writes all of these on every call and always returns
 * true.
 */
using Cognex.Designer.Communications;
using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.VisionPro.CommCard;
using System.Composition;

namespace Cognex.Designer.VisionPro.CommCard;

public class Initialization : IInitialization {
  public bool Initialize() {
    DriverAssociations.AddDriverAssociation(VProDeviceFamily.Family, VProDeviceFamily.Category, Constants.DEFAULT_DRIVER_NAME, typeof(CC24));
    // This uses the same family and driver name as the line above, but under the simulator
    // category it maps to CC24Simulator, so the category alone decides between real and simulated
    // hardware.
    DriverAssociations.AddDriverAssociation(VProDeviceFamily.Family, Constants.SIMULATOR_CATEGORY, Constants.DEFAULT_DRIVER_NAME, typeof(CC24Simulator));

    TypeProvider.NdmStoppedConstantsType = typeof(Cognex.VisionPro.Comm.CogNdmStoppedCodeConstants);
    TypeProvider.PrioStateType = typeof(Cognex.VisionPro.Comm.CogPrioState);
    TypeProvider.EvenTokenType = typeof(Cognex.VisionPro.Comm.CogPrioScheduledEventToken);

    Cognex.Designer.Devices.IO.Helpers.Constants.MaximumNumberOfCameras = 4;
    Cognex.Designer.Devices.IO.Helpers.Constants.UserDataMaximumSize = 1440;
    return true;
  }
}
