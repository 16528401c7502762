/*
 * Describes an Omron PLC for the EZ-Builder device list. It reports the PLC device type, a
 * localized manufacturer name and the browse name "Omron".
 */
using System;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	/// <summary>
	/// Handles the Omron PLC device.
	/// </summary>
	public class OmronPLC : EasyBuilderDevice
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
				return EZBuilderView.Resources.EZBuilderView.Omron;
			}
		}

		public override string ManufacturerBrowseName
		{
			get
			{
				return "Omron";
			}
		}

		public override bool IsSupportedProtocol( EasyBuilderProtocolMgr protocolMgr )
		{
			bool isSupported = false;

			// Only EtherNet/IP or DeviceNet managers qualify, matched by exact, case-sensitive
			// browse name; every other protocol is refused.
			if ( protocolMgr.BrowseName.Equals( "EtherNet/IP" )
				|| protocolMgr.BrowseName.Equals( "DeviceNet" ) )
			{
				isSupported = true;
			}

			return isSupported;
		}
	}
	#endregion
}
