namespace Cognex.Telvaren.Intellect.Internal
{
	////	This type defines the error code the Intellect will send the client
	////	if it encounters an error while grabbing an inspection image.
	internal enum TelvarenIntellectImagingErrorCode 
		: sbyte
	{
		/// <summary>
		/// Negative signed-byte codes; the missing -4 and -5 have no named meaning.
		/// </summary>
		InvalidParameter	= -1,
		OutOfMemory			= -2,
		NoImage				= -3,
		ImageLocked			= -6,
		Timeout				= -7,
		Failure				= -8
	};
}
