using System;

namespace Cognex.Telvaren.Serialization
{
	/// <summary>
	/// Indicates the encoding format for a NodeId.
	/// </summary>
	public enum TelvarenNodeIdentifierType
	{
		/// <summary>
		/// Numbering starts at 2; values 0 and 1 are not used as identifier types.
		/// </summary>
		Numeric = 0x02,
		String = 0x03,
		Uri = 0x04,
		Guid = 0x05,
		Opaque = 0x06
	}
}
