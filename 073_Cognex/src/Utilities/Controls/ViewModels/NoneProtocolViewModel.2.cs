/*
 * Stands for having no factory protocol: storing settings writes only this view model's protocol
 * type, and loading and validation do nothing.
 */
namespace Cognex.Utilities.Controls.ViewModels
{
    using Cognex.Utilities.Sdk.InSightController;

    public class NoneProtocolViewModel : BaseFactoryProtocolViewModel
    {
        public NoneProtocolViewModel( FactoryProtocolsViewModel parent ) : base( parent, FfpType.None )
        {
        }

        public override void StoreSettings( FfpSettings settings )
        {
            settings.ProtocolType = this.ProtocolType;
        }

        /// <summary>
        /// There are no fields to restore from the settings.
        /// </summary>
        public override void LoadSettings( FfpSettings settings )
        {
        }

        protected override void ValidateProtocolProperties( FfpValidation validationResult )
        {
        }
    }
}
