namespace Cognex.Designer.Communications.DataFormatProviders
{
	using Cognex.Designer.Communications.Internal;
	using Cognex.Designer.Communications.Properties;

	/// <summary>
	/// Represents custom PLC protocol.
	/// </summary>
	/// <seealso cref="Cognex.Designer.Communications.DataFormatProviders.IPlcProtocolType" />
	public class CustomPlcProtocol : IPlcProtocolType
	{
		/// <summary>
		/// Gets the PLC protocol identifier.
		/// </summary>
		/// 
		/// <value> The PLC protocol identifier. </value>
		public string Id { get; } = "Custom";

		/// <summary>
		/// Gets the name of the PLC protocol.
		/// </summary>
		/// 
		/// <value> The name of the PLC protocol. </value>
		public string ProtocolName => Resources.CustomProtocolName;

		/// <summary>
		/// Gets the default endianness for the PLC protocol.
		/// </summary>
		/// 
		/// <value> The default endianness for the PLC protocol. </value>
		public Endianness DefaultEndianness => Endianness.Little;

		/// <summary>
		/// Gets a value indicating whether gets whether get set byte order mark (little or big endian) can be set in UI.
		/// </summary>
		/// 
		/// <value> <c>true</c> if endianness can be set in UI; otherwise, <c>false</c>. </value>
		public bool EndiannessEditable => true;

		/// <summary>
		/// Gets the default byte swapping for the PLC protocol.
		/// </summary>
		/// 
		/// <value> The default byte swapping for the PLC protocol. </value>
		public bool DefaultByteSwapping => false;

		/// <summary>
		/// Gets a value indicating whether byte swapping can be edited in UI.
		/// </summary>
		/// 
		/// <value> <c>true</c> if byte swapping can be edited; otherwise, <c>false</c>. </value>
		public bool ByteSwappingEditable => true;
	}
}
