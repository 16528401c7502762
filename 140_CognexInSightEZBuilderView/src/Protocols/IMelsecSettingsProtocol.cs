/*
 * Defines the protocol settings contract: editable connection and address values, read-only input
 * and output error text, and the cell locations for port, timeout and both format buffers.
 */
using System;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Protocols;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	public interface IMelsecSettingsProtocol
	{
		String IpAddress { get; set; }

		Int32 Port { get; set; }

		Int32 Timeout { get; set; }

		String SourceAddress { get; set; }

		/// <summary>
		/// InputError and OutputError have no setter, so only the implementation produces them.
		/// </summary>
		String InputError { get; }

		String DestinationAddress { get; set; }

		SolmetorMCProtocolScannerControllerType ControllerType { get; set; }

		String OutputError { get; }

		/// <summary>
		/// The four locations are read-only, unlike the editable settings above.
		/// </summary>
		SolmetorCellLocation PortLocation { get; }

		SolmetorCellLocation TimeoutLocation { get; }

		SolmetorCellLocation FormatInputBufferLocation { get; }

		SolmetorCellLocation FormatOutputBufferLocation { get; }

	}

}
