/*
 * Declares a single name, DefaultProduct, whose underlying int value is zero.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
    using System;

    [CLSCompliant(false), Serializable]
    internal enum TelvarenIntellectName
    {
        DefaultProduct
    }
}
