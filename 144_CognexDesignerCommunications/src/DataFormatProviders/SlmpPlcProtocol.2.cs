using Cognex.Designer.Communications.Internal;
using Cognex.Designer.Communications.Properties;

namespace Cognex.Designer.Communications.DataFormatProviders
{
	public partial class SlmpPlcProtocol : ReadOnlyPlcProtocol
	{
		// The protocol fixes the byte order: EtherNet/IP and SLMP send little-endian words, PROFINET big-endian.
		public SlmpPlcProtocol() : base("SLMP", Cognex.Designer.Communications.Properties.Resources.SLMP, Endianness.Little, false)
		{
		}
	}
}
