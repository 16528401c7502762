/*
 * Passes a variable-length byte array through unchanged in both directions, returning a fresh copy
 * each time so the result never shares a buffer with its input.
 */
using Cognex.Designer.Communications.Properties;
using System;

namespace Cognex.Designer.Communications.DataFormatProviders
{
	public partial class ByteArrayDataFormat : SimplePlcDataFormat<byte[]>
	{
		// The format's id (the key DataFormatProvider registers it under) and the IEC 61131-3 name of its PLC type.
		public ByteArrayDataFormat() : base("ByteArray", "ARRAY OF BYTE")
		{
		}

		public override bool EditableInUI
		{
			get
			{
				return false;
			}
		}
			
		public override bool EndiannessApplied
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Because the length is editable, the base DefaultByteLengthInPlc returns 0 and never
		/// calls Marshal.SizeOf, which would throw for byte[].
		/// </summary>
		public override bool LengthEditable
		{
			get
			{
				return true;
			}
		}

		public override byte[] ConvertToByteArray(object value)
		{
			// A null value fails at array.Length, and a value that is not a byte[] fails at the
			// cast.
			byte[] array = (byte[])value;
			return ByteArrayDataFormat.CopyBytes(array, 0, array.Length);
		}

		public override object ReadFromByteArray(byte[] value)
		{
			return ByteArrayDataFormat.CopyBytes(value, 0, value.Length);
		}

		private static byte[] CopyBytes(byte[] source, int offset, int count)
		{
			byte[] array = new byte[count];
			Buffer.BlockCopy(source, offset, array, 0, count);
			return array;
		}
	}
}
