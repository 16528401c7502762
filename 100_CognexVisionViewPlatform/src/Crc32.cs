using System;
using System.Security.Cryptography;

namespace Cognex.VisionView.Platform
{
    /// <summary>
    /// CRC-32 (polynomial 0xEDB88320, reflected, initial and final value 0xFFFFFFFF) of the
    /// transferred files; after ComputeHash, CrcValue holds the checksum as a signed 32-bit number.
    /// </summary>
    public class Crc32 : HashAlgorithm
    {
        private static readonly uint[] Table = CreateTable();

        private uint _crc;
        private uint _value;

        public Crc32()
        {
            HashSizeValue = 32;
            Initialize();
        }

        public int CrcValue
        {
            get { return unchecked((int)_value); }
        }

        public override void Initialize()
        {
            _crc = 0xFFFFFFFF;
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            for (int i = ibStart; i < ibStart + cbSize; i++)
            {
                _crc = Table[(_crc ^ array[i]) & 0xFF] ^ (_crc >> 8);
            }
        }

        protected override byte[] HashFinal()
        {
            uint value = _value = ~_crc;
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        private static uint[] CreateTable()
        {
            var table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }
                table[n] = c;
            }
            return table;
        }
    }
}
