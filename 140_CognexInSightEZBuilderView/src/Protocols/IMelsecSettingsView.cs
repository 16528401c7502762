/*
 * Defines the settings view contract, which extends IMessageBoxSource. Most settings come as a
 * group of value, Enabled flag and ErrorInfo text, and PopulateControllerTypes fills the choices
 * that ControllerType selects from. The source and destination groups mirror each other, each with
 * a device selection, an address with units and a read or write error that can be shown or hidden.
 */
using System;
using System.Collections.Generic;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Protocols;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	public interface IMelsecSettingsView : IMessageBoxSource
	{
		SolmetorInSight InSight { get; set; }

		SolmetorMCProtocolScannerControllerType ControllerType { get; set; }

		void PopulateControllerTypes( IEnumerable<SolmetorMCProtocolScannerControllerType> types );

		Boolean ControllerTypeEnabled { get; set; }

		/// <summary>
		/// Read-only and typed, while IPAddressString below carries the editable text.
		/// </summary>
		System.Net.IPAddress IPAddress { get; }

		String IPAddressString { get; set; }

		Boolean IPAddressEnabled { get; set; }

		String IPAddressErrorInfo { get; set; }

		Int32 Port { get; set; }

		Boolean PortEnabled { get; set; }

		String PortErrorInfo { get; set; }

		Int32 Timeout { get; set; }

		Boolean TimeoutEnabled { get; set; }

		/// <summary>
		/// The selection is an Int32 while the choices arrive as strings through SourceDeviceItems.
		/// </summary>
		Int32 SelectedSourceDevice { get; set; }

		Boolean SourceDeviceEnabled { get; set; }

		/// <summary>
		/// Set-only, so the view never hands the item list back; callers must keep their own copy.
		/// </summary>
		String[] SourceDeviceItems { set; }

		String SourceAddress { get; set; }

		Boolean SourceAddressEnabled { get; set; }

		String SourceAddressUnits { get; set; }

		String SourceAddressErrorInfo { get; set; }

		String SourceReadError { get; set; }

		Boolean SourceReadErrorVisible { get; set; }

		Int32 SelectedDestinationDevice { get; set; }

		Boolean DestinationDeviceEnabled { get; set; }

		/// <summary>
		/// Set-only like SourceDeviceItems, for the same reason.
		/// </summary>
		String[] DestinationDeviceItems { set; }

		String DestinationAddress { get; set; }

		Boolean DestinationAddressEnabled { get; set; }

		String DestinationAddressUnits { get; set; }

		String DestinationAddressErrorInfo { get; set; }

		String DestinationWriteError { get; set; }

		Boolean DestinationWriteErrorVisible { get; set; }

	}

}
