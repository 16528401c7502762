namespace Cognex.Designer.Communications.DataFormatProviders
{
	using Cognex.Designer.Communications.Internal;
	using Cognex.Designer.Communications.Properties;

	/// <summary>
	/// The PLC protocol type for Profinet.
	/// </summary>
	/// <seealso cref="Cognex.Designer.Communications.DataFormatProviders.ReadOnlyPlcProtocol" />
	public class ProfinetPlcProtocol : ReadOnlyPlcProtocol
	{
	}
}
