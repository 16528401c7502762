namespace Cognex.Telvaren.Serialization
{
	/// <summary>
	/// The 16-bit type codes that a trace channel passes to the native trace library with each
	/// traced value: the low 16 bits of the matching <see cref="TelvarenCoreTypeId"/> code (all of
	/// those share the tag 0x2000 in their high bits).
	/// </summary>
	public enum TelvarenCoreTypeId16 : ushort
	{
		Null = (ushort)((int)TelvarenCoreTypeId.Null & 0xFFFF),
		Int32 = (ushort)((int)TelvarenCoreTypeId.Int32 & 0xFFFF),
		UInt32 = (ushort)((int)TelvarenCoreTypeId.UInt32 & 0xFFFF),
		Single = (ushort)((int)TelvarenCoreTypeId.Float & 0xFFFF),
		Int32Array = (ushort)((int)TelvarenCoreTypeId.Int32Array & 0xFFFF),
		IPv4Endpoint = (ushort)((int)TelvarenCoreTypeId.IPv4Endpoint & 0xFFFF),
		String8 = (ushort)((int)TelvarenCoreTypeId.String8 & 0xFFFF)
	}
}
