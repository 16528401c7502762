/*
 * Product error codes are negative sbyte values from -1 to -7, and no member uses -5, zero or any
 * positive value.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
    using System;

    [CLSCompliant(false), Serializable]
    internal enum TelvarenIntellectProductErrorCode : sbyte
    {
        Failure = -7,
        InvalidParameter = -1,
        OutOfMemory = -6,
        ProductLocked = -3,
        ProductNotFound = -4,
        Timeout = -2
    }

}
