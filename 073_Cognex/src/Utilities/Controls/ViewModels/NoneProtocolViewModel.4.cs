/*
 * Stands for choosing no factory protocol: it writes only its protocol type into FfpSettings and
 * has nothing to load or validate.
 */
using Cognex.Utilities.Sdk.InSightController;

namespace Cognex.Utilities.Controls.ViewModels
{
    public class NoneProtocolViewModel : BaseFactoryProtocolViewModel
    {
        public NoneProtocolViewModel(FactoryProtocolsViewModel parent)
            : base(parent, FfpType.None)
        {
        }

        public override void StoreSettings(FfpSettings settings)
        {
            settings.ProtocolType = ProtocolType;
        }

        public override void LoadSettings(FfpSettings settings)
        {
            // no values
        }

        /// <summary>
        /// Adds no errors and leaves the restart flag of validationResult as it was.
        /// </summary>
        protected override void ValidateProtocolProperties(FfpValidation validationResult)
        {
            // skip
        }
    }
}
