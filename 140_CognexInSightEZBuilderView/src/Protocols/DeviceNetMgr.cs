using System;
using System.Collections.Generic;

using Cognex.InSight.Sensor;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	/// <summary>
	/// Handles the DeviceNet specific serial settings
	/// </summary>
	public class DeviceNetMgr : EasyBuilderProtocolMgr, IEasyBuilderProtocolMgrConvert
	{
		#region Constructors

		public DeviceNetMgr()
			: base()
		{
		}

		#endregion

		#region Properties

		public override string BrowseName
		{
			get
			{
				return "DeviceNet";
			}
		}

		public override string DisplayName
		{
			get
			{
				return EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_Devicenet;
			}
		}

		public override string Instructions
		{
			get
			{
				return EZBuilderView.Resources.EZBuilderView.SetupComm_Protocol_DevicenetInstructions;
			}
		}

		/// <summary>
		/// Needs a connected sensor that is not a SOLMETOR host and whose firmware has
		/// WriteDeviceNetBuffer; a null sensor gives false instead of throwing.
		/// </summary>
		public override bool IsSupported
		{
			get
			{
				return ( EZSystem.InSight != null
					&& EZSystem.InSight.Sensor.SystemType != SolmetorHostType.SOLMETOR
					&& FunctionExists( "WriteDeviceNetBuffer" ) );
			}
		}

		protected override IEnumerable<Guid> Guids
		{
			get
			{
				// Fixed identity of this manager's snippet; changing it stops earlier saved
				// DeviceNet snippets from matching.
				yield return new Guid( "51009801-0ECA-49de-B26E-A380AB8819CB" );
			}
		}

		protected override EasyBuilderSnippetMgrIndex Index
		{
			get
			{
				return EasyBuilderSnippetMgrIndex.DeviceNetMgr;
			}
		}

		/// <summary>
		/// Snippet version 4; raise it when the snippet file changes in a way that older saved jobs
		/// must notice.
		/// </summary>
		protected override int Version
		{
			get
			{
				return 4;
			}
		}

		#endregion

		#region Overridden Methods

		/// <summary>
		/// Sets the serial mode as a side effect, so asking for the snippet also switches the port
		/// to DeviceNet.
		/// </summary>
		public override string GetSnippet( EasyBuilderDevice device )
		{
			SetSerialMode( SolmetorMode.DeviceNet );

			return SnippetFile;
		}

		/// <summary>
		/// Firmware without CombineOutputBuffers gets the older 4.2 snippet file; CreateBackup uses
		/// this same choice so the backup matches what gets overwritten.
		/// </summary>
		private string SnippetFile
		{
			get
			{
				string snippetFile = @"EasyBuilder\ProtocolDeviceNet.cxd";

				// Check to see if in V4.2 mode
				if ( !FunctionExists( "CombineOutputBuffers" ) )
				{
					snippetFile = @"EasyBuilder\ProtocolDeviceNet4_2.cxd";
				}
				return snippetFile;
			}
		}

		public override EasyBuilderProtocol CreateProtocol( SolmetorCellRange cellRange, Guid guid )
		{
			return new DeviceNet( EZSystem, cellRange, guid );
		}

		/// <summary>
		/// Create a backup for the Snippet that will be overwritten
		/// </summary>
		/// <param name="protocol"></param>
		/// <returns></returns>
		public IEasyBuilderProtocolRestore CreateBackup( EasyBuilderProtocol protocol )
		{
			return new EasyBuilderProtocolBackup( EZSystem, protocol, SnippetFile );
		}

		#endregion
	}
}
