using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	/// <summary>
	/// Handles the Denso Robot device.
	/// </summary>
	public class DensoRobot : EasyBuilderRobotDevice
	{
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
				return EZBuilderView.Resources.EZBuilderView.Denso;
			}
		}

		public override string ManufacturerBrowseName
		{
			get
			{
				return "Denso";
			}
		}

		/// <summary>
		/// Only the serial and Ethernet native robot protocols pass; names must match exactly.
		/// </summary>
		protected override bool IsSupported( EasyBuilderProtocolMgr protocolMgr )
		{
			bool isSupported = false;

			// Denso uses both ethernet native and serial native.  And no other protocol is currently supported.
			if ( protocolMgr.BrowseName.Equals( "Serial Native Robot" ) || protocolMgr.BrowseName.Equals( "Ethernet Native Robot" ) )
			{
				isSupported = true;
			}

			return isSupported;
		}

		#endregion
	}
}
