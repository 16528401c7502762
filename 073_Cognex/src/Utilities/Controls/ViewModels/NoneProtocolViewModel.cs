/*
 * Represents the choice of no factory protocol. It writes only its protocol type, which is
 * FfpType.None from the constructor, loads nothing and adds no validation.
 */
using System.Runtime.CompilerServices;
using Cognex.Utilities.Sdk.InSightController;

namespace Cognex.Utilities.Controls.ViewModels
{
    public class NoneProtocolViewModel : BaseFactoryProtocolViewModel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NoneProtocolViewModel(FactoryProtocolsViewModel parent)
            : base(parent, FfpType.None)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void StoreSettings(FfpSettings settings)
        {
            // Other fields of settings are left exactly as the caller passed them.
            settings.ProtocolType = ProtocolType;
        }

        /// <summary>
        /// Unlike the Modbus and Profinet view models, this leaves AppliedSettings untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void LoadSettings(FfpSettings settings)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ValidateProtocolProperties(FfpValidation validationResult)
        {
        }
    }
}
