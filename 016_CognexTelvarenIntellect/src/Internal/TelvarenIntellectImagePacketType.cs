/*
 * Byte codes for image packet kinds, passed by ProcessImagePacket on to the received-image
 * reassembler.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
	internal enum TelvarenIntellectImagePacketType
		: byte
	{
		Start					= 0,
		End						= 1,
		ImageData				= 2,
		FullResolutionImage		= 3,
		ImageName				= 4,
		CompleteImage			= 5,
		PaletteEntries			= 6,
		ImageExtension			= 7
	}
}
