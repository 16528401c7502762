using Cognex.Utilities.Controls.ViewModels.Properties;
using Cognex.Utilities.Sdk;
using Cognex.Utilities.Sdk.InSightController;

namespace Cognex.Utilities.Controls.ViewModels
{
    /// <summary>
    /// View model for the Profinet factory protocol settings.
    /// </summary>
    public class ProfinetViewModel : BaseFactoryProtocolViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProfinetViewModel"/> class.
        /// </summary>
        /// <param name="parent">The parent factory protocols view model.</param>
        public ProfinetViewModel(FactoryProtocolsViewModel parent) : base(parent, FfpType.Profinet)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not Profinet user data bypass is enabled (when requesting accumulation data).
        /// </summary>
        public bool EnableUserDataBypass
        {
            get => GetBaggedField<bool>();
            set => SetBaggedField(value, true);
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not to use the Profibus station name.
        /// </summary>
        public bool UseProfiStationName
        {
            get => GetBaggedField<bool>();
            set => SetBaggedField(value, true);
        }

        /// <summary>
        /// Gets or sets the Profibus station name.
        /// </summary>
        public string ProfiStationName
        {
            get => GetBaggedField<string>();
            set => SetBaggedField(value, true);
        }

        /// <inheritdoc cref="BaseFactoryProtocolViewModel.OnAfterPropertyChanged"/>
        protected override void OnAfterPropertyChanged(string propertyName)
        {
            base.OnAfterPropertyChanged(propertyName);
            // Every property change, not only the station name, triggers revalidation so the error
            // and restart state stay current.
            NotifyValidationNeeded();
        }

        /// <inheritdoc cref="BaseFactoryProtocolViewModel.StoreSettings"/>
        public override void StoreSettings(FfpSettings settings)
        {
            settings.ProtocolType = FfpType.Profinet;
            settings.EnableUserDataBypass = EnableUserDataBypass;
            settings.ProfinetSettings = new ProfinetSettings
            {
                UseStationName = UseProfiStationName,
                StationName = string.IsNullOrWhiteSpace(ProfiStationName) ? null : ProfiStationName
            };
        }

        /// <inheritdoc cref="BaseFactoryProtocolViewModel.LoadSettings"/>
        public override void LoadSettings(FfpSettings settings)
        {
            EnableUserDataBypass = settings.EnableUserDataBypass;
            // When the device reports no Profinet block, the station name fields keep their
            // current values instead of being reset.
            if (settings.ProfinetSettings != null)
            {
                UseProfiStationName = settings.ProfinetSettings.UseStationName;
                ProfiStationName = settings.ProfinetSettings.StationName;
            }
            // Taken after the fields are set, so this copy is the baseline the restart check
            // compares against; a later store does not refresh it.
            AppliedSettings = settings.Copy();
        }

        /// <inheritdoc cref="BaseFactoryProtocolViewModel.ValidateProtocolProperties"/>
        protected override void ValidateProtocolProperties(FfpValidation ffpValidation)
        {
            // The station name check itself is done elsewhere; this only maps its result onto the
            // field error.
            if (ffpValidation.InvalidStationName)
                Errors.Add(nameof(ProfiStationName), Resources.InvalidStationName);
            // A restart is flagged only when the bypass flag or the protocol type differs from the
            // last loaded settings; station name changes alone never set it here.
            ffpValidation.RestartRequired = (EnableUserDataBypass != AppliedSettings.EnableUserDataBypass) || (AppliedSettings.ProtocolType != ProtocolType);
        }
    }
}
