using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	/// <summary>
	/// Handles the DRAVEVIO robot device.
	/// </summary>
	public class DRAVEVIORobot : EasyBuilderRobotDevice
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
				return EZBuilderView.Resources.EZBuilderView.Dravevio;
			}
		}

		public override string ManufacturerBrowseName
		{
			get
			{
				return "DRAVEVIO";
			}
		}

		/// <summary>
		/// Only the two native robot protocols are accepted, compared by exact BrowseName.
		/// </summary>
		protected override bool IsSupported( EasyBuilderProtocolMgr protocolMgr )
		{
			bool isSupported = false;

			// dravevio uses both ethernet native and serial native.  And no other protocol is currently supported.
			if ( protocolMgr.BrowseName.Equals( "Serial Native Robot" ) || protocolMgr.BrowseName.Equals( "Ethernet Native Robot" ))
			{
				isSupported = true;
			}

			return isSupported;
		}

		#endregion
	}
}
