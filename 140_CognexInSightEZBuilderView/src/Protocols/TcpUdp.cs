using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Properties;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	/// <summary>
	/// Defines TCP/UDP connection settings and their view, plus the mode enums they use. The
	/// protocol reports timeout limits and a device error code and applies changes through Commit.
	/// </summary>
	public interface ITcpUdpProtocol
	{
		String HostName { get; set; }

		EasyBuilderTcpPacketType PacketType { get; set; }

		Int32 PortNumber { get; set; }

		Int32 Timeout { get; set; }

		/// <summary>
		/// Read-only here, so callers can check it but cannot change it.
		/// </summary>
		Boolean TimeoutEnabled { get; }

		Int32 MinTimeout { get; }

		Int32 MaxTimeout { get; }

		TcpUdpMode Mode { get; }

		UdpServerClientMode UdpMode { get; set; }

		/// <summary>
		/// A plain Int32, not the internal DeviceErrorCode enum.
		/// </summary>
		Int32 DeviceErrorCode { get; }

		void Commit();
	}

	public interface ITcpUdpSettingsView
	{
		String HostName { get; set; }

		Boolean AllowBlankHostName { get; set; }

		Int32 PortNumber { get; set; }

		Int32 Timeout { get; set; }

		/// <summary>
		/// Unlike the protocol, the view lets callers set the timeout bounds.
		/// </summary>
		Int32 MinTimeout { get; set; }

		Int32 MaxTimeout { get; set; }

		EasyBuilderTcpPacketType TcpPacketType { get; set; }

		UdpServerClientMode UdpServerClientMode { get; set; }

		void UpdateEnables(Boolean offline);

		void UpdateView();

		void UpdateErrorMessage();

	}

	public enum TcpUdpMode
	{
		TCP,
		UDP
	}

	public enum UdpServerClientMode
	{
		Client,
		ClientWResponse,
		Server,
		ServerWResponse,
		/// <summary>
		/// Explicit -1 keeps None apart from the implicit values: Client 0, ClientWResponse 1,
		/// Server 2, ServerWResponse 3.
		/// </summary>
		None = -1
	}
}
