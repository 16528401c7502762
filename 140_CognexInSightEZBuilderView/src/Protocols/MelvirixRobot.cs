/*
 * Describes a Melvirix robot for the EZ-Builder device list. Support is decided by snippet index.
 * The MelsecA_3C and MelsecA_4C indexes are accepted at any firmware level. MelsecQR100 and
 * MelsecQ4C are accepted only on firmware 5.6.2 or above.
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.EZBuilderView.Resources;
using System.Collections.Generic;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	/// <summary>
	/// Handles the Melvirix Robot device.
	/// </summary>
	public class MelvirixRobot : EasyBuilderRobotDevice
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
				return EZBuilderView.Resources.EZBuilderView.Melvirix;
			}
		}

		public override string ManufacturerBrowseName
		{
			get
			{
				return "Melvirix";
			}
		}

		protected override bool IsSupported( EasyBuilderProtocolMgr protocolMgr )
		{
			bool isSupported = false;

			// Managers that are not snippet managers, and a null protocolMgr, leave the result
			// false.
			var manager = protocolMgr as IEasyBuilderSnippetMgr;
			if ( manager != null )
			{
				// Example: MelsecA_4C returns true without a firmware check. MelsecQR100 returns
				// true on 5.6.2 or above and false below it. Any other index returns false
				// whatever the firmware.
				EasyBuilderSnippetMgrIndex index = manager.Index;

				// Check for expected protocol snippets
				if ( sMelvirixProtocols.Contains( index ) )
				{
					isSupported = true;
				}
				else if ( protocolMgr.FirmwareCheck( 5, 6, 2, EasyBuilderSnippetMgr.AboveOrEqual ) )
				{
					// Supported in 5.6.2 and above
					isSupported = index == EasyBuilderSnippetMgrIndex.MelsecQR100 || index == EasyBuilderSnippetMgrIndex.MelsecQ4C;
				}
			}
			
			return isSupported;
		}
		#endregion

		#region Data

		/// <summary>
		/// This set differs from the Melvirix PLC set; QR100 and Q4C get in only through the
		/// firmware branch.
		/// </summary>
		private static readonly HashSet<EasyBuilderSnippetMgrIndex> sMelvirixProtocols = new HashSet<EasyBuilderSnippetMgrIndex>() {
			EasyBuilderSnippetMgrIndex.MelsecA_3C,
			EasyBuilderSnippetMgrIndex.MelsecA_4C,
		};
		#endregion
	}
}
