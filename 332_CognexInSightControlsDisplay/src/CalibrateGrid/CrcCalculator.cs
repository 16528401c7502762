/*
 * Computes a 16-bit CRC with the 0x1021 polynomial, most significant bit first, from a 256-entry
 * lookup table that the static constructor builds once. Both overloads fold bytes into a running
 * value that the caller supplies, so passing one result back in continues the CRC over further
 * data.
 */
using System;

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
    class CrcCalculator
    {
        static UInt16[] _crcTable;
        
        static CrcCalculator()
        {
            AVCrc_Init();
        }

        /// <summary>
        /// Each entry is the remainder of byte i, placed in the high byte, after eight
        /// shift-and-divide steps. For i = 1, seven shifts reach 0x8000 and the eighth gives
        /// 0x1021.
        /// </summary>
        private static void AVCrc_Init()
        {
            _crcTable = new UInt16[256];

            for (int i = 0; i < 256; i++)
            {
                int j = (i << 8);
                UInt16 rem = (UInt16)j;

                for (j = 0; j < 8; j++)
                {
                    if ((rem & 0x8000) != 0)
                    {
                        rem = (UInt16)(rem << 1);
                        rem = (UInt16)(rem ^ (UInt16)0x1021);
                    }
                    else
                    {
                        rem = (UInt16)(rem << 1);
                    }
                }
                _crcTable[i] = rem;
            }
        }

        public static UInt16 AVCrc(UInt16 crc, String buffer)
        {
            UInt16 crc2 = crc;

            for (int i = 0; i < buffer.Length; i++)
            {
                // Only the low 8 bits of each char are used. An empty buffer returns crc
                // unchanged.
                int val = (int)(Byte)buffer[i] ^ (int)(crc2 >> 8);
                crc2 = (UInt16)(_crcTable[val] ^ ((crc2 & 0xFF) << 8));
            }
            return crc2;
        }

        public static UInt16 AVCrc(UInt16 crc, Byte[] buffer)
        {
            UInt16 crc2 = crc;

            for (int i = 0; i < buffer.Length; i++)
            {
                int val = (int)(Byte)buffer[i] ^ (int)(crc2 >> 8);
                crc2 = (UInt16)(_crcTable[val] ^ ((crc2 & 0xFF) << 8));
            }
            return crc2;
        }
    }
}
