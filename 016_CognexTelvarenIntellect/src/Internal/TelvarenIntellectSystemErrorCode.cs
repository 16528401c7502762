/*
 * System result codes as sbyte: zero means Success, each value from one to seven names a failure,
 * and minus one means Unknown.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
    using System;

    [CLSCompliant(false), Serializable]
    internal enum TelvarenIntellectSystemErrorCode : sbyte
    {
        AccessDenied = 2,
        FlashAccessError = 4,
        General = 1,
        InvalidParameter = 6,
        Locked = 7,
        NetworkError = 5,
        OutOfMemory = 3,
        Success = 0,
        Unknown = -1
    }
}
