using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	/// <summary>
	/// Abstract Class for the EZ-Builder robot protocols.
	/// </summary>
	public abstract class EasyBuilderRobotDevice : EasyBuilderDevice
	{
		#region EasyBuilderDevice overridden methods

		/// <summary>
		/// The subclass check runs first; after that, robots are hidden on IS2000-100 series
		/// systems. A null system skips the family check and the robot is allowed.
		/// </summary>
		public override bool IsSupportedProtocol( EasyBuilderProtocolMgr protocolMgr )
		{
			if (!IsSupported(protocolMgr))
			{
				return false;
			}

			// Robots are not shown in 2000 mode.
			EasyBuilderSystem system = protocolMgr.EZSystem;
			if (system != null && system.Family.IsIs2000_100Series())
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Answers only whether the protocol fits this robot; the family rule is added by
		/// IsSupportedProtocol.
		/// </summary>
		protected abstract bool IsSupported( EasyBuilderProtocolMgr protocolMgr );
		#endregion
	}
}
