/*
 * Describes a Kuka robot for the EZ-Builder device list, with the robot device type, a localized
 * manufacturer name and the browse name "Kuka".
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	/// <summary>
	/// Handles the Kuka Robot device.
	/// </summary>
	public class KukaRobot : EasyBuilderRobotDevice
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
				return EZBuilderView.Resources.EZBuilderView.Kuka;
			}
		}

		public override string ManufacturerBrowseName
		{
			get
			{
				return "Kuka";
			}
		}

		/// <summary>
		/// Callers reach this through EasyBuilderRobotDevice.IsSupportedProtocol. That method
		/// returns false for 2000-100 series systems even when this check returns true.
		/// </summary>
		protected override bool IsSupported( EasyBuilderProtocolMgr protocolMgr )
		{
			bool isSupported = false;

			// kuka supports serial kuka, no other protocol is currently supported.
			if ( protocolMgr.BrowseName.Equals( "Serial Kuka" ) )
			{
				isSupported = true;
			}

			return isSupported;
		}

		#endregion
	}
}
