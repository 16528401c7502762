/*
 * Pairs a display description with an Ethernet connection type, either Profibus or Tcpip.
 */
using System.Runtime.CompilerServices;
using System.Windows.Media.Media3D;

namespace Cognex.Tuna.Common
{
	public class EthernetconnectionTypeTarget
	{
		public string Description { get; set; }

		public EthernetConnectionType Id { get; set; }

		public enum EthernetConnectionType
		{
			Profibus,
			Tcpip
		}
	}
}
