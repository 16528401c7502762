namespace Cognex.Telvaren.Intellect.Internal
{
	////	enumerates the various image compression types the Intellect can employ.
	////	Used when reading an inspection's image.
	internal enum TelvarenIntellectCompressionType
	{
		None			= 0,
		/// <summary>
		/// The values are not sequential, so match them by number and never by declaration order.
		/// </summary>
		RunLength		= 5,
		Huffman1D		= 3,
		FullDepth		= 2,
	}
}
