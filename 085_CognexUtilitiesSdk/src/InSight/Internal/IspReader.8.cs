using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Cognex.Utilities.Sdk.InSight.Internal
{
	/// <summary>
	/// Internal use only.
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	public sealed partial class IspReader : System.IO.BinaryReader
	{
		/// <summary>
		/// Language of Spreadsheet
		/// </summary>
		public CognexLanguage Language
		{
			get { return langValue; }
		}

		/// <summary>
		/// Reads a zero terminated label.
		/// </summary>
		public string ReadLabel()
		{
			// When another reader is set, it reads the label with the same encoding, and the byte
			// loop below is not used.
			if (Reader != null)
				return Reader.ReadString(encoding);

			List<byte> list = new List<byte>();
			byte label = 0;
			// Reads until a zero byte, which is consumed but left out of the text. End of stream
			// before a zero ends the read with an exception.
			do
			{
				label = ReadByte();
				if (0 == label)
					break;
				list.Add(label);
			} while (true);
			return encoding.GetString(list.ToArray(), 0, list.Count);
		}

		/// <summary>
		/// Reads padding to ensure 32 bit alignment.
		/// </summary>
		public void ReadPadding()
		{
			int num = 0;
			// Only the low two bits matter; for example, position 13 gives 1, so the reader skips
			// 3 bytes to reach 16. A position already on a multiple of 4 is left alone.
			num = (int)BaseStream.Position & 3;
			if (num != 0)
			{
				BaseStream.Position = base.BaseStream.Position + 4 - num;
			}
		}

		/// <summary>
		/// Reads an array of integers, stored either as bytes or as 32 bit values.
		/// </summary>
		public bool FillIntBuff(int[] intBuffer, bool readBytes)
		{
			if (intBuffer == null)
				return false;
			if (readBytes)
			{
				for (int j = 0; j < intBuffer.Length; j++)
					intBuffer[j] = ReadByte();
			}
			else
			{
				for (int i = 0; i < intBuffer.Length; i++)
					intBuffer[i] = ReadInt32();
			}
			return true;
		}

		/// <summary>
		/// Reads an array of booleans.
		/// </summary>
		public bool FillBoolBuff(bool[] array)
		{
			if (array != null)
			{
				for (int i = 0; i < array.Length; i++)
					array[i] = ReadInt32() == 1;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads an array of strings.
		/// </summary>
		public bool FillStringBuff(string[] array, int len)
		{
			if (array == null)
				return false;

			for (int i = 0; i < array.Length; i++)
			{
				array[i] = ReadString(len);
			}
			return true;
		}

		/// <summary>
		/// Reads a string and doesn't figure padding.
		/// </summary>
		public string ReadString(int len)
		{
			byte[] array = ReadBytes(len);
			int id = 0;
			// The field always takes len bytes from the stream, and the text ends at the first
			// zero. A short read at the end of the stream yields fewer bytes.
			while (id < array.Length && array[id] != 0)
				id++;
			return encoding.GetString(array, 0, id);
		}
	}
}
