using System.Linq;
using System.Numerics;

namespace Cognex.CogNamerProvider.Client
{
    internal static class MD5
    {
        /// <summary>
        /// The MD5 hash of the data as a non-negative number, so that "{0:X}" writes it in hexadecimal.
        /// </summary>
        public static BigInteger Calculate(byte[] data)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                // BigInteger reads little-endian two's complement: the bytes are reversed and a zero byte keeps it positive.
                return new BigInteger(md5.ComputeHash(data).Reverse().Concat(new byte[] { 0 }).ToArray());
            }
        }
    }
}
