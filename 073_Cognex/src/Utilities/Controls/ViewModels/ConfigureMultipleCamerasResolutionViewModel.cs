using Cognex.CogNamer.Client.Attributes;
using Cognex.Launcher.Controls.ViewModels;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Sdk.InSightController;

namespace Cognex.Utilities.Controls.ViewModels
{
    /// <summary>
    /// The camera resolution window's view model: the cameras of one controller and the model
    /// (resolution) each runs as, read and written through the controller's camera configuration
    /// service as <see cref="ConfigureCamerasViewModel"/> does.
    /// </summary>
    public class ConfigureMultipleCamerasResolutionViewModel : ConfigureCamerasViewModel
    {
        public ConfigureMultipleCamerasResolutionViewModel(DeviceModel device, CogNamerNetworkDeviceType type,
            OptionsViewModel options, IFactoryForInSightController factory)
            : base(device, type, options, factory)
        {
        }
    }
}
