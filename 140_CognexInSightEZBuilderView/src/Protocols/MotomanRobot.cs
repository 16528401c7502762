/*
 * Describes a Motoman robot for the EZ-Builder device list, with the robot device type, a
 * localized manufacturer name and the browse name "Motoman".
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	/// <summary>
	/// Handles the Motoman Robot device.
	/// </summary>
	public class MotomanRobot : EasyBuilderRobotDevice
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
				return EZBuilderView.Resources.EZBuilderView.Motoman;
			}
		}

		public override string ManufacturerBrowseName
		{
			get
			{
				return "Motoman";
			}
		}

		/// <summary>
		/// Callers reach this through EasyBuilderRobotDevice.IsSupportedProtocol. That method also
		/// refuses 2000-100 series systems, so a "Serial Motoman" match alone is not enough.
		/// </summary>
		protected override bool IsSupported( EasyBuilderProtocolMgr protocolMgr )
		{
			bool isSupported = false;

			// Motoman supports serial Motoman, no other protocol is currently supported.
			if ( protocolMgr.BrowseName.Equals( "Serial Motoman" ) )
			{
				isSupported = true;
			}

			return isSupported;
		}

		#endregion
	}
}
