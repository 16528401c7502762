/*
 * Reads values from a binary stream: zero-terminated or fixed-length strings decoded with the
 * stored encoding, skips to 4-byte alignment, and arrays filled in place with bytes, 32-bit
 * integers or flags. The fill methods return false for a null array and true otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace Cognex.Utilities.Sdk.InSight.Internal
{
	[Serializable]
	public sealed partial class IspReader : BinaryReader
	{
		public CognexLanguage Language
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _language;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ReadLabel()
		{
			// A set label source supplies the label; otherwise bytes are read up to a zero byte,
			// which is consumed but not kept.
			if (_labelSource != null)
			{
				return _labelSource.ReadString(_encoding);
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReadPadding()
		{
			// Position & 3 is the offset past a 4-byte boundary, e.g. 10 gives 2, so the position
			// moves to 12.
			int num = (int)this.BaseStream.Position & 3;
			if (num != 0)
			{
				long position = this.BaseStream.Position;
				this.BaseStream.Position = position + (long)(4 - num);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool FillIntBuff(int[] intBuffer, bool readBytes)
		{
			if (intBuffer == null) return false;
			if (readBytes)
			{
				for (int i = 0; i < intBuffer.Length; i++)
				{
					// Each byte is stored as an int from 0 to 255.
					intBuffer[i] = this.ReadByte();
				}
				return true;
			}
			for (int j = 0; j < intBuffer.Length; j++)
			{
				intBuffer[j] = this.ReadInt32();
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool FillBoolBuff(bool[] array)
		{
			if (array == null)
			{
				return false;
			}
			for (int i = 0; i < array.Length; i++)
			{
				// Only exactly 1 reads as true; 2 or -1 read as false.
				array[i] = (ReadInt32() == 1);
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool FillStringBuff(string[] array, int len)
		{
			if (array == null)
			{
				return false;
			}
			for (int j = 0; j < array.Length; j++)
			{
				array[j] = ReadString(len);
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ReadString(int len)
		{
			// Text stops at the first zero byte, so "AB\0C" yields "AB".
			byte[] data = ReadBytes(len);
			int num = 0;
			while (num < data.Length && data[num] != 0)
			{
				num++;
			}
			return _encoding.GetString(data, 0, num);
		}
	}
}
