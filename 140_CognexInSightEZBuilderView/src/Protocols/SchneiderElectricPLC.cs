/*
 * Describes a Schneider Electric PLC for the EZ-Builder device list. It reports the PLC device
 * type, a localized manufacturer name and the browse name "Schneider Electric".
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	public class SchneiderElectricPLC : EasyBuilderDevice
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
				return EZBuilderView.Resources.EZBuilderView.SchneiderElectric;
			}
		}

		public override string ManufacturerBrowseName
		{
			get
			{
				return "Schneider Electric";
			}
		}

		public override bool IsSupportedProtocol( EasyBuilderProtocolMgr protocolMgr )
		{
			bool isSupported = false;

			// Only "Modbus TCP Server" matches, compared ordinally and case-sensitively.
			if ( protocolMgr.BrowseName.Equals( "Modbus TCP Server" ) )
			{
				isSupported = true;
			}

			return isSupported;
		}
	}
	#endregion
}
