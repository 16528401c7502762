/*
 * Edits the EIPClient protocol's user data bypass flag and copies it to and from FfpSettings.
 * After each property change it asks for validation, which flags a restart when the flag or the
 * protocol type differs from the applied settings.
 */
using Cognex.Utilities.Sdk.InSightController;

namespace Cognex.Utilities.Controls.ViewModels
{
	public class EthernetIPViewModel : BaseFactoryProtocolViewModel
	{
		public EthernetIPViewModel(FactoryProtocolsViewModel parent) : base(parent, FfpType.EIPClient)
		{
		}

		public bool EnableUserDataBypass
		{
			get => GetBaggedField<bool>();
			set => SetBaggedField(value, true);
		}

		protected override void OnAfterPropertyChanged(string propertyName)
		{
			base.OnAfterPropertyChanged(propertyName);
			// Every property change raises ValidationNeeded, so restart status is worked out again
			// whenever the bypass flag is edited.
			NotifyValidationNeeded();
		}

		public override void StoreSettings(FfpSettings settings)
		{
			settings.ProtocolType = FfpType.EIPClient;
			settings.EnableUserDataBypass = EnableUserDataBypass;
		}

		public override void LoadSettings(FfpSettings settings)
		{
			EnableUserDataBypass = settings.EnableUserDataBypass;
			AppliedSettings = settings.Copy(); //save so that we can check if a restart is required
		}

		protected override void ValidateProtocolProperties(FfpValidation validationResult)
		{
			//switching between allow/block cannot be applied immediately
			validationResult.RestartRequired = EnableUserDataBypass != AppliedSettings.EnableUserDataBypass ||
			                                   AppliedSettings.ProtocolType != ProtocolType;
		}
	}
}
