/*
 * Decodes fields from a binary layout: zero-terminated labels, fixed-width zero-padded strings,
 * 32-bit integers or bytes, and 32-bit booleans, with text decoded through the reader's encoding.
 * ReadPadding realigns the base stream to four bytes. The Fill methods overwrite caller-sized
 * arrays and return false only for a null array.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Cognex.Utilities.Sdk.InSight.Internal
{
	[Serializable]
	[ComVisible(false)]
	public sealed partial class IspReader : BinaryReader, IDisposable
	{
		public CognexLanguage Language
		{
			get
			{
				return language;
			}
		}

		/// <summary>
		/// When the stream field is null, bytes are gathered up to a zero byte, which is consumed
		/// but not decoded.
		/// </summary>
		public string ReadLabel()
		{
			if (stream != null)
			{
				return stream.ReadString(encoding);
			}
			List<byte> list = new List<byte>();
			byte b;
			while ((b = ReadByte()) != 0)
			{
				list.Add(b);
			}
			byte[] array = list.ToArray();
			return encoding.GetString(array, 0, list.Count);
		}

		public void ReadPadding()
		{
			int num;
			// Moves to the next multiple of four: at position 6, 6 & 3 is 2, so it jumps to 8.
			while ((num = (int)(BaseStream.Position & 3L)) != 0)
			{
				Stream baseStream = BaseStream;
				baseStream.Position = baseStream.Position + (long)(4 - num);
			}
		}

		public bool FillIntBuff(int[] intBuffer, bool readBytes)
		{
			if (intBuffer == null)
			{
				return false;
			}
			if (readBytes)
			{
				for (int j = 0; j < intBuffer.Length; j++)
				{
					intBuffer[j] = (int)ReadByte();
				}
			}
			else
			{
				for (int i = 0; i < intBuffer.Length; i++)
				{
					intBuffer[i] = ReadInt32();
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
			for (int i = 0; i < array.Length; i++)
			{
				// Only exactly 1 is true; 2 or -1 read as false.
				array[i] = (ReadInt32() == 1);
			}
			return true;
		}

		public bool FillStringBuff(string[] array, int len)
		{
			if (array == null)
			{
				return false;
			}
			for (int i = 0; i < array.Length; i++)
			{
				array[i] = ReadString(len);
			}
			return true;
		}

		public string ReadString(int len)
		{
			// All len bytes are consumed even when the text ends earlier, and decoding stops at
			// the first zero byte.
			byte[] array = ReadBytes(len);
			int num;
			for (num = 0; num < array.Length; num++)
			{
				if (array[num] == 0)
				{
					break;
				}
			}
			return encoding.GetString(array, 0, num);
		}
	}
}
