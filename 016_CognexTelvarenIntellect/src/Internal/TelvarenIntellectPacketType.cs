/*
 * Tags packets with byte codes zero to three: group, image, graph and history.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
    using System;

    [CLSCompliant(false), Serializable]
    internal enum TelvarenIntellectPacketType : byte
    {
        Group = 0,
        Graph = 2,
        History = 3,
        Image = 1
    }

}
