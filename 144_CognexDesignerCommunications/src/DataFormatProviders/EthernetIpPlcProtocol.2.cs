using Cognex.Designer.Communications.Internal;
using Cognex.Designer.Communications.Properties;

namespace Cognex.Designer.Communications.DataFormatProviders
{
	public partial class EthernetIpPlcProtocol : ReadOnlyPlcProtocol
	{
		// The protocol fixes the byte order: EtherNet/IP and SLMP send little-endian words, PROFINET big-endian.
		public EthernetIpPlcProtocol() : base("EtherNetIP", Cognex.Designer.Communications.Properties.Resources.EtherNet_IP, Endianness.Little, false)
		{
		}
	}
}
