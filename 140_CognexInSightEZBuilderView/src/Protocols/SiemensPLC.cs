/*
 * Describes a Siemens PLC for the EZ-Builder device list. It reports the PLC device type, a
 * localized manufacturer name and the browse name "Siemens".
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	public class SiemensPLC : EasyBuilderDevice
	{
		#region Overridden methods
		public override string DeviceType
		{
			get
			{
				return EZBuilderView.Resources.EZBuilderView.Plc;
			}
		}

		public override string Manufacturer
		{
			get
			{
				return EZBuilderView.Resources.EZBuilderView.Siemens;
			}
		}

		public override string ManufacturerBrowseName
		{
			get
			{
				return "Siemens";
			}
		}

		public override bool IsSupportedProtocol( EasyBuilderProtocolMgr protocolMgr )
		{
			bool isSupported = false;

			// Only the "PROFINET" manager qualifies, and the match is case-sensitive.
			if ( protocolMgr.BrowseName.Equals( "PROFINET" ) )
			{
				isSupported = true;
			}

			return isSupported;
		}
	}
	#endregion
}
