/*
 * Names six socket error numbers with fixed int values; an int that matches none of them still
 * casts to this enum without error.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
    using System;

    [CLSCompliant(false), Serializable]
    internal enum TelvarenIntellectSocketErrorCodes
    {
        Disconnecting = 0x2775,
        HostUnreachable = 0x2751,
        Interrupted = 0x2714,
        OperationAborted = 0x3e3,
        Shutdown = 0x274a,
        TimedOut = 0x274c
    }

}
