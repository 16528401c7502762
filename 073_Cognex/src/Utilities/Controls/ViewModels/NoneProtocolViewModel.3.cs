using Cognex.Utilities.Sdk.InSightController;

namespace Cognex.Utilities.Controls.ViewModels
{
	public class NoneProtocolViewModel : BaseFactoryProtocolViewModel
	{
		public NoneProtocolViewModel(FactoryProtocolsViewModel parent) : base(parent, FfpType.None)
		{
		}

		public override void StoreSettings(FfpSettings settings)
		{
			// Only the protocol type is written; other fields in settings are left as they were.
			settings.ProtocolType = ProtocolType;
		}

		/// <summary>
		/// Nothing is loaded and AppliedSettings is not refreshed here.
		/// </summary>
		public override void LoadSettings(FfpSettings settings)
		{
		}

		protected override void ValidateProtocolProperties(FfpValidation validationResult)
		{
			//We only need to check for restart required for eip and modbus, not for custom ffp protocols
			//Do not allow switching to/from these protocols until restart
		}
	}
}
