namespace Cognex.Utilities.Sdk.InSight.Internal
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Text;

	/// <summary>
	/// InSight Spreadsheet (.isp) reader class.
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	public sealed partial class IspReader : BinaryReader
	{
		/// <summary>
		/// Gets the InSight script language in which the files are encoded.
		/// </summary>
		public CognexLanguage Language
		{
			get
			{
				return m_language;
			}
		}

		/// <summary>
		/// Reads a null-terminated label from the file
		/// </summary>
		/// <returns>The specified label</returns>
		/// <seealso cref="ReadString(int)"/>
		public string ReadLabel()
		{
			if (m_labelDecoder == null)
			{
				List<byte> bytes = new List<byte>();
				byte b;

				// Read bytes until a null-terminator is found
				while ((b = base.ReadByte()) != 0)
					bytes.Add(b);

				// Labels are decoded with the file's script language encoding, not ASCII; the
				// terminator itself is consumed but not included.
				return m_encoding.GetString(bytes.ToArray(), 0, bytes.Count);
			}
			else
			{
				// When a label decoder is set, it replaces the byte-by-byte scan.
				return m_labelDecoder.ReadString(m_encoding);
			}
		}

		/// <summary>
		/// Reads any necessary padding at the currend position in the file.
		/// </summary>
		public void ReadPadding()
		{
			// If we are not at the start of a 4-byte word, align to the next 4-byte word.
			while (((int)base.BaseStream.Position & 3) != 0)
				base.BaseStream.Position += (4 - ((int)base.BaseStream.Position & 3));
		}

		/// <summary>
		/// Fills the integer buffer with ints or bytes
		/// </summary>
		/// <param name="intBuffer">Int Buffer</param>
		/// <param name="readBytes">
		/// If true, read bytes into ints instead of ints.
		/// </param>
		/// <returns>True if successful.</returns>
		public bool FillIntBuff(int[] intBuffer, bool readBytes)
		{
			// A null buffer reads nothing and leaves the stream position unchanged.
			if (intBuffer == null)
				return false;

			if (readBytes)
			{
				for (int i = 0; i < intBuffer.Length; i++)
					intBuffer[i] = base.ReadByte();
			}
			else
			{
				for (int i = 0; i < intBuffer.Length; i++)
					intBuffer[i] = base.ReadInt32();
			}
			return true;
		}

		/// <summary>
		/// Fills the boolean buffer with bools.
		/// This handles reading from files that do not
		/// save bools as 1-byte integers as in the current
		/// file format version.
		/// </summary>
		/// <param name="array">Boolean buffer</param>
		/// <returns>True if successful.</returns>
		public bool FillBoolBuff(bool[] array)
		{
			if (array == null)
				return false;

			for (int i = 0; i < array.Length; i++)
				array[i] = (base.ReadInt32() == 1);

			return true;
		}

		/// <summary>
		/// Fills in a string buffer with strings.
		/// </summary>
		/// <param name="array">String buffer</param>
		/// <param name="len">
		/// Length in bytes (not chars) of each string in the buffer.
		/// </param>
		/// <returns>True if successful.</returns>
		public bool FillStringBuff(string[] array, int len)
		{
			if (array == null)
				return false;

			for (int i = 0; i < array.Length; i++)
				array[i] = ReadString(len);

			return true;
		}

		/// <summary>
		/// Reads a string of the specified length from the file.
		/// This function just strips out the 0's that show up at the
		/// end of so many strings.
		/// </summary>
		/// <param name="len">Byte length of the string field</param>
		/// <returns>The specified string</returns>
		/// <seealso cref="ReadLabel"/>
		public string ReadString(int len)
		{
			int i;
			// Always consumes the full field length, even when the text ends early, so the next
			// field starts at the right offset. ReadBytes can return fewer bytes at end of stream.
			byte[] chars = ReadBytes(len);

			for (i = 0; i < chars.Length; i++)
			{
				if (chars[i] == 0)
					break;
			}

			// Stops at the first zero byte, so any bytes after it in the fixed-length field are
			// dropped; a field with no zero is decoded in full.
			return m_encoding.GetString(chars, 0, i);
		}
	} // class IspReader
}
