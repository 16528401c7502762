using System;
using System.Globalization;

namespace Cognex.VisionView.Platform
{
    /// <summary>
    /// Non-negative arbitrary-precision integer for the RSA arithmetic of the licence keys: built
    /// from digits in a radix or from big-endian bytes, raised to a power modulo a number, and read
    /// back as big-endian bytes.
    /// </summary>
    public class BigInteger
    {
        private readonly System.Numerics.BigInteger _value;

        private BigInteger(System.Numerics.BigInteger value)
        {
            _value = value;
        }

        public BigInteger(BigInteger other)
        {
            _value = other._value;
        }

        /// <summary>
        /// Parses the digits of <paramref name="value"/> in the given radix (2 to 36); a character
        /// that is no digit of the radix throws an ArithmeticException.
        /// </summary>
        public BigInteger(string value, int radix)
        {
            if (radix < 2 || radix > 36)
            {
                throw new ArgumentOutOfRangeException("radix");
            }
            System.Numerics.BigInteger result = System.Numerics.BigInteger.Zero;
            foreach (char c in value.ToUpper(CultureInfo.InvariantCulture))
            {
                int digit = c >= '0' && c <= '9' ? c - '0' : c >= 'A' && c <= 'Z' ? c - 'A' + 10 : radix;
                if (digit >= radix)
                {
                    throw new ArithmeticException("Invalid string in constructor.");
                }
                result = result * radix + digit;
            }
            _value = result;
        }

        /// <summary>
        /// Takes the first <paramref name="length"/> bytes of <paramref name="data"/>, most
        /// significant byte first.
        /// </summary>
        public BigInteger(byte[] data, int length)
        {
            byte[] littleEndian = new byte[length + 1];
            for (int i = 0; i < length; i++)
            {
                littleEndian[i] = data[length - 1 - i];
            }
            _value = new System.Numerics.BigInteger(littleEndian);
        }

        public BigInteger modPow(BigInteger exponent, BigInteger modulus)
        {
            return new BigInteger(System.Numerics.BigInteger.ModPow(_value, exponent._value, modulus._value));
        }

        /// <summary>
        /// The value's bytes, most significant first, without leading zero bytes (one zero byte for
        /// zero).
        /// </summary>
        public byte[] getBytes()
        {
            byte[] littleEndian = _value.ToByteArray();
            int length = littleEndian.Length;
            while (length > 1 && littleEndian[length - 1] == 0)
            {
                length--;
            }
            byte[] result = new byte[length];
            for (int i = 0; i < length; i++)
            {
                result[i] = littleEndian[length - 1 - i];
            }
            return result;
        }
    }
}
