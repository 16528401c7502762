/*
 * Leading byte of a history packet; ProcessPacket switches on it to choose parsing.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
	internal enum TelvarenIntellectHistoryPacketType
		: byte
	{
		SystemState			= 5,
		SmartLinkTable		= 11,
	}
}
