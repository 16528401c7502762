namespace Cognex.Designer.Communications.DataFormatProviders
{
	using Cognex.Designer.Communications.Internal;

	/// <summary>
	/// The base abstract class for read-only PLC protocol types. They have protocol-defined endiannes and byte swapping, and they are not editable in UI.
	/// </summary>
	/// <seealso cref="Cognex.Designer.Communications.DataFormatProviders.IPlcProtocolType" />
	public abstract class ReadOnlyPlcProtocol : IPlcProtocolType
	{
		/// <summary>
		/// All four values are fixed at construction. EndiannessEditable and ByteSwappingEditable
		/// are always false, so these defaults are the only settings the protocol offers.
		/// </summary>
		private readonly string _protocolName;
		private readonly Endianness _defaultEndianness;
		private readonly bool _defaultByteSwapping;
		private readonly string _id;

		/// <summary>
		/// Initializes a new instance of the <see cref="ReadOnlyPlcProtocol" /> class.
		/// </summary>
		/// 
		/// <param name="id">               The PLC protocol identifier. </param>
		/// <param name="protocolName">     Name of the PLC protocol. </param>
		/// <param name="endianness">       The endianness for all data formats on this PLC protocol. </param>
		/// <param name="byteSwapping">     (Optional) Specify whether byte swapping should be applied to the data by default. </param>
		public ReadOnlyPlcProtocol(string id, string protocolName, Endianness endianness, bool byteSwapping = false)
		{
			// Arguments are stored without checks. A null id would make DataFormatProvider.Add
			// throw when the protocol is registered.
			_id = id;
			_protocolName = protocolName;
			_defaultEndianness = endianness;
			// Leaving out byteSwapping turns swapping off, the same default CustomPlcProtocol
			// uses.
			_defaultByteSwapping = byteSwapping;
		}

		/// <summary>
		/// Gets the PLC protocol identifier.
		/// </summary>
		/// 
		/// <value> The PLC protocol identifier. </value>
		public string Id => _id;

		/// <summary>
		/// Gets the name of the PLC protocol.
		/// </summary>
		/// 
		/// <value> The name of the PLC protocol. </value>
		public string ProtocolName => _protocolName;

		/// <summary>
		/// Gets the default endianness for the PLC protocol.
		/// </summary>
		/// 
		/// <value> The default endianness for the PLC protocol. </value>
		public Endianness DefaultEndianness => _defaultEndianness;

		/// <summary>
		/// Gets a value indicating whether gets whether get set byte order mark (little or big endian) can be set in UI.
		/// </summary>
		/// 
		/// <value> <c>true</c> if endianness can be set in UI; otherwise, <c>false</c>. </value>
		public bool EndiannessEditable => false;

		/// <summary>
		/// Gets the default byte swapping for the PLC protocol.
		/// </summary>
		/// 
		/// <value> The default byte swapping for the PLC protocol. </value>
		public bool DefaultByteSwapping => _defaultByteSwapping;

		/// <summary>
		/// Gets a value indicating whether byte swapping can be edited in UI.
		/// </summary>
		/// 
		/// <value> <c>true</c> if byte swapping can be edited; otherwise, <c>false</c>. </value>
		public bool ByteSwappingEditable => false;
	}
}
