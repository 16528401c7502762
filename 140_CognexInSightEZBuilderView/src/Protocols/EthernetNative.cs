/*
 * Defines the Ethernet Native protocol. NativeProtocolBase supplies the behavior, and this class
 * adds the browse name "Ethernet Native" and a localized display name.
 */
using System;

using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	/// <summary>
	/// Handles the Ethernet Native specific serial settings
	/// </summary>
	public class EthernetNative : NativeProtocolBase
	{
		/// <summary>
		/// All arguments go unchanged to the base constructor.
		/// </summary>
		public EthernetNative( EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid )
			: base( easyBuilderSystem, cellRange, guid )
		{
		}

		public override string BrowseName
		{
			get
			{
				return "Ethernet Native";
			}
		}

		public override string DisplayName
		{
			get
			{
				return EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_EthernetNative;
			}
		}
	}
}
