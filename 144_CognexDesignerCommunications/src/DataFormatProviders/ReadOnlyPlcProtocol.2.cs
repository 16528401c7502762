/*
 * Base class for protocols whose endianness and byte swapping are fixed at construction. Both
 * Editable properties return false, and both Default properties return the values passed to the
 * constructor.
 */
using Cognex.Designer.Communications.Internal;

namespace Cognex.Designer.Communications.DataFormatProviders
{
	public abstract class ReadOnlyPlcProtocol : IPlcProtocolType
	{
		private readonly string protocolName;

		private readonly Endianness endianness;

		private readonly bool byteSwapping;

		private readonly string id;

		/// <summary>
		/// byteSwapping defaults to false; the subclasses shown pass false explicitly.
		/// </summary>
		public ReadOnlyPlcProtocol(string id, string protocolName, Endianness endianness, bool byteSwapping = false)
		{
			this.id = id;
			this.protocolName = protocolName;
			this.endianness = endianness;
			this.byteSwapping = byteSwapping;
		}

		public string Id
		{
			get
			{
				return this.id;
			}
		}

		public string ProtocolName
		{
			get
			{
				return this.protocolName;
			}
		}

		public Endianness DefaultEndianness
		{
			get
			{
				return this.endianness;
			}
		}

		public bool EndiannessEditable
		{
			get
			{
				return false;
			}
		}

		public bool DefaultByteSwapping
		{
			get
			{
				return this.byteSwapping;
			}
		}

		public bool ByteSwappingEditable
		{
			get
			{
				return false;
			}
		}
	}
}
