/*
 * Edits PROFINET settings: the user data bypass flag, whether to use a station name, and the name
 * itself. Each property change raises ValidationNeeded. StoreSettings and LoadSettings map these
 * fields to FfpSettings and its nested ProfinetSettings. Validation turns a station name rejection
 * in the FfpValidation result into an error on ProfiStationName and decides whether a restart is
 * required.
 */
using Cognex.Utilities.Sdk.InSightController;
using ResourcesRes = Cognex.Utilities.Controls.ViewModels.Properties.Resources;


namespace Cognex.Utilities.Controls.ViewModels
{
    public class ProfinetViewModel : BaseFactoryProtocolViewModel
    {
        public ProfinetViewModel(FactoryProtocolsViewModel parent)
            : base(parent, FfpType.Profinet)
        {
        }

        public bool EnableUserDataBypass
        {
            get => GetBaggedField<bool>(nameof(EnableUserDataBypass));
            set => SetBaggedField(value, skipIfEqual: true);
        }

        public bool UseProfiStationName
        {
            get => GetBaggedField<bool>(nameof(UseProfiStationName));
            set => SetBaggedField(value, skipIfEqual: true);
        }

        public string ProfiStationName
        {
            get => GetBaggedField<string>(nameof(ProfiStationName));
            set => SetBaggedField(value, skipIfEqual: true);
        }

        protected override void OnAfterPropertyChanged(string propertyName)
        {
            base.OnAfterPropertyChanged(propertyName);
            NotifyValidationNeeded();
        }

        public override void StoreSettings(FfpSettings settings)
        {
            settings.ProtocolType = FfpType.Profinet;
            settings.EnableUserDataBypass = EnableUserDataBypass;
            // A blank or whitespace-only name, such as "  ", is stored as null rather than as
            // text.
            settings.ProfinetSettings = new ProfinetSettings
            {
                UseStationName = UseProfiStationName,
                StationName = string.IsNullOrWhiteSpace(ProfiStationName) ? null : ProfiStationName
            };
        }

        public override void LoadSettings(FfpSettings settings)
        {
            EnableUserDataBypass = settings.EnableUserDataBypass;
            // When the settings carry no ProfinetSettings, the station fields keep their current
            // values instead of being reset.
            if (settings.ProfinetSettings != null)
            {
                UseProfiStationName = settings.ProfinetSettings.UseStationName;
                ProfiStationName = settings.ProfinetSettings.StationName;
            }

            AppliedSettings = settings.Copy();
        }

        protected override void ValidateProtocolProperties(FfpValidation ffpValidation)
        {
            // The station name is checked by whatever filled ffpValidation; this only maps its
            // flag onto a property error, which Validate then reports through ErrorsChanged.
            if (ffpValidation.InvalidStationName)
            {
                Errors.Add(nameof(ProfiStationName), ResourcesRes.InvalidStationName);
            }

            // Only the bypass flag and protocol type decide a restart; a station name edit alone
            // never requires one.
            ffpValidation.RestartRequired = EnableUserDataBypass != AppliedSettings.EnableUserDataBypass ||
                                               AppliedSettings.ProtocolType != ProtocolType;
        }
    }
}
