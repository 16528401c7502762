/*
 * Describes a Melvirix PLC for the EZ-Builder device list. Protocols are matched by snippet
 * manager index, not by browse name: a manager counts as supported only if it is a snippet manager
 * whose index is in a static set shared by every instance.
 */
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Controls.Display.EZBuilder;
using System.Collections.Generic;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	public class MelvirixPLC : EasyBuilderDevice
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

		public override bool IsSupportedProtocol( EasyBuilderProtocolMgr protocolMgr )
		{
			bool isSupported = false;

			// A manager that does not implement IEasyBuilderSnippetMgr, or a null protocolMgr,
			// makes the as cast yield null, so the result stays false.
			var manager = protocolMgr as IEasyBuilderSnippetMgr;
			if ( manager != null )
			{
				// For example, a manager with index MelsecQ4C returns true, while MelsecA_3C is
				// not in this set and returns false.
				isSupported = sMelvirixProtocols.Contains( manager.Index );
			}

			return isSupported;
		}
		#endregion

		#region Data

		/// <summary>
		/// Static and shared by all instances; add an index here to offer another Melvirix PLC
		/// protocol.
		/// </summary>
		private static readonly HashSet<EasyBuilderSnippetMgrIndex> sMelvirixProtocols = new HashSet<EasyBuilderSnippetMgrIndex>() {
			EasyBuilderSnippetMgrIndex.MelsecQR100,
			EasyBuilderSnippetMgrIndex.MelsecA_1C,
			EasyBuilderSnippetMgrIndex.MelsecQ4C,
			EasyBuilderSnippetMgrIndex.SimpleLanguageProtocol
		};


		#endregion
	}


}
