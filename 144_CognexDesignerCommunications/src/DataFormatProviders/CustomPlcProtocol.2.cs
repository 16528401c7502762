/*
 * Describes the user-configured PLC protocol. It defaults to little-endian with no byte swapping
 * and leaves both settings editable, unlike the ReadOnlyPlcProtocol subclasses, whose settings are
 * fixed.
 */
using Cognex.Designer.Communications.Internal;
using Cognex.Designer.Communications.Properties;

namespace Cognex.Designer.Communications.DataFormatProviders
{
	using Resources = Cognex.Designer.Communications.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	public class CustomPlcProtocol : IPlcProtocolType
	{
		public string Id
		{
			get
			{
				return "@618f581f-adf2-47ec-9c6c-239bf5fa7927";
			}
		}

		public string ProtocolName
		{
			get
			{
				// The display name is looked up in the localized resources under
				// Resources.Culture.
				return Resources.CustomProtocolName;
			}
		}

		public Endianness DefaultEndianness
		{
			get
			{
				return Endianness.Little;
			}
		}

		public bool EndiannessEditable
		{
			get
			{
				return true;
			}
		}

		public bool DefaultByteSwapping
		{
			get
			{
				return false;
			}
		}

		public bool ByteSwappingEditable
		{
			get
			{
				return true;
			}
		}

		public CustomPlcProtocol()
		{
		}
	}
}
