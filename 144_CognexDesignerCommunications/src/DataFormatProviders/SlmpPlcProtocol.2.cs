using Cognex.Designer.Communications.Properties;

namespace Cognex.Designer.Communications.DataFormatProviders
{
	public partial class SlmpPlcProtocol : ReadOnlyPlcProtocol
	{
	}
}
