using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	/// <summary>
	/// Handles the FANUC Robot device.
	/// </summary>
	public class FANUCRobot : EasyBuilderRobotDevice
	{
		/// <summary>
		/// Public constant so other code can refer to the FANUC name without a device instance.
		/// </summary>
		public const string BrowseName = "FANUC";

		#region Overridden methods

		public override string DeviceType
		{
			get
			{
				return EZBuilderView.Resources.EZBuilderView.Robot;
			}
		}

		public override string Manufacturer
		{
			get
			{
				return EZBuilderView.Resources.EZBuilderView.Fanuc;
			}
		}

		public override string ManufacturerBrowseName
		{
			get
			{
				return BrowseName;
			}
		}

		/// <summary>
		/// EtherNet/IP is matched through EthernetIPRobot.Name so that name stays in one place.
		/// </summary>
		protected override bool IsSupported( EasyBuilderProtocolMgr protocolMgr )
		{
			bool isSupported = false;

			// Fanuc uses ethernet native, serial native, and ethernetip.  And no other protocol is currently supported.
			if ( protocolMgr.BrowseName.Equals( "Serial Native Robot" ) || 
				 protocolMgr.BrowseName.Equals( "Ethernet Native Robot" ) ||
				 protocolMgr.BrowseName.Equals(EthernetIPRobot.Name) )
			{
				isSupported = true;
			}

			return isSupported;
		}

		#endregion
	}
}
