namespace Cognex.Telvaren.Serialization
{
	public struct TelvarenByteString
	{
		/// <summary>
		/// Cached only after writing finishes; it is not part of the serialized bytes.
		/// </summary>
		public int Length;

		/// The content of the bytestring is the serialization of all fields, 
		/// writes do not prefix data with a length like normal collections.
		/// The Length field should be treated here as a temporary one
		/// which is used to cache the length after writing is completed.
	}
}
