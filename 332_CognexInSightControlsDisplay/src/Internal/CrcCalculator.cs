/*
 * Computes a 16-bit CRC with polynomial 0x1021 (the CCITT polynomial), processed most significant
 * bit first through a 256-entry table built once in the static constructor. The caller supplies
 * the starting value, so a running CRC can be carried across calls. The string overload keeps only
 * the low 8 bits of each char.
 */
using System;

namespace Cognex.InSight.Controls.Display.Internal
{
internal class CrcCalculator
{
  static ushort[] _crcTable;
  
  static CrcCalculator()
  {
    AVCrc_Init();
  }

  static void AVCrc_Init()
  {
  _crcTable = new ushort[256];
  int i;
  for (i = 0; i < 256; i++) {
    int x;
    ushort word0 = (ushort) (i << 8);
    for (x = 0; x < 8; x++) {
      if ((word0 & 0x8000) != 0) {
        word0 = (ushort) (word0 << 1);
        word0 ^= 0x1021;
      } else
        word0 <<= 1;
    }
    _crcTable[i] = word0;
  }
  }

  public static ushort AVCrc(ushort crc, String buffer)
  {
    int tbl_idx; 
    ushort word0 = crc;
    for (int _i = 0; _i < buffer.Length; _i++)
    {
        tbl_idx = (byte)buffer[_i] ^ word0 >> 8;
        word0 = (ushort) (_crcTable[tbl_idx] ^ (word0 & 0xFF) << 8);
    }
    return word0;
  } 

  public static ushort AVCrc(ushort crc, byte[] buffer)
  {
    int tbl_idx;
    ushort word0 = crc;
    for(int _i = 0; _i < buffer.Length; _i++)
    {
        tbl_idx = buffer[_i] ^ word0 >> 8;
        word0 = (ushort) (_crcTable[tbl_idx] ^ (word0 & 0xFF) << 8);
    }
    return word0;
  }
}
}
