using Cognex.VisionPro.QuickBuild.IO;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
	///<summary>
	///This enumeration specifies constants that identify the character encoding.
	///</summary>
	public enum CogIOEncodingConstants
	{
		///<summary>
		///Unicode, UTF16 little endian encoding, multi-byte characters.
		///</summary>
		UTF16,
		///<summary>
		///Unicode, UTF16 big endian encoding, multi-byte characters.
		///</summary>
		UTF16BE,
		///<summary>
		///Unicode, UTF8 encoding, variable-length characters, compatible with 7-bit ASCII if high bit is clear.
		///</summary>
		UTF8,
		/// <summary>
		/// Standard character set, 7 bit ASCII.
		/// </summary>
		ASCII,
		///<summary>
		///Raw 8-bit buffer. Each element of the Output/Input queue will be a byte.
		///</summary>
		RAW8BIT,
	}
}
