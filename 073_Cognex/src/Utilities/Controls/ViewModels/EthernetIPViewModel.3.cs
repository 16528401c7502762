/*
 * Edits the Ethernet_IP user data bypass flag and maps it to and from FfpSettings; each change
 * raises ValidationNeeded, and validation compares the edit against the settings kept at load to
 * decide on a restart.
 */
using Cognex.Utilities.Sdk.InSightController;

namespace Cognex.Utilities.Controls.ViewModels
{
    public class EthernetIPViewModel : BaseFactoryProtocolViewModel
    {
        public EthernetIPViewModel(FactoryProtocolsViewModel parent)
            : base(parent, FfpType.Ethernet_IP)
        {
        }

        public bool EnableUserDataBypass
        {
            get => GetBaggedField<bool>(nameof(EnableUserDataBypass));
            set => SetBaggedField(value, skipIfEqual: true);
        }

        protected override void OnAfterPropertyChanged(string propertyName)
        {
            base.OnAfterPropertyChanged(propertyName);
            NotifyValidationNeeded();
        }

        public override void StoreSettings(FfpSettings settings)
        {
            settings.ProtocolType = FfpType.Ethernet_IP;
            settings.EnableUserDataBypass = EnableUserDataBypass;
        }

        public override void LoadSettings(FfpSettings settings)
        {
            EnableUserDataBypass = settings.EnableUserDataBypass;
            // This becomes the baseline that ValidateProtocolProperties reads, so LoadSettings
            // must run before validation.
            AppliedSettings = settings.Copy();
        }

        protected override void ValidateProtocolProperties(FfpValidation validationResult)
        {
            // Example: loaded with bypass off and switched on gives true; loaded settings of
            // another protocol also give true, whatever the flag.
            validationResult.RestartRequired = EnableUserDataBypass != AppliedSettings.EnableUserDataBypass ||
                                               AppliedSettings.ProtocolType != ProtocolType;
        }
    }
}
