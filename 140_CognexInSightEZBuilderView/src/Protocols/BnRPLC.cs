/*
 * Describes a B&R PLC for the EZ-Builder device list. It reports the PLC device type, a localized
 * manufacturer name and the fixed browse name "B&R", and accepts only the POWERLINK protocol
 * manager.
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	/// <summary>
	/// Handles the B&amp;R PLC device.
	/// </summary>
	public class BnRPLC : EasyBuilderDevice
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
				return EZBuilderView.Resources.EZBuilderView.BandR;
			}
		}

		public override string ManufacturerBrowseName
		{
			get
			{
				return "B&R";
			}
		}

		public override bool IsSupportedProtocol( EasyBuilderProtocolMgr protocolMgr )
		{
			bool isSupported = false;

			// string.Equals here is ordinal and case-sensitive, so "Powerlink" would not match. A
			// null protocolMgr or BrowseName throws.
			if ( protocolMgr.BrowseName.Equals( "POWERLINK" ) )
			{
				isSupported = true;
			}

			return isSupported;
		}
	}
	#endregion
}
