using Cognex.CogNamer.Client.Attributes;
using Cognex.Launcher.Controls.ViewModels;
using Cognex.Launcher.Sdk;

namespace Cognex.Utilities.Controls.ViewModels
{
    /// <summary>
    /// The restore window's view model: restores one device from a backup file as
    /// <see cref="RestoreOneViewModel"/> does.
    /// </summary>
    public class RestoreViewModel : RestoreOneViewModel
    {
        public RestoreViewModel(DeviceModel device, CogNamerNetworkDeviceType type, OptionsViewModel options, IFactory factory = null)
            : base(device, type, options, factory)
        {
        }
    }
}
