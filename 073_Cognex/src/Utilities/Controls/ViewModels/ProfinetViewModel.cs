/*
 * Lets the user edit Profinet settings: the user data bypass flag, whether a station name is used,
 * and the station name itself, all held through the base class's bagged-field accessors.
 * LoadSettings fills these from an FfpSettings and keeps a copy as AppliedSettings. StoreSettings
 * writes them back, with blank names turned into null. ValidateProtocolProperties reports an
 * invalid station name against ProfiStationName and sets RestartRequired in the same way as the
 * Modbus view model.
 */
using System.Runtime.CompilerServices;
using Cognex.Utilities.Sdk.InSightController;

namespace Cognex.Utilities.Controls.ViewModels
{
    public class ProfinetViewModel : BaseFactoryProtocolViewModel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProfinetViewModel(FactoryProtocolsViewModel parent)
            : base(parent, FfpType.Profinet)
        {
        }

        /// <summary>
        /// Enable user data bypass feature
        /// </summary>
        public bool EnableUserDataBypass
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => GetBaggedField<bool>();

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetBaggedField(value);
        }

        public bool UseProfiStationName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => GetBaggedField<bool>();

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetBaggedField(value);
        }

        /// <summary>
        /// Profinet station name (DNS name).
        /// </summary>
        public string ProfiStationName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => GetBaggedField<string>();

            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetBaggedField(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAfterPropertyChanged(string propertyName)
        {
            base.OnAfterPropertyChanged(propertyName);

            // Called after the base handling on every property change, so edits to the station
            // name or the flags lead to NotifyValidationNeeded.
            NotifyValidationNeeded();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void StoreSettings(FfpSettings settings)
        {
            {
                settings.ProtocolType = FfpType.Profinet;
                settings.EnableUserDataBypass = EnableUserDataBypass;
            }

            settings.ProfinetSettings = new ProfinetSettings
            {
                UseStationName = UseProfiStationName,
                StationName = string.IsNullOrWhiteSpace(ProfiStationName) ? null : ProfiStationName,
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LoadSettings(FfpSettings settings)
        {
            EnableUserDataBypass = settings.EnableUserDataBypass;

            // When the Profinet section is missing, the station fields keep their current values.
            // The bypass flag is still loaded.
            if (settings.ProfinetSettings != null)
            {
                UseProfiStationName = settings.ProfinetSettings.UseStationName;
                // A null name is assigned as-is; the blank-to-null mapping happens only in
                // StoreSettings.
                ProfiStationName = settings.ProfinetSettings.StationName;
            }

            AppliedSettings = settings.Copy();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ValidateProtocolProperties(FfpValidation ffpValidation)
        {
            // The invalid-name flag arrives already set on ffpValidation. The error is keyed by
            // the property name so that it attaches to ProfiStationName.
            if (ffpValidation.InvalidStationName)
            {
                Errors.Add(nameof(ProfiStationName), Properties.Resources.InvalidStationName);
            }

            // Station name changes never make a restart required. Only a change to the bypass flag
            // or to the protocol type, compared with AppliedSettings, does.
            ffpValidation.RestartRequired = EnableUserDataBypass != AppliedSettings.EnableUserDataBypass
                || AppliedSettings.ProtocolType != ProtocolType;
        }
    }
}
