/*
 * Computes a 32-bit FNV hash over a string's UTF-16 characters, and returns 0 for a null string.
 */
namespace Cognex.InSight.Opc.Server
{
    internal sealed class HashFunction
    {
        /// <remarks>
        /// Based upon FNV (Fowler-Noll-Vo) hash algorithm
        /// </remarks>
        internal static uint ComputeStringHash(string s)
        {
            uint len, hash;
            if (s != null)
            {
                len = (uint)s.Length;
                hash = 2166136261;
                for (uint i = 0; i < len; ++i)
                {
                    // Each char is XORed in before the multiply, which is the FNV-1a order; the
                    // uint product wraps modulo 2^32 in an unchecked context.
                    hash = (s[(int)i] ^ hash) * 16777619;
                }
            }
            else
            {
                hash = 0;
            }
            return hash;
        }
    }
}
