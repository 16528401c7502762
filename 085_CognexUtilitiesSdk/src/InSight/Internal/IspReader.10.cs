/*
 * Reads labels, alignment padding and fixed-size arrays from the underlying binary stream. Labels
 * come from _stringReader when it is set, otherwise as zero-terminated bytes decoded with
 * _encoding. The fill methods overwrite every element of the caller's array and return false only
 * when that array is null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Cognex.Utilities.Sdk.InSight.Internal
{
	[Serializable]
	[ComVisible(false)]
	public sealed partial class IspReader : BinaryReader
	{
		public CognexLanguage Language
		{
			get
			{
				return _language;
			}
		}

		public string ReadLabel()
		{
			if (_stringReader != null)
			{
				return _stringReader.ReadString(_encoding);
			}

			List<byte> list = new List<byte>();
			byte b = ReadByte();
			while (b != 0)
			{
				list.Add(b);
				b = ReadByte();
			}

			return _encoding.GetString(list.ToArray(), 0, list.Count);
		}

		public void ReadPadding()
		{
			// The low two bits give the offset past a 4-byte boundary; position 6 gives 2, so 2
			// bytes are skipped to reach 8.
			int num = (int)BaseStream.Position & 3;
			if (num == 0)
			{
				return;
			}

			Stream stream = BaseStream;
			stream.Position = stream.Position + (4 - num);
		}

		public bool FillIntBuff(int[] intBuffer, bool readBytes)
		{
			if (intBuffer == null)
			{
				return false;
			}

			if (readBytes)
			{
				for (int num = 0; num < intBuffer.Length; num++)
				{
					intBuffer[num] = ReadByte();
				}
			}
			else
			{
				for (int num = 0; num < intBuffer.Length; num++)
				{
					intBuffer[num] = ReadInt32();
				}
			}

			return true;
		}

		public bool FillBoolBuff(bool[] array)
		{
			if (array == null)
			{
				return false;
			}

			for (int num = 0; num < array.Length; num++)
			{
				// Only exactly 1 maps to true; a stored 2 gives false.
				array[num] = ReadInt32() == 1;
			}

			return true;
		}

		public bool FillStringBuff(string[] array, int len)
		{
			if (array == null)
			{
				return false;
			}

			for (int num = 0; num < array.Length; num++)
			{
				array[num] = ReadString(len);
			}

			return true;
		}

		public string ReadString(int len)
		{
			byte[] b = ReadBytes(len);
			int num = 0;
			// Decoding stops at the first zero byte, so trailing fill in the fixed-length field is
			// dropped.
			while (num < b.Length && b[num] != 0)
			{
				num++;
			}

			return _encoding.GetString(b, 0, num);
		}
	}
}
