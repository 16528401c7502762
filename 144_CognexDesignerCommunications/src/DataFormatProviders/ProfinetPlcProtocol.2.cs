using Cognex.Designer.Communications.Internal;
using Cognex.Designer.Communications.Properties;

namespace Cognex.Designer.Communications.DataFormatProviders
{
	public partial class ProfinetPlcProtocol : ReadOnlyPlcProtocol
	{
		// The protocol fixes the byte order: EtherNet/IP and SLMP send little-endian words, PROFINET big-endian.
		public ProfinetPlcProtocol() : base("PROFINET", Cognex.Designer.Communications.Properties.Resources.PROFINET, Endianness.Big, false)
		{
		}
	}
}
