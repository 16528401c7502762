/*
 * Extends BinaryReader with helpers that read labels, 4-byte alignment padding, fixed-width
 * strings, and arrays of ints, bools and strings. Text is decoded with the reader's _encoding. A
 * label comes from _labelReader when one is set, otherwise from zero-terminated bytes inline. The
 * array fillers fill caller-supplied arrays in order and return false only for a null array.
 */
using System;
using System.Runtime.CompilerServices;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Cognex.Utilities.Sdk.InSight.Internal
{
	[Serializable()]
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
			if (_labelReader != null)
			{
				return _labelReader.ReadString(_encoding);
			}
			List<byte> list = new List<byte>();
			byte b;
			// Reads up to a zero byte, which is consumed but not kept; reaching the end of the
			// stream first makes ReadByte throw EndOfStreamException.
			while ((b = ReadByte()) != 0)
			{
				list.Add(b);
			}
			return _encoding.GetString(list.ToArray(), 0, list.Count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReadPadding()
		{
			// Position & 3 is the offset past the last 4-byte boundary. For example, at position
			// 13, num is 1 and the stream skips 3 bytes to 16.
			int num = (int)BaseStream.Position & 3;
			if (num == 0)
			{
				return;
			}
			BaseStream.Position += 4 - num;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool FillIntBuff(int[] intBuffer, bool readBytes)
		{
			int i;
			int j;
			if (intBuffer == null)
			{
				return false;
			}
			if (!readBytes)
			{
				i = 0;
				while (i < intBuffer.Length)
				{
					intBuffer[i] = ReadInt32();
					i++;
				}
				return true;
			}
			j = 0;
			while (j < intBuffer.Length)
			{
				// Each element takes a single unsigned byte (0 to 255), not four bytes.
				intBuffer[j] = ReadByte();
				j++;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool FillBoolBuff(bool[] array)
		{
			int i;
			if (array == null)
			{
				return false;
			}
			i = 0;
			while (i < array.Length)
			{
				// Only exactly 1 becomes true; 0, 2 or -1 all become false.
				array[i] = ReadInt32() == 1;
				i++;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool FillStringBuff(string[] array, int len)
		{
			int i;
			if (array == null)
			{
				return false;
			}
			i = 0;
			while (i < array.Length)
			{
				array[i] = ReadString(len);
				i++;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string ReadString(int len)
		{
			byte[] array = ReadBytes(len);
			int i = 0;
			while (i < array.Length)
			{
				// The text stops at the first zero byte, but all len bytes were already consumed,
				// so the next read starts after the field.
				if (array[i] == 0)
				{
					break;
				}
				i++;
			}
			return _encoding.GetString(array, 0, i);
		}
	}
}
