/*
 * Pairs a short product ID with its name; a default value has ID zero and a null Name.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
    using System;

    [CLSCompliant(false), Serializable]
    internal struct TelvarenIntellectProduct
    {
        public short ID;
        public string Name;
    }
}
