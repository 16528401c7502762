/*
 * Protocol view model for EthernetIP with one editable flag, EnableUserDataBypass. LoadSettings
 * copies the flag in and keeps settings.Copy() as the applied baseline. StoreSettings writes the
 * protocol type and flag out. Every property change requests validation, which compares the flag
 * and protocol type against the baseline.
 */
using System;
using Cognex.Foundations.Mvvm.Common;
using Cognex.Utilities.Sdk.InSightController;

namespace Cognex.Utilities.Controls.ViewModels
{
    public class EthernetIPViewModel : BaseFactoryProtocolViewModel
    {
        /// <summary>
        /// Passes the fixed protocol type to the base, so ProtocolType reports EthernetIP for every
        /// instance.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EthernetIPViewModel(FactoryProtocolsViewModel parent)
            : base(parent, Cognex.Utilities.Sdk.InSightController.FfpType.EthernetIP)
        {
        }

        /// <summary>
        /// Stored by name in the base class's bag, not in a field of this class.
        /// </summary>
        public bool EnableUserDataBypass
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.GetBaggedField<global::System.Boolean>(nameof(EnableUserDataBypass));
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                base.SetBaggedField<global::System.Boolean>(value, true, nameof(EnableUserDataBypass));
            }
        }

        /// <summary>
        /// Base handling runs first, so listeners that revalidate see the new value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnAfterPropertyChanged(global::System.String propertyName)
        {
            base.OnAfterPropertyChanged(propertyName);
            base.NotifyValidationNeeded();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void StoreSettings(FfpSettings settings)
        {
            settings.ProtocolType = Cognex.Utilities.Sdk.InSightController.FfpType.EthernetIP;
            settings.EnableUserDataBypass = this.EnableUserDataBypass;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void LoadSettings(FfpSettings settings)
        {
            this.EnableUserDataBypass = settings.EnableUserDataBypass;
            // The copy becomes the baseline that ValidateProtocolProperties compares against.
            this.AppliedSettings = settings.Copy();
        }

        /// <summary>
        /// Adds no property errors; it only sets RestartRequired, overwriting it in both
        /// directions. For example, an applied Modbus baseline requires a restart even when the
        /// flag matches.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void ValidateProtocolProperties(FfpValidation validationResult)
        {
            validationResult.RestartRequired =
                (this.EnableUserDataBypass != this.AppliedSettings.EnableUserDataBypass ||
                 this.AppliedSettings.ProtocolType != this.ProtocolType);
        }
    }
}
