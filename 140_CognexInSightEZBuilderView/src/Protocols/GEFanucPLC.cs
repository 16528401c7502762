/*
 * Describes a GE Fanuc PLC for the EZ-Builder device list. It reports the PLC device type, a
 * localized manufacturer name and the browse name "GE Fanuc".
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	public class GEFanucPLC : EasyBuilderDevice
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
				return EZBuilderView.Resources.EZBuilderView.GeFanuc;
			}
		}

		public override string ManufacturerBrowseName
		{
			get
			{
				return "GE Fanuc";
			}
		}

		public override bool IsSupportedProtocol( EasyBuilderProtocolMgr protocolMgr )
		{
			bool isSupported = false;

			// Only the "Modbus TCP Server" manager qualifies, matched by ordinal, case-sensitive
			// comparison.
			if ( protocolMgr.BrowseName.Equals( "Modbus TCP Server" ) )
			{
				isSupported = true;
			}

			return isSupported;
		}
	}
	#endregion
}
