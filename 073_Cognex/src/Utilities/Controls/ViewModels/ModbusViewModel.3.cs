/*
 * Edits Modbus settings: a connection count and an idle timeout passed through fixed ranges, plus
 * the user data bypass flag. StoreSettings writes them into FfpSettings with a new ModbusSettings.
 * LoadSettings reads them back and copies the settings as the applied baseline, and every property
 * change raises ValidationNeeded.
 */
using Cognex.Utilities.Controls.ViewModels.Common;
using Cognex.Utilities.Sdk.InSightController;

namespace Cognex.Utilities.Controls.ViewModels
{
	public class ModbusViewModel : BaseFactoryProtocolViewModel
	{
		private int _maxConnections;
		private int _idleTimeout;

		public ModbusViewModel(FactoryProtocolsViewModel parent) : base(parent, FfpType.Modbus)
		{
		}

		public static InclusiveRange<int> MaxConnectionsRange { get; } =
			new InclusiveRange<int>(1, 6);

		public int MaxConnections
		{
			get => _maxConnections;
			set
			{
				// The value goes through MaxConnectionsRange (1 to 6) before it is stored.
				var clamped = MaxConnectionsRange.Clamp(value);
				SetField(ref _maxConnections, clamped);
			}
		}

		public static InclusiveRange<int> IdleTimeoutRange { get; } =
			new InclusiveRange<int>(1, 3600);

		public int IdleTimeout
		{
			get => _idleTimeout;
			set
			{
				// The value goes through IdleTimeoutRange (1 to 3600) before it is stored.
				var clamped = IdleTimeoutRange.Clamp(value);
				SetField(ref _idleTimeout, clamped);
			}
		}

		public bool EnableUserDataBypass
		{
			get => GetBaggedField<bool>();
			set => SetBaggedField(value, true);
		}

		protected override void OnAfterPropertyChanged(string propertyName)
		{
			base.OnAfterPropertyChanged(propertyName);
			NotifyValidationNeeded();
		}

		public override void StoreSettings(FfpSettings settings)
		{
			settings.ProtocolType = FfpType.Modbus;

			settings.EnableUserDataBypass = EnableUserDataBypass;
			settings.ModbusSettings = new ModbusSettings
			{
				MaxConnections = MaxConnections,
				IdleTimeout = IdleTimeout
			};
		}

		public override void LoadSettings(FfpSettings settings)
		{
			EnableUserDataBypass = settings.EnableUserDataBypass;
			// When ModbusSettings is null, the connection count and the timeout keep their current
			// values and only the bypass flag is loaded.
			if (settings.ModbusSettings != null)
			{
				MaxConnections = settings.ModbusSettings.MaxConnections;
				IdleTimeout = settings.ModbusSettings.IdleTimeout;
			}
			AppliedSettings = settings.Copy(); //save so that we can check if a restart is required
		}

		/// <summary>
		/// Only the bypass flag and the protocol type set RestartRequired. Connection count and
		/// timeout edits never require a restart.
		/// </summary>
		protected override void ValidateProtocolProperties(FfpValidation ffpValidation)
		{
			//switching between allow/block cannot be applied immediately
			ffpValidation.RestartRequired = EnableUserDataBypass != AppliedSettings.EnableUserDataBypass ||
											AppliedSettings.ProtocolType != ProtocolType;
		}
	}
}
